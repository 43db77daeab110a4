<%@ Application Codebehind="Global.asax.cs" Inherits="AngularTemplate.WebApiApplication" Language="C#" %>
