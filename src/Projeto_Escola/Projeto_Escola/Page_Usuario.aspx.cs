/*
 * Manages user accounts through a grid of users and a registration form, switching between them by
 * panel visibility. The grid lists only users that are not soft-deleted, joined to a user type
 * that is not soft-deleted either. The form maps the user type to a single checkbox: checked means
 * type 1 and unchecked means type 2. hdfId holds the user being edited, and empty means the save
 * inserts.
 */
using System;
using System.Data;
using Projeto_Escola;
using Projeto_Escola.Util;
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Linq;

namespace Projeto_Escola
{
    public partial class Page_Usuario : Util.PageBase
    {
        /// <summary>
        /// cblTipoUsuario is left as it was, so a new-user form starts with whatever checkbox state
        /// the previous form left.
        /// </summary>
        protected void LimpaCampos()
        {
            txtUsuario.Text = txtEmail.Text = txtSenha.Text = hdfId.Value = "";
        }
        /// <summary>
        /// hdfId is set first, which puts the form in edit mode, and a missing row throws instead
        /// of showing an empty form.
        /// </summary>
        protected void PopulaCampos(int _cdId)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                hdfId.Value = _cdId.ToString();
                var model = db.tb_usuario.Where(c => c.cdUsuario == _cdId).FirstOrDefault();

                if (model == null)
                    throw new Exception("Erro na consulta, por favor contate o administrador");

                txtUsuario.Text = model.usuario;  
                txtSenha.Text = model.senha;
                txtEmail.Text = model.email;

                // Definir o checkbox baseado no cdTipoUsuario
                if (model.cdTipoUsuario == 1)
                {
                    // Only type 1 checks the box. Any other stored type, for example 3, shows as
                    // unchecked, and saving the form then writes 2.
                    cblTipoUsuario.Checked = true;
                }
                else
                {
                    cblTipoUsuario.Checked = false;
                }
            }
        }
        /// <summary>
        /// Because of the inner join, a user whose type row is deleted or missing is not listed.
        /// The query must stay identical to the one in GridUsuarios_NeedDataSource, and it runs
        /// outside that event, so it calls DataBind itself.
        /// </summary>
        protected void AtualizaGrid()
        {
            string query = "SELECT u.cdUsuario, u.usuario, u.email, u.senha, ut.cdTipoUsuario, ut.tipoUsuario FROM tb_usuario AS u INNER JOIN tb_tipoUsuario AS ut ON u.cdTipoUsuario = ut.cdTipoUsuario WHERE u.deleted = 0 AND ut.deleted = 0";
            GridUsuarios.DataSource = Framework.GetDataTable(query);
            GridUsuarios.DataBind();
        }

        #region Events
        protected void Page_Load(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a missing session value into 0. The path loses everything up
            // to and including the first slash before the check, and without permission the user
            // is sent to the login page.
            int _perfilId = Convert.ToInt32(Session["cdUsuario"]);
            string path = Request.CurrentExecutionFilePath;
            path = path.Remove(0, path.IndexOf("/") + 1);
            bool _temPermissao = VerificaPermissoes(_perfilId, path);

            if (_temPermissao == false)
            {
                Response.Redirect("~/Page_Login.aspx");
            }
        }
        #endregion

        #region Grid Events
        /// <summary>
        /// Only the source is assigned here because RadGrid binds itself after this event.
        /// </summary>
        protected void GridUsuarios_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            string query = "SELECT u.cdUsuario, u.usuario, u.email, u.senha, ut.cdTipoUsuario, ut.tipoUsuario FROM tb_usuario AS u INNER JOIN tb_tipoUsuario AS ut ON u.cdTipoUsuario = ut.cdTipoUsuario WHERE u.deleted = 0 AND ut.deleted = 0";
            GridUsuarios.DataSource = Framework.GetDataTable(query);
        }
        protected void GridUsuarios_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // The clicked row's id comes from the grid's data keys, so cdUsuario must be among the
            // grid's key names.
            int cdId = Convert.ToInt32(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["cdUsuario"]);
            switch (e.CommandName)
            {
                case "opSelecionar":

                    break;
                case "opEditar":
                    Framework.EscondePaineis(pnlGridUsuarios);
                    pnlRegistrousuario.Visible = true;
                    // Clears the form before filling it so that no value from an earlier edit
                    // survives.
                    LimpaCampos();
                    PopulaCampos(cdId);
                    break;
                // Soft delete: the row stays in tb_usuario with deleted set, and the refresh hides
                // it through the deleted = 0 filter.
                case "opExcluir":
                    using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
                    {
                        var usuario = db.tb_usuario.Where(obj => obj.cdUsuario == cdId).FirstOrDefault();

                        if (usuario != null)
                        {
                            usuario.deleted = true;
                            db.SaveChanges();
                            AtualizaGrid();
                        }
                        else
                            Framework.Alerta(this, "Sem resultados para a pesquisa. Favor contatar o Administrador do sistema");
                    }
                    break;
            }
        }
        #endregion

        #region Button Events
        protected void btn_CadastrarUsuario_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlGridUsuarios);
            pnlRegistrousuario.Visible = true;
            LimpaCampos();
        }

        protected void btn_SalvarUsuario_Click(object sender, EventArgs e)
        {
            // For an update, the loaded entity is tracked by this context, so setting its
            // properties and calling SaveChanges is enough. Only a new user needs Add.
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                tb_usuario usuario = new tb_usuario();

                if (!string.IsNullOrEmpty(hdfId.Value))
                {
                    int cdId = Convert.ToInt32(hdfId.Value);
                    tb_usuario obj = db.tb_usuario.Where(x => x.cdUsuario == cdId).FirstOrDefault();
                    if (obj == null)
                        throw new Exception("Usuário não encontrado!");
                    usuario = obj;
                }

                usuario.usuario = txtUsuario.Text.Trim();
                usuario.email = txtEmail.Text.Trim();
                // The password is stored exactly as typed, without Trim, so leading or trailing
                // spaces are kept.
                usuario.senha = txtSenha.Text;
                if (cblTipoUsuario.Checked == true)
                {
                    usuario.cdTipoUsuario = 1; 
                }
                else
                {
                    usuario.cdTipoUsuario = 2;
                }

                usuario.deleted = false;

                if (string.IsNullOrEmpty(hdfId.Value))
                    db.tb_usuario.Add(usuario);

                db.SaveChanges();

                Framework.Alerta(this, "Salvo com Sucesso!");
                LimpaCampos();
                Framework.EscondePaineis(pnlRegistrousuario);
                pnlGridUsuarios.Visible = true;
                AtualizaGrid();
            }
        }

        /// <summary>
        /// Unlike btn_voltar_Click, this leaves the fields and hdfId filled.
        /// btn_CadastrarUsuario_Click and opEditar both clear them before the form is shown again.
        /// </summary>
        protected void btn_CancelarUsuario_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlRegistrousuario);
            pnlGridUsuarios.Visible = true;
            AtualizaGrid();
        }

        protected void btn_voltar_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlRegistrousuario);
            LimpaCampos();
            pnlGridUsuarios.Visible = true;
            AtualizaGrid();
        }
        #endregion
    }
}
