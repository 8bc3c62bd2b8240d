using System.Net;
using System.Text.RegularExpressions;

namespace Projeto_Escola.Tests
{
    /// <summary>Navegador mínimo para Web Forms: cookies, campos do formulário e postbacks.</summary>
    public class Navegador
    {
        /// <summary>
        /// The trailing slash keeps relative paths such as "Page_Login.aspx" resolving under the
        /// base path.
        /// </summary>
        static readonly Uri Base = new Uri(Environment.GetEnvironmentVariable("SISTEMA_URL") ?? "http://127.0.0.1:18080/");
        /// <summary>
        /// Each instance has its own cookies and so its own session. A new Navegador always starts
        /// logged out.
        /// </summary>
        readonly HttpClient _http = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer() }) { BaseAddress = Base };
        readonly Dictionary<string, string> _campos = new Dictionary<string, string>();

        public string Html { get; private set; }
        public string Pagina => Url.AbsolutePath.TrimStart('/');
        public Uri Url { get; private set; }

        public Navegador Abre(string caminho) => Recebe(_http.GetAsync(caminho).Result);

        public Navegador Entra(string email = "admin@escola.com.br", string senha = "admin123")
        {
            Abre("Page_Login.aspx").Preenche("txtLogin", email).Preenche("txtSenha", senha);
            return Clica("btnLogin");
        }

        /// <summary>Muda um campo do formulário pelo ID do controle.</summary>
        public Navegador Preenche(string id, string valor)
        {
            _campos[Nome(id)] = valor;
            return this;
        }

        public Navegador Marca(string id, bool marcado)
        {
            // An unchecked checkbox is left out of the post entirely, so the field is removed
            // rather than set empty.
            if (marcado) _campos[Nome(id)] = "on"; else _campos.Remove(Nome(id));
            return this;
        }

        /// <summary>Escolhe numa lista a opção com o texto dado.</summary>
        public Navegador Escolhe(string id, string texto)
        {
            var lista = Regex.Match(Html, @"<select\b[^>]*name=""" + Regex.Escape(Nome(id)) + @"""[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value;
            // This expects value to be the last attribute before ">". With no exact text match,
            // the field is set to "".
            return Preenche(id, Regex.Match(WebUtility.HtmlDecode(lista), @"value=""([^""]*)"">" + Regex.Escape(texto) + "<").Groups[1].Value);
        }

        public string Campo(string id) => _campos.TryGetValue(Nome(id), out var v) ? v : null;

        /// <summary>
        /// Web Forms fires a button's click when its name is present in the post. The value itself
        /// is ignored.
        /// </summary>
        public Navegador Clica(string id) => Envia(new Dictionary<string, string> { [Nome(id)] = "x" });

        /// <summary>Postback de um LinkButton ou de um controle com AutoPostBack.</summary>
        public Navegador PostBack(string id, string argumento = "") =>
            Envia(new Dictionary<string, string> { ["__EVENTTARGET"] = Nome(id), ["__EVENTARGUMENT"] = argumento });

        /// <summary>Clica no link de comando da linha da grade que contém o texto.</summary>
        public Navegador Comando(string textoDaLinha, string comando)
        {
            // The first row containing the text wins. First throws InvalidOperationException when
            // no row matches.
            var linha = Regex.Matches(Html, "<tr>.*?</tr>", RegexOptions.Singleline).Select(m => WebUtility.HtmlDecode(m.Value)).First(l => l.Contains(textoDaLinha));
            // The argument looks like "opEditar$3", the command name plus the row index. comando
            // is inserted unescaped into the pattern.
            var link = Regex.Match(linha, @"__doPostBack\('([^']*)','(" + comando + @"\$\d+)'\)");
            return PostBack(link.Groups[1].Value, link.Groups[2].Value);
        }

        public bool Mostra(string texto) => WebUtility.HtmlDecode(Html).Contains(texto);

        public bool Alerta(string mensagem) => Html.Contains("alert('" + mensagem + "')");

        public bool Visivel(string id) => Regex.IsMatch(Html, "id=\"([^\"]*_)?" + id + "\"");

        /// <summary>
        /// Maps a control ID to its full name ending in "$" + id. It searches current fields first,
        /// then names and __doPostBack targets in the HTML. First throws when nothing matches.
        /// </summary>
        string Nome(string id) =>
            _campos.Keys.FirstOrDefault(n => n == id || n.EndsWith("$" + id))
            ?? Regex.Matches(Html, "name=\"([^\"]+)\"|__doPostBack\\(&#39;([^&]+)&#39;").Select(m => m.Groups[1].Value + m.Groups[2].Value).First(n => n == id || n.EndsWith("$" + id));

        Navegador Envia(Dictionary<string, string> extras)
        {
            // Copying every field resends hidden state such as __VIEWSTATE with each postback.
            // extras override the copied values.
            var dados = new Dictionary<string, string>(_campos);
            foreach (var e in extras) dados[e.Key] = e.Value;
            return Recebe(_http.PostAsync(Url, new FormUrlEncodedContent(dados)).Result);
        }

        Navegador Recebe(HttpResponseMessage resposta)
        {
            Html = resposta.Content.ReadAsStringAsync().Result;
            Url = resposta.RequestMessage.RequestUri;
            // Fields from the previous page must not be posted to the new one.
            _campos.Clear();
            foreach (Match m in Regex.Matches(Html, @"<input\b[^>]*>"))
            {
                string tipo = Atributo(m.Value, "type"), nome = Atributo(m.Value, "name");
                if (nome == null) continue;
                // Submit and button inputs are skipped, since posting a button's name would fire
                // its click on every request.
                if (tipo == "hidden" || tipo == "text" || tipo == "password") _campos[nome] = Atributo(m.Value, "value") ?? "";
                if (tipo == "checkbox" && m.Value.Contains("checked")) _campos[nome] = "on";
            }
            foreach (Match m in Regex.Matches(Html, @"<select\b[^>]*name=""([^""]+)""[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                var opcoes = Regex.Matches(m.Groups[2].Value, @"<option\b[^>]*>");
                // With no option marked selected, the first option is used, as a browser would.
                var escolhida = opcoes.FirstOrDefault(o => o.Value.Contains("selected")) ?? opcoes.FirstOrDefault();
                if (escolhida != null) _campos[m.Groups[1].Value] = Atributo(escolhida.Value, "value");
            }
            return this;
        }

        static string Atributo(string tag, string nome)
        {
            // \b keeps "name" from matching inside another attribute name such as "data-name".
            var m = Regex.Match(tag, @"\b" + nome + "=\"([^\"]*)\"");
            return m.Success ? WebUtility.HtmlDecode(m.Groups[1].Value) : null;
        }
    }
}
