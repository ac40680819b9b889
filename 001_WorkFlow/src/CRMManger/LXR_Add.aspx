<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.LXR_Add" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>联系人信息</title>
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
                    <ext:Panel ID="Panel8" runat="server" Title="联系人信息">
                        <Items>
                            <ext:TextField ID="XM" runat="server" FieldLabel="姓名" />
                            <ext:RadioGroup ID="CH" runat="server" FieldLabel="称呼">
                                <Items>
                                    <ext:Radio ID="Radio1" runat="server" BoxLabel="无" Checked="true" />
                                    <ext:Radio ID="Radio2" runat="server" BoxLabel="先生" />
                                    <ext:Radio ID="Radio3" runat="server" BoxLabel="女士" />
                                    <ext:Radio ID="Radio4" runat="server" BoxLabel="小姐" />
                                    <ext:Radio ID="Radio5" runat="server" BoxLabel="博士" />
                                    <ext:Radio ID="Radio6" runat="server" BoxLabel="教授" />
                                </Items>
                            </ext:RadioGroup>
                            <ext:TextField ID="YWM" runat="server" FieldLabel="英文名" />
                            <ext:TextField ID="ZWBM" runat="server" FieldLabel="职位/部门" />
                            <ext:ComboBox ID="cbKHMC" runat="server" FieldLabel="客户名称" DisplayField="KHMC" ValueField="Id">
                                <Store><ext:Store ID="Store2" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:TextField ID="BGDH" runat="server" FieldLabel="办公电话" />
                            <ext:TextField ID="SJ" runat="server" FieldLabel="手机" />
                            <ext:TextField ID="CZ" runat="server" FieldLabel="传真" />
                            <ext:TextField ID="Email" runat="server" FieldLabel="Email" />
                            <ext:ComboBox ID="cbKHLY" runat="server" FieldLabel="客户来源" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SKHLY" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:RadioGroup ID="SYLXR" runat="server" FieldLabel="首要联系人">
                                <Items>
                                    <ext:Radio ID="Radio7" runat="server" BoxLabel="是" />
                                    <ext:Radio ID="Radio8" runat="server" BoxLabel="否" Checked="true" />
                                </Items>
                            </ext:RadioGroup>
                            <ext:ComboBox ID="cbFZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount">
                                <Store><ext:Store ID="Store1" runat="server"><Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:TextField ID="JTDH" runat="server" FieldLabel="家庭电话" />
                            <ext:TextField ID="QQ" runat="server" FieldLabel="QQ" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel1" runat="server" Title="描述">
                        <Items>
                            <ext:HtmlEditor ID="MS" runat="server" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
