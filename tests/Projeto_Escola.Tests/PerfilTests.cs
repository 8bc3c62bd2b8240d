namespace Projeto_Escola.Tests
{
    public class PerfilTests
    {
        [Fact]
        public void Perfil_MostraOUsuarioLogadoESalvaONome()
        {
            var navegador = new Navegador().Entra().Abre("Page_Perfil.aspx");
            // StartsWith because the save below leaves the admin renamed with a random suffix for
            // later runs.
            Assert.StartsWith("Administrador", navegador.Campo("txtUsuario"));
            Assert.Equal("admin@escola.com.br", navegador.Campo("txtEmail"));
            Assert.Equal("on", navegador.Campo("cblTipoUsuario"));

            string nome = "Administrador " + Guid.NewGuid().ToString("N");
            Assert.True(navegador.Preenche("txtUsuario", nome).Clica("btn_SalvarPerfil").Alerta("Salvo com Sucesso!"));
            Assert.Equal(nome, navegador.Abre("Page_Perfil.aspx").Campo("txtUsuario"));
            // The profile form renders the current password back.
            Assert.Equal("admin123", navegador.Campo("txtSenha"));
            Assert.True(navegador.Abre("Page_Usuario.aspx").Mostra(nome));
        }

        [Fact]
        public void Perfil_UsuarioComumNaoViraAdministrador_ESenhaFicaComoDigitada()
        {
            string email = UsuarioTests.CadastraUsuarioComPermissoes("senha123");
            // Ticking the admin box as a common user must have no effect. The trailing space
            // checks that the new password is stored untrimmed.
            var navegador = new Navegador().Entra(email, "senha123").Abre("Page_Perfil.aspx")
                .Marca("cblTipoUsuario", true).Preenche("txtSenha", "nova senha ").Clica("btn_SalvarPerfil");
            Assert.True(navegador.Alerta("Salvo com Sucesso!"));
            var perfil = new Navegador().Entra(email, "nova senha ").Abre("Page_Perfil.aspx");
            // Reaching the profile page proves the login with the spaced password succeeded, since
            // a failed login stays on Page_Login.aspx.
            Assert.Equal("Page_Perfil.aspx", perfil.Pagina);
            Assert.Null(perfil.Campo("cblTipoUsuario"));
        }

        [Fact]
        public void Perfil_VoltarECancelar_VaoParaHome()
        {
            var navegador = new Navegador().Entra();
            Assert.Equal("Page_Home.aspx", navegador.Abre("Page_Perfil.aspx").Clica("btn_voltar").Pagina);
            Assert.Equal("Page_Home.aspx", navegador.Abre("Page_Perfil.aspx").Clica("btn_CancelarPerfil").Pagina);
        }

        [Fact]
        public void Boletim_AbreNaMasterPage()
        {
            var navegador = new Navegador().Entra().Abre("Page_Boletim.aspx");
            Assert.Equal("Page_Boletim.aspx", navegador.Pagina);
            Assert.True(navegador.Mostra("<h2>Boletim</h2>") && navegador.Mostra("Meu Perfil"));
        }
    }
}
