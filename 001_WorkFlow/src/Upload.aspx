<%@ Page Language="C#" Inherits="WorkFlow.UpLoad" %>
