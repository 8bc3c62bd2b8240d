namespace Projeto_Escola
{
    public partial class Page_Professor
    {
        protected global::System.Web.UI.WebControls.Panel pnlCadastroProfessor;
        protected global::System.Web.UI.WebControls.Button btn_voltar;
        protected global::System.Web.UI.WebControls.Label lblTitulo_CadastroProfessor;
        protected global::System.Web.UI.WebControls.Label lblProfessor;
        protected global::System.Web.UI.WebControls.TextBox txtProfessor;
        protected global::System.Web.UI.WebControls.Label lbldataNascimento;
        protected global::System.Web.UI.WebControls.TextBox txtDataNascimento;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.Label lblTelefone;
        protected global::System.Web.UI.WebControls.TextBox txtTelefone;
        protected global::System.Web.UI.WebControls.Button btn_SalvarProfessor;
        protected global::System.Web.UI.WebControls.Button btn_CancelarProfessor;
        protected global::System.Web.UI.WebControls.Panel pnlGridProfessor;
        protected global::System.Web.UI.WebControls.Button btn_CadastrarProfessor;
        protected global::System.Web.UI.WebControls.Label lblTitulo_aluno;
        protected global::Telerik.Web.UI.RadGrid GridProfessores;
        protected global::System.Web.UI.WebControls.HiddenField hdfId;
    }
}
