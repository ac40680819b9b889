<%@ Page Language="C#" Inherits="WorkFlow.XSManagement.XSJHList" %>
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
            <ext:Panel ID="Panel5" runat="server">
                <Items>
                    <ext:Hidden ID="GridData" runat="server" />
                    <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询条件" SelectedItem-Value="销售机会名称">
                        <Items>
                            <ext:ListItem Text="销售机会名称" Value="销售机会名称" />
                            <ext:ListItem Text="客户名称" Value="客户名称" />
                            <ext:ListItem Text="销售阶段" Value="销售阶段" />
                            <ext:ListItem Text="可能性" Value="可能性" />
                            <ext:ListItem Text="预计成交日期" Value="预计成交日期" />
                            <ext:ListItem Text="下一步" Value="下一步" />
                            <ext:ListItem Text="创建时间" Value="创建时间" />
                        </Items>
                        <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                    </ext:ComboBox>
                    <ext:TextField ID="XSJHMC" runat="server" FieldLabel="销售机会名称" />
                    <ext:ComboBox ID="KHMC" runat="server" FieldLabel="客户名称" DisplayField="KHMC" ValueField="Id" Hidden="true">
                        <Store>
                            <ext:Store ID="Store2" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:ComboBox ID="XSJD" runat="server" FieldLabel="销售阶段" DisplayField="FLName" ValueField="Id" Hidden="true">
                        <Store>
                            <ext:Store ID="SXSJD" runat="server">
                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:NumberField ID="KNX" runat="server" FieldLabel="可能性" Hidden="true" />
                    <ext:Panel ID="PYJCJRQ" runat="server" Hidden="true">
                        <Items>
                            <ext:TriggerField ID="YJCJRQStart" runat="server" FieldLabel="预计成交日期从" EmptyText="yyyy-mm-dd" />
                            <ext:TriggerField ID="YJCJRQEnd" runat="server" FieldLabel="至" EmptyText="yyyy-mm-dd" />
                        </Items>
                    </ext:Panel>
                    <ext:TextField ID="XYB" runat="server" FieldLabel="下一步" Hidden="true" />
                    <ext:Panel ID="PCreateDate" runat="server" Hidden="true">
                        <Items>
                            <ext:TriggerField ID="CreateDateStart" runat="server" FieldLabel="创建时间从" EmptyText="yyyy-mm-dd" />
                            <ext:TriggerField ID="CreateDateEnd" runat="server" FieldLabel="至" EmptyText="yyyy-mm-dd" />
                        </Items>
                    </ext:Panel>
                    <ext:Button ID="Button3" runat="server" Text="查询">
                        <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                    </ext:Button>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel9" runat="server">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                        <Items>
                            <ext:Panel ID="Panel10" runat="server" Title="我的销售机会">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="添加">
                                                <DirectEvents><Click OnEvent="AddXSJH_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除所选的销售机会吗？" /></Click></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button1" runat="server" Text="共享">
                                                <DirectEvents><Click OnEvent="GX_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button32" runat="server" Text="取消共享">
                                                <DirectEvents><Click OnEvent="QXGX_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button33" runat="server" Text="导入">
                                                <DirectEvents><Click OnEvent="DR_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button34" runat="server" Text="模板下载">
                                                <DirectEvents><Click OnEvent="XZ_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button35" runat="server" Text="导出" AutoPostBack="true" OnClick="ToExcel">
                                                <Listeners><Click Handler="#{GridData}.setValue(Ext.encode(#{GridPanel1}.getRowsValues({selectedOnly:false})));" /></Listeners>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <Items>
                                    <ext:GridPanel ID="GridPanel1" runat="server">
                                        <Store>
                                            <ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="XSJHMC" />
                                                            <ext:RecordField Name="JE" />
                                                            <ext:RecordField Name="KHMC" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="YJCJRQ" />
                                                            <ext:RecordField Name="LX" />
                                                            <ext:RecordField Name="XYB" />
                                                            <ext:RecordField Name="KHLY" />
                                                            <ext:RecordField Name="XSJD" />
                                                            <ext:RecordField Name="FZR" />
                                                            <ext:RecordField Name="KNX" />
                                                            <ext:RecordField Name="YXHD" />
                                                            <ext:RecordField Name="JDMS" />
                                                            <ext:RecordField Name="CreateDate" />
                                                            <ext:RecordField Name="GX" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:RowNumbererColumn />
                                                <ext:Column Header="销售机会名称" DataIndex="XSJHMC" />
                                                <ext:Column Header="金额" DataIndex="JE" />
                                                <ext:Column Header="客户名称" DataIndex="KHMC" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="预计成交日期" DataIndex="YJCJRQ" />
                                                <ext:Column Header="类型" DataIndex="LX" />
                                                <ext:Column Header="下一步" DataIndex="XYB" />
                                                <ext:Column Header="客户来源" DataIndex="KHLY" />
                                                <ext:Column Header="销售阶段" DataIndex="XSJD" />
                                                <ext:Column Header="负责人" DataIndex="FZR" />
                                                <ext:Column Header="可能性" DataIndex="KNX" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" />
                                                <ext:Column Header="是否共享" DataIndex="GX" />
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
                            <ext:Panel ID="Panel11" runat="server" Title="共享的销售机会">
                                <Items>
                                    <ext:GridPanel ID="GridPanel3" runat="server">
                                        <Store>
                                            <ext:Store ID="Store4" runat="server" OnRefreshData="Store4_RefreshData">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="XSJHMC" />
                                                            <ext:RecordField Name="JE" />
                                                            <ext:RecordField Name="KHMC" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="YJCJRQ" />
                                                            <ext:RecordField Name="XSJD" />
                                                            <ext:RecordField Name="FZR" />
                                                            <ext:RecordField Name="KNX" />
                                                            <ext:RecordField Name="CreateDate" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:RowNumbererColumn />
                                                <ext:Column Header="销售机会名称" DataIndex="XSJHMC" />
                                                <ext:Column Header="金额" DataIndex="JE" />
                                                <ext:Column Header="客户名称" DataIndex="KHMC" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="预计成交日期" DataIndex="YJCJRQ" />
                                                <ext:Column Header="销售阶段" DataIndex="XSJD" />
                                                <ext:Column Header="负责人" DataIndex="FZR" />
                                                <ext:Column Header="可能性" DataIndex="KNX" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" />
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" /></SelectionModel>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar3" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:TabPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="Window5" runat="server" Title="销售机会" Width="760" Height="520" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window2" runat="server" Title="导入销售机会" Width="420" Hidden="true">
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
    <ext:Window ID="Window1" runat="server" Title="选择共享人员" Width="640" Hidden="true">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:GridPanel ID="GridPanel2" runat="server">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar3" runat="server">
                                <Items>
                                    <ext:TextField ID="txtXMSearch" runat="server" FieldLabel="姓名">
                                        <Listeners><Change Handler="DirectMethod.XMSearch();" /></Listeners>
                                    </ext:TextField>
                                    <ext:ComboBox ID="cbBMSearch" runat="server" FieldLabel="部门" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SBMSearch" runat="server">
                                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners><Select Handler="DirectMethod.BMSearch();" /></Listeners>
                                    </ext:ComboBox>
                                    <ext:ComboBox ID="cbZWSearch" runat="server" FieldLabel="职位" DisplayField="Name" ValueField="Id">
                                        <Store>
                                            <ext:Store ID="SZWSearch" runat="server">
                                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners><Select Handler="DirectMethod.ZWSearch();" /></Listeners>
                                    </ext:ComboBox>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Store>
                            <ext:Store ID="Store3" runat="server" OnRefreshData="Store3_RefreshData">
                                <Reader>
                                    <ext:JsonReader IDProperty="LoginAccount">
                                        <Fields>
                                            <ext:RecordField Name="LoginAccount" />
                                            <ext:RecordField Name="Name" />
                                            <ext:RecordField Name="DepartmentName" />
                                            <ext:RecordField Name="PostionName" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:Column Header="姓名" DataIndex="Name" />
                                <ext:Column Header="部门" DataIndex="DepartmentName" />
                                <ext:Column Header="职位" DataIndex="PostionName" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" /></SelectionModel>
                        <BottomBar><ext:PagingToolbar ID="PagingToolbar2" runat="server" /></BottomBar>
                    </ext:GridPanel>
                </Items>
                <BottomBar>
                    <ext:Toolbar ID="Toolbar2" runat="server">
                        <Items>
                            <ext:Button ID="Button36" runat="server" Text="保存">
                                <DirectEvents><Click OnEvent="SaveGX_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </BottomBar>
            </ext:Panel>
        </Items>
    </ext:Window>
    </form>
</body>
</html>
