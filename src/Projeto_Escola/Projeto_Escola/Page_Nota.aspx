<%@ Page Title="Notas" Language="C#" MasterPageFile="~/Layout.Master" AutoEventWireup="true" Inherits="Projeto_Escola.Page_Nota" %>
<asp:Content ID="Content1" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <asp:Panel ID="pnlCadastroNota" runat="server" Visible="false">
        <asp:Button ID="btn_voltar" runat="server" Text="Voltar" OnClick="btn_voltar_Click" />
        <h2><asp:Label ID="lblTitulo_CadastroNota" runat="server" Text="Cadastro de Nota" /></h2>
        <asp:UpdatePanel ID="upPanel" runat="server">
            <ContentTemplate>
                <p><asp:Label ID="lblBimestre" runat="server" Text="Bimestre" AssociatedControlID="ddlBimestre" /><br />
                <asp:DropDownList ID="ddlBimestre" runat="server" DataTextField="bimestre" DataValueField="cdBimestre" /></p>
                <p><asp:Label ID="lblMateria" runat="server" Text="Matéria" AssociatedControlID="ddlMateria" /><br />
                <asp:DropDownList ID="ddlMateria" runat="server" DataTextField="materia" DataValueField="cdMateria" /></p>
                <p><asp:Label ID="lblTurma" runat="server" Text="Turma" AssociatedControlID="ddlTurma" /><br />
                <asp:DropDownList ID="ddlTurma" runat="server" DataTextField="turma" DataValueField="cdTurma" AutoPostBack="true" OnSelectedIndexChanged="ddlTurma_SelectedIndexChanged" /></p>
                <p><asp:Label ID="lblAluno" runat="server" Text="Aluno" AssociatedControlID="ddlAluno" /><br />
                <asp:DropDownList ID="ddlAluno" runat="server" DataTextField="aluno" DataValueField="cdAluno" /></p>
            </ContentTemplate>
        </asp:UpdatePanel>
        <p><asp:Label ID="lblNota" runat="server" Text="Nota" AssociatedControlID="txtNota" /><br />
        <asp:TextBox ID="txtNota" runat="server" /></p>
        <asp:Button ID="btn_SalvarNota" runat="server" Text="Salvar" OnClick="btn_SalvarNota_Click" />
        <asp:Button ID="btn_CancelarNota" runat="server" Text="Cancelar" OnClick="btn_CancelarNota_Click" />
    </asp:Panel>
    <asp:Panel ID="pnlGridNota" runat="server">
        <asp:Button ID="btn_CadastrarNota" runat="server" Text="Cadastrar nota" OnClick="btn_CadastrarNota_Click" />
        <h2><asp:Label ID="lblTitulo_nota" runat="server" Text="Notas" /></h2>
        <telerik:RadGrid ID="GridNota" runat="server" AutoGenerateColumns="false" OnNeedDataSource="GridNota_NeedDataSource" OnItemCommand="GridNota_ItemCommand">
            <MasterTableView DataKeyNames="cdNota">
                <Columns>
                    <telerik:GridBoundColumn DataField="cdNota" HeaderText="Código" />
                    <telerik:GridBoundColumn DataField="nota" HeaderText="Nota" />
                    <telerik:GridBoundColumn DataField="aluno" HeaderText="Aluno" />
                    <telerik:GridBoundColumn DataField="turma" HeaderText="Turma" />
                    <telerik:GridBoundColumn DataField="materia" HeaderText="Matéria" />
                    <telerik:GridBoundColumn DataField="bimestre" HeaderText="Bimestre" />
                    <telerik:GridButtonColumn CommandName="opEditar" Text="Editar" />
                    <telerik:GridButtonColumn CommandName="opExcluir" Text="Excluir" />
                </Columns>
            </MasterTableView>
        </telerik:RadGrid>
    </asp:Panel>
    <asp:HiddenField ID="hdfId" runat="server" />
</asp:Content>
