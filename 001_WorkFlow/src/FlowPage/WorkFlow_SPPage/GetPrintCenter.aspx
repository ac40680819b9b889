<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.WorkFlow_SPPage.GetPrintCenter" %>
