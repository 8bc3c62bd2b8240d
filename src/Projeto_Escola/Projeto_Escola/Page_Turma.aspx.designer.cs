namespace Projeto_Escola
{
    public partial class Page_Turma
    {
        protected global::System.Web.UI.WebControls.Panel pnlCadastroTurma;
        protected global::System.Web.UI.WebControls.Button btn_voltar;
        protected global::System.Web.UI.WebControls.Label lblTitulo_CadastroTurma;
        protected global::System.Web.UI.WebControls.Label lblTurma;
        protected global::System.Web.UI.WebControls.TextBox txtTurma;
        protected global::System.Web.UI.UpdatePanel upPanel;
        protected global::System.Web.UI.WebControls.Label lblProfessor;
        protected global::System.Web.UI.WebControls.DropDownList ddlProfessor;
        protected global::System.Web.UI.WebControls.Label lblanoLetivo;
        protected global::System.Web.UI.WebControls.TextBox txtAnoLetivo;
        protected global::System.Web.UI.WebControls.Label lblSerie;
        protected global::System.Web.UI.WebControls.TextBox txtSerie;
        protected global::System.Web.UI.WebControls.Button btn_SalvarTurma;
        protected global::System.Web.UI.WebControls.Button btn_CancelarTurma;
        protected global::System.Web.UI.WebControls.Panel PnlCadastroAlunoTurma;
        protected global::System.Web.UI.UpdatePanel upPanel2;
        protected global::System.Web.UI.WebControls.Label lblAluno;
        protected global::System.Web.UI.WebControls.DropDownList ddlAluno;
        protected global::System.Web.UI.WebControls.Button btn_SalvarAluno;
        protected global::System.Web.UI.WebControls.Button btn_cancelarAluno;
        protected global::System.Web.UI.WebControls.Panel pnlGridTurma;
        protected global::System.Web.UI.WebControls.Button btn_CadastrarTurma;
        protected global::System.Web.UI.WebControls.Label lblTitulo_turma;
        protected global::Telerik.Web.UI.RadGrid GridTurmas;
        protected global::System.Web.UI.WebControls.Panel pnlGerenciamentoDeTurma;
        protected global::System.Web.UI.WebControls.Button btn_AddNovoAluno;
        protected global::System.Web.UI.WebControls.Label lblTitulo_turma2;
        protected global::System.Web.UI.WebControls.Label lblCaminhoTurma;
        protected global::Telerik.Web.UI.RadGrid GridGerenciamentoTurma;
        protected global::System.Web.UI.WebControls.HiddenField hdfId;
        protected global::System.Web.UI.WebControls.HiddenField hdfIdGerenciamentoTurma;
    }
}
