<%@ Page Language="C#" Inherits="WorkFlow.CRMManger.SysManger.FL" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>分类设置</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel6" runat="server" Region="West" Width="140" Title="分类">
                <Items>
                    <ext:TreePanel ID="TreePanel1" runat="server">
                        <Root>
                            <ext:TreeNode NodeID="客户来源" Text="客户来源" />
                            <ext:TreeNode NodeID="客户级别" Text="客户级别" />
                            <ext:TreeNode NodeID="客户状态" Text="客户状态" />
                            <ext:TreeNode NodeID="所属行业" Text="所属行业" />
                            <ext:TreeNode NodeID="公司性质" Text="公司性质" />
                            <ext:TreeNode NodeID="类型" Text="类型" />
                            <ext:TreeNode NodeID="员工人数" Text="员工人数" />
                            <ext:TreeNode NodeID="营业额" Text="营业额" />
                            <ext:TreeNode NodeID="支付方式" Text="支付方式" />
                            <ext:TreeNode NodeID="热点客户" Text="热点客户" />
                            <ext:TreeNode NodeID="热度" Text="热度" />
                            <ext:TreeNode NodeID="热点分类" Text="热点分类" />
                            <ext:TreeNode NodeID="客户产品" Text="客户产品" />
                            <ext:TreeNode NodeID="销售阶段" Text="销售阶段" />
                            <ext:TreeNode NodeID="联系类型" Text="联系类型" />
                            <ext:TreeNode NodeID="纪念日类型" Text="纪念日类型" />
                        </Root>
                        <Listeners>
                            <Click Handler="DirectMethod.NodeClick(node.id);" />
                        </Listeners>
                    </ext:TreePanel>
                </Items>
            </ext:Panel>
            <ext:Panel ID="PList" runat="server" Title="分类内容" StyleSpec="overflow:hidden;">
                <TopBar>
                    <ext:Toolbar ID="Info" runat="server">
                        <Items>
                            <ext:Hidden ID="Hidden1" runat="server" />
                            <ext:Hidden ID="UpdateId" runat="server" />
                            <ext:TextField ID="txtFLName" runat="server" FieldLabel="内容" />
                            <ext:Button ID="Button1" runat="server" Text="保存">
                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="btDelete" runat="server" Text="删除">
                                <DirectEvents><Click OnEvent="Delete_Click"><Confirmation ConfirmRequest="true" Message="确定要删除所选数据吗？" /></Click></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
                <Items>
                    <ext:GridPanel ID="grvXXView" runat="server">
                        <Store>
                            <ext:Store ID="XXView" runat="server">
                                <Reader>
                                    <ext:JsonReader IDProperty="Id">
                                        <Fields>
                                            <ext:RecordField Name="Id" />
                                            <ext:RecordField Name="FLName" />
                                        </Fields>
                                    </ext:JsonReader>
                                </Reader>
                            </ext:Store>
                        </Store>
                        <ColumnModel>
                            <Columns>
                                <ext:RowNumbererColumn />
                                <ext:Column Header="内容" DataIndex="FLName" Width="300" />
                                <ext:CommandColumn Header="操作" Width="60">
                                    <Commands><ext:GridCommand CommandName="Edit" Text="修改" /></Commands>
                                </ext:CommandColumn>
                            </Columns>
                        </ColumnModel>
                        <SelectionModel>
                            <ext:CheckboxSelectionModel ID="CheckboxSelectionModel1" runat="server" />
                        </SelectionModel>
                        <DirectEvents>
                            <Command OnEvent="Command">
                                <ExtraParams>
                                    <ext:Parameter Name="Id" Value="record.data.Id" Mode="Raw" />
                                    <ext:Parameter Name="FLName" Value="record.data.FLName" Mode="Raw" />
                                </ExtraParams>
                            </Command>
                        </DirectEvents>
                    </ext:GridPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
    <script type="text/javascript">
        var node = document.querySelector('#TreePanel1 a[data-id="' + document.getElementById('Hidden1').value + '"]');
        if (node) node.style.fontWeight = 'bold';
    </script>
</body>
</html>
