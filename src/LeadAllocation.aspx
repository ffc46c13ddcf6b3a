<%@ Page Title="LeadAllocation" Language="C#" MasterPageFile="~/EDL.master" AutoEventWireup="true" CodeBehind="LeadAllocation.aspx.cs" Inherits="LorbeVel.LeadAllocation" %>
