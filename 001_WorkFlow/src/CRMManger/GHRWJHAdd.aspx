<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.GHRWJHAdd" %>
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
            <ext:Panel ID="PList" runat="server">
                <Items>
                    <ext:Hidden ID="hidAccount" runat="server" />
                    <ext:Hidden ID="UpdateId" runat="server" />
                    <ext:TextField ID="ZT" runat="server" FieldLabel="主题" Width="500" />
                    <ext:ComboBox ID="FZR" runat="server" FieldLabel="负责人" DisplayField="Name" ValueField="LoginAccount">
                        <Store>
                            <ext:Store ID="SFZR" runat="server">
                                <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                    <ext:HtmlEditor ID="NR" runat="server" FieldLabel="内容" />
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel1" runat="server" Title="任务客户">
                <Items>
                    <ext:GridPanel ID="GridPanel2" runat="server">
                        <TopBar>
                            <ext:Toolbar runat="server">
                                <Items>
                                    <ext:Button ID="Button3" runat="server" Text="选择客户">
                                        <DirectEvents><Click OnEvent="KHShow_Click" /></DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="Button5" runat="server" Text="清空" Disabled="true">
                                        <DirectEvents><Click OnEvent="Clear_Click" /></DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Store>
                            <ext:Store ID="Store3" runat="server">
                                <Reader><ext:JsonReader IDProperty="Id"><Fields>
                                    <ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /><ext:RecordField Name="KHBH" /><ext:RecordField Name="DH" />
                                    <ext:RecordField Name="Email" /><ext:RecordField Name="FZR" /><ext:RecordField Name="ZXR" /><ext:RecordField Name="RWZT" />
                                </Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn Width="30" />
                                <ext:Column Header="客户名称" DataIndex="KHMC" Width="160" />
                                <ext:Column Header="客户编号" DataIndex="KHBH" Width="90" />
                                <ext:Column Header="电话" DataIndex="DH" Width="100" />
                                <ext:Column Header="Email" DataIndex="Email" Width="120" />
                                <ext:Column Header="负责人" DataIndex="FZR" Width="70" />
                                <ext:Column Header="执行人" DataIndex="ZXR" Width="70" />
                                <ext:Column Header="任务状态" DataIndex="RWZT" Width="70" />
                            </Columns>
                        </ColumnModel>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="Button4" runat="server" Text="保存">
                <Listeners><Click Handler="DirectMethod.Save(Ext.encode(#{GridPanel2}.getRowsValues()));" /></Listeners>
            </ext:Button>
        </Buttons>
    </ext:Viewport>
    <ext:Window ID="WKH" runat="server" Title="选择客户" Width="820" Height="480" Hidden="true">
        <TopBar>
            <ext:Toolbar ID="Toolbar2" runat="server">
                <Items>
                    <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="查询条件">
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
                        <SelectedItem Value="客户名称" />
                        <DirectEvents><Select OnEvent="Search_Change" /></DirectEvents>
                    </ext:ComboBox>
                    <ext:TextField ID="txtKHMC" runat="server" EmptyText="客户名称" />
                    <ext:TextField ID="txtDH" runat="server" EmptyText="电话" Hidden="true" />
                    <ext:ComboBox ID="cbCS" runat="server" DisplayField="Name" ValueField="Id" EmptyText="城市" Hidden="true">
                        <Store><ext:Store ID="Store2" runat="server"><Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                    </ext:ComboBox>
                            <ext:ComboBox ID="cbKHLY" runat="server" DisplayField="FLName" ValueField="Id" EmptyText="客户来源" Hidden="true">
                                <Store><ext:Store ID="SKHLY" runat="server"><Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHJB" runat="server" DisplayField="FLName" ValueField="Id" EmptyText="客户级别" Hidden="true">
                                <Store><ext:Store ID="SKHJB" runat="server"><Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbKHZT" runat="server" DisplayField="FLName" ValueField="Id" EmptyText="客户状态" Hidden="true">
                                <Store><ext:Store ID="SKHZT" runat="server"><Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                            <ext:ComboBox ID="cbHY" runat="server" DisplayField="FLName" ValueField="Id" EmptyText="行业" Hidden="true">
                                <Store><ext:Store ID="SHY" runat="server"><Reader><ext:JsonReader><Fields><ext:RecordField Name="Id" /><ext:RecordField Name="FLName" /></Fields></ext:JsonReader></Reader></ext:Store></Store>
                            </ext:ComboBox>
                    <ext:Panel ID="Panel2" runat="server" Hidden="true">
                        <Items>
                            <ext:TriggerField ID="CJSJStart" runat="server" EmptyText="开始日期" />
                            <ext:TriggerField ID="CJSJEnd" runat="server" EmptyText="结束日期" />
                        </Items>
                    </ext:Panel>
                    <ext:Button ID="Button1" runat="server" Text="查询">
                        <DirectEvents><Click OnEvent="SearchInfo_Click" /></DirectEvents>
                    </ext:Button>
                </Items>
            </ext:Toolbar>
        </TopBar>
        <Items>
            <ext:Toolbar ID="Toolbar1" runat="server">
                <Items>
                    <ext:Hidden ID="hidInfo" runat="server" />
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
            <ext:GridPanel ID="GridPanel1" runat="server">
                <Store>
                    <ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData">
                        <Reader><ext:JsonReader IDProperty="Id"><Fields>
                            <ext:RecordField Name="Id" /><ext:RecordField Name="KHMC" /><ext:RecordField Name="KHBH" /><ext:RecordField Name="DH" />
                            <ext:RecordField Name="City" /><ext:RecordField Name="FZR" /><ext:RecordField Name="CreateDate" />
                        </Fields></ext:JsonReader></Reader>
                    </ext:Store>
                </Store>
                <ColumnModel>
                    <Columns>
                        <ext:Column Header="客户名称" DataIndex="KHMC" Width="160" />
                        <ext:Column Header="客户编号" DataIndex="KHBH" Width="90" />
                        <ext:Column Header="电话" DataIndex="DH" Width="100" />
                        <ext:Column Header="城市" DataIndex="City" Width="80" />
                        <ext:Column Header="负责人" DataIndex="FZR" Width="70" />
                        <ext:Column Header="创建时间" DataIndex="CreateDate" Width="140" />
                    </Columns>
                </ColumnModel>
                <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" /></SelectionModel>
                <BottomBar><ext:PagingToolbar ID="PagingToolbar1" runat="server" /></BottomBar>
            </ext:GridPanel>
        </Items>
        <Buttons>
            <ext:Button ID="Button2" runat="server" Text="获取">
                <DirectEvents><Click OnEvent="Get_Click" /></DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
