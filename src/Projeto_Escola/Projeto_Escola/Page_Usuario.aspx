<%@ Page Title="Usuários" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Usuario" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlRegistrousuario" runat="server" Visible="false">
        <asp:Button ID="btn_voltar" runat="server" Text="Voltar" OnClick="btn_voltar_Click" />
        <h2><asp:Label ID="lblTitulo_Cadastrousuario" runat="server" Text="Cadastro de Usuário" /></h2>
        <p><asp:Label ID="lblUsuario" runat="server" Text="Nome" AssociatedControlID="txtUsuario" /><br />
        <asp:TextBox ID="txtUsuario" runat="server" /></p>
        <p><asp:Label ID="lblEmail" runat="server" Text="E-mail" AssociatedControlID="txtEmail" /><br />
        <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p><asp:CheckBox ID="cblTipoUsuario" runat="server" Text="Administrador" /></p>
        <p><asp:Label ID="lblSenha" runat="server" Text="Senha" AssociatedControlID="txtSenha" /><br />
        <asp:TextBox ID="txtSenha" runat="server" /></p>
        <asp:Button ID="btn_SalvarUsuario" runat="server" Text="Salvar" OnClick="btn_SalvarUsuario_Click" />
        <asp:Button ID="btn_CancelarUsuario" runat="server" Text="Cancelar" OnClick="btn_CancelarUsuario_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlGridUsuarios" runat="server">
        <asp:Button ID="btn_CadastrarUsuario" runat="server" Text="Cadastrar usuário" OnClick="btn_CadastrarUsuario_Click" />
        <h2><asp:Label ID="lblTitulo_usuario" runat="server" Text="Usuários" /></h2>
        <telerik:RadGrid ID="GridUsuarios" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridUsuarios_NeedDataSource" OnItemCommand="GridUsuarios_ItemCommand">
            <MasterTableView DataKeyNames="cdUsuario">
                <Columns>
                    <telerik:GridBoundColumn DataField="cdUsuario" HeaderText="Código" />
                    <telerik:GridBoundColumn DataField="usuario" HeaderText="Nome" />
                    <telerik:GridBoundColumn DataField="email" HeaderText="E-mail" />
                    <telerik:GridBoundColumn DataField="cdTipoUsuario" HeaderText="Cód. tipo" />
                    <telerik:GridBoundColumn DataField="tipoUsuario" HeaderText="Tipo" />
                    <telerik:GridButtonColumn CommandName="opEditar" Text="Editar" />
                    <telerik:GridButtonColumn CommandName="opExcluir" Text="Excluir" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <asp:HiddenField ID="hdfId" runat="server" />
</asp:Content>
