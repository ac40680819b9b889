<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.WorkFlowIndex" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>工作流</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Viewport ID="Viewport1" runat="server">
        <Items>
            <ext:Panel ID="Panel9" runat="server" Title="工作流" />
        </Items>
    </ext:Viewport>
    </form>
</body>
</html>
