<%@ Page Language="C#" Inherits="WorkFlow.XSManagement.Index" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>销售管理</title>
    <script type="text/javascript">
        function addTab(tabPanel, id, url, title) {
            var tab = tabPanel.getComponent(id) || tabPanel.add({ id: id, title: title, autoLoad: { url: url } });
            tabPanel.setActiveTab(tab);
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel6" runat="server" Region="West" Width="160" Title="销售管理">
                <Items>
                    <ext:TreePanel ID="TreePanel1" runat="server" />
                </Items>
            </ext:Panel>
            <ext:Panel ID="PDepartment" runat="server" StyleSpec="margin-left:170px">
                <Items>
                    <ext:FitLayout ID="FitLayout1" runat="server">
                        <Items>
                            <ext:TabPanel ID="TabPanel1" runat="server">
                                <Plugins><ext:TabCloseMenu ID="TabCloseMenu1" runat="server" /></Plugins>
                            </ext:TabPanel>
                        </Items>
                    </ext:FitLayout>
                </Items>
            </ext:Panel>
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
