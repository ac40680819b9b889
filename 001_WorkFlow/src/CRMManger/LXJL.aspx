<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.LXJL" %>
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
    <ext:Store ID="Store4" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SLXR" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="XM" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SLXLX" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SXSJD" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SKHZT" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="Store5" runat="server">
        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SCreateUser" runat="server">
        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel5" runat="server" Title="查询">
                <Items>
                    <ext:Hidden ID="hidDay" runat="server" />
                    <ext:Hidden ID="hidWeek" runat="server" />
                    <ext:Hidden ID="hidMonth" runat="server" />
                    <ext:Hidden ID="hidInfo" runat="server" />
                    <ext:Toolbar runat="server">
                        <Items>
                            <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询条件">
                                <Items>
                                    <ext:ListItem Text="主题" Value="主题" />
                                    <ext:ListItem Text="客户" Value="客户" />
                                    <ext:ListItem Text="联系人" Value="联系人" />
                                    <ext:ListItem Text="联系类型" Value="联系类型" />
                                    <ext:ListItem Text="联系时间" Value="联系时间" />
                                    <ext:ListItem Text="负责人" Value="负责人" />
                                    <ext:ListItem Text="创建人" Value="创建人" />
                                    <ext:ListItem Text="下次回访日期" Value="下次回访日期" />
                                    <ext:ListItem Text="客户状态" Value="客户状态" />
                                </Items>
                                <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:TextField ID="ZT" runat="server" FieldLabel="主题" />
                            <ext:ComboBox ID="KH" runat="server" FieldLabel="客户" StoreID="Store4" DisplayField="KHMC" ValueField="Id" Hidden="true" />
                            <ext:ComboBox ID="LXR" runat="server" FieldLabel="联系人" StoreID="SLXR" DisplayField="XM" ValueField="Id" Hidden="true" />
                            <ext:ComboBox ID="LXLX" runat="server" FieldLabel="联系类型" StoreID="SLXLX" DisplayField="FLName" ValueField="Id" Hidden="true" />
                            <ext:Panel ID="PLXSJ" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="LXSJStart" runat="server" FieldLabel="联系时间" EmptyText="yyyy-MM-dd" />
                                    <ext:TriggerField ID="LXSJEnd" runat="server" FieldLabel="至" EmptyText="yyyy-MM-dd" />
                                </Items>
                            </ext:Panel>
                            <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" StoreID="Store5" DisplayField="Name" ValueField="LoginAccount" Hidden="true" />
                            <ext:ComboBox ID="XSJD" runat="server" FieldLabel="销售阶段" StoreID="SXSJD" DisplayField="FLName" ValueField="Id" Hidden="true" />
                            <ext:ComboBox ID="KHZT" runat="server" FieldLabel="客户状态" StoreID="SKHZT" DisplayField="FLName" ValueField="Id" Hidden="true" />
                            <ext:Panel ID="PXCHFRQ" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="XCHFRQStart" runat="server" FieldLabel="下次回访日期" EmptyText="yyyy-MM-dd" />
                                    <ext:TriggerField ID="XCHFRQEnd" runat="server" FieldLabel="至" EmptyText="yyyy-MM-dd" />
                                </Items>
                            </ext:Panel>
                            <ext:ComboBox ID="CreateUser" runat="server" FieldLabel="创建人" StoreID="SCreateUser" DisplayField="Name" ValueField="LoginAccount" Hidden="true" />
                            <ext:Button ID="Button3" runat="server" Text="查询">
                                <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                    <ext:RadioGroup ID="KSCX" runat="server" FieldLabel="快速查询">
                        <Items>
                            <ext:Radio ID="Radio1" runat="server" BoxLabel="全部" Checked="true">
                                <Listeners><Check Handler="DirectMethod.KSCXMethod();" /></Listeners>
                            </ext:Radio>
                            <ext:Radio ID="Radio4" runat="server" BoxLabel="今日">
                                <Listeners><Check Handler="#{hidDay}.setValue('今日');DirectMethod.KSCXMethod();" /></Listeners>
                            </ext:Radio>
                            <ext:Radio ID="Radio2" runat="server" BoxLabel="本周">
                                <Listeners><Check Handler="#{hidWeek}.setValue('本周');DirectMethod.KSCXMethod();" /></Listeners>
                            </ext:Radio>
                            <ext:Radio ID="Radio3" runat="server" BoxLabel="本月">
                                <Listeners><Check Handler="#{hidMonth}.setValue('本月');DirectMethod.KSCXMethod();" /></Listeners>
                            </ext:Radio>
                        </Items>
                    </ext:RadioGroup>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel1" runat="server">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                        <Items>
                            <ext:Panel ID="Panel2" runat="server" Title="我的联系记录">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="新增">
                                                <DirectEvents><Click OnEvent="AddLXJL_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除选中的联系记录吗？" /></Click></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button1" runat="server" Text="导入">
                                                <DirectEvents><Click OnEvent="DR_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button32" runat="server" Text="下载模板">
                                                <DirectEvents><Click OnEvent="XZ_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button34" runat="server" Text="共享">
                                                <DirectEvents><Click OnEvent="GX_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button35" runat="server" Text="取消共享">
                                                <DirectEvents><Click OnEvent="QXGX_Click" /></DirectEvents>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <Items>
                                    <ext:GridPanel ID="GridPanel1" runat="server">
                                        <Store>
                                            <ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData">
                                                <Reader>
                                                    <ext:JsonReader>
                                                        <Fields>
                                                            <ext:RecordField Name="ZT" />
                                                            <ext:RecordField Name="KH" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="LXLX" />
                                                            <ext:RecordField Name="LXSJ" />
                                                            <ext:RecordField Name="FZR" />
                                                            <ext:RecordField Name="XSJD" />
                                                            <ext:RecordField Name="KHZT" />
                                                            <ext:RecordField Name="XCHFRQ" />
                                                            <ext:RecordField Name="CreateUser" />
                                                            <ext:RecordField Name="GX" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="主题" DataIndex="ZT" />
                                                <ext:Column Header="客户" DataIndex="KH" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="联系类型" DataIndex="LXLX" />
                                                <ext:Column Header="联系时间" DataIndex="LXSJ" />
                                                <ext:Column Header="负责人" DataIndex="FZR" />
                                                <ext:Column Header="销售阶段" DataIndex="XSJD" />
                                                <ext:Column Header="客户状态" DataIndex="KHZT" />
                                                <ext:Column Header="下次回访日期" DataIndex="XCHFRQ" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" />
                                                <ext:Column Header="共享" DataIndex="GX" />
                                                <ext:CommandColumn>
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Look" Text="查看" />
                                                        <ext:GridCommand CommandName="Edit" Text="编辑" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" /></SelectionModel>
                                        <Listeners><Command Handler="if(command=='Look'){window.open('LookLXJL.aspx?Id='+record.id);return false;}" /></Listeners>
                                        <DirectEvents>
                                            <Command OnEvent="Command">
                                                <ExtraParams>
                                                    <ext:Parameter Name="Id" Value="record.id" Mode="Raw" />
                                                    <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                                </ExtraParams>
                                            </Command>
                                        </DirectEvents>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar1" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="Panel11" runat="server" Title="共享的联系记录">
                                <Items>
                                    <ext:GridPanel ID="GridPanel3" runat="server">
                                        <Store>
                                            <ext:Store ID="Store2" runat="server" OnRefreshData="Store2_RefreshData">
                                                <Reader>
                                                    <ext:JsonReader>
                                                        <Fields>
                                                            <ext:RecordField Name="ZT" />
                                                            <ext:RecordField Name="KH" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="LXLX" />
                                                            <ext:RecordField Name="LXSJ" />
                                                            <ext:RecordField Name="FZR" />
                                                            <ext:RecordField Name="KHZT" />
                                                            <ext:RecordField Name="XCHFRQ" />
                                                            <ext:RecordField Name="CreateUser" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="主题" DataIndex="ZT" />
                                                <ext:Column Header="客户" DataIndex="KH" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="联系类型" DataIndex="LXLX" />
                                                <ext:Column Header="联系时间" DataIndex="LXSJ" />
                                                <ext:Column Header="负责人" DataIndex="FZR" />
                                                <ext:Column Header="客户状态" DataIndex="KHZT" />
                                                <ext:Column Header="下次回访日期" DataIndex="XCHFRQ" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" />
                                                <ext:CommandColumn>
                                                    <Commands><ext:GridCommand CommandName="Look" Text="查看" /></Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" /></SelectionModel>
                                        <Listeners><Command Handler="window.open('LookLXJL.aspx?Id='+record.id);" /></Listeners>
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
    <ext:Window ID="Window5" runat="server" Title="联系记录" Width="640" Height="400" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window2" runat="server" Title="导入联系记录" Width="420" Hidden="true">
        <Items>
            <ext:Panel ID="Panel3" runat="server">
                <Items>
                    <ext:FileUploadField ID="FileUploadField1" runat="server" FieldLabel="Excel文件(.xls)" />
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="Button2" runat="server" Text="导入">
                <DirectEvents><Click OnEvent="btDR1_Click" /></DirectEvents>
            </ext:Button>
            <ext:Button ID="Button5" runat="server" Text="关闭">
                <DirectEvents><Click OnEvent="btClose1_Click" /></DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    <ext:Window ID="Window1" runat="server" Title="共享给" Width="600" Height="380" Hidden="true">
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
