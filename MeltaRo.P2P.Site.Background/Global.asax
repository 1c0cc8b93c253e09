<%@ Application Codebehind="Global.asax.cs" Inherits="MeltaRo.P2P.Site.Background.MvcApplication" Language="C#" %>
