<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.User_Cerate_WorkFlowNew" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>填写流程</title>
</head>
<body>
    <form id="myform" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <input type="text" id="UpdateId" runat="server" style="display:none" />
    <input type="text" id="Account" runat="server" style="display:none" />
    <input type="text" id="WorkFlowViewXMLId" runat="server" style="display:none" />
    <table>
        <tr><td>标题：</td><td><input type="text" id="TitleInfo" runat="server" style="width:400px" /></td></tr>
        <tr><td>表单：</td><td><a download="表单.doc" href="<%= UpdateId.Value == "" ? "GetDoc.aspx?WorkFlowViewXMLId=" + WorkFlowViewXMLId.Value : "GetUser_Cerate_WorkFlowNew.aspx?UpdateId=" + UpdateId.Value %>">下载表单</a>
            填写后选择：<input type="file" name="WorkFlowInfo" /></td></tr>
        <tr><td>附件：</td><td><asp:FileUpload ID="fupFilePath" runat="server" /> <asp:Button ID="btUpLoad" runat="server" Text="上传" OnClick="btUpLoad_Click" />
            <asp:DropDownList ID="ddlFilesView" runat="server" Visible="false" /> <asp:ImageButton ID="ibtDelete" runat="server" Visible="false" AlternateText="删除" OnClick="ibtDelete_Click" />
            <input type="hidden" name="FileUploadInfo" value="<% foreach (ListItem item in ddlFilesView.Items) { %><%= Server.HtmlEncode(item.Text) %>↑<% } %>" /></td></tr>
        <tr><td>备注：</td><td><textarea id="Notes" runat="server" cols="60" rows="5"></textarea></td></tr>
        <tr><td>状态：</td><td><select name="State"><option>开始</option><option>暂存</option></select></td></tr>
    </table>
    <input type="submit" value="保存" formaction="SaveWorkFlow.aspx" />
    </form>
</body>
</html>
