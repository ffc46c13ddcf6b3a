<%@ Page Title="BranchMaster" Language="C#" MasterPageFile="~/EDL.master" AutoEventWireup="true" CodeBehind="BranchMaster.aspx.cs" Inherits="LorbeVel.BranchMaster" %>
