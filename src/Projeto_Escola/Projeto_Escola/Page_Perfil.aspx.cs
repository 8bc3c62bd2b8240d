/*
 * Shows and saves the profile of the user whose cdUsuario is in the session. The form is filled on
 * the first request and saved back to the same tb_usuario row. The back and cancel buttons both
 * just redirect to the home page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Projeto_Escola.Util;

namespace Projeto_Escola
{
    public partial class Page_Perfil : PageBase
    {
        protected void PopulaCampos(int _cdId)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                var model = db.tb_usuario.Where(c => c.cdUsuario == _cdId).FirstOrDefault();

                if (model == null)
                    throw new Exception("Erro na consulta, por favor contate o administrador");

                txtUsuario.Text = model.usuario;
                txtSenha.Text = model.senha;
                txtEmail.Text = model.email;
                // Checked only when cdTipoUsuario is 1; any other type leaves it unchecked.
                cblTipoUsuario.Checked = model.cdTipoUsuario == 1;
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            int cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
            string executionPath = Request.CurrentExecutionFilePath;
            executionPath = executionPath.Remove(0, executionPath.IndexOf("/") + 1);

            if (!VerificaPermissoes(cdUsuario, executionPath))
            {
                Response.Redirect("~/Page_Login.aspx");
            }

            // Filled on the first request only, so postbacks keep what the user typed for the save
            // handler.
            if (!IsPostBack)
            {
                PopulaCampos(cdUsuario);
            }
        }

        protected void btn_voltar_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Page_Home.aspx");
        }

        protected void btn_SalvarPerfil_Click(object sender, EventArgs e)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                int cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
                // The row is looked up again by the session id rather than by anything in the
                // form, so only the signed-in user's own record changes.
                tb_usuario usuario = db.tb_usuario.Where(x => x.cdUsuario == cdUsuario).FirstOrDefault();
                if (usuario == null)
                    throw new Exception("Usuário não encontrado!");

                usuario.usuario = txtUsuario.Text.Trim();
                usuario.email = txtEmail.Text.Trim();
                // The password is stored exactly as typed, without the Trim applied to the name
                // and email.
                usuario.senha = txtSenha.Text;
                // Só o administrador (tipo 1) muda o tipo de usuário
                if (usuario.cdTipoUsuario == 1)
                    usuario.cdTipoUsuario = cblTipoUsuario.Checked ? 1 : 2;

                // For example, a type 1 user who unchecks the box is saved as type 2, while a type
                // 2 user stays type 2 whatever the box shows.
                db.SaveChanges();

                Framework.Alerta(this, "Salvo com Sucesso!");
            }
        }

        protected void btn_CancelarPerfil_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Page_Home.aspx");
        }
    }
}
