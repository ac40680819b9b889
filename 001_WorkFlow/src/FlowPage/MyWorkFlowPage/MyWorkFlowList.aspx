<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.MyWorkFlowPage.MyWorkFlowList" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>我的流程</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Hidden ID="Hidden1" runat="server" />
    <ext:Hidden ID="hifLJXValues" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel6" runat="server" Region="West" Width="160" Title="流程状态">
                <Items>
                    <ext:TreePanel ID="TreePanel1" runat="server">
                        <Root>
                            <ext:TreeNode NodeID="xnode-13" Text="全部流程" Expanded="true">
                                <Nodes>
                                    <ext:TreeNode NodeID="开始" Text="开始" />
                                    <ext:TreeNode NodeID="暂存" Text="暂存" />
                                    <ext:TreeNode NodeID="结束" Text="结束" />
                                </Nodes>
                            </ext:TreeNode>
                        </Root>
                        <Listeners>
                            <Click Handler="DirectMethod.NodeClick(node.id);" />
                        </Listeners>
                    </ext:TreePanel>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel9" runat="server" StyleSpec="margin-left:170px">
                <Items>
                    <ext:GridPanel ID="GridPanel2" runat="server" Title="我的流程">
                        <TopBar>
                            <ext:Toolbar ID="Toolbar1" runat="server">
                                <Items>
                                    <ext:Button ID="Button2" runat="server" Text="发起">
                                        <DirectEvents><Click OnEvent="FQ_Click" /></DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="Button1" runat="server" Text="删除">
                                        <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除吗？" /></Click></DirectEvents>
                                    </ext:Button>
                                    <ext:Button ID="Button8" runat="server" Text="刷新">
                                        <DirectEvents><Click OnEvent="ReLoad_Click" /></DirectEvents>
                                    </ext:Button>
                                </Items>
                            </ext:Toolbar>
                        </TopBar>
                        <Store>
                            <ext:Store ID="Store2" runat="server" OnRefreshData="Store2_RefreshData">
                                <Reader>
                                    <ext:JsonReader IDProperty="User_WorkFlow_Order_ID">
                                        <Fields>
                                            <ext:RecordField Name="Id" />
                                            <ext:RecordField Name="User_WorkFlow_Order_ID" />
                                            <ext:RecordField Name="User_WorkFlow_Order_ID1" />
                                            <ext:RecordField Name="TitleInfo" />
                                            <ext:RecordField Name="WorkFlowViewXMLName" />
                                            <ext:RecordField Name="UserName" />
                                            <ext:RecordField Name="CreateDate" />
                                            <ext:RecordField Name="State" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column Header="流程编号" DataIndex="User_WorkFlow_Order_ID1" Width="90" />
                                <ext:Column Header="标题" DataIndex="TitleInfo" Width="200" />
                                <ext:Column Header="流程名称" DataIndex="WorkFlowViewXMLName" Width="120" />
                                <ext:Column Header="创建人" DataIndex="UserName" Width="80" />
                                <ext:Column Header="创建时间" DataIndex="CreateDate" Width="140" />
                                <ext:Column Header="状态" DataIndex="State" Width="60" />
                                <ext:CommandColumn Header="操作" Width="100">
                                    <Commands>
                                        <ext:GridCommand CommandName="EditWorkFlow" Text="修改" />
                                        <ext:GridCommand CommandName="LookWorkFlow" Text="查看" />
                                    </Commands>
                                </ext:CommandColumn>
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" />
                        </SelectionModel>
                        <DirectEvents>
                            <Command OnEvent="UpdateLC">
                                <ExtraParams>
                                    <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                    <ext:Parameter Name="User_WorkFlow_Order_ID1" Value="record.data.User_WorkFlow_Order_ID1" Mode="Raw" />
                                    <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                </ExtraParams>
                            </Command>
                        </DirectEvents>
                        <BottomBar>
                            <ext:PagingToolbar ID="PagingToolbar1" runat="server" StoreID="Store2" />
                        </BottomBar>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="Window1" runat="server" Title="修改流程" Width="900" Height="540" Hidden="true">
        <Listeners><Hide Handler="#{Store2}.reload();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window2" runat="server" Title="查看流程" Width="900" Height="540" Hidden="true" />
    <ext:Window ID="Window3" runat="server" Title="选择分支" Width="320" Hidden="true">
        <Items>
            <ext:ComboBox ID="cbXY" runat="server" FieldLabel="分支条件" DisplayField="LJXValues" ValueField="LJXValues">
                <Store>
                    <ext:Store ID="Store1" runat="server">
                        <Reader>
                            <ext:JsonReader IDProperty="LJXValues">
                                <Fields>
                                    <ext:RecordField Name="LJXValues" />
                                </Fields>
                            </ext:JsonReader>
                        </Reader>
                    </ext:Store>
                </Store>
            </ext:ComboBox>
        </Items>
        <Buttons>
            <ext:Button ID="Button3" runat="server" Text="确定">
                <DirectEvents><Click OnEvent="Yes_Click" /></DirectEvents>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
