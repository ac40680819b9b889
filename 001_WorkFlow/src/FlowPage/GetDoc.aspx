<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.GetDoc" %>
