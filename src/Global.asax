<%@ Application Codebehind="Global.asax.cs" Inherits="LorbeVel.Global" Language="C#" %>
