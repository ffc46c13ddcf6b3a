<%@ Page Title="Dashboard" Language="C#" MasterPageFile="~/EDL.master" AutoEventWireup="true" CodeBehind="Dashboard.aspx.cs" Inherits="LorbeVel.Dashboard" %>
