<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.GetXMLInfo" %>
