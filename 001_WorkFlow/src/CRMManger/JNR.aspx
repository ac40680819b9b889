<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.JNR" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户纪念日</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Store ID="SFZR" runat="server">
        <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SKH" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SLXR" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="XM" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SJNRLX" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Store ID="SJNR" runat="server">
        <Reader><ext:JsonReader><Fields><ext:RecordField Name="JNR" /></Fields></ext:JsonReader></Reader>
    </ext:Store>
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel5" runat="server" Title="查询">
                <Items>
                    <ext:Hidden ID="hidInfo" runat="server" />
                    <ext:Hidden ID="hifBY" runat="server" />
                    <ext:Hidden ID="hifJR" runat="server" />
                    <ext:Hidden ID="hifBZ" runat="server" />
                    <ext:Hidden ID="hifMR" runat="server" />
                    <ext:Toolbar runat="server">
                        <Items>
                            <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询条件">
                                <Items>
                                    <ext:ListItem Text="主题" Value="主题" />
                                    <ext:ListItem Text="负责人" Value="负责人" />
                                    <ext:ListItem Text="客户" Value="客户" />
                                    <ext:ListItem Text="联系人" Value="联系人" />
                                    <ext:ListItem Text="纪念日类型" Value="纪念日类型" />
                                    <ext:ListItem Text="日历类型" Value="日历类型" />
                                    <ext:ListItem Text="纪念日" Value="纪念日" />
                                    <ext:ListItem Text="提醒日期" Value="提醒日期" />
                                </Items>
                                <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:Panel ID="XCTX" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="XCTXStart" runat="server" FieldLabel="提醒日期" EmptyText="yyyy-MM-dd" />
                                    <ext:TriggerField ID="XCTXEnd" runat="server" FieldLabel="至" EmptyText="yyyy-MM-dd" />
                                </Items>
                            </ext:Panel>
                            <ext:ComboBox ID="JNRInfomation" runat="server" FieldLabel="纪念日" StoreID="SJNR" DisplayField="JNR" ValueField="JNR" Hidden="true" />
                            <ext:ComboBox ID="RLLX" runat="server" FieldLabel="日历类型" Hidden="true">
                                <Items>
                                    <ext:ListItem Text="公历" Value="公历" />
                                    <ext:ListItem Text="农历" Value="农历" />
                                </Items>
                            </ext:ComboBox>
                            <ext:ComboBox ID="JNRLX" runat="server" FieldLabel="纪念日类型" StoreID="SJNRLX" DisplayField="FLName" ValueField="Id" Hidden="true" />
                            <ext:ComboBox ID="LXR" runat="server" FieldLabel="联系人" StoreID="SLXR" DisplayField="XM" ValueField="Id" Hidden="true" />
                            <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" StoreID="SFZR" DisplayField="Name" ValueField="LoginAccount" Hidden="true" />
                            <ext:TextField ID="ZT" runat="server" FieldLabel="主题" />
                            <ext:ComboBox ID="KH" runat="server" FieldLabel="客户" StoreID="SKH" DisplayField="KHMC" ValueField="Id" Hidden="true" />
                            <ext:Button ID="Button3" runat="server" Text="查询">
                                <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                    <ext:RadioGroup ID="KSCX" runat="server" FieldLabel="快速查询">
                        <Items>
                            <ext:Radio ID="Radio1" runat="server" BoxLabel="全部" Checked="true" />
                            <ext:Radio ID="Radio2" runat="server" BoxLabel="本月提醒" />
                            <ext:Radio ID="Radio3" runat="server" BoxLabel="今日提醒" />
                            <ext:Radio ID="Radio4" runat="server" BoxLabel="本周提醒" />
                            <ext:Radio ID="Radio5" runat="server" BoxLabel="明日提醒" />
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
                            <ext:Panel ID="Panel10" runat="server" Title="我的客户纪念日">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="新增">
                                                <DirectEvents><Click OnEvent="AddKHJNR_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除选中的客户纪念日吗？" /></Click></DirectEvents>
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
                                                            <ext:RecordField Name="FZR" />
                                                            <ext:RecordField Name="KH" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="JNRLX" />
                                                            <ext:RecordField Name="RLLX" />
                                                            <ext:RecordField Name="JNR" />
                                                            <ext:RecordField Name="TXRQ" />
                                                            <ext:RecordField Name="GX" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="主题" DataIndex="ZT" />
                                                <ext:Column Header="负责人" DataIndex="FZR" />
                                                <ext:Column Header="客户" DataIndex="KH" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="纪念日类型" DataIndex="JNRLX" />
                                                <ext:Column Header="日历类型" DataIndex="RLLX" />
                                                <ext:Column Header="纪念日" DataIndex="JNR" />
                                                <ext:Column Header="提醒日期" DataIndex="TXRQ" />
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
                                        <Listeners><Command Handler="if(command=='Look'){window.open('LookJNR.aspx?Id='+record.id);return false;}" /></Listeners>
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
                            <ext:Panel ID="Panel11" runat="server" Title="共享的客户纪念日">
                                <Items>
                                    <ext:GridPanel ID="GridPanel3" runat="server">
                                        <Store>
                                            <ext:Store ID="Store2" runat="server" OnRefreshData="Store2_RefreshData">
                                                <Reader>
                                                    <ext:JsonReader>
                                                        <Fields>
                                                            <ext:RecordField Name="ZT" />
                                                            <ext:RecordField Name="FZR" />
                                                            <ext:RecordField Name="KH" />
                                                            <ext:RecordField Name="LXR" />
                                                            <ext:RecordField Name="JNRLX" />
                                                            <ext:RecordField Name="RLLX" />
                                                            <ext:RecordField Name="JNR" />
                                                            <ext:RecordField Name="TXRQ" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="主题" DataIndex="ZT" />
                                                <ext:Column Header="负责人" DataIndex="FZR" />
                                                <ext:Column Header="客户" DataIndex="KH" />
                                                <ext:Column Header="联系人" DataIndex="LXR" />
                                                <ext:Column Header="纪念日类型" DataIndex="JNRLX" />
                                                <ext:Column Header="日历类型" DataIndex="RLLX" />
                                                <ext:Column Header="纪念日" DataIndex="JNR" />
                                                <ext:Column Header="提醒日期" DataIndex="TXRQ" />
                                                <ext:CommandColumn>
                                                    <Commands><ext:GridCommand CommandName="Look" Text="查看" /></Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" /></SelectionModel>
                                        <Listeners><Command Handler="window.open('LookJNR.aspx?Id='+record.id);" /></Listeners>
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
    <ext:Window ID="Window5" runat="server" Title="客户纪念日" Width="640" Height="400" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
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
