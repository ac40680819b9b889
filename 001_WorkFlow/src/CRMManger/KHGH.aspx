<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.KHGH" %>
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
    <ext:Store ID="SZXR" runat="server">
        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="Store2" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SLXR" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="XM" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel5" runat="server" Title="查询">
                <Items>
                    <ext:Hidden ID="hidWeek" runat="server" />
                    <ext:Hidden ID="hidMonth" runat="server" />
                    <ext:Hidden ID="hidGHLX" runat="server" />
                    <ext:Toolbar runat="server">
                        <Items>
                            <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询条件">
                                <Items>
                                    <ext:ListItem Text="关怀主题" Value="关怀主题" />
                                    <ext:ListItem Text="客户" Value="客户" />
                                    <ext:ListItem Text="联系人" Value="联系人" />
                                    <ext:ListItem Text="关怀日期" Value="关怀日期" />
                                    <ext:ListItem Text="执行人" Value="执行人" />
                                    <ext:ListItem Text="创建时间" Value="创建时间" />
                                </Items>
                                <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:ComboBox ID="ZXR" runat="server" FieldLabel="执行人" StoreID="SZXR" DisplayField="Name" ValueField="LoginAccount" Hidden="true" />
                            <ext:Panel ID="PGHRQ" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="GHRQStart" runat="server" FieldLabel="关怀日期" EmptyText="yyyy-MM-dd" />
                                    <ext:TriggerField ID="GHRQEnd" runat="server" FieldLabel="至" EmptyText="yyyy-MM-dd" />
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="PCJRQ" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="CJRQStart" runat="server" FieldLabel="创建时间" EmptyText="yyyy-MM-dd" />
                                    <ext:TriggerField ID="CJRQEnd" runat="server" FieldLabel="至" EmptyText="yyyy-MM-dd" />
                                </Items>
                            </ext:Panel>
                            <ext:TextField ID="GHZT" runat="server" FieldLabel="关怀主题" />
                            <ext:ComboBox ID="KH" runat="server" FieldLabel="客户" StoreID="Store2" DisplayField="KHMC" ValueField="Id" Hidden="true" />
                            <ext:ComboBox ID="LXR" runat="server" FieldLabel="联系人" StoreID="SLXR" DisplayField="XM" ValueField="Id" Hidden="true" />
                            <ext:Button ID="Button3" runat="server" Text="查询">
                                <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                    <ext:RadioGroup ID="KSCX" runat="server" FieldLabel="快速查询">
                        <Items>
                            <ext:Radio ID="Radio1" runat="server" BoxLabel="全部" Checked="true" />
                            <ext:Radio ID="Radio2" runat="server" BoxLabel="本周关怀" />
                            <ext:Radio ID="Radio3" runat="server" BoxLabel="本月关怀" />
                            <ext:Radio ID="Radio4" runat="server" BoxLabel="邮件" />
                            <ext:Radio ID="Radio5" runat="server" BoxLabel="电话" />
                            <ext:Radio ID="Radio6" runat="server" BoxLabel="短信" />
                            <ext:Radio ID="Radio7" runat="server" BoxLabel="其它" />
                        </Items>
                        <Listeners><Change Handler="DirectMethod.KSCXMethod();" /></Listeners>
                    </ext:RadioGroup>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel1" runat="server">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                        <Items>
                            <ext:Panel ID="Panel2" runat="server" Title="我的客户关怀">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Hidden ID="UpdateId" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="新增">
                                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除选中的客户关怀吗？" /></Click></DirectEvents>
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
                                                            <ext:RecordField Name="GHZT" />
                                                            <ext:RecordField Name="GHRQ" />
                                                            <ext:RecordField Name="KH" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="ZXR" />
                                                            <ext:RecordField Name="GHLX" />
                                                            <ext:RecordField Name="CreateUser" />
                                                            <ext:RecordField Name="CreateDate" />
                                                            <ext:RecordField Name="GX" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="关怀主题" DataIndex="GHZT" />
                                                <ext:Column Header="关怀日期" DataIndex="GHRQ" />
                                                <ext:Column Header="客户" DataIndex="KH" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="执行人" DataIndex="ZXR" />
                                                <ext:Column Header="关怀类型" DataIndex="GHLX" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" />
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
                                        <Listeners><Command Handler="if(command=='Look'){window.open('LookGH.aspx?Id='+record.id);return false;}" /></Listeners>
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
                            <ext:Panel ID="Panel11" runat="server" Title="共享的客户关怀">
                                <Items>
                                    <ext:GridPanel ID="GridPanel2" runat="server">
                                        <Store>
                                            <ext:Store ID="Store3" runat="server" OnRefreshData="Store3_RefreshData">
                                                <Reader>
                                                    <ext:JsonReader>
                                                        <Fields>
                                                            <ext:RecordField Name="GHZT" />
                                                            <ext:RecordField Name="GHRQ" />
                                                            <ext:RecordField Name="KH" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="ZXR" />
                                                            <ext:RecordField Name="GHLX" />
                                                            <ext:RecordField Name="CreateUser" />
                                                            <ext:RecordField Name="CreateDate" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="关怀主题" DataIndex="GHZT" />
                                                <ext:Column Header="关怀日期" DataIndex="GHRQ" />
                                                <ext:Column Header="客户" DataIndex="KH" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="执行人" DataIndex="ZXR" />
                                                <ext:Column Header="关怀类型" DataIndex="GHLX" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" />
                                                <ext:CommandColumn>
                                                    <Commands><ext:GridCommand CommandName="Look" Text="查看" /></Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" /></SelectionModel>
                                        <Listeners><Command Handler="window.open('LookGH.aspx?Id='+record.id);" /></Listeners>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar2" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                        </Items>
                    </ext:TabPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="Window5" runat="server" Title="客户关怀" Width="640" Height="400" Hidden="true">
        <Listeners><Hide Handler="#{Store1}.reload();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window1" runat="server" Title="共享给" Width="600" Height="380" Hidden="true">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:GridPanel ID="GridPanel3" runat="server">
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
                            <ext:Store ID="Store4" runat="server" OnRefreshData="Store4_RefreshData">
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
                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" /></SelectionModel>
                        <BottomBar><ext:PagingToolbar ID="PagingToolbar3" runat="server" /></BottomBar>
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
