<%@ Page Title="Alunos" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Aluno1" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlCadastroAluno" runat="server" Visible="false">
        <asp:Button ID="btn_voltar" runat="server" Text="Voltar" OnClick="btn_voltar_Click" />
        <h2><asp:Label ID="lblTitulo_CadastroAluno" runat="server" Text="Cadastro de Aluno" /></h2>
        <p><asp:Label ID="lblMatricula" runat="server" Text="Matrícula" AssociatedControlID="txtMatricula" /><br />
        <asp:TextBox ID="txtMatricula" runat="server" /></p>
        <p><asp:Label ID="lblAluno" runat="server" Text="Nome" AssociatedControlID="txtAluno" /><br />
        <asp:TextBox ID="txtAluno" runat="server" /></p>
        <p><asp:Label ID="lbldataNascimento" runat="server" Text="Data de nascimento (dd/mm/aaaa)" AssociatedControlID="txtDataNascimento" /><br />
        <asp:TextBox ID="txtDataNascimento" runat="server" /></p>
        <p><asp:Label ID="lblEmail" runat="server" Text="E-mail" AssociatedControlID="txtEmail" /><br />
        <asp:TextBox ID="txtEmail" runat="server" /></p>
        <p><asp:Label ID="lblTelefone" runat="server" Text="Telefone" AssociatedControlID="txtTelefone" /><br />
        <asp:TextBox ID="txtTelefone" runat="server" /></p>
        <asp:Button ID="btn_SalvarAluno" runat="server" Text="Salvar" OnClick="btn_SalvarAluno_Click" />
        <asp:Button ID="btn_CancelarAluno" runat="server" Text="Cancelar" OnClick="btn_CancelarAluno_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlGridAlunos" runat="server">
        <asp:Button ID="btn_CadastrarAluno" runat="server" Text="Cadastrar aluno" OnClick="btn_CadastrarAluno_Click" />
        <h2><asp:Label ID="lblTitulo_aluno" runat="server" Text="Alunos" /></h2>
        <telerik:RadGrid ID="GridAlunos" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridAlunos_NeedDataSource" OnItemCommand="GridAlunos_ItemCommand">
            <MasterTableView DataKeyNames="cdAluno">
                <Columns>
                    <telerik:GridBoundColumn DataField="cdAluno" HeaderText="Código" />
                    <telerik:GridBoundColumn DataField="matricula" HeaderText="Matrícula" />
                    <telerik:GridBoundColumn DataField="aluno" HeaderText="Nome" />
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
