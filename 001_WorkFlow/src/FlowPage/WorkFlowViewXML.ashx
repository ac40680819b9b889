<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.WorkFlowViewXML" %>
