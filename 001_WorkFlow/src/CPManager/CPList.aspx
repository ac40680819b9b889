<%@ Page Language="C#" Inherits="WorkFlow.CPManager.CPList" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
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
            <ext:Panel ID="Panel5" runat="server">
                <Items>
                    <ext:Hidden ID="GridData" runat="server" />
                    <ext:Hidden ID="hifCPFL" runat="server" />
                    <ext:Hidden ID="hidInfo" runat="server" />
                    <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询条件" SelectedItem-Value="产品名称">
                        <Items>
                            <ext:ListItem Text="产品名称" Value="产品名称" />
                            <ext:ListItem Text="产品编码" Value="产品编码" />
                            <ext:ListItem Text="产品类别" Value="产品类别" />
                            <ext:ListItem Text="型号" Value="型号" />
                            <ext:ListItem Text="供应商名称" Value="供应商名称" />
                            <ext:ListItem Text="单价" Value="单价" />
                            <ext:ListItem Text="安全库存数" Value="安全库存数" />
                        </Items>
                        <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                    </ext:ComboBox>
                    <ext:TextField ID="txtCPMC" runat="server" FieldLabel="产品名称" />
                    <ext:TextField ID="txtCPBM" runat="server" FieldLabel="产品编码" Hidden="true" />
                    <ext:ComboBox ID="CPLB" runat="server" FieldLabel="产品类别" DisplayField="Name" ValueField="Id" Hidden="true">
                        <Store>
                            <ext:Store ID="SCPLB" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:TextField ID="txtXH" runat="server" FieldLabel="型号" Hidden="true" />
                    <ext:TextField ID="txtDJ" runat="server" FieldLabel="单价" Hidden="true" />
                    <ext:TextField ID="txtAQKCS" runat="server" FieldLabel="安全库存数" Hidden="true" />
                    <ext:ComboBox ID="GYSMC" runat="server" FieldLabel="供应商名称" DisplayField="GYSMC" ValueField="Id" Hidden="true">
                        <Store>
                            <ext:Store ID="SGYSMC" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="GYSMC" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:Button ID="Button3" runat="server" Text="查询">
                        <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button6" runat="server" Text="A"><Listeners><Click Handler="DirectMethod.CXMethod('A');" /></Listeners></ext:Button>
                    <ext:Button ID="Button7" runat="server" Text="B"><Listeners><Click Handler="DirectMethod.CXMethod('B');" /></Listeners></ext:Button>
                    <ext:Button ID="Button8" runat="server" Text="C"><Listeners><Click Handler="DirectMethod.CXMethod('C');" /></Listeners></ext:Button>
                    <ext:Button ID="Button9" runat="server" Text="D"><Listeners><Click Handler="DirectMethod.CXMethod('D');" /></Listeners></ext:Button>
                    <ext:Button ID="Button10" runat="server" Text="E"><Listeners><Click Handler="DirectMethod.CXMethod('E');" /></Listeners></ext:Button>
                    <ext:Button ID="Button11" runat="server" Text="F"><Listeners><Click Handler="DirectMethod.CXMethod('F');" /></Listeners></ext:Button>
                    <ext:Button ID="Button12" runat="server" Text="G"><Listeners><Click Handler="DirectMethod.CXMethod('G');" /></Listeners></ext:Button>
                    <ext:Button ID="Button13" runat="server" Text="H"><Listeners><Click Handler="DirectMethod.CXMethod('H');" /></Listeners></ext:Button>
                    <ext:Button ID="Button14" runat="server" Text="I"><Listeners><Click Handler="DirectMethod.CXMethod('I');" /></Listeners></ext:Button>
                    <ext:Button ID="Button15" runat="server" Text="J"><Listeners><Click Handler="DirectMethod.CXMethod('J');" /></Listeners></ext:Button>
                    <ext:Button ID="Button16" runat="server" Text="K"><Listeners><Click Handler="DirectMethod.CXMethod('K');" /></Listeners></ext:Button>
                    <ext:Button ID="Button17" runat="server" Text="L"><Listeners><Click Handler="DirectMethod.CXMethod('L');" /></Listeners></ext:Button>
                    <ext:Button ID="Button18" runat="server" Text="M"><Listeners><Click Handler="DirectMethod.CXMethod('M');" /></Listeners></ext:Button>
                    <ext:Button ID="Button19" runat="server" Text="N"><Listeners><Click Handler="DirectMethod.CXMethod('N');" /></Listeners></ext:Button>
                    <ext:Button ID="Button20" runat="server" Text="O"><Listeners><Click Handler="DirectMethod.CXMethod('O');" /></Listeners></ext:Button>
                    <ext:Button ID="Button21" runat="server" Text="P"><Listeners><Click Handler="DirectMethod.CXMethod('P');" /></Listeners></ext:Button>
                    <ext:Button ID="Button22" runat="server" Text="Q"><Listeners><Click Handler="DirectMethod.CXMethod('Q');" /></Listeners></ext:Button>
                    <ext:Button ID="Button23" runat="server" Text="R"><Listeners><Click Handler="DirectMethod.CXMethod('R');" /></Listeners></ext:Button>
                    <ext:Button ID="Button24" runat="server" Text="S"><Listeners><Click Handler="DirectMethod.CXMethod('S');" /></Listeners></ext:Button>
                    <ext:Button ID="Button25" runat="server" Text="T"><Listeners><Click Handler="DirectMethod.CXMethod('T');" /></Listeners></ext:Button>
                    <ext:Button ID="Button26" runat="server" Text="U"><Listeners><Click Handler="DirectMethod.CXMethod('U');" /></Listeners></ext:Button>
                    <ext:Button ID="Button27" runat="server" Text="V"><Listeners><Click Handler="DirectMethod.CXMethod('V');" /></Listeners></ext:Button>
                    <ext:Button ID="Button28" runat="server" Text="W"><Listeners><Click Handler="DirectMethod.CXMethod('W');" /></Listeners></ext:Button>
                    <ext:Button ID="Button29" runat="server" Text="X"><Listeners><Click Handler="DirectMethod.CXMethod('X');" /></Listeners></ext:Button>
                    <ext:Button ID="Button30" runat="server" Text="Y"><Listeners><Click Handler="DirectMethod.CXMethod('Y');" /></Listeners></ext:Button>
                    <ext:Button ID="Button31" runat="server" Text="Z"><Listeners><Click Handler="DirectMethod.CXMethod('Z');" /></Listeners></ext:Button>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel6" runat="server" Region="West" Width="200" Title="产品分类">
                <Items>
                    <ext:TextField ID="txtCpFLSearch" runat="server" EmptyText="分类名称">
                        <Listeners><Change Handler="DirectMethod.XMSearch();" /></Listeners>
                    </ext:TextField>
                    <ext:GridPanel ID="GridPanel1" runat="server">
                        <Store>
                            <ext:Store ID="Store1" runat="server">
                                <Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:Column Header="分类名称" DataIndex="Name" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server">
                                <DirectEvents>
                                    <RowSelect OnEvent="RowSelect">
                                        <ExtraParams><ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" /></ExtraParams>
                                    </RowSelect>
                                </DirectEvents>
                            </ext:RowSelectionModel>
                        </SelectionModel>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel9" runat="server" StyleSpec="margin-left:210px">
                <TopBar>
                    <ext:Toolbar ID="Toolbar1" runat="server">
                        <Items>
                            <ext:Button ID="Button4" runat="server" Text="添加">
                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除所选的产品吗？" /></Click></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="Button1" runat="server" Text="导入">
                                <DirectEvents><Click OnEvent="DR_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="Button32" runat="server" Text="模板下载">
                                <DirectEvents><Click OnEvent="XZ_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="Button33" runat="server" Text="导出" AutoPostBack="true" OnClick="ToExcel">
                                <Listeners><Click Handler="#{GridData}.setValue(Ext.encode(#{GridPanel2}.getRowsValues({selectedOnly:false})));" /></Listeners>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:GridPanel ID="GridPanel2" runat="server">
                        <Store>
                            <ext:Store ID="Store2" runat="server" OnRefreshData="Store2_RefreshData">
                                <Reader>
                                    <ext:JsonReader IDProperty="Id">
                                        <Fields>
                                            <ext:RecordField Name="Id" />
                                            <ext:RecordField Name="CPMC" />
                                            <ext:RecordField Name="CPBM" />
                                            <ext:RecordField Name="CPFL" />
                                            <ext:RecordField Name="XH" />
                                            <ext:RecordField Name="DW" />
                                            <ext:RecordField Name="AQKCL" />
                                            <ext:RecordField Name="GYSMC" />
                                            <ext:RecordField Name="ZL" />
                                            <ext:RecordField Name="DJ" />
                                            <ext:RecordField Name="JYCJJ" />
                                            <ext:RecordField Name="CBJ" />
                                            <ext:RecordField Name="MS" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column Header="产品名称" DataIndex="CPMC" />
                                <ext:Column Header="产品编码" DataIndex="CPBM" />
                                <ext:Column Header="产品类别" DataIndex="CPFL" />
                                <ext:Column Header="型号" DataIndex="XH" />
                                <ext:Column Header="单位" DataIndex="DW" />
                                <ext:Column Header="安全库存量" DataIndex="AQKCL" />
                                <ext:Column Header="供应商名称" DataIndex="GYSMC" />
                                <ext:Column Header="重量" DataIndex="ZL" />
                                <ext:Column Header="单价" DataIndex="DJ" />
                                <ext:Column Header="建议成交价" DataIndex="JYCJJ" />
                                <ext:Column Header="成本价" DataIndex="CBJ" />
                                <ext:Column Header="描述" DataIndex="MS" />
                                <ext:CommandColumn Header="操作">
                                    <Commands><ext:GridCommand CommandName="Edit" Text="编辑" /></Commands>
                                </ext:CommandColumn>
                            </Columns>
                        </ColumnModel>
                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" /></SelectionModel>
                        <DirectEvents>
                            <Command OnEvent="Command">
                                <ExtraParams>
                                    <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                    <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                </ExtraParams>
                            </Command>
                        </DirectEvents>
                        <BottomBar><ext:PagingToolbar ID="PagingToolbar1" runat="server" /></BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="Window5" runat="server" Title="产品" Width="760" Height="520" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window2" runat="server" Title="导入产品" Width="420" Hidden="true">
        <Items>
            <ext:Panel ID="Panel3" runat="server">
                <Items>
                    <ext:FileUploadField ID="FileUploadField1" runat="server" FieldLabel="Excel文件(.xls)" />
                </Items>
                <Buttons>
                    <ext:Button ID="Button2" runat="server" Text="导入">
                        <DirectEvents><Click OnEvent="btDR1_Click" /></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button5" runat="server" Text="关闭">
                        <DirectEvents><Click OnEvent="btClose1_Click" /></DirectEvents>
                    </ext:Button>
                </Buttons>
            </ext:Panel>
        </Items>
    </ext:Window>
    </form>
</body>
</html>
