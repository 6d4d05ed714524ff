<%@ Application Inherits="blogMVC.MvcApplication" Language="C#" %>
