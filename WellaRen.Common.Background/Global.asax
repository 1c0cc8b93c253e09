<%@ Application Codebehind="Global.asax.cs" Inherits="WellaRen.Common.Background.MvcApplication" Language="C#" %>
