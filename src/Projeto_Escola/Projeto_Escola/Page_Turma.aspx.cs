/*
 * Manages school classes in three views: a grid of classes that are not soft-deleted with their
 * teacher, a form for creating or editing a class, and a management view that lists the students
 * linked to one class through tb_aluno_turma and lets a student be added. Two hidden fields carry
 * state across postbacks. hdfId holds the class being edited, and empty means insert.
 * hdfIdGerenciamentoTurma holds the class last clicked in the grid, and the management view, its
 * grid and its buttons all read it. The teacher and student dropdowns are rebuilt from the
 * database whenever the form is cleared.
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
    public partial class Page_Turma : Util.PageBase
    {
        /// <summary>
        /// Empties the text boxes and hdfId and rebuilds both dropdowns from scratch, so each lists
        /// current rows with the "- SELECIONE - " placeholder selected. hdfIdGerenciamentoTurma is
        /// left untouched, so the management view keeps its class after a clear.
        /// </summary>
        protected void LimpaCampos()
        {
            txtTurma.Text = txtAnoLetivo.Text = txtSerie.Text = hdfId.Value = "";
            ddlProfessor.Items.Clear();
            PopulaDdlProfessor();

            ddlAluno.Items.Clear();
            PopulaDdlAluno();
        }
        /// <summary>
        /// Selecting the teacher relies on LimpaCampos having just rebuilt ddlProfessor, and that
        /// list holds only teachers that are not soft-deleted.
        /// </summary>
        protected void PopulaCampos(int _cdId)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                hdfId.Value = _cdId.ToString();
                var model = db.tb_turma.Where(c => c.cdTurma == _cdId).FirstOrDefault();

                if (model == null)
                    throw new Exception("Erro na consulta, por favor contate o administrador");

                txtAnoLetivo.Text = model.anoLetivo.ToString();
                txtSerie.Text = model.serie;
                txtTurma.Text = model.turma.ToString();
                ddlProfessor.SelectedValue = model.cdProfessor.ToString();
            }
        }
        /// <summary>
        /// Runs outside NeedDataSource, so it calls DataBind itself. Its query must stay identical
        /// to the one in GridTurmas_NeedDataSource.
        /// </summary>
        protected void AtualizaGrid()
        {
            string query = "SELECT t.cdTurma, t.turma, t.anoLetivo, t.serie, p.cdProfessor, p.professor FROM tb_turma AS t INNER JOIN tb_professor AS p ON t.cdProfessor = p.cdProfessor WHERE t.deleted = 0";
            GridTurmas.DataSource = Framework.GetDataTable(query);
            GridTurmas.DataBind();
        }
        /// <summary>
        /// The filter here must match the one GridGerenciamentoTurma_NeedDataSource builds. The id
        /// is an int, so id 7 gives "WHERE cdTurma = 7".
        /// </summary>
        protected void AtualizaGridGerenciamentoTurma(int _cdId)
        {
            string query = string.Format("SELECT at.cdAluno, at.cdTurma, a.cdAluno, a.aluno, a.email, a.dataNascimento FROM tb_aluno_turma AS at INNER JOIN tb_aluno AS a ON at.cdAluno = a.cdAluno WHERE cdTurma = {0}", _cdId);
            GridGerenciamentoTurma.DataSource = Framework.GetDataTable(query);
            GridGerenciamentoTurma.DataBind();
        }
        /// <summary>
        /// The placeholder goes in after binding so it sits above the bound rows. Its value "0" is
        /// what a save reads when no teacher was picked.
        /// </summary>
        protected void PopulaDdlProfessor()
        {
            string query = "SELECT cdProfessor, professor FROM tb_professor WHERE deleted = 0";
            ddlProfessor.DataSource = Framework.GetDataTable(query);
            ddlProfessor.DataBind();
            ddlProfessor.Items.Insert(0, new System.Web.UI.WebControls.ListItem("- SELECIONE - ", "0"));
        }
        /// <summary>
        /// Same pattern as PopulaDdlProfessor, with value "0" standing for no student picked.
        /// </summary>
        protected void PopulaDdlAluno()
        {
            string query = "SELECT cdAluno, aluno FROM tb_aluno WHERE deleted = 0";
            ddlAluno.DataSource = Framework.GetDataTable(query);
            ddlAluno.DataBind();
            ddlAluno.Items.Insert(0, new System.Web.UI.WebControls.ListItem("- SELECIONE - ", "0"));
        }

        #region Events
        /// <summary>
        /// The dropdowns are filled only on the first request, not on postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            int _perfilId = Convert.ToInt32(Session["cdUsuario"]);
            string path = Request.CurrentExecutionFilePath;
            // Drops everything up to and including the first slash, so "/Page_Turma.aspx" becomes
            // "Page_Turma.aspx".
            path = path.Remove(0, path.IndexOf("/") + 1);
            bool _temPermissao = VerificaPermissoes(_perfilId, path);

            if (_temPermissao == false)
            {
                Response.Redirect("~/Page_Login.aspx");
            }

            if (!IsPostBack)
            {
                PopulaDdlProfessor();
                PopulaDdlAluno();
            }
        }
        #endregion

        #region Grid Events
        /// <summary>
        /// Only the source is assigned here because RadGrid binds itself after this event. The
        /// query must stay identical to the one in AtualizaGrid.
        /// </summary>
        protected void GridTurmas_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            string query = "SELECT t.cdTurma, t.turma, t.anoLetivo, t.serie, p.cdProfessor, p.professor FROM tb_turma AS t INNER JOIN tb_professor AS p ON t.cdProfessor = p.cdProfessor WHERE t.deleted = 0";
            GridTurmas.DataSource = Framework.GetDataTable(query);
        }
        protected void GridGerenciamentoTurma_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            string query = "SELECT at.cdAluno, at.cdTurma, a.cdAluno, a.aluno, a.email, a.dataNascimento FROM tb_aluno_turma AS at INNER JOIN tb_aluno AS a ON at.cdAluno = a.cdAluno";
            int turmaId;
            // With a parsable id, such as "7", the query gains "WHERE cdTurma = 7". If the field
            // is empty or not a number, there is no filter and the links of every class are
            // listed.
            if (int.TryParse(hdfIdGerenciamentoTurma.Value, out turmaId))
                query += string.Format(" WHERE cdTurma = {0}", turmaId);
            GridGerenciamentoTurma.DataSource = Framework.GetDataTable(query);
        }
        protected void GridTurmas_ItemCommand(object sender, GridCommandEventArgs e)
        {
            int cdId = Convert.ToInt32(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["cdTurma"]);
            // This is written for every command, not only opSelecionar, so later actions in the
            // management view target the class last clicked.
            hdfIdGerenciamentoTurma.Value = cdId.ToString();
            switch (e.CommandName)
            {
                case "opSelecionar":
                    Framework.EscondePaineis(pnlGridTurma);
                    pnlGerenciamentoDeTurma.Visible = true;
                    // The class name is appended after "/ " to whatever text lblCaminhoTurma
                    // already holds.
                    lblCaminhoTurma.Visible = true;
                    using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
                    {
                        var turma = db.tb_turma.Where(obj => obj.cdTurma == cdId).FirstOrDefault();
                        lblCaminhoTurma.Text += "/ " + turma.turma;
                    }
                    AtualizaGridGerenciamentoTurma(cdId);
                    break;
                case "opEditar":
                    Framework.EscondePaineis(pnlGridTurma);
                    pnlCadastroTurma.Visible = true;
                    // Clearing first also reloads ddlProfessor, so PopulaCampos can select the
                    // class's teacher in a current list.
                    LimpaCampos();
                    PopulaCampos(cdId);
                    break;
                // Soft delete of the class only: rows in tb_aluno_turma are not touched.
                case "opExcluir":
                    using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
                    {
                        var turma = db.tb_turma.Where(obj => obj.cdTurma == cdId).FirstOrDefault();

                        if (turma != null)
                        {
                            turma.deleted = true;
                            db.SaveChanges();
                            AtualizaGrid();
                        }
                        else
                            Framework.Alerta(this, "Sem resultados para a pesquisa. Favor contatar o Administrador do sistema");
                    }
                    break;
            }
        }

        protected void GridGerenciamentoTurma_ItemCommand(object sender, GridCommandEventArgs e)
        {

        }

        #endregion

        #region Button Events

        /// <summary>
        /// Inserts when hdfId is empty. Otherwise it updates the entity loaded into this context,
        /// which needs no Add.
        /// </summary>
        protected void btn_SalvarTurma_Click(object sender, EventArgs e)
        {
            using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
            {
                tb_turma turma = new tb_turma();

                if (!string.IsNullOrEmpty(hdfId.Value))
                {
                    int cdId = Convert.ToInt32(hdfId.Value);
                    tb_turma obj = db.tb_turma.Where(x => x.cdTurma == cdId).FirstOrDefault();
                    if (obj == null)
                        throw new Exception("Turma não encontrada!");
                    turma = obj;
                }

                turma.anoLetivo = txtAnoLetivo.Text.Trim();
                turma.serie = txtSerie.Text.Trim();
                turma.turma = txtTurma.Text.Trim();
                // If the placeholder is still selected, this stores 0.
                turma.cdProfessor = Convert.ToInt32(ddlProfessor.SelectedValue);
                turma.deleted = false;

                if (string.IsNullOrEmpty(hdfId.Value))
                    db.tb_turma.Add(turma);

                db.SaveChanges();

                Framework.Alerta(this, "Salvo com Sucesso!");
                LimpaCampos();
                Framework.EscondePaineis(pnlCadastroTurma);
                pnlGridTurma.Visible = true;
                AtualizaGrid();
            }
        }

        protected void btn_CancelarTurma_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            Framework.EscondePaineis(pnlCadastroTurma);
            pnlGridTurma.Visible = true;
            AtualizaGrid();
        }

        protected void btn_CadastrarTurma_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlGridTurma);
            pnlCadastroTurma.Visible = true;
            LimpaCampos();
        }

        protected void btn_SalvarAluno_Click(object sender, EventArgs e)
        {
            // Any exception, including the not-found and duplicate checks below, is caught and
            // shown as an alert. Nothing is saved, and the panels stay as they were.
            try
            {
                using (db_SistemaEscolaEntities db = new db_SistemaEscolaEntities())
                {
                    int alunoId = Convert.ToInt32(ddlAluno.SelectedValue);
                    int turmaId = Convert.ToInt32(hdfIdGerenciamentoTurma.Value);

                    var aluno = db.tb_aluno.Where(obj => obj.cdAluno == alunoId).FirstOrDefault();
                    if (aluno == null)
                        throw new Exception("Aluno não encontrado!");

                    // Rejects a second link between the same student and class before anything is
                    // inserted.
                    var alunoTurmaExistente = db.tb_aluno_turma.Where(obj => obj.cdAluno == alunoId && obj.cdTurma == turmaId).FirstOrDefault();
                    if (alunoTurmaExistente != null)
                        throw new Exception("Este aluno já está associado a esta turma!");

                    var alunoTurma = new tb_aluno_turma
                    {
                        cdAluno = alunoId,
                        cdTurma = turmaId
                    };

                    db.tb_aluno_turma.Add(alunoTurma);
                    db.SaveChanges();

                    Framework.Alerta(this, "Aluno adicionado à turma com sucesso!");
                    // LimpaCampos resets the dropdowns but keeps hdfIdGerenciamentoTurma, so
                    // turmaId still points at this class for the refresh below.
                    LimpaCampos();
                    Framework.EscondePaineis(PnlCadastroAlunoTurma);
                    pnlGerenciamentoDeTurma.Visible = true;
                    AtualizaGridGerenciamentoTurma(turmaId);
                }
            }
            catch (Exception ex)
            {
                Framework.Alerta(this, "Erro ao adicionar aluno à turma: " + ex.Message);
            }
        }

        protected void btn_cancelarAluno_Click(object sender, EventArgs e)
        {
            LimpaCampos();
            Framework.EscondePaineis(PnlCadastroAlunoTurma);
            pnlGerenciamentoDeTurma.Visible = true;

            // Convert.ToInt32 needs hdfIdGerenciamentoTurma to hold an id, which the grid command
            // sets when a class is opened.
            int turmaId = Convert.ToInt32(hdfIdGerenciamentoTurma.Value);
            AtualizaGridGerenciamentoTurma(turmaId);
        }

        protected void btn_AddNovoAluno_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlGerenciamentoDeTurma);
            PnlCadastroAlunoTurma.Visible = true;
            // LimpaCampos reloads ddlAluno, so the add panel lists current students with the
            // placeholder selected.
            LimpaCampos();
        }

        /// <summary>
        /// Unlike btn_CancelarTurma_Click, this does not call LimpaCampos, so the form fields and
        /// hdfId keep their values until the next clear.
        /// </summary>
        protected void btn_voltar_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlCadastroTurma);
            pnlGridTurma.Visible = true;
            AtualizaGrid();
        }
        #endregion
    }
}
