<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.WorkFlowViewList_LJXValue" %>
