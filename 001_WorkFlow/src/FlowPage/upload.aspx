<%@ Page Language="C#" Inherits="WorkFlow.FlowPage.upload" %>
