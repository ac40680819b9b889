<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.SaveWorkFlow" %>
