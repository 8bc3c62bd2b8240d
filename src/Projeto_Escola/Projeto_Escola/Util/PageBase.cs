using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Projeto_Escola.Util
{
    public class PageBase : System.Web.UI.Page
    {
        /// <summary>
        /// True only when some tb_usuario_permissao row has both this user code and this exact
        /// path.
        /// </summary>
        public bool VerificaPermissoes(int _cdUsuario, string _Caminho)
        {
            //abrindo conexão com entity
            using (var ctx = new db_SistemaEscolaEntities())
            {
                //criar variavel que irá receber uma query de verificação da permissão do usuario, buscando na table de permissões do usuario
                //e passando os langs para verificar a digitação e a entrada
                var sql = ctx.tb_usuario_permissao.Where(objPermissoes => objPermissoes.cdUsuario == _cdUsuario &&
                                                                          objPermissoes.caminho == _Caminho);
                //se a contagem de entradas das variaveis for maior que 0
                if (sql.Count() > 0)
                {
                    return true;
                }

                return false;
            }
        }

        protected override void OnPreInit(EventArgs e)
        {
        }

        /// <summary>
        /// Função de formatação com máscara, usada para formatar número de telefone
        /// </summary>
        public static string FormatWithMask(string input, string mask)
        {
            // Null or empty input is returned as is, with no mask literals.
            if (string.IsNullOrEmpty(input)) return input;

            string output = string.Empty;

            // Each '#' takes the next input character and other mask characters are copied, so
            // "1198765432" with "(##) ####-####" gives "(11) 9876-5432".
            for (int im = 0, ii = 0; im < mask.Length; im++)
            {
                char m = mask[im];

                if (m == '#')
                {
                    // When input runs out, later '#' slots stay empty, and input beyond the last
                    // '#' is dropped.
                    if (ii < input.Length)
                    {
                        output += input[ii];
                        ii++;
                    }
                }
                else
                {
                    output += m;
                }
            }

            return output;
        }

    }
}
