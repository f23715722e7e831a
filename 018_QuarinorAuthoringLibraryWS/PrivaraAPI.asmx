<%@ WebService Language="C#" CodeBehind="src/PrivaraAPI.asmx.cs" Class="Quarinor.Authoring.Library.WS.PrivaraAPI" %>
