namespace Projeto_Escola.Tests
{
    public class LoginTests
    {
        [Fact]
        public void Login_ComSenhaCerta_VaiParaHome()
        {
            var navegador = new Navegador().Entra();
            Assert.Equal("Page_Home.aspx", navegador.Pagina);
            Assert.True(navegador.Mostra("Bem-vindo"));
        }

        [Fact]
        public void Login_ComSenhaErrada_VoltaParaLogin()
        {
            // The named argument keeps the default admin email, so only the password is wrong.
            var navegador = new Navegador().Entra(senha: "errada");
            Assert.Equal("Page_Login.aspx", navegador.Pagina);
        }

        [Fact]
        public void Home_SemSessao_VaiParaLogin()
        {
            // A new Navegador has no session cookie. HttpClient follows the redirect, so Pagina
            // reports the final page.
            Assert.Equal("Page_Login.aspx", new Navegador().Abre("Page_Home.aspx").Pagina);
        }

        [Fact]
        public void MasterPage_LinksDoCabecalho()
        {
            var navegador = new Navegador().Entra();
            // Header links are postback targets, so they go through PostBack rather than Clica.
            Assert.Equal("Page_Perfil.aspx", navegador.PostBack("lblMeuPerfil").Pagina);
            Assert.Equal("Page_Home.aspx", navegador.PostBack("lnk_headerTitle").Pagina);
        }

        [Fact]
        public void Sair_EncerraASessao()
        {
            var navegador = new Navegador().Entra().PostBack("lblSair");
            Assert.Equal("Page_Login.aspx", navegador.Pagina);
            Assert.Equal("Page_Login.aspx", navegador.Abre("Page_Home.aspx").Pagina);
        }
    }
}
