<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.WordOpen.CreateDoc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Word文档</title>
</head>
<body>
    <p><a href="../../Upload.aspx">下载 WebOffice 控件</a></p>
</body>
</html>
