<%@ Page Language="C#" Inherits="WorkFlow.Login" %>
<%@ Register Assembly="Ext.Net" Namespace="Ext.Net" TagPrefix="ext" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>办公自动化系统 - 用户登录</title>
</head>
<body>
    <form id="form1" runat="server">
    <ext:ResourceManager ID="ResourceManager1" runat="server" />
    <ext:Window ID="Window1" runat="server" Title="用户登录" Width="320" Closable="false" Resizable="false">
        <Items>
            <ext:TextField ID="txtAccount" runat="server" FieldLabel="账号" />
            <ext:TextField ID="txtPSW" runat="server" FieldLabel="密码" InputType="Password" />
        </Items>
        <Buttons>
            <ext:Button ID="Button1" runat="server" Text="登录">
                <Listeners>
                    <Click Handler="DirectMethod.LoginPage();" />
                </Listeners>
            </ext:Button>
        </Buttons>
    </ext:Window>
    </form>
</body>
</html>
