// Substituto do RadGrid do Telerik UI for ASP.NET AJAX, produto comercial que nenhum registro
// de pacotes daqui fornece. Faz só o que as páginas usam: tabela HTML com cabeçalho, colunas
// GridBoundColumn e GridButtonColumn, NeedDataSource, ItemCommand e DataKeyValues guardados no
// view state. Sem paginação, ordenação, filtros, skins nem API no cliente.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Telerik.Web.UI
{
    /// <summary>
    /// Renders a bound list as an HTML table, with one header row and one row per item. DataBind
    /// reads DataSource, either an IListSource's list or an IEnumerable, copies each bound column's
    /// value into a row array, and stores each item's DataKeyNames values in view state. Postbacks
    /// restore only those keys, not the rows, so OnPreRender raises NeedDataSource and binds
    /// whenever DataBind was not called during the request. Each button cell posts back
    /// "CommandName$index", which RaisePostBackEvent splits at the last '$' to raise ItemCommand.
    /// </summary>
    public delegate void GridNeedDataSourceEventHandler(object sender, GridNeedDataSourceEventArgs e);
    public delegate void GridCommandEventHandler(object sender, GridCommandEventArgs e);

    public class GridNeedDataSourceEventArgs : EventArgs
    {
    }

    public class GridItem
    {
        public int ItemIndex { get; internal set; }
        public GridTableView OwnerTableView { get; internal set; }
    }

    public class GridCommandEventArgs : CommandEventArgs
    {
        public GridCommandEventArgs(string commandName, GridItem item) : base(commandName, null)
        {
            Item = item;
        }

        public GridItem Item { get; private set; }
    }

    public abstract class GridColumn
    {
        public string HeaderText { get; set; }
    }

    public class GridBoundColumn : GridColumn
    {
        public string DataField { get; set; }
    }

    public class GridButtonColumn : GridColumn
    {
        public string CommandName { get; set; }
        public string Text { get; set; }
    }

    public class GridColumnCollection : List<GridColumn>
    {
    }

    public class GridTableView
    {
        [TypeConverter(typeof(StringArrayConverter))]
        public string[] DataKeyNames { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridColumnCollection Columns { get; } = new GridColumnCollection();

        /// <summary>Chaves (DataKeyNames) de cada linha, na ordem das linhas.</summary>
        public List<Hashtable> DataKeyValues { get; } = new List<Hashtable>();
    }

    [ParseChildren(true), PersistChildren(false)]
    public class RadGrid : WebControl, IPostBackEventHandler
    {
        private readonly GridTableView _tableView = new GridTableView();
        private readonly List<object[]> _linhas = new List<object[]>();
        private bool _vinculado;

        public RadGrid() : base(HtmlTextWriterTag.Table)
        {
        }

        /// <summary>
        /// AutoGenerateColumns is never read, so no columns are made from the data's fields, unlike
        /// Telerik's RadGrid, which generates them when this is true.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }

        public object DataSource { get; set; }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        public GridTableView MasterTableView { get { return _tableView; } }

        public event GridNeedDataSourceEventHandler NeedDataSource;
        public event GridCommandEventHandler ItemCommand;

        public override void DataBind()
        {
            _vinculado = true;
            _linhas.Clear();
            _tableView.DataKeyValues.Clear();
            IEnumerable dados = DataSource is IListSource fonte ? fonte.GetList() : DataSource as IEnumerable;
            if (dados == null) return;

            string[] chaves = _tableView.DataKeyNames ?? new string[0];
            foreach (object item in dados)
            {
                var valoresChave = new Hashtable();
                foreach (string chave in chaves)
                    valoresChave[chave] = DataBinder.GetPropertyValue(item, chave);
                _tableView.DataKeyValues.Add(valoresChave);

                var linha = new object[_tableView.Columns.Count];
                for (int i = 0; i < linha.Length; i++)
                    if (_tableView.Columns[i] is GridBoundColumn coluna)
                        linha[i] = DataBinder.GetPropertyValue(item, coluna.DataField);
                _linhas.Add(linha);
            }
            ViewState["DataKeyValues"] = new ArrayList(_tableView.DataKeyValues);
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            if (ViewState["DataKeyValues"] is ArrayList chaves)
                foreach (Hashtable valores in chaves)
                    _tableView.DataKeyValues.Add(valores);
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // A grade sempre mostra dados atuais: sem DataBind nesta requisição, pede a fonte de dados.
            if (!_vinculado)
            {
                NeedDataSource?.Invoke(this, new GridNeedDataSourceEventArgs());
                DataBind();
            }
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            Page.ClientScript.ValidateEvent(UniqueID, eventArgument);
            int separador = eventArgument.LastIndexOf('$');
            var item = new GridItem
            {
                ItemIndex = Convert.ToInt32(eventArgument.Substring(separador + 1)),
                OwnerTableView = _tableView
            };
            ItemCommand?.Invoke(this, new GridCommandEventArgs(eventArgument.Substring(0, separador), item));
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Tr);
            foreach (GridColumn coluna in _tableView.Columns)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Th);
                writer.WriteEncodedText(coluna.HeaderText ?? "");
                writer.RenderEndTag();
            }
            writer.RenderEndTag();

            for (int indice = 0; indice < _linhas.Count; indice++)
            {
                writer.RenderBeginTag(HtmlTextWriterTag.Tr);
                for (int i = 0; i < _tableView.Columns.Count; i++)
                {
                    writer.RenderBeginTag(HtmlTextWriterTag.Td);
                    if (_tableView.Columns[i] is GridButtonColumn botao)
                    {
                        string argumento = botao.CommandName + "$" + indice;
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, Page.ClientScript.GetPostBackClientHyperlink(this, argumento, true));
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.WriteEncodedText(botao.Text ?? botao.CommandName);
                        writer.RenderEndTag();
                    }
                    else
                    {
                        writer.WriteEncodedText(Convert.ToString(_linhas[indice][i]));
                    }
                    writer.RenderEndTag();
                }
                writer.RenderEndTag();
            }
        }
    }
}
