<%@ Page Language="C#" Inherits="WorkFlow.XSManagement.XSJHAdd" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>销售机会</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <TopBar>
                    <ext:Toolbar ID="Toolbar1" runat="server">
                        <Items>
                            <ext:Hidden ID="hidAccount" runat="server" />
                            <ext:Hidden ID="UpdateId" runat="server" />
                            <ext:Button ID="Button3" runat="server" Text="保存">
                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:TextField ID="XSJHMC" runat="server" FieldLabel="销售机会名称" />
                    <ext:Panel ID="Panel6" runat="server">
                        <Items>
                            <ext:ComboBox ID="KHMC" runat="server" FieldLabel="客户名称" DisplayField="KHMC" ValueField="Id">
                                <Store>
                                    <ext:Store ID="Store2" runat="server">
                                        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                                <Listeners><Select Handler="DirectMethod.Search();" /></Listeners>
                            </ext:ComboBox>
                            <ext:ComboBox ID="LXR" runat="server" FieldLabel="联系人" DisplayField="XM" ValueField="Id">
                                <Store>
                                    <ext:Store ID="SLXR" runat="server">
                                        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="XM" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:TriggerField ID="YJCJRQ" runat="server" FieldLabel="预计成交日期" EmptyText="yyyy-mm-dd" />
                            <ext:ComboBox ID="LX" runat="server" FieldLabel="类型">
                                <Items>
                                    <ext:ListItem Text="新业务" Value="新业务" />
                                    <ext:ListItem Text="现有业务" Value="现有业务" />
                                </Items>
                            </ext:ComboBox>
                            <ext:TextField ID="XYB" runat="server" FieldLabel="下一步" />
                            <ext:ComboBox ID="KHLY" runat="server" FieldLabel="客户来源" DisplayField="FLName" ValueField="Id">
                                <Store>
                                    <ext:Store ID="SKHLY" runat="server">
                                        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="XSJD" runat="server" FieldLabel="销售阶段" DisplayField="FLName" ValueField="Id">
                                <Store>
                                    <ext:Store ID="SXSJD" runat="server">
                                        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount">
                                <Store>
                                    <ext:Store ID="Store1" runat="server">
                                        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:NumberField ID="KNX" runat="server" FieldLabel="可能性(%)" />
                            <ext:TextField ID="JE" runat="server" FieldLabel="金额" />
                        </Items>
                    </ext:Panel>
                    <ext:HtmlEditor ID="YXHD" runat="server" FieldLabel="营销活动" />
                    <ext:HtmlEditor ID="JDMS" runat="server" FieldLabel="阶段描述" />
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
