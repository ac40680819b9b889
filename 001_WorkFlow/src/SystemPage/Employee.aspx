<%@ Page Language="C#" Inherits="WorkFlow.SystemPage.Employee" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>员工管理</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <asp:ScriptManager ID="ScriptManager1" runat="server" EnablePartialRendering="false" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel6" runat="server" Title="员工信息" Region="West" Width="520">
                <Items>
                    <ext:Panel ID="Panel8" runat="server" Title="基本信息">
                        <Items>
                            <ext:TextField ID="XM" runat="server" FieldLabel="姓名" />
                            <ext:TextField ID="GH" runat="server" FieldLabel="工号" />
                            <ext:ImageButton ID="ibtPhoto" runat="server" Width="90" Height="110" />
                            <ext:FileUploadField ID="fupPhoto" runat="server" FieldLabel="照片(jpg)">
                                <Listeners>
                                    <FileSelected Handler="DirectMethod.SC();" />
                                </Listeners>
                            </ext:FileUploadField>
                            <ext:Button ID="btDrop" runat="server" Text="删除照片">
                                <DirectEvents>
                                    <Click OnEvent="DropPhoto_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:Hidden ID="hifPhoto" runat="server" />
                            <ext:ComboBox ID="BM" runat="server" FieldLabel="部门" DisplayField="Name" ValueField="Id">
                                <Store>
                                    <ext:Store ID="BMView" runat="server">
                                        <Reader>
                                            <ext:JsonReader IDProperty="Id">
                                                <Fields>
                                                    <ext:RecordField Name="Id" />
                                                    <ext:RecordField Name="Name" />
                                                </Fields>
                                            </ext:JsonReader>
                                        </Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="ZW" runat="server" FieldLabel="职务" DisplayField="Name" ValueField="Id">
                                <Store>
                                    <ext:Store ID="ZWView" runat="server">
                                        <Reader>
                                            <ext:JsonReader IDProperty="Id">
                                                <Fields>
                                                    <ext:RecordField Name="Id" />
                                                    <ext:RecordField Name="Name" />
                                                </Fields>
                                            </ext:JsonReader>
                                        </Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:TextField ID="SFZH" runat="server" FieldLabel="身份证号" />
                            <ext:TextField ID="CSRQ" runat="server" FieldLabel="出生日期" />
                            <ext:TextField ID="NL" runat="server" FieldLabel="年龄" />
                            <ext:TextField ID="XB" runat="server" FieldLabel="性别" />
                            <ext:TextField ID="JG" runat="server" FieldLabel="籍贯" />
                            <ext:TextField ID="MZ" runat="server" FieldLabel="民族" />
                            <ext:TextField ID="LXDH" runat="server" FieldLabel="联系电话" />
                            <ext:ComboBox ID="XL" runat="server" FieldLabel="学历">
                                <Items>
                                    <ext:ListItem Text="博士" Value="博士" />
                                    <ext:ListItem Text="硕士" Value="硕士" />
                                    <ext:ListItem Text="本科" Value="本科" />
                                    <ext:ListItem Text="大专" Value="大专" />
                                    <ext:ListItem Text="中专" Value="中专" />
                                    <ext:ListItem Text="高中" Value="高中" />
                                    <ext:ListItem Text="初中" Value="初中" />
                                </Items>
                            </ext:ComboBox>
                            <ext:TextField ID="BYYX" runat="server" FieldLabel="毕业院校" />
                            <ext:TextField ID="JJLXR" runat="server" FieldLabel="紧急联系人" />
                            <ext:TextField ID="JJLXDH" runat="server" FieldLabel="紧急联系电话" />
                            <ext:TextField ID="BZ" runat="server" FieldLabel="备注" />
                            <ext:FileUploadField ID="FileUploadField2" runat="server" FieldLabel="附件" />
                            <ext:Button ID="Button1" runat="server" Text="上传附件">
                                <DirectEvents>
                                    <Click OnEvent="SCFJ_Click" />
                                </DirectEvents>
                            </ext:Button>
                            <ext:TextField ID="FJINFO" runat="server" FieldLabel="已传附件" Hidden="true" />
                            <ext:Button ID="Button2" runat="server" Text="删除附件" Hidden="true">
                                <DirectEvents>
                                    <Click OnEvent="DropFJ_Click" />
                                </DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel1" runat="server" Title="试用期合同">
                        <Items>
                            <ext:TextField ID="SYQHTBH" runat="server" FieldLabel="合同编号" />
                            <ext:RadioGroup ID="SYQHTQD" runat="server" FieldLabel="合同签订">
                                <Items>
                                    <ext:Radio ID="Radio1" runat="server" BoxLabel="已签" />
                                    <ext:Radio ID="Radio2" runat="server" BoxLabel="未签" Checked="true" />
                                </Items>
                            </ext:RadioGroup>
                            <ext:TriggerField ID="SYQQSRQ" runat="server" FieldLabel="起始日期" />
                            <ext:TriggerField ID="SYQJSRQ" runat="server" FieldLabel="结束日期" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel2" runat="server" Title="劳动合同">
                        <Items>
                            <ext:TextField ID="LDHTBH" runat="server" FieldLabel="合同编号" />
                            <ext:RadioGroup ID="LDHTQD" runat="server" FieldLabel="合同签订">
                                <Items>
                                    <ext:Radio ID="Radio3" runat="server" BoxLabel="已签" />
                                    <ext:Radio ID="Radio4" runat="server" BoxLabel="未签" Checked="true" />
                                </Items>
                            </ext:RadioGroup>
                            <ext:TriggerField ID="LDRZRQ" runat="server" FieldLabel="入职日期" />
                            <ext:TriggerField ID="LDHTYXQ" runat="server" FieldLabel="合同有效期" />
                            <ext:RadioGroup ID="LDSFZZ" runat="server" FieldLabel="是否在职">
                                <Items>
                                    <ext:Radio ID="Radio5" runat="server" BoxLabel="离职" />
                                    <ext:Radio ID="Radio6" runat="server" BoxLabel="在职" Checked="true" />
                                </Items>
                            </ext:RadioGroup>
                            <ext:TriggerField ID="LDLZRQ" runat="server" FieldLabel="离职日期" />
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel3" runat="server" Title="社会保险">
                        <Items>
                            <ext:TriggerField ID="SBQJRQ" runat="server" FieldLabel="起缴日期" />
                            <ext:TextField ID="SBBZ" runat="server" FieldLabel="社保备注" />
                        </Items>
                    </ext:Panel>
                    <ext:Hidden ID="hidUpdateId" runat="server" />
                </Items>
                <Buttons>
                    <ext:Button ID="Button3" runat="server" Text="保存">
                        <DirectEvents>
                            <Click OnEvent="Add_Click" />
                        </DirectEvents>
                    </ext:Button>
                </Buttons>
            </ext:Panel>
            <ext:Panel ID="PList" runat="server" Title="员工列表" StyleSpec="overflow:auto">
                <TopBar>
                    <ext:Toolbar runat="server">
                        <Items>
                            <ext:Button ID="Button4" runat="server" Text="删除">
                                <DirectEvents>
                                    <Click OnEvent="btDelete_Click">
                                        <Confirmation ConfirmRequest="true" Message="确定要删除所选员工吗？" />
                                    </Click>
                                </DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:GridPanel ID="GridPanel1" runat="server">
                        <TopBar>
                            <ext:Toolbar runat="server">
                                <Items>
                                    <ext:ComboBox ID="cbSFZZSearch" runat="server" FieldLabel="状态">
                                        <Items>
                                            <ext:ListItem Text="在职" Value="在职" />
                                            <ext:ListItem Text="离职" Value="离职" />
                                        </Items>
                                        <SelectedItem Value="在职" />
                                        <Listeners>
                                            <Select Handler="DirectMethod.SFZZSearch();" />
                                        </Listeners>
                                    </ext:ComboBox>
                                    <ext:TextField ID="txtXMSearch" runat="server" FieldLabel="姓名">
                                        <Listeners>
                                            <Change Handler="DirectMethod.XMSearch();" />
                                        </Listeners>
                                    </ext:TextField>
                                    <ext:ComboBox ID="cbBMSearch" runat="server" FieldLabel="部门" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SBMSearch" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="Name" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners>
                                            <Select Handler="DirectMethod.BMSearch();" />
                                        </Listeners>
                                    </ext:ComboBox>
                                    <ext:ComboBox ID="cbZWSearch" runat="server" FieldLabel="职务" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SZWSearch" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="Name" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners>
                                            <Select Handler="DirectMethod.ZWSearch();" />
                                        </Listeners>
                                    </ext:ComboBox>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Store>
                            <ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData">
                                <Reader>
                                    <ext:JsonReader IDProperty="Number">
                                        <Fields>
                                            <ext:RecordField Name="Number" />
                                            <ext:RecordField Name="GH" />
                                            <ext:RecordField Name="XM" />
                                            <ext:RecordField Name="BMName" />
                                            <ext:RecordField Name="ZWName" />
                                            <ext:RecordField Name="XB" />
                                            <ext:RecordField Name="LXDH" />
                                            <ext:RecordField Name="LDSFZZ" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn Width="30" />
                                <ext:Column Header="工号" DataIndex="GH" Width="80" />
                                <ext:Column Header="姓名" DataIndex="XM" Width="80" />
                                <ext:Column Header="部门" DataIndex="BMName" Width="100" />
                                <ext:Column Header="职务" DataIndex="ZWName" Width="100" />
                                <ext:Column Header="性别" DataIndex="XB" Width="50" />
                                <ext:Column Header="联系电话" DataIndex="LXDH" Width="100" />
                                <ext:Column Header="状态" DataIndex="LDSFZZ" Width="50" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true">
                                <DirectEvents>
                                    <RowSelect OnEvent="RowSelect">
                                        <ExtraParams>
                                            <ext:Parameter Name="Number" Value="record.data.Number" Mode="Raw" />
                                        </ExtraParams>
                                    </RowSelect>
                                </DirectEvents>
                            </ext:RowSelectionModel>
                        </SelectionModel>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolbar1" runat="server" PageSize="20" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
