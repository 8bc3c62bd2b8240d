<%@ Page Title="Meu Perfil" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Perfil" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlPerfil" runat="server">
        <asp:Button ID="btn_voltar" runat="server" Text="Voltar" OnClick="btn_voltar_Click" />
        <h2><asp:Label ID="lblTitulo_Perfil" runat="server" Text="Meu Perfil" /></h2>
        <p><asp:Label ID="lblUsuario" runat="server" Text="Nome" AssociatedControlID="txtUsuario" /><br />
        <asp:TextBox ID="txtUsuario" runat="server" /></p>
        <p><asp:Label ID="lblEmail" runat="server" Text="E-mail" AssociatedControlID="txtEmail" /><br />
        <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p><asp:CheckBox ID="cblTipoUsuario" runat="server" Text="Administrador" /></p>
        <p><asp:Label ID="lblSenha" runat="server" Text="Senha" AssociatedControlID="txtSenha" /><br />
        <asp:TextBox ID="txtSenha" runat="server" /></p>
        <asp:Button ID="btn_SalvarPerfil" runat="server" Text="Salvar" OnClick="btn_SalvarPerfil_Click" />
        <asp:Button ID="btn_CancelarPerfil" runat="server" Text="Cancelar" OnClick="btn_CancelarPerfil_Click" />
    </asp:Panel>
</asp:Content>
