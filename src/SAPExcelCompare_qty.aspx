<%@ Page Title="SAP Excel Compare Qty" Language="C#" MasterPageFile="~/Menu_RalviDex.Master" AutoEventWireup="true" CodeBehind="SAPExcelCompare_qty.aspx.cs" Inherits="LorbeVel.SAPExcelCompare_qty" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Date <asp:TextBox ID="txtFromDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><asp:HiddenField ID="hfFromDate" runat="server" />
    <asp:Button ID="btnGetFilles" runat="server" Text="Get Files" OnClick="btnGetFilles_Click" />
    SAP File <asp:DropDownList ID="ddlFileName" runat="server"></asp:DropDownList>
    From <asp:TextBox ID="txtSAPFromDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><asp:HiddenField ID="hfSAPFromDate" runat="server" />
    To <asp:TextBox ID="txtSAPToDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><asp:HiddenField ID="hfSAPToDate" runat="server" />
    Report <asp:DropDownList ID="ddlReportType" runat="server"></asp:DropDownList>
    <asp:Button ID="btnScanned_Not_Found_Transfer" runat="server" Text="Compare Quantities" OnClick="btnScanned_Not_Found_Transfer_Click" />
</asp:Content>
