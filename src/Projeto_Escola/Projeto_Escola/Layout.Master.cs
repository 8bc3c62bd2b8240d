/*
 * Master page whose header links post back to handlers: two redirect to the home or profile page,
 * and the exit link ends the session and returns to the login page.
 */
using Projeto_Escola.Util;
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Projeto_Escola
{
    public partial class Layout : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void lnk_headerTitle_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Page_Home.aspx");
        }

        protected void lblMeuPerfil_Click(object sender, EventArgs e)
        {
            Response.Redirect("~/Page_Perfil.aspx");
        }

        protected void lblSair_Click(object sender, EventArgs e)
        {
            // Abandon takes effect only after this request ends, while Clear empties the session
            // values at once.
            Session.Abandon();
            Session.Clear();
            Response.Redirect("~/Page_Login.aspx");
        }
    }
}
