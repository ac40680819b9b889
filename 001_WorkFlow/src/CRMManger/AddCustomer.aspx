<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.AddCustomer" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel5" runat="server">
                <Items>
                    <ext:Hidden ID="GridData" runat="server" />
                    <ext:Hidden ID="hidInfo" runat="server" />
                    <ext:Toolbar runat="server">
                        <Items>
                            <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询字段" SelectedItem-Value="客户名称">
                                <Items>
                                    <ext:ListItem Text="客户名称" Value="客户名称" />
                                    <ext:ListItem Text="电话" Value="电话" />
                                    <ext:ListItem Text="城市" Value="城市" />
                                    <ext:ListItem Text="客户来源" Value="客户来源" />
                                    <ext:ListItem Text="客户级别" Value="客户级别" />
                                    <ext:ListItem Text="客户状态" Value="客户状态" />
                                    <ext:ListItem Text="行业" Value="行业" />
                                    <ext:ListItem Text="创建时间" Value="创建时间" />
                                </Items>
                                <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbHY" runat="server" DisplayField="FLName" ValueField="Id" Hidden="true">
                                <Store><ext:Store ID="SHY" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHZT" runat="server" DisplayField="FLName" ValueField="Id" Hidden="true">
                                <Store><ext:Store ID="SKHZT" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHJB" runat="server" DisplayField="FLName" ValueField="Id" Hidden="true">
                                <Store><ext:Store ID="SKHJB" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHLY" runat="server" DisplayField="FLName" ValueField="Id" Hidden="true">
                                <Store><ext:Store ID="SKHLY" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbCS" runat="server" DisplayField="Name" ValueField="Id" Hidden="true">
                                <Store><ext:Store ID="Store2" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:TextField ID="txtKHMC" runat="server" EmptyText="客户名称" />
                            <ext:TextField ID="txtDH" runat="server" EmptyText="电话" Hidden="true" />
                            <ext:Panel ID="Panel2" runat="server" Hidden="true">
                                <Items>
                                    <ext:TriggerField ID="CJSJStart" runat="server" FieldLabel="创建时间从" EmptyText="yyyy-MM-dd" />
                                    <ext:TriggerField ID="CJSJEnd" runat="server" FieldLabel="到" EmptyText="yyyy-MM-dd" />
                                </Items>
                            </ext:Panel>
                            <ext:Button ID="Button3" runat="server" Text="搜索">
                                <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                    <ext:Toolbar runat="server">
                        <Items>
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
                    </ext:Toolbar>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel9" runat="server">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <Items>
                            <ext:Panel ID="Panel10" runat="server" Title="我的客户">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="添加">
                                                <DirectEvents><Click OnEvent="AddCustomer_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除所选客户吗？" /></Click></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button1" runat="server" Text="导出Excel" AutoPostBack="true" OnClick="ToExcel">
                                                <Listeners><Click Handler="#{GridData}.setValue(Ext.encode(#{GridPanel1}.getRowsValues({selectedOnly:false})));" /></Listeners>
                                            </ext:Button>
                                            <ext:Button ID="Button32" runat="server" Text="下载模板">
                                                <DirectEvents><Click OnEvent="XZ_Click" /></DirectEvents>
                                            </ext:Button>
                                            <ext:Button ID="Button33" runat="server" Text="导入">
                                                <DirectEvents><Click OnEvent="DR_Click" /></DirectEvents>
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
                                        <Store><ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /><ext:RecordField Name="DH" /><ext:RecordField Name="City" /><ext:RecordField Name="KHLY" /><ext:RecordField Name="KHJB" /><ext:RecordField Name="KHZT" /><ext:RecordField Name="HY" /><ext:RecordField Name="FZR" /><ext:RecordField Name="CreateDate" /><ext:RecordField Name="LXCS" /><ext:RecordField Name="GX" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:RowNumbererColumn />
                                                <ext:Column Header="客户名称" DataIndex="KHMC" Width="140" />
                                                <ext:Column Header="电话" DataIndex="DH" Width="100" />
                                                <ext:Column Header="城市" DataIndex="City" Width="70" />
                                                <ext:Column Header="客户来源" DataIndex="KHLY" Width="80" />
                                                <ext:Column Header="客户级别" DataIndex="KHJB" Width="70" />
                                                <ext:Column Header="客户状态" DataIndex="KHZT" Width="70" />
                                                <ext:Column Header="行业" DataIndex="HY" Width="80" />
                                                <ext:Column Header="负责人" DataIndex="FZR" Width="70" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="130" />
                                                <ext:Column Header="联系次数" DataIndex="LXCS" Width="60" />
                                                <ext:Column Header="是否共享" DataIndex="GX" Width="60" />
                                                <ext:CommandColumn Header="操作" Width="220">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Edit" Text="修改" />
                                                        <ext:GridCommand CommandName="CJLXJL" Text="新建联系记录" />
                                                        <ext:GridCommand CommandName="CJLXR" Text="新建联系人" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" /></SelectionModel>
                                        <DirectEvents>
                                            <Command OnEvent="Command">
                                                <ExtraParams>
                                                    <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                                    <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                                </ExtraParams>
                                            </Command>
                                        </DirectEvents>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar1" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="Panel11" runat="server" Title="共享客户">
                                <Items>
                                    <ext:GridPanel ID="GridPanel3" runat="server">
                                        <Store><ext:Store ID="Store4" runat="server" OnRefreshData="Store4_RefreshData"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /><ext:RecordField Name="DH" /><ext:RecordField Name="City" /><ext:RecordField Name="KHLY" /><ext:RecordField Name="KHJB" /><ext:RecordField Name="KHZT" /><ext:RecordField Name="HY" /><ext:RecordField Name="FZR" /><ext:RecordField Name="CreateDate" /><ext:RecordField Name="LXCS" /><ext:RecordField Name="GX" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:RowNumbererColumn />
                                                <ext:Column Header="客户名称" DataIndex="KHMC" Width="140" />
                                                <ext:Column Header="电话" DataIndex="DH" Width="100" />
                                                <ext:Column Header="城市" DataIndex="City" Width="70" />
                                                <ext:Column Header="客户来源" DataIndex="KHLY" Width="80" />
                                                <ext:Column Header="客户级别" DataIndex="KHJB" Width="70" />
                                                <ext:Column Header="客户状态" DataIndex="KHZT" Width="70" />
                                                <ext:Column Header="行业" DataIndex="HY" Width="80" />
                                                <ext:Column Header="负责人" DataIndex="FZR" Width="70" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="130" />
                                                <ext:Column Header="联系次数" DataIndex="LXCS" Width="60" />
                                                <ext:Column Header="是否共享" DataIndex="GX" Width="60" />
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel3" runat="server" /></SelectionModel>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar3" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                        </Items>
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                    </ext:TabPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="Window5" runat="server" Title="客户信息" Width="740" Height="440" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="WCJLXR" runat="server" Title="新建联系人" Width="740" Height="440" Hidden="true" />
    <ext:Window ID="CJLXJL" runat="server" Title="新建联系记录" Width="740" Height="440" Hidden="true" />
    <ext:Window ID="Window2" runat="server" Title="导入客户" Width="420" Hidden="true">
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
    <ext:Window ID="Window1" runat="server" Title="选择共享人员" Width="600" Hidden="true">
        <Items>
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:GridPanel ID="GridPanel2" runat="server">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar2" runat="server">
                                <Items>
                                    <ext:TextField ID="txtXMSearch" runat="server" FieldLabel="姓名">
                                        <Listeners><Change Handler="DirectMethod.XMSearch();" /></Listeners>
                                    </ext:TextField>
                                    <ext:ComboBox ID="cbBMSearch" runat="server" FieldLabel="部门" DisplayField="Name" ValueField="Id">
                                        <Store><ext:Store ID="SBMSearch" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                                        <Listeners><Select Handler="DirectMethod.BMSearch();" /></Listeners>
                                    </ext:ComboBox>
                                    <ext:ComboBox ID="cbZWSearch" runat="server" FieldLabel="职位" DisplayField="Name" ValueField="Id">
                                        <Store><ext:Store ID="SZWSearch" runat="server"><Reader><ext:JsonReader IDProperty="Id"><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                                        <Listeners><Select Handler="DirectMethod.ZWSearch();" /></Listeners>
                                    </ext:ComboBox>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Store><ext:Store ID="Store3" runat="server" OnRefreshData="Store3_RefreshData"><Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /><ext:RecordField Name="DepartmentName" /><ext:RecordField Name="PostionName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column Header="姓名" DataIndex="Name" Width="120" />
                                <ext:Column Header="部门" DataIndex="DepartmentName" Width="160" />
                                <ext:Column Header="职位" DataIndex="PostionName" Width="160" />
                            </Columns>
                        </ColumnModel>
                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" /></SelectionModel>
                        <BottomBar><ext:PagingToolbar ID="PagingToolbar2" runat="server" /></BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="Button36" runat="server" Text="保存">
                <DirectEvents><Click OnEvent="SaveGX_Click" /></DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
