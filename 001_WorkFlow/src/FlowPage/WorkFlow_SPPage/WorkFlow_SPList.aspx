<%@ Page Language="C#" %>
<%@ Import Namespace="WorkFlowDAL.User_WorkFlow_View_LogClass" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>待办流程</title>
</head>
<body>
    <table class="x-grid-t">
        <tr><th>流程编号</th><th>标题</th><th>流程名称</th><th>创建人</th><th>创建时间</th></tr>
        <% foreach (User_WorkFlow_View_LogEntity item in User_WorkFlow_View_LogMethod.Check_SP(User.Identity.Name, "")) { %>
        <tr><td><a href="SPIsNo.aspx?Account=<%= Server.UrlEncode(User.Identity.Name) %>&amp;User_WorkFlow_Order_ID=<%= Server.UrlEncode(item.User_WorkFlow_Order_ID) %>" target="SPIsNo" onclick="Ext.getCmp('Window1').show()"><%= item.User_WorkFlow_Order_ID %></a></td>
            <td><%= Server.HtmlEncode(item.User_WorkFlow_View_TitleInfo) %></td>
            <td><%= Server.HtmlEncode(item.WorkFlowViewXMLName) %></td><td><%= Server.HtmlEncode(item.UserInfoName) %></td><td><%= item.User_WorkFlow_View_CreateDate %></td></tr>
        <% } %>
    </table>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Window ID="Window1" runat="server" Title="审批" Width="900" Height="540" Hidden="true">
        <Content><iframe name="SPIsNo" class="x-frame"></iframe></Content>
        <Listeners><Hide Handler="location.href = location.href;" /></Listeners>
    </ext:Window>
    </form>
</body>
</html>
