<%@ Page Title="Request" Language="C#" MasterPageFile="~/EDL.master" AutoEventWireup="true" CodeBehind="Request.aspx.cs" Inherits="LorbeVel.Request" %>
