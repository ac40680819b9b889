<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.User_Cerate_WorkFlow" %>
<%@ Register Assembly="FredCK.FCKeditorV2" Namespace="FredCK.FCKeditorV2" TagPrefix="FCKeditorV2" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>填写流程</title>
</head>
<body>
    <form id="form1" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <table>
        <tr><td>标题：</td><td><asp:TextBox ID="txtTitleInfo" runat="server" Width="400" /></td></tr>
        <tr><td>表单：</td><td><FCKeditorV2:FCKeditor ID="FCKeditor1" runat="server" Height="300" /></td></tr>
        <tr><td>状态：</td><td><asp:RadioButtonList ID="rbtState" runat="server" RepeatDirection="Horizontal">
            <asp:ListItem Selected="True">开始</asp:ListItem>
            <asp:ListItem>暂存</asp:ListItem>
        </asp:RadioButtonList></td></tr>
        <tr><td>附件：</td><td><asp:FileUpload ID="fupFilePath" runat="server" /> <asp:Button ID="btUpLoad" runat="server" Text="上传" OnClick="btUpLoad_Click" />
            <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate><asp:DropDownList ID="ddlFilesView" runat="server" Visible="false" /></ContentTemplate></asp:UpdatePanel>
            <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate><asp:ImageButton ID="ibtDelete" runat="server" Visible="false" AlternateText="删除" OnClick="ibtDelete_Click" /></ContentTemplate></asp:UpdatePanel></td></tr>
        <tr><td>备注：</td><td><asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" Columns="60" Rows="4" /></td></tr>
    </table>
    <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate><asp:Button ID="btSave" runat="server" Text="保存" OnClick="btSave_Click" /></ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
