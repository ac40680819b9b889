<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.XMLCreate" %>
