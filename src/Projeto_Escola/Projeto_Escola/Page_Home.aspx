<%@ Page Title="Início" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Home" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlHome" runat="server">
        <h2><asp:Label ID="lbl_Home" runat="server" Text="Bem-vindo ao Sistema Escola!" /></h2>
    </asp:Panel>
</asp:Content>
