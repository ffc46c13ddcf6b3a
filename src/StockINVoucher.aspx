<%@ Page Title="Stock In Voucher" Language="C#" MasterPageFile="~/Menu_RalviDex.Master" AutoEventWireup="true" CodeBehind="StockINVoucher.aspx.cs" Inherits="LorbeVel.StockINVoucher" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    From <input type="text" id="txtFromDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><input type="hidden" id="hfFromDate" runat="server" />
    To <input type="text" id="txtToDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><input type="hidden" id="hfToDate" runat="server" />
    <asp:Button ID="btnss" runat="server" Text="Item Detail" OnClick="Addd_Click" />
    <asp:Button ID="btnsssss" runat="server" Text="Voucher" OnClick="AdddVoucher_Click" />
</asp:Content>
