<%@ Page Title="SAP Voucher Update In Stock" Language="C#" MasterPageFile="~/Menu_RalviDex.Master" AutoEventWireup="true" CodeBehind="SAPVoucherUpdate_inStock.aspx.cs" Inherits="LorbeVel.SAPVoucherUpdate_inStock" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    From <input type="text" id="txtFromDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><input type="hidden" id="hfFromDate" runat="server" />
    To <input type="text" id="txtToDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><input type="hidden" id="hfToDate" runat="server" />
</asp:Content>
