<%@ Application Codebehind="src/global.asax.cs" Inherits="Quarinor.Authoring.Library.WS.Global" Language="C#" %>
