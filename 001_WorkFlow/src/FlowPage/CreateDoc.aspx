<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.CreateDoc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server">
    <meta charset="utf-8" />
    <title>Word模版</title>
</head>
<body>
    <%-- Stand-in for the WebOffice control: the Word file is chosen here and posted to upload.aspx; GetDoc.aspx returns it. --%>
    <h3 id="NameTitle" runat="server"></h3>
    <form action="upload.aspx" method="post" enctype="multipart/form-data">
        <input id="WorkFlowViewXMLId" type="text" style="display:none" runat="server" />
        <input id="UpdateType" type="text" style="display:none" runat="server" />
        <input name="DocType" type="hidden" value="doc" />
        <input name="DocTitle" type="hidden" value="<%= NameTitle.InnerHtml %>" />
        Word文档：<input name="DocContent" type="file" accept=".doc,.docx" />
        <input type="submit" value="上传模版" />
    </form>
    <p><a download="模版.doc" href="GetDoc.aspx?WorkFlowViewXMLId=<%= Server.UrlEncode(WorkFlowViewXMLId.Value) %>">下载模版</a>
       <a href="../Upload.aspx">下载 WebOffice 控件</a></p>
</body>
</html>
