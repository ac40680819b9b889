<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.GetUser_Cerate_WorkFlowNew" %>
