/*
 * Runs end-to-end tests of the school site's class and grade pages through a chained Navegador,
 * where each step returns the browser so actions and checks follow one another. Each test adds a
 * GUID suffix to its names, so the rows it creates do not collide with data from other runs and
 * can be found again by text. CadastraTurma first creates a teacher to pick from the dropdown. The
 * grade test needs a class, a student and that student's enrollment in the class, set up in that
 * order before a grade can be entered.
 */
namespace Projeto_Escola.Tests
{
    public class TurmaTests
    {
        internal static Navegador CadastraTurma(string turma)
        {
            // The teacher gets a unique name so that Escolhe picks exactly this teacher in
            // ddlProfessor.
            string professor = "Professor " + Guid.NewGuid().ToString("N");
            ProfessorTests.CadastraProfessor(professor, "01/01/1980");
            return new Navegador().Entra().Abre("Page_Turma.aspx").Clica("btn_CadastrarTurma")
                .Preenche("txtTurma", turma).Escolhe("ddlProfessor", professor)
                .Preenche("txtAnoLetivo", "2024").Preenche("txtSerie", "5º ano").Clica("btn_SalvarTurma");
        }

        /// <summary>Seleciona a turma na grade e adiciona o aluno a ela.</summary>
        internal static Navegador AdicionaAluno(string turma, string aluno) =>
            new Navegador().Entra().Abre("Page_Turma.aspx").Comando(turma, "opSelecionar")
                .Clica("btn_AddNovoAluno").Escolhe("ddlAluno", aluno).Clica("btn_SalvarAluno");

        [Fact]
        public void Turma_CadastraEditaEExclui()
        {
            string turma = "Turma " + Guid.NewGuid().ToString("N");
            var navegador = CadastraTurma(turma);
            Assert.True(navegador.Alerta("Salvo com Sucesso!"));
            Assert.True(navegador.Mostra(turma));
            navegador.Comando(turma, "opEditar");
            Assert.Equal(turma, navegador.Campo("txtTurma"));
            // After opEditar the form must have loaded the saved teacher, so the dropdown value
            // has to differ from "0".
            Assert.NotEqual("0", navegador.Campo("ddlProfessor"));
            navegador.Preenche("txtTurma", turma + " editada").Clica("btn_SalvarTurma");
            Assert.True(navegador.Mostra(turma + " editada"));
            Assert.False(navegador.Comando(turma, "opExcluir").Mostra(turma));
        }

        [Fact]
        public void Turma_Voltar_FechaOFormulario()
        {
            var navegador = new Navegador().Entra().Abre("Page_Turma.aspx").Clica("btn_CadastrarTurma").Clica("btn_voltar");
            Assert.False(navegador.Visivel("pnlCadastroTurma"));
            Assert.True(navegador.Visivel("GridTurmas"));
        }

        [Fact]
        public void Turma_AdicionaAluno_UmaVezSo()
        {
            string turma = "Turma " + Guid.NewGuid().ToString("N"), aluno = "Aluno " + Guid.NewGuid().ToString("N");
            CadastraTurma(turma);
            AlunoTests.CadastraAluno(aluno);
            var navegador = AdicionaAluno(turma, aluno);
            Assert.True(navegador.Visivel("GridGerenciamentoTurma"));
            Assert.True(navegador.Mostra(aluno));
            Assert.True(navegador.Mostra("Turmas / " + turma));
            // Adding the same student to the same class a second time must show the duplicate
            // message instead of adding a new row.
            Assert.True(AdicionaAluno(turma, aluno).Mostra("Este aluno já está associado a esta turma!"));
        }
    }

    public class NotaTests
    {
        [Fact]
        public void Nota_CadastraEditaEExclui_SemExcluirOAluno()
        {
            string turma = "Turma " + Guid.NewGuid().ToString("N"), aluno = "Aluno " + Guid.NewGuid().ToString("N");
            TurmaTests.CadastraTurma(turma);
            AlunoTests.CadastraAluno(aluno);
            TurmaTests.AdicionaAluno(turma, aluno);

            // PostBack on ddlTurma comes after choosing the class and before choosing the student,
            // so the student is picked on the page returned by that postback.
            var navegador = new Navegador().Entra().Abre("Page_Nota.aspx").Clica("btn_CadastrarNota")
                .Escolhe("ddlBimestre", "2º Bimestre").Escolhe("ddlMateria", "Matemática").Escolhe("ddlTurma", turma).PostBack("ddlTurma")
                .Escolhe("ddlAluno", aluno).Preenche("txtNota", "8,5").Clica("btn_SalvarNota");
            Assert.True(navegador.Alerta("Salvo com Sucesso!"));
            // The grade is typed with a decimal comma and shown with two decimals, so "8,5"
            // becomes "8,50" and, later, "9" becomes "9,00".
            Assert.True(navegador.Mostra("<td>8,50</td><td>" + aluno + "</td><td>" + turma + "</td><td>Matemática</td><td>2º Bimestre</td>"));

            navegador.Comando(aluno, "opEditar");
            Assert.Equal("8,50", navegador.Campo("txtNota"));
            // Reads ddlAluno's current value and checks that the option with that value is
            // selected and labeled with the student's name.
            Assert.True(navegador.Mostra("selected=\"selected\" value=\"" + navegador.Campo("ddlAluno") + "\">" + aluno));
            navegador.Preenche("txtNota", "9").Clica("btn_SalvarNota");
            Assert.True(navegador.Mostra("<td>9,00</td><td>" + aluno));

            Assert.False(navegador.Comando(aluno, "opExcluir").Mostra(aluno));
            // Deleting the grade must leave the student listed on the student page.
            Assert.True(navegador.Abre("Page_Aluno.aspx").Mostra(aluno));
        }
    }
}
