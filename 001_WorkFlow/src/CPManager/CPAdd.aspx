<%@ Page Language="C#" Inherits="WorkFlow.CPManager.CPAdd" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>产品</title>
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
                            <ext:Hidden ID="UpdateId" runat="server" />
                            <ext:Button ID="Button3" runat="server" Text="保存">
                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:Panel ID="Panel6" runat="server" Title="基本信息">
                        <Items>
                            <ext:Panel ID="Panel2" runat="server">
                                <Items>
                                    <ext:TextField ID="CPMC" runat="server" FieldLabel="产品名称" />
                                    <ext:TextField ID="CPBM" runat="server" FieldLabel="产品编码" Disabled="true" />
                                    <ext:ComboBox ID="CPLB" runat="server" FieldLabel="产品类别" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SCPLB" runat="server">
                                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                    </ext:ComboBox>
                                    <ext:TextField ID="XH" runat="server" FieldLabel="型号" />
                                    <ext:ComboBox ID="DW" runat="server" FieldLabel="单位" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SDW" runat="server">
                                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                    </ext:ComboBox>
                                    <ext:TextField ID="AQKCL" runat="server" FieldLabel="安全库存量" />
                                    <ext:ComboBox ID="GYSMC" runat="server" FieldLabel="供应商" DisplayField="GYSMC" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SGYSMC" runat="server">
                                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="GYSMC" /></Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                    </ext:ComboBox>
                                    <ext:TextField ID="ZL" runat="server" FieldLabel="重量" />
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel3" runat="server" Title="价格信息">
                        <Items>
                            <ext:TextField ID="JYCJJ" runat="server" FieldLabel="建议成交价" />
                            <ext:TextField ID="DJ" runat="server" FieldLabel="单价" />
                            <ext:TextField ID="CBJ" runat="server" FieldLabel="成本价" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel5" runat="server" Title="描述">
                        <Content>
                            <FCKeditorV2:FCKeditor ID="MS" runat="server" Height="200px" />
                        </Content>
                    </ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
