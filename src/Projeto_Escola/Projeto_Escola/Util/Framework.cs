using System;
using System.Data;
using System.Web.UI.WebControls;

namespace Projeto_Escola.Util
{
    public class Framework
    {
        public static DataTable GetDataTable(string query)
        {
            string myConnection = System.Configuration.ConfigurationManager.ConnectionStrings["ConnectionString"].ConnectionString;

            //instancia a conexão
            System.Data.SqlClient.SqlConnection conn = new System.Data.SqlClient.SqlConnection(myConnection);

            System.Data.SqlClient.SqlDataAdapter dataAdapter = new System.Data.SqlClient.SqlDataAdapter();

            dataAdapter.SelectCommand = new System.Data.SqlClient.SqlCommand(query, conn);

            System.Data.DataTable dataTable = new System.Data.DataTable();

            //Abre a conexão c/ o db
            conn.Open();

            try
            {
                //Preenche os dados na datatable
                dataAdapter.Fill(dataTable);
            }
            finally
            {
                conn.Close();
            }

            return dataTable;

        }

        /// <summary>
        /// Esconde todos os painéis contidos no controle, inclusive ele mesmo
        /// </summary>
        public static void EscondePaineis(System.Web.UI.Control container)
        {
            if (container is Panel) container.Visible = false;

            foreach (System.Web.UI.Control c in container.Controls)
            {
                EscondePaineis(c);
            }
        }

        /// <summary>
        /// Mostra uma mensagem na tela recebendo a página e a mensagem para ser exibida
        /// </summary>
        public static void Alerta(System.Web.UI.Page pagina, string mensagem)
        {

            string script = "alert('" + System.Web.HttpUtility.JavaScriptStringEncode(mensagem) + "');";
            pagina.ClientScript.RegisterStartupScript(pagina.GetType(), "MensagemSucesso", script, true);

        }

        /// <summary>
        /// Responsável por validar o telefone enviado para o método
        /// </summary>
        public static bool ValidaTelefone(string _telefone)
        {
            string telefoneNumerico = _telefone.Trim().Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");

            if ((telefoneNumerico.Length <= 9) || (telefoneNumerico.Length >= 12))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Responsável por validar se o email enviado por parametro é válido
        /// </summary>
        public static bool ValidaEmail(string _email)
        {
            //Valida com expressão regular
            string pattern = @"^[a-zA-Z0-9._%+-]+@[a-zA-Z0-9.-]+\.[a-zA-Z]{2,}$";
            return System.Text.RegularExpressions.Regex.IsMatch(_email, pattern);
        }
    }
}
