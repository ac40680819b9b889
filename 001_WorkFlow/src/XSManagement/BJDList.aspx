<%@ Page Language="C#" Inherits="WorkFlow.XSManagement.BJDList" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>报价单</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel9" runat="server">
                <Items>
                    <ext:TabPanel ID="TabPanel1" runat="server">
                        <DirectEvents><TabChange OnEvent="ChageTab_Click" /></DirectEvents>
                        <Items>
                            <ext:Panel ID="Panel10" runat="server" Title="我的报价单">
                                <TopBar>
                                    <ext:Toolbar ID="Toolbar1" runat="server">
                                        <Items>
                                            <ext:Hidden ID="hidAccount" runat="server" />
                                            <ext:Button ID="Button4" runat="server" Text="添加">
                                                <DirectEvents><Click OnEvent="Add_Click" /></DirectEvents>
                                            </ext:Button>
                                        </Items>
                                    </ext:Toolbar>
                                </TopBar>
                            </ext:Panel>
                            <ext:Panel ID="Panel11" runat="server" Title="共享的报价单" />
                        </Items>
                    </ext:TabPanel>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    <ext:Window ID="Window5" runat="server" Title="报价单" Width="760" Height="520" Hidden="true">
        <Listeners><Hide Handler="DirectMethod.Window5Close();" /></Listeners>
    </ext:Window>
    </form>
</body>
</html>
