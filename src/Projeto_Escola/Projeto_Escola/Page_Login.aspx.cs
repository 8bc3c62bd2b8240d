/*
 * Checks an email and password against tb_usuario and, on success, fills the session values the
 * other pages read, chiefly cdUsuario, which they pass to VerificaPermissoes. Page_Load makes no
 * permission check, so this page opens without a session.
 */
using Projeto_Escola.Util;
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Projeto_Escola
{
    public partial class Page_Login : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void btnLogin_Click(object sender, EventArgs e)
        {
            try
            {
                // The browser is redirected in both cases; only an exception thrown in this block
                // reaches the alert below, with its message placed before the fixed text.
                if (ValidaUsuario(txtLogin.Text, txtSenha.Text))
                {
                    Response.Redirect("Page_Home.aspx");
                }
                else
                {
                    Response.Redirect("~/Page_Login.aspx");
                }
            }
            catch (Exception erro)
            {
                Framework.Alerta(this, erro.Message + " Usuário ou senha incorretos, por favor verifique os dados e tente novamente!");
            }
        }

        public bool ValidaUsuario(string _login, string _senha)
        {
            using (var banco = new db_SistemaEscolaEntities())
            {
                // Matches the email and password exactly and skips deleted users; the projection
                // fetches only the id, name and email.
                var results = banco.tb_usuario.Where(objUsuarios => objUsuarios.email == _login && objUsuarios.senha == _senha && !objUsuarios.deleted)
                    .Select(objUsuarios => new
                    {
                        objUsuarios.cdUsuario,
                        Nome = objUsuarios.usuario,
                        Email = objUsuarios.email
                    })
                    .FirstOrDefault();

                if (results != null)
                {
                    Session["Autenticado"] = 1;
                    Session["NomeUsuario"] = results.Nome.Trim();
                    Session["EmailUsuario"] = results.Email;
                    // Stored as a string, which other pages read back with Convert.ToInt32.
                    Session["cdUsuario"] = results.cdUsuario.ToString();
                    return true;
                }
                else
                {
                    // A failed login clears any earlier identity, so Convert.ToInt32 on the null
                    // cdUsuario gives 0 on the other pages.
                    Session["Autenticado"] = 0;
                    Session["NomeUsuario"] = null;
                    Session["EmailUsuario"] = null;
                    Session["cdUsuario"] = null;
                    return false;
                }
            }
        }
    }
}
