<%@ Page Title="SAP Excel Compare" Language="C#" MasterPageFile="~/Menu_RalviDex.Master" AutoEventWireup="true" CodeBehind="SAPExcelCompare.aspx.cs" Inherits="LorbeVel.SAPExcelCompare" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    Date <asp:TextBox ID="txtFromDate" runat="server" placeholder="yyyy-MM-dd" onchange="this.nextElementSibling.value=this.value" /><asp:HiddenField ID="hfFromDate" runat="server" />
    <asp:Button ID="btnGetFilles" runat="server" Text="Get Files" OnClick="btnGetFilles_Click" />
    SAP File <asp:DropDownList ID="ddlFileName" runat="server"></asp:DropDownList>
    <asp:Button ID="btnScanned_Not_Found_Transfer" runat="server" Text="SAP Rows Not Scanned" OnClick="btnScanned_Not_Found_Transfer_Click" />
    <asp:Button ID="btnNot_Found_in_SAP_Excel_Transfer" runat="server" Text="Scans Not in SAP Excel" OnClick="btnNot_Found_in_SAP_Excel_Transfer_Click" />
</asp:Content>
