<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.WorkFlow_SPPage.PrintInfo" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>打印预览</title>
    <style type="text/css">@media print { .noprint { display: none; } }</style>
</head>
<body>
    <form id="myform" runat="server">
    <p class="noprint"><a href="#" onclick="window.print();return false;">打印</a></p>
    <input type="text" id="User_WorkFlow_Order_ID" runat="server" style="display:none" />
    <p>流程编号：<asp:Label ID="lblNumber" runat="server" /></p>
    <h3 id="User_WorkFlow_View_TitleInfo" runat="server"></h3>
    <div id="CreateInfo" runat="server"></div>
    <p>表单：<a download="表单.doc" href="GetPrintCenter.aspx?User_WorkFlow_Order_ID=<%= Server.UrlEncode(User_WorkFlow_Order_ID.Value) %>">下载表单</a></p>
    <p>备注：<span id="Notes" runat="server"></span></p>
    附件：<asp:DataList ID="DataList1" runat="server" RepeatDirection="Horizontal" OnItemDataBound="DataList1_ItemDataBound">
        <ItemTemplate>
            <asp:HiddenField ID="hifHZ" runat="server" Value='<%# Eval("HZ") %>' />
            <asp:ImageButton ID="ImageButton1" runat="server" Width="16" Height="16" OnClientClick="return false;" /><%# Eval("FileUploadInfo") %>
        </ItemTemplate>
    </asp:DataList>
    <h4>审批情况</h4>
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
                    <asp:GridView ID="GridView4" runat="server" AutoGenerateColumns="false" ShowHeader="false">
                        <Columns><asp:BoundField DataField="UpLoadFiles" /></Columns>
                    </asp:GridView>
                </ItemTemplate>
            </asp:TemplateField>
        </Columns>
    </asp:GridView>
    <h4>沟通情况</h4>
    <asp:GridView ID="grvGTList" runat="server" AutoGenerateColumns="false">
        <Columns>
            <asp:BoundField HeaderText="发送人" DataField="CreateUserName" />
            <asp:BoundField HeaderText="沟通对象" DataField="Name" />
            <asp:BoundField HeaderText="沟通内容" DataField="Notes" />
            <asp:BoundField HeaderText="时间" DataField="CreateDate" />
        </Columns>
    </asp:GridView>
    </form>
</body>
</html>
