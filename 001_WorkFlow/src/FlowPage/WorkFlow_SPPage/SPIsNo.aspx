<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.WorkFlow_SPPage.SPIsNo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>审批</title>
    <script type="text/javascript">
        function openwindow2(url, name, w, h) { window.open(url, '', 'width=' + w + ',height=' + h + ',scrollbars=yes,resizable=yes'); }
    </script>
</head>
<body>
    <form id="myform" runat="server" enctype="multipart/form-data">
    <asp:ScriptManager ID="ScriptManager1" runat="server" />
    <asp:UpdatePanel ID="UpdatePanel6" runat="server"><ContentTemplate>
        <asp:LinkButton ID="LinkButton3" runat="server" Text="打印" OnClick="LinkButton3_Click" />
    </ContentTemplate></asp:UpdatePanel>
    <asp:HiddenField ID="hifAccount" runat="server" />
    <input type="text" id="User_WorkFlow_Order_ID" runat="server" style="display:none" />
    <h3 id="User_WorkFlow_View_TitleInfo" runat="server"></h3>
    <div id="CreateInfo" runat="server"></div>
    <p>表单：<a download="表单.doc" href="GetSPIsNoInfomation.aspx?User_WorkFlow_Order_ID=<%= Server.UrlEncode(User_WorkFlow_Order_ID.Value) %>">下载表单</a></p>
    <p>备注：<span id="Notes" runat="server"></span></p>
    附件：<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" OnItemDataBound="DataList1_ItemDataBound" OnItemCommand="DataList1_ItemCommand">
        <ItemTemplate>
            <asp:HiddenField ID="hifHZ" runat="server" Value='<%# Eval("HZ") %>' />
            <asp:ImageButton ID="ImageButton1" runat="server" Width="16" Height="16" CommandName="XZOne" CommandArgument='<%# Eval("FileUploadInfo") %>' />
            <asp:LinkButton ID="LinkButton1" runat="server" CommandName="XZOne" CommandArgument='<%# Eval("FileUploadInfo") %>' Text='<%# Eval("FileUploadInfo") %>' />
        </ItemTemplate>
    </asp:DataList>
    <div id="SP" runat="server">
        <h4>审批</h4>
        <asp:RadioButtonList ID="RadioButtonList1" runat="server" RepeatDirection="Horizontal" AutoPostBack="true" OnSelectedIndexChanged="RadioButtonList1_SelectedIndexChanged">
            <asp:ListItem>同意</asp:ListItem>
            <asp:ListItem>退回</asp:ListItem>
        </asp:RadioButtonList>
        <asp:UpdatePanel ID="UpdatePanel1" runat="server"><ContentTemplate>
            <table id="info" runat="server" style="display:none"><tr><td>退回至：<asp:DropDownList ID="ddlTHUser" runat="server" AutoPostBack="true" OnSelectedIndexChanged="ddlTHUser_SelectedIndexChanged" /></td></tr></table>
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel2" runat="server"><ContentTemplate>
            意见：<asp:TextBox ID="txtNotes" runat="server" TextMode="MultiLine" Columns="60" Rows="3" />
        </ContentTemplate></asp:UpdatePanel>
        附件：<asp:FileUpload ID="fupFilePath" runat="server" /> <asp:Button ID="btUpLoad" runat="server" Text="上传" OnClick="btUpLoad_Click" />
        <asp:UpdatePanel ID="UpdatePanel4" runat="server"><ContentTemplate>
            <asp:DropDownList ID="ddlFilesView" runat="server" Visible="false" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:UpdatePanel ID="UpdatePanel3" runat="server"><ContentTemplate>
            <asp:ImageButton ID="ibtDelete" runat="server" Visible="false" AlternateText="删除" OnClick="ibtDelete_Click" />
        </ContentTemplate></asp:UpdatePanel>
        <asp:Button ID="btSaveSP" runat="server" Text="提交" OnClick="btSaveSP_Click" />
    </div>
    <div id="GT" runat="server">
        <h4>沟通</h4>
        <table id="GTTable" runat="server">
            <tr><td>沟通对象：</td><td><asp:DropDownList ID="ddlGTDX" runat="server" /></td></tr>
            <tr><td>沟通内容：</td><td><asp:TextBox ID="txtGTNotes" runat="server" TextMode="MultiLine" Columns="60" Rows="3" /></td></tr>
            <tr><td></td><td><asp:Button ID="btSaveGT" runat="server" Text="发送" OnClick="btSaveGT_Click" /></td></tr>
        </table>
    </div>
    <h4>审批记录</h4>
    <asp:GridView ID="grvSPList" runat="server" AutoGenerateColumns="false" OnRowDataBound="grvSPList_RowDataBound">
        <Columns>
            <asp:BoundField HeaderText="审批人" DataField="UserInfoName" />
            <asp:BoundField HeaderText="部门" DataField="DepartmentName" />
            <asp:BoundField HeaderText="职位" DataField="PostionName" />
            <asp:BoundField HeaderText="审批意见" DataField="SpNote" />
            <asp:TemplateField HeaderText="审批时间">
                <ItemTemplate><%# Eval("SpDate") %> <asp:Label ID="lblWeek" runat="server" /><asp:HiddenField ID="hifSpDate" runat="server" Value='<%# Eval("SpDate") %>' /></ItemTemplate>
            </asp:TemplateField>
            <asp:BoundField HeaderText="耗时" DataField="HS" />
            <asp:TemplateField HeaderText="附件">
                <ItemTemplate>
                    <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="false" ShowHeader="false" OnRowCommand="GridView4_RowCommand">
                        <Columns>
                            <asp:TemplateField><ItemTemplate><asp:LinkButton ID="LinkButton2" runat="server" CommandName="XZOne" CommandArgument='<%# Eval("UpLoadFiles") %>' Text='<%# Eval("UpLoadFiles") %>' /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <h4>沟通记录</h4>
    <asp:UpdatePanel ID="UpdatePanel5" runat="server"><ContentTemplate>
        <asp:GridView ID="grvGTList" runat="server" AutoGenerateColumns="false">
            <Columns>
                <asp:BoundField HeaderText="发送人" DataField="CreateUserName" />
                <asp:BoundField HeaderText="沟通对象" DataField="Name" />
                <asp:BoundField HeaderText="沟通内容" DataField="Notes" />
                <asp:BoundField HeaderText="时间" DataField="CreateDate" />
            </Columns>
        </asp:GridView>
    </ContentTemplate></asp:UpdatePanel>
    </form>
</body>
</html>
