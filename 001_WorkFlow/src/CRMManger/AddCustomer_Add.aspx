<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.AddCustomer_Add" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户信息</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:Panel ID="Panel6" runat="server">
                        <Items>
                            <ext:Hidden ID="hidAccount" runat="server" />
                            <ext:Hidden ID="UpdateId" runat="server" />
                            <ext:Button ID="Button3" runat="server" Text="保存">
                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel8" runat="server" Title="基本信息">
                        <Items>
                            <ext:TextField ID="KHMC" runat="server" FieldLabel="客户名称" />
                            <ext:Button ID="Button1" runat="server" Text="检查重复">
                                <DirectEvents><Click OnEvent="CheckKHMC_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:TextField ID="KHBH" runat="server" FieldLabel="客户编号" />
                            <ext:Button ID="Button2" runat="server" Text="检查重复">
                                <DirectEvents><Click OnEvent="CheckKHBH_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:TextField ID="WZ" runat="server" FieldLabel="网址" />
                            <ext:ComboBox ID="cbSJDW" runat="server" FieldLabel="上级单位" DisplayField="KHMC" ValueField="Id">
                                <Store><ext:Store ID="Store2" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbYGRS" runat="server" FieldLabel="员工人数" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SYGRS" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHLY" runat="server" FieldLabel="客户来源" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SKHLY" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbYYE" runat="server" FieldLabel="营业额" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SYYE" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHCP" runat="server" FieldLabel="客户产品" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SKHCP" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHJB" runat="server" FieldLabel="客户级别" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SKHJB" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHZT" runat="server" FieldLabel="客户状态" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SKHZT" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbHY" runat="server" FieldLabel="所属行业" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SHY" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbGSXZ" runat="server" FieldLabel="公司性质" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SGSXZ" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbLX" runat="server" FieldLabel="类型" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SLX" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbFZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount">
                                <Store><ext:Store ID="Store1" runat="server"><Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel1" runat="server" Title="热点信息">
                        <Items>
                            <ext:ComboBox ID="cbRDKH" runat="server" FieldLabel="热点客户" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SRDKH" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbRD" runat="server" FieldLabel="热度" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SRD" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbRDFL" runat="server" FieldLabel="热点分类" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SRDFL" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:TextField ID="RDSM" runat="server" FieldLabel="热点说明" />
                            <ext:TextField ID="WW" runat="server" FieldLabel="旺旺" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel2" runat="server" Title="联系方式">
                        <Items>
                            <ext:TextField ID="SYLXR" runat="server" FieldLabel="首要联系人" />
                            <ext:TextField ID="SJ" runat="server" FieldLabel="手机" />
                            <ext:TextField ID="DH" runat="server" FieldLabel="电话" />
                            <ext:TextField ID="QQ" runat="server" FieldLabel="QQ" />
                            <ext:TextField ID="CZ" runat="server" FieldLabel="传真" />
                            <ext:TextField ID="QTDH" runat="server" FieldLabel="其他电话" />
                            <ext:TextField ID="Email" runat="server" FieldLabel="Email" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel3" runat="server" Title="地址">
                        <Items>
                            <ext:ComboBox ID="cbGJ" runat="server" FieldLabel="国家" DisplayField="Name" ValueField="Id">
                                <Store><ext:Store ID="SGJ" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                                <DirectEvents><Select OnEvent="GJ_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbSF" runat="server" FieldLabel="省份" DisplayField="Name" ValueField="Id">
                                <Store><ext:Store ID="SSF" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                                <DirectEvents><Select OnEvent="SF_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbCS" runat="server" FieldLabel="市区" DisplayField="Name" ValueField="Id">
                                <Store><ext:Store ID="SCS" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:TextField ID="DZ" runat="server" FieldLabel="地址" />
                            <ext:TextField ID="YXDZ" runat="server" FieldLabel="邮编" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel4" runat="server" Title="财务">
                        <Items>
                            <ext:ComboBox ID="cbZFFS" runat="server" FieldLabel="支付方式" DisplayField="FLName" ValueField="Id">
                                <Store><ext:Store ID="SZFFS" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:TextField ID="KHYH" runat="server" FieldLabel="开户银行" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel5" runat="server" Title="备注">
                        <Items>
                            <ext:HtmlEditor ID="BZ" runat="server" />
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
