<%@ Page Title="LeadFollowup" Language="C#" MasterPageFile="~/EDL.master" AutoEventWireup="true" CodeBehind="LeadFollowup.aspx.cs" Inherits="LorbeVel.LeadFollowup" %>
