<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.AddLXJL" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>联系记录</title>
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
                    <ext:Panel ID="Panel8" runat="server">
                        <Items>
                            <ext:ComboBox ID="KH" runat="server" FieldLabel="客户" DisplayField="KHMC" ValueField="Id">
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
                            <ext:TextField ID="ZT" runat="server" FieldLabel="主题" />
                            <ext:ComboBox ID="LXLX" runat="server" FieldLabel="联系类型" DisplayField="FLName" ValueField="Id">
                                <Store>
                                    <ext:Store ID="SLXLX" runat="server">
                                        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:TriggerField ID="LXSJ" runat="server" FieldLabel="联系时间" EmptyText="yyyy-MM-dd" />
                            <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount">
                                <Store>
                                    <ext:Store ID="Store1" runat="server">
                                        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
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
                            <ext:ComboBox ID="KHZT" runat="server" FieldLabel="客户状态" DisplayField="FLName" ValueField="Id">
                                <Store>
                                    <ext:Store ID="SKHZT" runat="server">
                                        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:TriggerField ID="XCHFRQ" runat="server" FieldLabel="下次回访日期" EmptyText="yyyy-MM-dd" />
                            <ext:TextField ID="XSJH" runat="server" FieldLabel="销售计划" />
                            <ext:HtmlEditor ID="NR" runat="server" FieldLabel="内容" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
