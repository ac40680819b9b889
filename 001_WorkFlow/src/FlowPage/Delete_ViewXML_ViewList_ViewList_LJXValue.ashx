<%@ WebHandler Language="C#" Class="WorkFlow.FlowPage.Delete_ViewXML_ViewList_ViewList_LJXValue" %>
