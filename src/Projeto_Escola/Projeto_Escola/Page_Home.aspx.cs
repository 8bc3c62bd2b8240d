/*
 * The only logic is Page_Load, which trims the request path to the page file name and redirects to
 * login when VerificaPermissoes rejects the session user for that name.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Projeto_Escola.Util;

namespace Projeto_Escola
{
    public partial class Page_Home : PageBase
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            int cdUsuario = Convert.ToInt32(Session["cdUsuario"]);
            string executionPath = Request.CurrentExecutionFilePath;
            // For example, "/Page_Home.aspx" becomes "Page_Home.aspx".
            executionPath = executionPath.Remove(0, executionPath.IndexOf("/") + 1);

            if (!VerificaPermissoes(cdUsuario, executionPath))
            {
                Response.Redirect("~/Page_Login.aspx");
            }
        }
    }
}
