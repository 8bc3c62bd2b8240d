using Microsoft.Data.Sqlite;

namespace Projeto_Escola.Tests
{
    public class AlunoTests
    {
        /// <summary>
        /// Without a navegador this logs in as admin. Passing one keeps that session, so the record
        /// is saved under that user's name.
        /// </summary>
        internal static Navegador CadastraAluno(string nome, Navegador navegador = null)
        {
            return (navegador ?? new Navegador().Entra()).Abre("Page_Aluno.aspx").Clica("btn_CadastrarAluno")
                .Preenche("txtMatricula", "2024").Preenche("txtAluno", nome).Preenche("txtDataNascimento", "25/12/2010")
                .Preenche("txtEmail", "aluno@escola.com.br").Preenche("txtTelefone", "(11) 3333-4444").Clica("btn_SalvarAluno");
        }

        [Fact]
        public void Aluno_Cadastrado_ApareceNaGrade()
        {
            // Guid "N" gives 32 hex digits with no hyphens, so the name is unique and grid lookups
            // by text never hit rows left by other runs.
            string nome = "Aluno " + Guid.NewGuid().ToString("N");
            var navegador = CadastraAluno(nome);
            Assert.True(navegador.Alerta("Salvo com Sucesso!"));
            Assert.False(navegador.Visivel("pnlCadastroAluno"));
            Assert.True(navegador.Abre("Page_Aluno.aspx").Mostra(nome));
        }

        [Fact]
        public void Aluno_EditadoDuasVezes_MantemOTelefoneComMascara()
        {
            string nome = "Aluno " + Guid.NewGuid().ToString("N");
            // The phone is typed as "(11) 3333-4444" but the edit form is expected to return it
            // without the space.
            var navegador = CadastraAluno(nome).Comando(nome, "opEditar");
            Assert.Equal("(11)3333-4444", navegador.Campo("txtTelefone"));
            Assert.Equal("25/12/2010", navegador.Campo("txtDataNascimento"));
            // Saving again from the edit form and reopening checks that the phone's format
            // survives a second save.
            navegador.Preenche("txtAluno", nome + " editado").Clica("btn_SalvarAluno").Comando(nome + " editado", "opEditar");
            Assert.Equal("(11)3333-4444", navegador.Campo("txtTelefone"));
        }

        [Fact]
        public void Aluno_Excluido_SaiDaGrade()
        {
            string nome = "Aluno " + Guid.NewGuid().ToString("N");
            var navegador = CadastraAluno(nome).Comando(nome, "opExcluir");
            Assert.False(navegador.Mostra(nome));
            Assert.False(navegador.Abre("Page_Aluno.aspx").Mostra(nome));
        }

        [Fact]
        public void Aluno_Voltar_FechaOFormulario()
        {
            var navegador = new Navegador().Entra().Abre("Page_Aluno.aspx").Clica("btn_CadastrarAluno").Clica("btn_voltar");
            Assert.False(navegador.Visivel("pnlCadastroAluno"));
            Assert.True(navegador.Visivel("GridAlunos"));
        }
    }

    public class ProfessorTests
    {
        internal static Navegador CadastraProfessor(string nome, string nascimento, Navegador navegador = null) =>
            (navegador ?? new Navegador().Entra()).Abre("Page_Professor.aspx").Clica("btn_CadastrarProfessor")
                .Preenche("txtProfessor", nome).Preenche("txtDataNascimento", nascimento)
                .Preenche("txtEmail", "prof@escola.com.br").Preenche("txtTelefone", "(11) 4444-5555").Clica("btn_SalvarProfessor");

        [Fact]
        public void Professor_CadastraEditaEExclui()
        {
            string nome = "Professor " + Guid.NewGuid().ToString("N");
            var navegador = CadastraProfessor(nome, "01/01/1980");
            Assert.True(navegador.Alerta("Salvo com Sucesso!"));
            navegador.Comando(nome, "opEditar");
            Assert.Equal("(11)4444-5555", navegador.Campo("txtTelefone"));
            navegador.Preenche("txtProfessor", nome + " editado").Clica("btn_SalvarProfessor");
            Assert.True(navegador.Mostra(nome + " editado"));
            Assert.False(navegador.Comando(nome, "opExcluir").Mostra(nome));
        }

        [Fact]
        public void Professor_DataForaDoFormato_NaoSalva()
        {
            string nome = "Professor " + Guid.NewGuid().ToString("N");
            var navegador = CadastraProfessor(nome, "1980-01-01");
            Assert.True(navegador.Mostra("Formato de data de nascimento inválido"));
            Assert.False(navegador.Abre("Page_Professor.aspx").Mostra(nome));
        }
    }

    public class UsuarioTests
    {
        internal static Navegador CadastraUsuario(string nome, string email, bool administrador, string senha = "senha123") =>
            new Navegador().Entra().Abre("Page_Usuario.aspx").Clica("btn_CadastrarUsuario")
                .Preenche("txtUsuario", nome).Preenche("txtEmail", email).Preenche("txtSenha", senha)
                .Marca("cblTipoUsuario", administrador).Clica("btn_SalvarUsuario");

        [Fact]
        public void Usuario_CadastraAdministradorEditaParaComumEExclui()
        {
            string nome = "Usuario " + Guid.NewGuid().ToString("N");
            var navegador = CadastraUsuario(nome, nome + "@escola.com.br", true);
            Assert.True(navegador.Alerta("Salvo com Sucesso!"));
            // Mostra decodes the HTML and compares raw cell markup, so this pins the email, type
            // code and type name in adjacent cells.
            Assert.True(navegador.Mostra(nome + "@escola.com.br</td><td>1</td><td>Administrador"));
            navegador.Comando(nome, "opEditar");
            // "on" means the checkbox came back checked, since Recebe stores checkboxes only when
            // rendered checked.
            Assert.Equal("on", navegador.Campo("cblTipoUsuario"));
            // The edit form renders the stored password back into txtSenha.
            Assert.Equal("senha123", navegador.Campo("txtSenha"));
            navegador.Marca("cblTipoUsuario", false).Clica("btn_SalvarUsuario");
            Assert.True(navegador.Mostra(nome + "@escola.com.br</td><td>2</td><td>Comum"));
            Assert.False(navegador.Comando(nome, "opExcluir").Mostra(nome));
        }

        /// <summary>Cadastra um usuário comum com permissão em todas as páginas, dada no banco (o sistema não tem tela de permissões).</summary>
        internal static string CadastraUsuarioComPermissoes(string senha)
        {
            string email = Guid.NewGuid().ToString("N") + "@escola.com.br";
            CadastraUsuario("Usuario " + email, email, false, senha);
            // BANCO must point at the same SQLite file the running site uses, or the permissions
            // never reach its login check.
            using (var conexao = new SqliteConnection("Data Source=" + Environment.GetEnvironmentVariable("BANCO")))
            {
                conexao.Open();
                var comando = conexao.CreateCommand();
                // Joins every tb_permissao row with the one user that has this email, giving one
                // permission row per page.
                comando.CommandText = "INSERT INTO tb_usuario_permissao (cdPermissao, cdUsuario, caminho) " +
                                      "SELECT p.cdPermissao, u.cdUsuario, p.caminho FROM tb_permissao AS p, tb_usuario AS u WHERE u.email = $email";
                comando.Parameters.AddWithValue("$email", email);
                comando.ExecuteNonQuery();
            }
            return email;
        }

        [Fact]
        public void Usuario_EntraComASenhaComoDigitada_EExcluidoNaoEntraMais()
        {
            // Leading, inner and trailing spaces check that login compares the password exactly as
            // typed.
            string email = CadastraUsuarioComPermissoes(" senha 123 ");
            Assert.Equal("Page_Home.aspx", new Navegador().Entra(email, " senha 123 ").Pagina);
            // The delete runs in a separate admin session. The first user's session is not reused.
            new Navegador().Entra().Abre("Page_Usuario.aspx").Comando(email, "opExcluir");
            Assert.Equal("Page_Login.aspx", new Navegador().Entra(email, " senha 123 ").Pagina);
        }

        [Fact]
        public void Usuario_AlunoEProfessorQueCadastra_FicamEmSeuNome()
        {
            string email = CadastraUsuarioComPermissoes("senha123");
            var navegador = new Navegador().Entra(email, "senha123");
            // The grid shows the creator's name, which CadastraUsuarioComPermissoes set to
            // "Usuario " plus the email.
            Assert.True(AlunoTests.CadastraAluno("Aluno " + Guid.NewGuid().ToString("N"), navegador).Mostra("<td>Usuario " + email + "</td>"));
            Assert.True(ProfessorTests.CadastraProfessor("Professor " + Guid.NewGuid().ToString("N"), "01/01/1980", navegador).Mostra("<td>Usuario " + email + "</td>"));
        }

        [Fact]
        public void Usuario_SemPermissao_VaiParaLogin()
        {
            string email = Guid.NewGuid().ToString("N") + "@escola.com.br";
            // This user gets no tb_usuario_permissao rows, so a correct password still ends on the
            // login page.
            CadastraUsuario("Sem permissão", email, false);
            Assert.Equal("Page_Login.aspx", new Navegador().Entra(email, "senha123").Pagina);
        }
    }
}
