<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.GHRWJH" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户任务计划</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel5" runat="server" Region="North">
                <TopBar>
                    <ext:Toolbar runat="server">
                        <Items>
                            <ext:Hidden ID="Hidden1" runat="server" />
                            <ext:ComboBox ID="ComboBox2" runat="server" FieldLabel="查询条件">
                                <Items>
                                    <ext:ListItem Text="主题" Value="主题" />
                                    <ext:ListItem Text="编号" Value="编号" />
                                    <ext:ListItem Text="负责人" Value="负责人" />
                                    <ext:ListItem Text="创建时间" Value="创建时间" />
                                </Items>
                                <SelectedItem Value="主题" />
                                <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:TextField ID="ZT" runat="server" EmptyText="主题" />
                            <ext:TextField ID="BH" runat="server" EmptyText="编号" Hidden="true" />
                            <ext:Panel ID="CJSJInfo" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="CJSJInfoStart" runat="server" EmptyText="开始日期" />
                                    <ext:TriggerField ID="CJSJInfoEnd" runat="server" EmptyText="结束日期" />
                                </Items>
                            </ext:Panel>
                            <ext:ComboBox ID="FZR" runat="server" DisplayField="Name" ValueField="LoginAccount" EmptyText="负责人" Hidden="true">
                                <Store>
                                    <ext:Store ID="SFZR" runat="server">
                                        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                            </ext:ComboBox>
                            <ext:Button ID="Button32" runat="server" Text="查询">
                                <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
            </ext:Panel>
            <ext:Panel ID="Panel1" runat="server" Region="Center">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                        <Items>
                            <ext:Panel ID="Panel10" runat="server" Title="我的任务计划">
                                <TopBar>
                                    <ext:Toolbar runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="新建任务计划">
                                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除选中的任务计划吗？" /></Click></DirectEvents>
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
                                                <Reader><ext:JsonReader IDProperty="Rows"><Fields>
                                                    <ext:RecordField Name="Rows" /><ext:RecordField Name="ZT" /><ext:RecordField Name="FZR" />
                                                    <ext:RecordField Name="CreateUser" /><ext:RecordField Name="CreateDate" /><ext:RecordField Name="GX" />
                                                </Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="编号" DataIndex="Rows" Width="100" />
                                                <ext:Column Header="主题" DataIndex="ZT" Width="200" />
                                                <ext:Column Header="负责人" DataIndex="FZR" Width="80" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" Width="80" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="140" />
                                                <ext:Column Header="共享" DataIndex="GX" Width="50" />
                                                <ext:CommandColumn Width="140">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Edit" Text="修改" />
                                                        <ext:GridCommand CommandName="Look" Text="查看进度" />
                                                        <ext:GridCommand CommandName="Open" Text="详情" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" /></SelectionModel>
                                        <Listeners><Command Handler="if(command=='Open')window.open('GHRWJHLook.aspx?Rows='+record.data.Rows);" /></Listeners>
                                        <DirectEvents>
                                            <Command OnEvent="Command" Before="return command!='Open';">
                                                <ExtraParams>
                                                    <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                                    <ext:Parameter Name="Rows" Value="record.data.Rows" Mode="Raw" />
                                                </ExtraParams>
                                            </Command>
                                        </DirectEvents>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar1" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="Panel11" runat="server" Title="共享给我的任务计划">
                                <Items>
                                    <ext:GridPanel ID="GridPanel3" runat="server">
                                        <Store>
                                            <ext:Store ID="Store4" runat="server" OnRefreshData="Store4_RefreshData">
                                                <Reader><ext:JsonReader IDProperty="Rows"><Fields>
                                                    <ext:RecordField Name="Rows" /><ext:RecordField Name="ZT" /><ext:RecordField Name="FZR" />
                                                    <ext:RecordField Name="CreateUser" /><ext:RecordField Name="CreateDate" />
                                                </Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="编号" DataIndex="Rows" Width="100" />
                                                <ext:Column Header="主题" DataIndex="ZT" Width="200" />
                                                <ext:Column Header="负责人" DataIndex="FZR" Width="80" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" Width="80" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="140" />
                                                <ext:CommandColumn Width="100">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Look" Text="查看进度" />
                                                        <ext:GridCommand CommandName="Open" Text="详情" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" /></SelectionModel>
                                        <Listeners><Command Handler="if(command=='Open')window.open('GHRWJHLook.aspx?Rows='+record.data.Rows);" /></Listeners>
                                        <DirectEvents>
                                            <Command OnEvent="CommandGX" Before="return command!='Open';">
                                                <ExtraParams><ext:Parameter Name="Rows" Value="record.data.Rows" Mode="Raw" /></ExtraParams>
                                            </Command>
                                        </DirectEvents>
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
    <ext:Window ID="Window5" runat="server" Title="客户任务计划" Width="860" Height="560" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window1" runat="server" Title="任务进度" Width="760" Height="400" Hidden="true">
        <Items>
            <ext:TabPanel ID="TabPanel2" runat="server">
                <DirectEvents><TabChange OnEvent="ChageTabJD_Click" /></DirectEvents>
                <Items>
                    <ext:Panel ID="Panel2" runat="server" Title="客户任务进度">
                        <Items>
                            <ext:GridPanel ID="GJD" runat="server">
                                <Store>
                                    <ext:Store ID="Store2" runat="server">
                                        <Reader><ext:JsonReader><Fields>
                                            <ext:RecordField Name="KH" /><ext:RecordField Name="FZR" /><ext:RecordField Name="Statues" /><ext:RecordField Name="JD" />
                                        </Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn Width="30" />
                                        <ext:Column Header="客户" DataIndex="KH" Width="160" />
                                        <ext:Column Header="执行人" DataIndex="FZR" Width="80" />
                                        <ext:Column Header="状态" DataIndex="Statues" Width="70" />
                                        <ext:Column Header="进度" DataIndex="JD" Width="300" />
                                    </Columns>
                                </ColumnModel>
                                <View><ext:GridView ID="GridView1" runat="server" /></View>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel3" runat="server" Title="转移任务">
                        <Items>
                            <ext:GridPanel ID="GridPanel4" runat="server">
                                <Store>
                                    <ext:Store ID="Store5" runat="server">
                                        <Reader><ext:JsonReader><Fields>
                                            <ext:RecordField Name="KH" /><ext:RecordField Name="ZYUser" /><ext:RecordField Name="ZYTo" /><ext:RecordField Name="Statues" /><ext:RecordField Name="JD" />
                                        </Fields></ext:JsonReader></Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn Width="30" />
                                        <ext:Column Header="客户" DataIndex="KH" Width="160" />
                                        <ext:Column Header="转移人" DataIndex="ZYUser" Width="80" />
                                        <ext:Column Header="接收人" DataIndex="ZYTo" Width="80" />
                                        <ext:Column Header="状态" DataIndex="Statues" Width="70" />
                                        <ext:Column Header="进度" DataIndex="JD" Width="240" />
                                    </Columns>
                                </ColumnModel>
                                <View><ext:GridView ID="GridView2" runat="server" /></View>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:TabPanel>
        </Items>
    </ext:Window>
    <ext:Window ID="Window2" runat="server" Title="共享任务计划" Width="640" Height="420" Hidden="true">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:GridPanel ID="GridPanel2" runat="server">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar3" runat="server">
                                <Items>
                                    <ext:TextField ID="txtXMSearch" runat="server" EmptyText="姓名">
                                        <Listeners><Change Handler="DirectMethod.XMSearch();" /></Listeners>
                                    </ext:TextField>
                                    <ext:ComboBox ID="cbBMSearch" runat="server" DisplayField="Name" ValueField="Id" EmptyText="部门">
                                        <Store>
                                            <ext:Store ID="SBMSearch" runat="server">
                                                <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <Listeners><Select Handler="DirectMethod.BMSearch();" /></Listeners>
                                    </ext:ComboBox>
                                    <ext:ComboBox ID="cbZWSearch" runat="server" DisplayField="Name" ValueField="Id" EmptyText="职位">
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
                                <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields>
                                    <ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /><ext:RecordField Name="DepartmentName" /><ext:RecordField Name="PostionName" />
                                </Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:Column Header="姓名" DataIndex="Name" Width="100" />
                                <ext:Column Header="部门" DataIndex="DepartmentName" Width="120" />
                                <ext:Column Header="职位" DataIndex="PostionName" Width="120" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" /></SelectionModel>
                        <BottomBar><ext:PagingToolbar ID="PagingToolbar2" runat="server" /></BottomBar>
                    </ext:GridPanel>
                </Items>
                <BottomBar>
                    <ext:Toolbar ID="Toolbar2" runat="server">
                        <Items>
                            <ext:Button ID="Button36" runat="server" Text="保存共享">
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
