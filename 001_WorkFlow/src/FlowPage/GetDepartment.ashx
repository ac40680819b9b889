<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.GetDepartment" %>
