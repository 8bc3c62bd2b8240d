<%@ Page Title="Boletim" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Boletim" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <h2>Boletim</h2>
</asp:Content>
