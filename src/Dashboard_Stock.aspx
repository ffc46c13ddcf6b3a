<%@ Page Title="Dashboard Stock" Language="C#" MasterPageFile="~/EDL.master" AutoEventWireup="true" CodeBehind="Dashboard_Stock.aspx.cs" Inherits="LorbeVel.Dashboard_Stock" %>
