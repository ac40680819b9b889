<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.RW" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>客户任务</title>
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
                            <ext:Hidden ID="hidZYInfomation" runat="server" />
                            <ext:Hidden ID="hidAccount" runat="server" />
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
                            <ext:Hidden ID="hifKSCX" runat="server" />
                            <ext:RadioGroup ID="KSCX" runat="server" FieldLabel="任务状态">
                                <Items>
                                    <ext:Radio ID="Radio1" runat="server" BoxLabel="未处理" Checked="true" />
                                    <ext:Radio ID="Radio2" runat="server" BoxLabel="跟进中" />
                                    <ext:Radio ID="Radio4" runat="server" BoxLabel="已转移" />
                                    <ext:Radio ID="Radio3" runat="server" BoxLabel="已完成" />
                                </Items>
                                <Listeners><Change Handler="DirectMethod.KSCXMethod();" /></Listeners>
                            </ext:RadioGroup>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
            </ext:Panel>
            <ext:Panel ID="Panel1" runat="server" Region="Center">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                        <Items>
                            <ext:Panel ID="Panel10" runat="server" Title="我的客户任务">
                                <TopBar>
                                    <ext:Toolbar runat="server">
                                        <Items><ext:Label ID="lblCount" runat="server" /></Items>
                                    </ext:Toolbar>
                                </TopBar>
                                <Items>
                                    <ext:GridPanel ID="GridPanel1" runat="server">
                                        <Store>
                                            <ext:Store ID="Store1" runat="server" OnRefreshData="Store1_RefreshData">
                                                <Reader><ext:JsonReader IDProperty="CKKId"><Fields>
                                                    <ext:RecordField Name="CKKId" /><ext:RecordField Name="KHId" /><ext:RecordField Name="KH" /><ext:RecordField Name="Rows" />
                                                    <ext:RecordField Name="ZT" /><ext:RecordField Name="NR" /><ext:RecordField Name="Statues" /><ext:RecordField Name="FZR" />
                                                    <ext:RecordField Name="CreateUser" /><ext:RecordField Name="CreateDate" />
                                                </Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="编号" DataIndex="Rows" Width="100" />
                                                <ext:Column Header="客户" DataIndex="KH" Width="150" />
                                                <ext:Column Header="主题" DataIndex="ZT" Width="180" />
                                                <ext:Column Header="状态" DataIndex="Statues" Width="60" />
                                                <ext:Column Header="负责人" DataIndex="FZR" Width="70" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" Width="70" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="140" />
                                                <ext:CommandColumn Width="60">
                                                    <Commands><ext:GridCommand CommandName="Edit" Text="处理" /></Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" /></SelectionModel>
                                        <DirectEvents>
                                            <Command OnEvent="Command">
                                                <ExtraParams>
                                                    <ext:Parameter Name="KHId" Value="record.data.KHId" Mode="Raw" />
                                                    <ext:Parameter Name="Rows" Value="record.data.Rows" Mode="Raw" />
                                                    <ext:Parameter Name="KH" Value="record.data.KH" Mode="Raw" />
                                                    <ext:Parameter Name="ZT" Value="record.data.ZT" Mode="Raw" />
                                                    <ext:Parameter Name="NR" Value="record.data.NR" Mode="Raw" />
                                                </ExtraParams>
                                            </Command>
                                        </DirectEvents>
                                        <BottomBar><ext:PagingToolbar ID="PagingToolbar1" runat="server" /></BottomBar>
                                    </ext:GridPanel>
                                </Items>
                            </ext:Panel>
                            <ext:Panel ID="Panel2" runat="server" Title="转移给我的任务">
                                <Items>
                                    <ext:GridPanel ID="GridPanel2" runat="server">
                                        <Store>
                                            <ext:Store ID="Store3" runat="server" OnRefreshData="Store3_RefreshData" AutoLoad="true">
                                                <Reader><ext:JsonReader IDProperty="CKKId"><Fields>
                                                    <ext:RecordField Name="CKKId" /><ext:RecordField Name="KHId" /><ext:RecordField Name="KH" /><ext:RecordField Name="Rows" />
                                                    <ext:RecordField Name="ZT" /><ext:RecordField Name="NR" /><ext:RecordField Name="Statues" /><ext:RecordField Name="FZR" />
                                                    <ext:RecordField Name="CreateUser" /><ext:RecordField Name="CreateDate" />
                                                </Fields></ext:JsonReader></Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="编号" DataIndex="Rows" Width="100" />
                                                <ext:Column Header="客户" DataIndex="KH" Width="150" />
                                                <ext:Column Header="主题" DataIndex="ZT" Width="180" />
                                                <ext:Column Header="状态" DataIndex="Statues" Width="60" />
                                                <ext:Column Header="负责人" DataIndex="FZR" Width="70" />
                                                <ext:Column Header="创建人" DataIndex="CreateUser" Width="70" />
                                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="140" />
                                                <ext:CommandColumn Width="60">
                                                    <Commands><ext:GridCommand CommandName="Edit" Text="处理" /></Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel><ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" /></SelectionModel>
                                        <DirectEvents>
                                            <Command OnEvent="Command1">
                                                <ExtraParams>
                                                    <ext:Parameter Name="KHId" Value="record.data.KHId" Mode="Raw" />
                                                    <ext:Parameter Name="Rows" Value="record.data.Rows" Mode="Raw" />
                                                    <ext:Parameter Name="KH" Value="record.data.KH" Mode="Raw" />
                                                    <ext:Parameter Name="ZT" Value="record.data.ZT" Mode="Raw" />
                                                    <ext:Parameter Name="NR" Value="record.data.NR" Mode="Raw" />
                                                </ExtraParams>
                                            </Command>
                                        </DirectEvents>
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
    <ext:Window ID="Window5" runat="server" Width="640" Height="460" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
        <Items>
            <ext:Hidden ID="hidKHId" runat="server" />
            <ext:Hidden ID="hidRows" runat="server" />
            <ext:HyperLink ID="hlZT" runat="server" FieldLabel="主题" />
            <ext:HyperLink ID="hlNR" runat="server" FieldLabel="内容" />
            <ext:HtmlEditor ID="JD" runat="server" FieldLabel="进度" />
            <ext:RadioGroup ID="Statues" runat="server" FieldLabel="状态">
                <Items>
                    <ext:Radio ID="Radio6" runat="server" BoxLabel="跟进中" />
                    <ext:Radio ID="Radio7" runat="server" BoxLabel="转移" />
                    <ext:Radio ID="Radio8" runat="server" BoxLabel="完成" />
                </Items>
                <Listeners><Change Handler="DirectMethod.JZZTMethod();" /></Listeners>
            </ext:RadioGroup>
            <ext:Panel ID="ZY" runat="server" Hidden="true">
                <Items>
                    <ext:ComboBox ID="ComboBox1" runat="server" FieldLabel="转移给" DisplayField="Name" ValueField="LoginAccount">
                        <Store>
                            <ext:Store ID="Store2" runat="server">
                                <Reader><ext:JsonReader IDProperty="LoginAccount"><Fields><ext:RecordField Name="LoginAccount" /><ext:RecordField Name="Name" /></Fields></ext:JsonReader></Reader>
                            </ext:Store>
                        </Store>
                    </ext:ComboBox>
                </Items>
            </ext:Panel>
        </Items>
        <Buttons>
            <ext:Button ID="Button1" runat="server" Text="保存">
                <DirectEvents><Click OnEvent="AddRW_Click" /></DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
