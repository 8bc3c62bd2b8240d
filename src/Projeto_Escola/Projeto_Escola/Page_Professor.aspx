<%@ Page Title="Professores" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Professor" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlCadastroProfessor" runat="server" Visible="false">
        <asp:Button ID="btn_voltar" runat="server" Text="Voltar" OnClick="btn_voltar_Click" />
        <h2><asp:Label ID="lblTitulo_CadastroProfessor" runat="server" Text="Cadastro de Professor" /></h2>
        <p><asp:Label ID="lblProfessor" runat="server" Text="Nome" AssociatedControlID="txtProfessor" /><br />
        <asp:TextBox ID="txtProfessor" runat="server" /></p>
        <p><asp:Label ID="lbldataNascimento" runat="server" Text="Data de nascimento (dd/mm/aaaa)" AssociatedControlID="txtDataNascimento" /><br />
        <asp:TextBox ID="txtDataNascimento" runat="server" /></p>
        <p><asp:Label ID="lblEmail" runat="server" Text="E-mail" AssociatedControlID="txtEmail" /><br />
        <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p><asp:Label ID="lblTelefone" runat="server" Text="Telefone" AssociatedControlID="txtTelefone" /><br />
        <asp:TextBox ID="txtTelefone" runat="server" /></p>
        <asp:Button ID="btn_SalvarProfessor" runat="server" Text="Salvar" OnClick="btn_SalvarProfessor_Click" />
        <asp:Button ID="btn_CancelarProfessor" runat="server" Text="Cancelar" OnClick="btn_CancelarProfessor_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlGridProfessor" runat="server">
        <asp:Button ID="btn_CadastrarProfessor" runat="server" Text="Cadastrar professor" OnClick="btn_CadastrarProfessor_Click" />
        <h2><asp:Label ID="lblTitulo_aluno" runat="server" Text="Professores" /></h2>
        <telerik:RadGrid ID="GridProfessores" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridProfessores_NeedDataSource" OnItemCommand="GridProfessores_ItemCommand">
            <MasterTableView DataKeyNames="cdProfessor">
                <Columns>
                    <telerik:GridBoundColumn DataField="cdProfessor" HeaderText="Código" />
                    <telerik:GridBoundColumn DataField="professor" HeaderText="Nome" />
                    <telerik:GridBoundColumn DataField="dataNascimento" HeaderText="Nascimento" />
                    <telerik:GridBoundColumn DataField="email" HeaderText="E-mail" />
                    <telerik:GridBoundColumn DataField="telefone" HeaderText="Telefone" />
                    <telerik:GridBoundColumn DataField="logTime" HeaderText="Alterado em" />
                    <telerik:GridBoundColumn DataField="cdUsuario" HeaderText="Cód. usuário" />
                    <telerik:GridBoundColumn DataField="usuario" HeaderText="Usuário" />
                    <telerik:GridButtonColumn CommandName="opEditar" Text="Editar" />
                    <telerik:GridButtonColumn CommandName="opExcluir" Text="Excluir" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <asp:HiddenField ID="hdfId" runat="server" />
</asp:Content>
