<%@ Page Title="Stock In Voucher Report" Language="C#" MasterPageFile="~/Menu_RalviDex.Master" AutoEventWireup="true" CodeBehind="StockINVoucher_Reprot.aspx.cs" Inherits="LorbeVel.StockINVoucher_Reprot" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Branch <asp:DropDownList ID="ddlBranch" runat="server"></asp:DropDownList>
    From <input type="text" id="txtFromDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><input type="hidden" id="hfFromDate" runat="server" />
    To <input type="text" id="txtToDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><input type="hidden" id="hfToDate" runat="server" />
    <asp:Button ID="btnss" runat="server" Text="Item Detail" OnClick="Addd_Click" />
    <asp:Button ID="btnsssss" runat="server" Text="Voucher" OnClick="AdddVoucher_Click" />
</asp:Content>
