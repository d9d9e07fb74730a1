<%@ Application Language="C#" CodeBehind="Global.asax.cs" Inherits="CodeBuilder.Web.Global" %>
