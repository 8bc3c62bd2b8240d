/*
 * Lets a user list, create, edit and soft-delete students (tb_aluno) using two panels, a RadGrid
 * list and an entry form. Page_Load checks the session user's permission for this page and
 * redirects to login if it is denied. Grid commands carry the row's cdAluno, and editing fills the
 * form through PopulaCampos, which stores that id in hdfId. The save handler reads hdfId to decide
 * whether to update that row or insert a new one, so LimpaCampos, which empties hdfId, must run
 * before a new record is started. Deleted rows stay in the table with deleted set, and the grid
 * query filters them out.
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
    public partial class Page_Aluno1 : PageBase
    {
        /// <summary>
        /// Also empties hdfId, which btn_SalvarAluno_Click reads to choose an insert over an
        /// update.
        /// </summary>
        protected void LimpaCampos()
        {
            txtMatricula.Text = txtAluno.Text = txtDataNascimento.Text = txtEmail.Text = txtTelefone.Text = hdfId.Value = "";
        }

        protected void PopulaCampos(int _cdId)
        {
            using (var banco = new db_SistemaEscolaEntities())
            {
                // Set before the lookup, so hdfId already holds the id even when the row is
                // missing and the exception below is thrown.
                hdfId.Value = _cdId.ToString();
                var objAluno = banco.tb_aluno.Where(obj => obj.cdAluno == _cdId).FirstOrDefault();
                if (objAluno == null)
                {
                    throw new Exception("Erro na consulta, por favor contate o administrador");
                }
                txtMatricula.Text = objAluno.matricula.ToString();
                txtAluno.Text = objAluno.aluno;
                // Shown as day/month/year; the save handler parses it back with Convert.ToDateTime
                // under the current culture.
                txtDataNascimento.Text = objAluno.dataNascimento.ToString("dd/MM/yyyy");
                txtEmail.Text = objAluno.email;
                // The phone is stored as bare digits and masked only for display, e.g. 1134567890
                // is shown as (11)3456-7890.
                txtTelefone.Text = PageBase.FormatWithMask(objAluno.telefone, "(##)####-####");


            }
        }
        /// <summary>
        /// Runs the same query as GridAlunos_NeedDataSource but binds immediately, so the handlers
        /// call it after a save, delete or cancel to show the change in the same response.
        /// </summary>
        protected void AtualizaGrid()
        {
            GridAlunos.DataSource = Framework.GetDataTable("SELECT a.cdAluno, " +
                                                          "a.matricula, a.aluno, " +
                                                          "FORMAT(a.dataNascimento, 'yyyy-MM-dd') AS dataNascimento, " +
                                                          "FORMAT(a.logTime, 'yyyy-MM-dd HH:mm:ss') AS logTime, " +
                                                          "a.telefone, a.email, u.cdUsuario, u.usuario " +
                                                   "FROM tb_aluno AS a " +
                                                   "INNER JOIN tb_usuario AS u ON a.cdUsuario = u.cdUsuario " +
                                                   "WHERE a.deleted = 0");
            GridAlunos.DataBind();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            int cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
            string executionPath = Request.CurrentExecutionFilePath;
            // Drops everything up to and including the first slash, e.g. "/Page_Aluno.aspx"
            // becomes "Page_Aluno.aspx", which is passed to VerificaPermissoes; a missing session
            // value converts to 0 above.
            executionPath = executionPath.Remove(0, executionPath.IndexOf("/") + 1);

            if (!VerificaPermissoes(cdUsuario, executionPath))
            {
                Response.Redirect("~/Page_Login.aspx");
            }
        }
        /// <summary>
        /// RadGrid raises this when it needs data, e.g. for paging or sorting; only DataSource is
        /// set because the grid binds itself afterwards.
        /// </summary>
        protected void GridAlunos_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
            GridAlunos.DataSource = Framework.GetDataTable("SELECT a.cdAluno, " +
                                                           "a.matricula, a.aluno, " +
                                                          "FORMAT(a.dataNascimento, 'yyyy-MM-dd') AS dataNascimento, " +
                                                          "FORMAT(a.logTime, 'yyyy-MM-dd HH:mm:ss') AS logTime, " +
                                                          "a.telefone, a.email, u.cdUsuario, u.usuario " +
                                                   "FROM tb_aluno AS a " +
                                                   "INNER JOIN tb_usuario AS u ON a.cdUsuario = u.cdUsuario " +
                                                   "WHERE a.deleted = 0");
        }
        protected void GridAlunos_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {
            // Read before the switch, so every command, opSelecionar included, needs cdAluno among
            // the table view's data keys for this item's index.
            int cdId = Convert.ToInt32(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["cdAluno"]);

            switch (e.CommandName)
            {
                case "opSelecionar":
                    break;
                case "opEditar":

                    Framework.EscondePaineis(pnlGridAlunos);
                    pnlCadastroAluno.Visible = true;
                    LimpaCampos();
                    // LimpaCampos runs first, then PopulaCampos sets hdfId to this row's id, so
                    // the next save updates it.
                    PopulaCampos(cdId);
                    break;
                case "opExcluir":
                    using (var banco = new db_SistemaEscolaEntities())
                    {
                        var objAluno = banco.tb_aluno.Where(obj => obj.cdAluno == cdId).FirstOrDefault();
                        if (objAluno != null)
                        {
                            // Soft delete: the row stays, and the grid query's deleted = 0 filter
                            // hides it.
                            objAluno.deleted = true;
                            banco.SaveChanges();
                            AtualizaGrid();
                        }
                        else
                        {
                            Framework.Alerta(this, "Sem resultados para a pesquisa. Favor contatar o Administrador do sistema");
                        }
                    };
                    break;
                default:
                    break;
            }
        }

        protected void btn_SalvarAluno_Click(object sender, EventArgs e)
        {
            using (var banco = new db_SistemaEscolaEntities())
            {
                tb_aluno objAluno = new tb_aluno();

                // When an id is present, the entity tracked by this context replaces the new
                // instance, so SaveChanges updates it without Add.
                if (!String.IsNullOrEmpty(hdfId.Value))
                {
                    var cdId = Convert.ToInt32(hdfId.Value);
                    var obj = banco.tb_aluno.Where(objeto => objeto.cdAluno == cdId).FirstOrDefault();
                    if (obj == null)
                    {
                        throw new Exception("Aluno não encontrado!");
                    }
                    objAluno = obj;
                }
                {
                    // Convert.ToInt32 throws on non-numeric text, so nothing is saved in that
                    // case.
                    objAluno.matricula = Convert.ToInt32(txtMatricula.Text.Trim());
                    objAluno.aluno = txtAluno.Text.Trim();
                    objAluno.email = txtEmail.Text.Trim();
                    // Strips the mask characters, e.g. "(11) 3456-7890" becomes "1134567890".
                    objAluno.telefone = txtTelefone.Text.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");
                    objAluno.dataNascimento = Convert.ToDateTime(txtDataNascimento.Text.Trim());
                    // Every save stamps the current time and the session user and sets deleted
                    // back to false.
                    objAluno.logTime = DateTime.Now;
                    objAluno.cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
                    objAluno.deleted = false;

                    if (String.IsNullOrEmpty(hdfId.Value))
                    {
                        banco.tb_aluno.Add(objAluno);
                    }
                    banco.SaveChanges();

                    Framework.Alerta(this, "Salvo com Sucesso!");
                    // Clearing hdfId after the save keeps the next submission from updating this
                    // same row again.
                    LimpaCampos();
                    Framework.EscondePaineis(pnlCadastroAluno);
                    pnlGridAlunos.Visible = true;
                    AtualizaGrid();
                }
            }
        }
        protected void btn_CancelarAluno_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            Framework.EscondePaineis(pnlCadastroAluno);
            pnlGridAlunos.Visible = true;
            AtualizaGrid();
        }
        protected void btn_CadastrarAluno_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlGridAlunos);
            pnlCadastroAluno.Visible = true;
            LimpaCampos();
        }

        /// <summary>
        /// Behaves the same as cancel: clears the form, shows the grid again and rebinds it.
        /// </summary>
        protected void btn_voltar_Click(object sender, EventArgs e)
        {
            btn_CancelarAluno_Click(sender, e);
        }
    }
}
