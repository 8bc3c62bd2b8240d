/*
 * Lets a user list, create, edit and soft-delete grades (tb_nota), each linked to a bimestre,
 * materia, turma and aluno chosen from dropdowns, using a RadGrid panel and a form panel.
 * Page_Load checks permission, then fills the bimestre, materia and turma lists on the first
 * request only. The aluno list depends on the chosen turma and is filled by PopulaDdlAluno, called
 * from the turma handler or during editing. hdfId holds the id being edited: when it is empty the
 * save inserts, and when it is set the save updates that row. A deleted grade keeps its row with
 * deleted set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Projeto_Escola.Util;
using Telerik.Web.UI;


namespace Projeto_Escola
{
    public partial class Page_Nota : PageBase
    {
        protected void LimpaCampos()
        {
            // Resets only the grade text and the hidden id; the dropdown selections stay as they
            // were.
            txtNota.Text = hdfId.Value = "";
        }
        protected void PopulaCampos(int _cdId)
        {

            using (var banco = new db_SistemaEscolaEntities())
            {
                hdfId.Value = _cdId.ToString();
                var objNota = banco.tb_nota.Where(obj => obj.cdNota == _cdId).FirstOrDefault();
                if (objNota == null)
                {
                    throw new Exception("Erro na consulta, por favor contate o administrador");
                }

                txtNota.Text = objNota.nota.ToString();
                // These lists were filled by Page_Load on the first request; setting a
                // SelectedValue that is not in a filled list makes the dropdown throw
                // ArgumentOutOfRangeException.
                ddlBimestre.SelectedValue = objNota.cdBimestre.ToString();
                ddlMateria.SelectedValue = objNota.cdMateria.ToString();
                ddlTurma.SelectedValue = objNota.cdTurma.ToString();
                // The aluno list holds students of a single turma, so it is rebuilt for this
                // grade's turma before the aluno is selected.
                PopulaDdlAluno(objNota.cdTurma);
                ddlAluno.SelectedValue = objNota.cdAluno.ToString();
            }
        }
        protected void AtualizaGrid()
        {
            // The inner joins and deleted filters hide deleted grades as well as any grade whose
            // aluno or turma is soft-deleted; bimestre and materia have no deleted filter. The
            // query is the same as in GridNota_NeedDataSource.
            GridNota.DataSource = Framework.GetDataTable("SELECT nt.cdNota, " +
                                                                 "nt.nota, " +
                                                                 "bm.cdBimestre, " +
                                                                 "bm.bimestre, " +
                                                                 "mt.cdMateria, " +
                                                                 "mt.materia, " +
                                                                 "a.cdAluno, " +
                                                                 "a.aluno, " +
                                                                 "tm.cdTurma, " +
                                                                 "tm.turma " +
                                                          "FROM tb_nota AS nt " +
                                                          "INNER JOIN tb_bimestre AS bm ON nt.cdBimestre = bm.cdBimestre " +
                                                          "INNER JOIN tb_materia AS mt ON nt.cdMateria = mt.cdMateria " +
                                                          "INNER JOIN tb_aluno AS a ON nt.cdAluno = a.cdAluno " +
                                                          "INNER JOIN tb_turma As tm ON nt.cdTurma = tm.cdTurma " +
                                                          "WHERE nt.deleted = 0 " +
                                                                "AND a.deleted = 0 " +
                                                                "AND tm.deleted = 0");
            GridNota.DataBind();
        }
        protected void PopulaDdlBimestre()
        {
            ddlBimestre.DataSource = Framework.GetDataTable("SELECT cdBimestre, " +
                                                                     "bimestre " +
                                                              "FROM tb_bimestre");

            ddlBimestre.DataBind();
            // DataBind replaces the items unless AppendDataBoundItems is set, so the "0"
            // placeholder is inserted afterwards at index 0.
            ddlBimestre.Items.Insert(0, new ListItem("- SELECIONE -", "0"));
        }
        protected void PopulaDdlMatéria()
        {
            ddlMateria.DataSource = Framework.GetDataTable("SELECT cdMateria, " +
                                                                     "materia " +
                                                              "FROM tb_materia");

            ddlMateria.DataBind();
            ddlMateria.Items.Insert(0, new ListItem("- SELECIONE -", "0"));
        }
        protected void PopulaDdlTurma()
        {
            ddlTurma.DataSource = Framework.GetDataTable("SELECT cdTurma, turma " +
                                                     "FROM tb_turma WHERE deleted = 0");
            ddlTurma.DataBind();
            ddlTurma.Items.Insert(0, new ListItem("- SELECIONE -", "0"));
        }
        protected void PopulaDdlAluno(int _cdId)
        {
            // Students are linked to a turma through tb_aluno_turma, and the turma id is written
            // into the SQL text, e.g. 3 gives "WHERE at.cdTurma = 3;". Each call rebinds, so the
            // list holds only that turma's students plus the placeholder.
            ddlAluno.DataSource = Framework.GetDataTable($"SELECT a.cdAluno, " +
                                                                     "a.aluno, " +
                                                                     "t.cdTurma, " +
                                                                     "t.turma, " +
                                                                     "at.cdTurma, " +
                                                                     "at.cdAluno " +
                                                              "FROM tb_aluno AS a " +
                                                              "INNER JOIN tb_aluno_turma AS at ON a.cdAluno = at.cdAluno " +
                                                              "INNER JOIN tb_turma AS t ON at.cdTurma =  t.cdTurma " +
                                                              $"WHERE at.cdTurma = {_cdId};");
            ddlAluno.DataBind();
            ddlAluno.Items.Insert(0, new ListItem("- SELECIONE -", "0"));
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            int cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
            string executionPath = Request.CurrentExecutionFilePath;
            // Same trim as the other pages, e.g. "/Page_Nota.aspx" becomes "Page_Nota.aspx".
            executionPath = executionPath.Remove(0, executionPath.IndexOf("/") + 1);
            if (!VerificaPermissoes(cdUsuario, executionPath))
            {
                // Response.Redirect ends the response here, so the lists below are not filled for
                // a rejected user.
                Response.Redirect("~/Page_Login.aspx");
            }
            // Filled on the first request only, because rebinding on a postback would reset the
            // user's selections to the placeholder.
            if (!Page.IsPostBack)
            {
                PopulaDdlBimestre();
                PopulaDdlMatéria();
                PopulaDdlTurma();
            }
        }
        protected void btn_SalvarNota_Click(object sender, EventArgs e)
        {
            using (var banco = new db_SistemaEscolaEntities())
            {
                tb_nota objNota = new tb_nota();

                // When an id is present, the tracked grade is loaded and updated; otherwise the
                // new instance is kept and added below.
                if (!String.IsNullOrEmpty(hdfId.Value))
                {
                    var cdId = Convert.ToInt32(hdfId.Value);
                    var obj = banco.tb_nota.Where(objeto => objeto.cdNota == cdId).FirstOrDefault();
                    if (obj == null)
                    {
                        throw new Exception("Aluno não encontrado!");
                    }
                    objNota = obj;
                }

                // The dropdown values are converted as they are, so a selection left on the
                // placeholder becomes 0.
                objNota.cdBimestre = Convert.ToInt32(ddlBimestre.SelectedValue);
                objNota.cdMateria = Convert.ToInt32(ddlMateria.SelectedValue);
                objNota.cdTurma = Convert.ToInt32(ddlTurma.SelectedValue);
                objNota.cdAluno = Convert.ToInt32(ddlAluno.SelectedValue);
                // Convert.ToDecimal parses with the current culture, so the decimal separator in
                // the text has to match it, e.g. "7,5" or "7.5".
                objNota.nota = Convert.ToDecimal(txtNota.Text.Trim());
                objNota.deleted = false;

                if (String.IsNullOrEmpty(hdfId.Value))
                {
                    banco.tb_nota.Add(objNota);
                }
                banco.SaveChanges();

                Framework.Alerta(this, "Salvo com Sucesso!");
                LimpaCampos();
                Framework.EscondePaineis(pnlCadastroNota);
                pnlGridNota.Visible = true;
                AtualizaGrid();
            }
        }
        /// <summary>
        /// Unlike btn_voltar_Click, cancel neither clears the form nor rebinds the grid, so hdfId
        /// can still hold an edited id.
        /// </summary>
        protected void btn_CancelarNota_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlCadastroNota);
            pnlGridNota.Visible = true;
        }
        protected void btn_CadastrarNota_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlGridNota);
            pnlCadastroNota.Visible = true;
            // Clears any id left from a cancelled edit, so the next save inserts a new row.
            LimpaCampos();
        }
        /// <summary>
        /// Supplies data when RadGrid asks for it, e.g. on paging or sorting; the grid binds itself
        /// afterwards.
        /// </summary>
        protected void GridNota_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            GridNota.DataSource = Framework.GetDataTable("SELECT nt.cdNota, " +
                                                                "nt.nota, " +
                                                                 "bm.cdBimestre, " +
                                                                 "bm.bimestre, " +
                                                                 "mt.cdMateria, " +
                                                                 "mt.materia, " +
                                                                 "a.cdAluno, " +
                                                                 "a.aluno, " +
                                                                 "tm.cdTurma, " +
                                                                 "tm.turma " +
                                                          "FROM tb_nota AS nt " +
                                                          "INNER JOIN tb_bimestre AS bm ON nt.cdBimestre = bm.cdBimestre " +
                                                          "INNER JOIN tb_materia AS mt ON nt.cdMateria = mt.cdMateria " +
                                                          "INNER JOIN tb_aluno AS a ON nt.cdAluno = a.cdAluno " +
                                                          "INNER JOIN tb_turma As tm ON nt.cdTurma = tm.cdTurma " +
                                                          "WHERE nt.deleted = 0 " +
                                                                "AND a.deleted = 0 " +
                                                                "AND tm.deleted = 0");
        }
        protected void GridNota_ItemCommand(object sender, GridCommandEventArgs e)
        {
            // The grade id comes from the grid's data keys for this row, so cdNota must be one of
            // them; it is read for every command, including opSelecionar, which does nothing.
            int cdId = Convert.ToInt32(e.Item.OwnerTableView.DataKeyValues[e.Item.ItemIndex]["cdNota"]);

            switch (e.CommandName)
            {
                case "opSelecionar":
                    break;
                case "opEditar":

                    Framework.EscondePaineis(pnlGridNota);
                    pnlCadastroNota.Visible = true;
                    LimpaCampos();
                    PopulaCampos(cdId);
                    break;
                case "opExcluir":
                    using (var banco = new db_SistemaEscolaEntities())
                    {
                        var objAluno = banco.tb_nota.Where(obj => obj.cdNota == cdId).FirstOrDefault();
                        if (objAluno != null)
                        {
                            // Soft delete; AtualizaGrid then rebinds the grid so the row
                            // disappears in this response.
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

        protected void ddlTurma_SelectedIndexChanged(object sender, EventArgs e)
        {
            // "0" is the placeholder value; choosing it leaves the aluno list from the previous
            // turma in place.
            if (ddlTurma.SelectedValue != "0")
            {
                int cdTurma = Convert.ToInt32(ddlTurma.SelectedValue);
                PopulaDdlAluno(cdTurma);
            }
        }

        /// <summary>
        /// Shows the grid again and rebinds it without clearing the form.
        /// </summary>
        protected void btn_voltar_Click(object sender, EventArgs e)
        {
            Framework.EscondePaineis(pnlCadastroNota);
            pnlGridNota.Visible = true;
            AtualizaGrid();
        }
    }
}
