<%@ Page Language="C#" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Login" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <meta charset="utf-8" />
    <title>Login - Sistema Escola</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Panel ID="pnlLogin" runat="server">
            <h1>Sistema Escola</h1>
            <p><asp:Label ID="lblLogin" runat="server" Text="E-mail" AssociatedControlID="txtLogin" /><br />
            <asp:TextBox ID="txtLogin" runat="server" /></p>
            <p><asp:Label ID="lblSenha" runat="server" Text="Senha" AssociatedControlID="txtSenha" /><br />
            <asp:TextBox ID="txtSenha" runat="server" TextMode="Password" /></p>
            <asp:Button ID="btnLogin" runat="server" Text="Entrar" OnClick="btnLogin_Click" />
        </asp:Panel>
    </form>
</body>
</html>
