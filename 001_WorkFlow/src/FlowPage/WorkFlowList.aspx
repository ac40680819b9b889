<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.WorkFlowList" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>流程设计</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel2" runat="server" Title="流程分类" Region="West" Width="220">
                <TopBar>
                    <ext:Button ID="Button2" runat="server" Text="分类管理">
                        <DirectEvents><Click OnEvent="ReLoadFL_Click" /></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button10" runat="server" Text="移出分类">
                        <DirectEvents><Click OnEvent="btDeleteFL_Click" /></DirectEvents>
                    </ext:Button>
                </TopBar>
                <Items>
                    <ext:TreePanel ID="treePanel" runat="server">
                        <Listeners>
                            <Click Handler="DirectMethod.NodeClick(node.id);" />
                            <ContextMenu Handler="#{hifId}.setValue(node.id);#{Menu1}.showAt(e.getXY());" />
                        </Listeners>
                    </ext:TreePanel>
                    <ext:Menu ID="Menu1" runat="server" />
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel9" runat="server" Title="流程列表" Region="Center">
                <TopBar>
                    <ext:Button ID="Button5" runat="server" Text="新建流程">
                        <DirectEvents><Click OnEvent="NewAdd_Click" /></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button6" runat="server" Text="删除流程">
                        <DirectEvents><Click OnEvent="btDelete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除所选流程吗？" /></Click></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button3" runat="server" Text="加入所选分类">
                        <DirectEvents><Click OnEvent="Save_Click" /></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button8" runat="server" Text="保存状态">
                        <Listeners><Click Handler="DirectMethod.Save(Ext.encode(#{GridPanel2}.getRowsValues()));" /></Listeners>
                    </ext:Button>
                    <ext:Button ID="Button9" runat="server" Text="刷新">
                        <DirectEvents><Click OnEvent="ReLoad_Click" /></DirectEvents>
                    </ext:Button>
                </TopBar>
                <Items>
                    <ext:Hidden ID="hifId" runat="server" />
                    <ext:Hidden ID="hifId1" runat="server" />
                    <ext:Panel ID="Panel1" runat="server">
                        <Items>
                            <ext:GridPanel ID="GridPanel2" runat="server">
                                <Store>
                                    <ext:Store ID="Store2" runat="server">
                                        <Reader>
                                            <ext:JsonReader IDProperty="Id">
                                                <Fields>
                                                    <ext:RecordField Name="Id" />
                                                    <ext:RecordField Name="Name" />
                                                    <ext:RecordField Name="MS" />
                                                    <ext:RecordField Name="StatuesInfo" />
                                                    <ext:RecordField Name="TheFrom" />
                                                </Fields>
                                            </ext:JsonReader>
                                        </Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn />
                                        <ext:Column Header="流程名称" DataIndex="Name" Width="160" />
                                        <ext:Column Header="流程描述" DataIndex="MS" Width="220" />
                                        <ext:Column Header="状态(启用/停用)" DataIndex="StatuesInfo" Width="100">
                                            <Editor>
                                                <ext:ComboBox ID="CountryCombo" runat="server">
                                                    <Items>
                                                        <ext:ListItem Text="启用" Value="启用" />
                                                        <ext:ListItem Text="停用" Value="停用" />
                                                    </Items>
                                                </ext:ComboBox>
                                            </Editor>
                                        </ext:Column>
                                        <ext:Column Header="Word模版" DataIndex="TheFrom" Width="70" />
                                        <ext:CommandColumn Header="操作" Width="300">
                                            <Commands>
                                                <ext:GridCommand CommandName="EditWorkFlow" Text="修改流程" />
                                                <ext:GridCommand CommandName="SPUser" Text="审批人员" />
                                                <ext:GridCommand CommandName="EditInfo" Text="Word模版" />
                                                <ext:GridCommand CommandName="TheFromEdit" Text="表单模版" />
                                            </Commands>
                                        </ext:CommandColumn>
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" />
                                </SelectionModel>
                                <Listeners>
                                    <Command Handler="if(command=='TheFromEdit'){#{Window3}.loadContent('TheFromEdit.aspx?Id='+record.data.Id);return false;}" />
                                </Listeners>
                                <DirectEvents>
                                    <Command OnEvent="Command1">
                                        <ExtraParams>
                                            <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                            <ext:Parameter Name="Name" Value="record.data.Name" Mode="Raw" />
                                            <ext:Parameter Name="command" Value="command" Mode="Raw" />
                                        </ExtraParams>
                                    </Command>
                                </DirectEvents>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>

    <ext:Window ID="Window1" runat="server" Title="流程分类" Width="420" Height="360" Hidden="true">
        <TopBar>
            <ext:Toolbar ID="Toolbar1" runat="server">
                <Items>
                    <ext:TextField ID="txtName" runat="server" FieldLabel="分类名称" />
                    <ext:Button ID="Button1" runat="server" Text="添加">
                        <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                    </ext:Button>
                    <ext:Button ID="Button13" runat="server" Text="关闭">
                        <Listeners><Click Handler="#{Window1}.hide();" /></Listeners>
                    </ext:Button>
                </Items>
            </ext:Toolbar>
        </TopBar>
        <Items>
            <ext:ColumnLayout ID="ColumnLayout1" runat="server">
                <Items>
                    <ext:Panel ID="Panel3" runat="server">
                        <Items>
                            <ext:GridPanel ID="GridPanel1" runat="server">
                                <Store>
                                    <ext:Store ID="Store1" runat="server">
                                        <Reader>
                                            <ext:JsonReader IDProperty="Id">
                                                <Fields>
                                                    <ext:RecordField Name="Id" />
                                                    <ext:RecordField Name="Name" />
                                                </Fields>
                                            </ext:JsonReader>
                                        </Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:RowNumbererColumn />
                                        <ext:Column Header="分类名称" DataIndex="Name" Width="240" />
                                        <ext:CommandColumn Header="操作" Width="60">
                                            <Commands>
                                                <ext:GridCommand CommandName="Delete" Text="删除" />
                                            </Commands>
                                        </ext:CommandColumn>
                                    </Columns>
                                </ColumnModel>
                                <DirectEvents>
                                    <Command OnEvent="Command">
                                        <Confirmation ConfirmRequest="true" Message="确定要删除该分类吗？" />
                                        <ExtraParams>
                                            <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                        </ExtraParams>
                                    </Command>
                                </DirectEvents>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:ColumnLayout>
        </Items>
        <DirectEvents>
            <Hide OnEvent="ReLoad_Click" />
        </DirectEvents>
    </ext:Window>

    <ext:Window ID="Window2" runat="server" Title="审批人员" Width="900" Height="520" Hidden="true">
        <Items>
            <ext:RowLayout ID="RowLayout2" runat="server">
                <Items>
                    <ext:Panel ID="Panel4" runat="server">
                        <Items>
                            <ext:ColumnLayout ID="ColumnLayout2" runat="server">
                                <Items>
                                    <ext:GridPanel ID="GridPanel3" runat="server" Title="审批步骤" Width="400">
                                        <Store>
                                            <ext:Store ID="Store3" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="WorkFlowViewListId">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="WorkFlowViewListId" />
                                                            <ext:RecordField Name="Name" />
                                                            <ext:RecordField Name="Other" />
                                                            <ext:RecordField Name="TheOrder" />
                                                            <ext:RecordField Name="LJXValues" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="序号" DataIndex="TheOrder" Width="50" />
                                                <ext:Column Header="步骤(部门)" DataIndex="Name" Width="180" />
                                                <ext:Column Header="分支条件" DataIndex="LJXValues" Width="120" />
                                            </Columns>
                                        </ColumnModel>
                                        <SelectionModel>
                                            <ext:RowSelectionModel ID="RowSelectionModel1" runat="server" SingleSelect="true">
                                                <DirectEvents>
                                                    <RowSelect OnEvent="RowSelect">
                                                        <ExtraParams>
                                                            <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                                            <ext:Parameter Name="Other" Value="record.data.Other" Mode="Raw" />
                                                            <ext:Parameter Name="TheOrder" Value="record.data.TheOrder" Mode="Raw" />
                                                            <ext:Parameter Name="WorkFlowViewListId" Value="record.data.WorkFlowViewListId" Mode="Raw" />
                                                        </ExtraParams>
                                                    </RowSelect>
                                                </DirectEvents>
                                            </ext:RowSelectionModel>
                                        </SelectionModel>
                                    </ext:GridPanel>
                                    <ext:GridPanel ID="GridPanel5" runat="server" Title="该步骤的审批人员" Width="460">
                                        <Store>
                                            <ext:Store ID="Store5" runat="server">
                                                <Reader>
                                                    <ext:JsonReader IDProperty="Id">
                                                        <Fields>
                                                            <ext:RecordField Name="Id" />
                                                            <ext:RecordField Name="WorkFlowQZGroupId" />
                                                            <ext:RecordField Name="Name" />
                                                            <ext:RecordField Name="DepartmentName" />
                                                            <ext:RecordField Name="BQ" />
                                                        </Fields>
                                                    </ext:JsonReader>
                                                </Reader>
                                            </ext:Store>
                                        </Store>
                                        <ColumnModel>
                                            <Columns>
                                                <ext:Column Header="姓名" DataIndex="Name" Width="100" />
                                                <ext:Column Header="部门" DataIndex="DepartmentName" Width="120" />
                                                <ext:Column Header="备签(是/否)" DataIndex="BQ" Width="80">
                                                    <Editor>
                                                        <ext:ComboBox ID="ComboBox2" runat="server">
                                                            <Items>
                                                                <ext:ListItem Text="是" Value="是" />
                                                                <ext:ListItem Text="否" Value="否" />
                                                            </Items>
                                                        </ext:ComboBox>
                                                    </Editor>
                                                </ext:Column>
                                                <ext:CommandColumn Header="操作" Width="60">
                                                    <Commands>
                                                        <ext:GridCommand CommandName="Delete" Text="删除" />
                                                    </Commands>
                                                </ext:CommandColumn>
                                            </Columns>
                                        </ColumnModel>
                                        <Plugins>
                                            <ext:EditableGrid ID="EditableGrid1" runat="server" />
                                        </Plugins>
                                        <DirectEvents>
                                            <Command OnEvent="CommandDelete">
                                                <ExtraParams>
                                                    <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                                </ExtraParams>
                                            </Command>
                                        </DirectEvents>
                                        <Buttons>
                                            <ext:Button ID="Button12" runat="server" Text="保存备签">
                                                <Listeners><Click Handler="DirectMethod.ChangeBQ(Ext.encode(#{GridPanel5}.getRowsValues()));" /></Listeners>
                                            </ext:Button>
                                        </Buttons>
                                    </ext:GridPanel>
                                </Items>
                            </ext:ColumnLayout>
                        </Items>
                    </ext:Panel>
                    <ext:Panel ID="Panel5" runat="server" Title="可选人员（所选步骤的部门）">
                        <TopBar>
                            <ext:TextField ID="txtUserName" runat="server" FieldLabel="姓名" />
                            <ext:Button ID="Button4" runat="server" Text="查询">
                                <DirectEvents><Click OnEvent="btSearch_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="Button7" runat="server" Text="添加为审批人" Disabled="true">
                                <Listeners><Click Handler="DirectMethod.ChangeInfo();" /></Listeners>
                            </ext:Button>
                            <ext:Hidden ID="hifWorkFlowViewListId" runat="server" />
                        </TopBar>
                        <Items>
                            <ext:GridPanel ID="GridPanel4" runat="server">
                                <Store>
                                    <ext:Store ID="Store4" runat="server">
                                        <Reader>
                                            <ext:JsonReader IDProperty="Id">
                                                <Fields>
                                                    <ext:RecordField Name="Id" />
                                                    <ext:RecordField Name="Name" />
                                                    <ext:RecordField Name="LoginAccount" />
                                                    <ext:RecordField Name="DepartmentName" />
                                                    <ext:RecordField Name="PostionName" />
                                                </Fields>
                                            </ext:JsonReader>
                                        </Reader>
                                    </ext:Store>
                                </Store>
                                <ColumnModel>
                                    <Columns>
                                        <ext:Column Header="姓名" DataIndex="Name" Width="120" />
                                        <ext:Column Header="账号" DataIndex="LoginAccount" Width="120" />
                                        <ext:Column Header="部门" DataIndex="DepartmentName" Width="140" />
                                        <ext:Column Header="职位" DataIndex="PostionName" Width="140" />
                                    </Columns>
                                </ColumnModel>
                                <SelectionModel>
                                    <ext:CheckboxSelectionModel ID="CheckboxSelectionModel2" runat="server" />
                                </SelectionModel>
                            </ext:GridPanel>
                        </Items>
                    </ext:Panel>
                </Items>
            </ext:RowLayout>
        </Items>
    </ext:Window>

    <ext:Window ID="Window4" runat="server" Title="流程设计器" Width="900" Height="540" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window4Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window5" runat="server" Title="Word模版" Width="700" Height="400" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    <ext:Window ID="Window3" runat="server" Title="表单模版" Width="900" Height="540" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window3Close();" /></Listeners>
    </ext:Window>
    </form>
</body>
</html>
