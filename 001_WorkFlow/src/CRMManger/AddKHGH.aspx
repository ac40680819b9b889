<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.AddKHGH" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户关怀</title>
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
                            <ext:Hidden ID="Hidden1" runat="server" />
                            <ext:Hidden ID="UpdateId" runat="server" />
                            <ext:Button ID="Button3" runat="server" Text="保存">
                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:Panel ID="Panel1" runat="server">
                        <Items>
                            <ext:Hidden ID="hidAccount" runat="server" />
                            <ext:TextField ID="GHZT" runat="server" FieldLabel="关怀主题" />
                            <ext:TriggerField ID="GHRQ" runat="server" FieldLabel="关怀日期" EmptyText="yyyy-MM-dd" />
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
                            <ext:ComboBox ID="ZXR" runat="server" FieldLabel="执行人" DisplayField="Name" ValueField="LoginAccount">
                                <Store>
                                    <ext:Store ID="SZXR" runat="server">
                                        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="GHLC" runat="server" FieldLabel="关怀类型">
                                <Items>
                                    <ext:ListItem Text="邮件" Value="邮件" />
                                    <ext:ListItem Text="电话" Value="电话" />
                                    <ext:ListItem Text="短信" Value="短信" />
                                    <ext:ListItem Text="其它" Value="其它" />
                                </Items>
                            </ext:ComboBox>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel2" runat="server" Title="关怀内容">
                        <Items><ext:HtmlEditor ID="GHNR" runat="server" /></Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel3" runat="server" Title="客户反馈">
                        <Items><ext:HtmlEditor ID="KHFK" runat="server" /></Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel4" runat="server" Title="描述信息">
                        <Items><ext:HtmlEditor ID="MSXX" runat="server" /></Items>
                    </ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
