<%@ Page Title="Turmas" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Turma" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlCadastroTurma" runat="server" Visible="false">
        <asp:Button ID="btn_voltar" runat="server" Text="Voltar" OnClick="btn_voltar_Click" />
        <h2><asp:Label ID="lblTitulo_CadastroTurma" runat="server" Text="Cadastro de Turma" /></h2>
        <p><asp:Label ID="lblTurma" runat="server" Text="Turma" AssociatedControlID="txtTurma" /><br />
        <asp:TextBox ID="txtTurma" runat="server" /></p>
        <asp:UpdatePanel ID="upPanel" runat="server">
            <ContentTemplate>
                <p><asp:Label ID="lblProfessor" runat="server" Text="Professor" AssociatedControlID="ddlProfessor" /><br />
                <asp:DropDownList ID="ddlProfessor" runat="server" DataTextField="professor" DataValueField="cdProfessor" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <p><asp:Label ID="lblanoLetivo" runat="server" Text="Ano letivo" AssociatedControlID="txtAnoLetivo" /><br />
        <asp:TextBox ID="txtAnoLetivo" runat="server" /></p>
        <p><asp:Label ID="lblSerie" runat="server" Text="Série" AssociatedControlID="txtSerie" /><br />
        <asp:TextBox ID="txtSerie" runat="server" /></p>
        <asp:Button ID="btn_SalvarTurma" runat="server" Text="Salvar" OnClick="btn_SalvarTurma_Click" />
        <asp:Button ID="btn_CancelarTurma" runat="server" Text="Cancelar" OnClick="btn_CancelarTurma_Click" />
    </asp:Panel>
    <asp:Panel ID="PnlCadastroAlunoTurma" runat="server" Visible="false">
        <asp:UpdatePanel ID="upPanel2" runat="server">
            <ContentTemplate>
                <p><asp:Label ID="lblAluno" runat="server" Text="Aluno" AssociatedControlID="ddlAluno" /><br />
                <asp:DropDownList ID="ddlAluno" runat="server" DataTextField="aluno" DataValueField="cdAluno" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <asp:Button ID="btn_SalvarAluno" runat="server" Text="Adicionar" OnClick="btn_SalvarAluno_Click" />
        <asp:Button ID="btn_cancelarAluno" runat="server" Text="Cancelar" OnClick="btn_cancelarAluno_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlGridTurma" runat="server">
        <asp:Button ID="btn_CadastrarTurma" runat="server" Text="Cadastrar turma" OnClick="btn_CadastrarTurma_Click" />
        <h2><asp:Label ID="lblTitulo_turma" runat="server" Text="Turmas" /></h2>
        <telerik:RadGrid ID="GridTurmas" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridTurmas_NeedDataSource" OnItemCommand="GridTurmas_ItemCommand">
            <MasterTableView DataKeyNames="cdTurma">
                <Columns>
                    <telerik:GridBoundColumn DataField="cdTurma" HeaderText="Código" />
                    <telerik:GridBoundColumn DataField="turma" HeaderText="Turma" />
                    <telerik:GridBoundColumn DataField="anoLetivo" HeaderText="Ano letivo" />
                    <telerik:GridBoundColumn DataField="serie" HeaderText="Série" />
                    <telerik:GridBoundColumn DataField="cdProfessor" HeaderText="Cód. professor" />
                    <telerik:GridBoundColumn DataField="professor" HeaderText="Professor" />
                    <telerik:GridButtonColumn CommandName="opSelecionar" Text="Alunos" />
                    <telerik:GridButtonColumn CommandName="opEditar" Text="Editar" />
                    <telerik:GridButtonColumn CommandName="opExcluir" Text="Excluir" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <asp:Panel ID="pnlGerenciamentoDeTurma" runat="server" Visible="false">
        <asp:Button ID="btn_AddNovoAluno" runat="server" Text="Adicionar aluno" OnClick="btn_AddNovoAluno_Click" />
        <h2><asp:Label ID="lblTitulo_turma2" runat="server" Text="Alunos da turma" /></h2>
        <p><asp:Label ID="lblCaminhoTurma" runat="server" Text="Turmas " /></p>
        <telerik:RadGrid ID="GridGerenciamentoTurma" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridGerenciamentoTurma_NeedDataSource" OnItemCommand="GridGerenciamentoTurma_ItemCommand">
            <MasterTableView DataKeyNames="cdAluno">
                <Columns>
                    <telerik:GridBoundColumn DataField="cdAluno" HeaderText="Cód. aluno" />
                    <telerik:GridBoundColumn DataField="cdTurma" HeaderText="Cód. turma" />
                    <telerik:GridBoundColumn DataField="aluno" HeaderText="Aluno" />
                    <telerik:GridBoundColumn DataField="email" HeaderText="E-mail" />
                    <telerik:GridBoundColumn DataField="dataNascimento" HeaderText="Nascimento" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <asp:HiddenField ID="hdfId" runat="server" />
    <asp:HiddenField ID="hdfIdGerenciamentoTurma" runat="server" />
</asp:Content>
