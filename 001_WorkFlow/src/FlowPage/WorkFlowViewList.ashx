<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.WorkFlowViewList" %>
