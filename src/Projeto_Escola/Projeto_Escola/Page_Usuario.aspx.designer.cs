namespace Projeto_Escola
{
    public partial class Page_Usuario
    {
        protected global::System.Web.UI.WebControls.Panel pnlRegistrousuario;
        protected global::System.Web.UI.WebControls.Button btn_voltar;
        protected global::System.Web.UI.WebControls.Label lblTitulo_Cadastrousuario;
        protected global::System.Web.UI.WebControls.Label lblUsuario;
        protected global::System.Web.UI.WebControls.TextBox txtUsuario;
        protected global::System.Web.UI.WebControls.Label lblEmail;
        protected global::System.Web.UI.WebControls.TextBox txtEmail;
        protected global::System.Web.UI.WebControls.CheckBox cblTipoUsuario;
        protected global::System.Web.UI.WebControls.Label lblSenha;
        protected global::System.Web.UI.WebControls.TextBox txtSenha;
        protected global::System.Web.UI.WebControls.Button btn_SalvarUsuario;
        protected global::System.Web.UI.WebControls.Button btn_CancelarUsuario;
        protected global::System.Web.UI.WebControls.Panel pnlGridUsuarios;
        protected global::System.Web.UI.WebControls.Button btn_CadastrarUsuario;
        protected global::System.Web.UI.WebControls.Label lblTitulo_usuario;
        protected global::Telerik.Web.UI.RadGrid GridUsuarios;
        protected global::System.Web.UI.WebControls.HiddenField hdfId;
    }
}
