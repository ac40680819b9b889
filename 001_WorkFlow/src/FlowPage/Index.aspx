<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.Index" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>新建流程</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel6" runat="server" Region="West" Width="180" Title="流程分类">
                <Items>
                    <ext:TreePanel ID="treePanel" runat="server">
                        <Listeners>
                            <Click Handler="DirectMethod.NodeClick(node.id);" />
                        </Listeners>
                    </ext:TreePanel>
                </Items>
            </ext:Panel>
            <ext:Panel ID="Panel2" runat="server" StyleSpec="margin-left:190px" Title="流程信息">
                <Items>
                    <ext:Label ID="lblName" runat="server" FieldLabel="流程名称" />
                    <ext:Label ID="lblMS" runat="server" FieldLabel="流程描述" />
                </Items>
                <TopBar>
                    <ext:Toolbar ID="Toolbar1" runat="server">
                        <Items>
                            <ext:Button ID="btAdd" runat="server" Text="新建" Disabled="true">
                                <DirectEvents><Click OnEvent="btAdd_Click" /></DirectEvents>
                            </ext:Button>
                            <ext:Button ID="Button8" runat="server" Text="刷新">
                                <DirectEvents><Click OnEvent="ReLoad_Click" /></DirectEvents>
                            </ext:Button>
                        </Items>
                    </ext:Toolbar>
                </TopBar>
            </ext:Panel>
            <ext:Panel ID="ImagePanel" runat="server" StyleSpec="margin-left:190px" Title="流程列表">
                <Items>
                    <ext:DataView ID="ImageView" runat="server" StoreID="Store2">
                        <Template><div class="workflow-node">{Name}</div></Template>
                        <DirectEvents>
                            <Click OnEvent="GetInfo_Click">
                                <ExtraParams>
                                    <ext:Parameter Name="Values" Value="Ext.encode([record.data])" Mode="Raw" />
                                </ExtraParams>
                            </Click>
                        </DirectEvents>
                    </ext:DataView>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Store ID="Store2" runat="server">
        <Reader>
            <ext:JsonReader IDProperty="Id">
                <Fields>
                    <ext:RecordField Name="Id" />
                    <ext:RecordField Name="Name" />
                    <ext:RecordField Name="MS" />
                </Fields>
            </ext:JsonReader>
        </Reader>
    </ext:Store>
    <ext:Window ID="Window1" runat="server" Title="新建流程" Width="900" Height="540" Hidden="true" />
    </form>
</body>
</html>
