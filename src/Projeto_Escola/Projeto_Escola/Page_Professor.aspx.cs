/*
 * Manages teacher records on a page with two panels: a Telerik grid of teachers that are not
 * soft-deleted, joined to the user who last saved each one, and a form for creating or editing a
 * teacher. Grid commands and buttons switch which panel is visible. The hidden field hdfId carries
 * the teacher id across postbacks: empty means the next save inserts, and a value means it updates
 * that row. Deleting only sets the deleted flag, which both grid queries filter out, and each
 * handler opens its own short-lived entity context.
 */
using System;
using System.Data;
using Projeto_Escola;
using Projeto_Escola.Util;
using System.Data.SqlClient;
using Telerik.Web.UI;
using System.Linq;
using System.Globalization;

namespace Projeto_Escola
{
    public partial class Page_Professor : Util.PageBase
    {
        /// <summary>
        /// Clearing hdfId along with the text boxes is what makes the next save insert rather than
        /// update.
        /// </summary>
        protected void LimpaCampos()
        {
            txtProfessor.Text = txtDataNascimento.Text = txtEmail.Text = txtTelefone.Text = hdfId.Value = "";
        }
        /// <summary>
        /// hdfId is set before the lookup, which puts the form in edit mode, and a missing row
        /// throws instead of showing an empty form. The date is shown as dd/MM/yyyy, the exact
        /// format the save handler parses back. The stored digits are shown through the
        /// "(##)####-####" mask, whose characters the save handler strips out again.
        /// </summary>
        protected void PopulaCampos(int _cdId)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                hdfId.Value = _cdId.ToString();
                var model = db.tb_professor.Where(c => c.cdProfessor == _cdId).FirstOrDefault();

                if (model == null)
                    throw new Exception("Erro na consulta, por favor contate o administrador");

                txtProfessor.Text = model.professor;
                txtDataNascimento.Text = model.dataNascimento.ToString("dd/MM/yyyy");
                txtEmail.Text = model.email;
                txtTelefone.Text = FormatWithMask(model.telefone, "(##)####-####");
            }
        }
        /// <summary>
        /// Runs outside NeedDataSource, so it must call DataBind itself. Its query must stay
        /// identical to the one in GridProfessores_NeedDataSource, or an explicit refresh would
        /// show different rows than the grid's own data requests.
        /// </summary>
        protected void AtualizaGrid()
        {
            string query = "SELECT p.cdProfessor, p.professor, FORMAT(p.dataNascimento, 'yyyy-MM-dd') AS dataNascimento, FORMAT(p.logTime, 'yyyy-MM-dd HH:mm:ss') AS logTime, p.telefone, p.email, u.cdUsuario, u.usuario FROM tb_professor AS p INNER JOIN tb_usuario AS u ON p.cdUsuario = u.cdUsuario WHERE p.deleted = 0";
            GridProfessores.DataSource = Framework.GetDataTable(query);
            GridProfessores.DataBind();
        }
        #region Events
        /// <summary>
        /// Runs on every request, postbacks included. Convert.ToInt32 turns a missing session value
        /// into 0. The path loses everything up to and including the first slash, so
        /// "/Page_Professor.aspx" becomes "Page_Professor.aspx" before it is checked. Without
        /// permission the user is sent to the login page.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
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
        /// Only the source is assigned here, because RadGrid binds itself after this event.
        /// </summary>
        protected void GridProfessores_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            string query = "SELECT p.cdProfessor, p.professor, FORMAT(p.dataNascimento, 'yyyy-MM-dd') AS dataNascimento, FORMAT(p.logTime, 'yyyy-MM-dd HH:mm:ss') AS logTime, p.telefone, p.email, u.cdUsuario, u.usuario FROM tb_professor AS p INNER JOIN tb_usuario AS u ON p.cdUsuario = u.cdUsuario WHERE p.deleted = 0";
            GridProfessores.DataSource = Framework.GetDataTable(query);
        }
        protected void GridProfessores_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // The clicked row's id comes from the grid's data keys, so cdProfessor must be among
            // the grid's key names.
            int cdId = Convert.ToInt32(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["cdProfessor"]);
            switch (e.CommandName)
            {
                case "opSelecionar":

                    break;
                // Clears the form before filling it so that no value from an earlier edit
                // survives.
                case "opEditar":
                    Framework.EscondePaineis(pnlGridProfessor);
                    pnlCadastroProfessor.Visible = true;
                    LimpaCampos();
                    PopulaCampos(cdId);
                    break;
                // Soft delete: the row stays in tb_professor with deleted set, and the refresh
                // drops it because the query filters on deleted = 0.
                case "opExcluir":
                    using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
                    {
                        var professor = db.tb_professor.Where(obj => obj.cdProfessor == cdId).FirstOrDefault();

                        if (professor != null)
                        {
                            professor.deleted = true;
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

        /// <summary>
        /// For an update, the entity is loaded into this context, so setting its properties and
        /// calling SaveChanges is enough. Only a new entity needs Add.
        /// </summary>
        protected void btn_SalvarProfessor_Click(object sender, EventArgs e)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                tb_professor professor = new tb_professor();

                if (!string.IsNullOrEmpty(hdfId.Value))
                {
                    int cdId = Convert.ToInt32(hdfId.Value);
                    tb_professor obj = db.tb_professor.Where(x => x.cdProfessor == cdId).FirstOrDefault();
                    if (obj == null)
                        throw new Exception("Professor não encontrado!");
                    professor = obj;
                }

                professor.professor = txtProfessor.Text.Trim();
                professor.email = txtEmail.Text.Trim();
                // Only the digits are stored, for example "(11)2345-6789" becomes "1123456789".
                professor.telefone = txtTelefone.Text.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");

                string format = "dd/MM/yyyy";

                // Parses only dd/MM/yyyy with the invariant culture, so "05/03/1980" is 5 March
                // 1980 and "1980-03-05" is rejected. The exception is raised before SaveChanges,
                // so nothing is written.
                if (DateTime.TryParseExact(txtDataNascimento.Text.Trim(), format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsedDate))
                {
                    professor.dataNascimento = parsedDate.Date; 
                }
                else
                {
                    throw new FormatException("Formato de data de nascimento inválido. Por favor, use o formato dd/MM/yyyy.");
                }
                
                // Both inserts and updates stamp the save time and the session user, and the grid
                // shows them through logTime and the join to tb_usuario.
                professor.logTime = DateTime.Now;
                professor.cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
                professor.deleted = false;

                if (string.IsNullOrEmpty(hdfId.Value))
                    db.tb_professor.Add(professor);

                db.SaveChanges();

                Framework.Alerta(this, "Salvo com Sucesso!");
                LimpaCampos();
                Framework.EscondePaineis(pnlCadastroProfessor);
                pnlGridProfessor.Visible = true;
                AtualizaGrid();
            }
        }

        /// <summary>
        /// This does the same as btn_voltar_Click: it discards the form, including hdfId, and
        /// returns to a refreshed grid.
        /// </summary>
        protected void btn_CancelarProfessor_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            Framework.EscondePaineis(pnlCadastroProfessor);
            pnlGridProfessor.Visible = true;
            AtualizaGrid();
        }

        /// <summary>
        /// The grid is not refreshed here because it is hidden, and clearing hdfId makes the later
        /// save an insert.
        /// </summary>
        protected void btn_CadastrarProfessor_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlGridProfessor);
            pnlCadastroProfessor.Visible = true;
            LimpaCampos();
        }

        protected void btn_voltar_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            Framework.EscondePaineis(pnlCadastroProfessor);
            pnlGridProfessor.Visible = true;
            AtualizaGrid();
        }
        #endregion
    }
}
