<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8" />
    <title>系统设置</title>
</head>
<body style="margin:0">
    <div style="padding:4px;background:#dfe8f6">
        <a href="Department.aspx" target="SystemFrame">部门设置</a> |
        <a href="Postion.aspx" target="SystemFrame">职务设置</a> |
        <a href="Employee.aspx" target="SystemFrame">员工管理</a> |
        <a href="UserManger.aspx" target="SystemFrame">用户管理</a> |
        <a href="../FlowPage/WorkFlowList.aspx" target="SystemFrame">流程设计</a> |
        <a href="../CRMManger/SysManger/FL.aspx" target="SystemFrame">CRM 分类</a> |
        <a href="../CPManager/CPDW.aspx" target="SystemFrame">产品单位</a>
    </div>
    <iframe name="SystemFrame" src="Department.aspx" style="width:100%;height:calc(100vh - 40px);border:0"></iframe>
</body>
</html>
