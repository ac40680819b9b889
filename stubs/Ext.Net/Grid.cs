// Stand-in for Ext.Net 1.x written for this project: stores, grids, selection models and the data view.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Web.UI;
using Newtonsoft.Json;

namespace Ext.Net
{
    public class RecordField : Sink
    {
        public string Name { get; set; }
    }

    public class JsonReader : Sink
    {
        public string IDProperty { get; set; }
        readonly List<RecordField> fields = new List<RecordField>();
        public List<RecordField> Fields { get { return fields; } }
    }

    /// <summary>DataBind() turns DataSource (a list of entities, a DataTable, or "") into string rows kept in ViewState.</summary>
    public class Store : Component
    {
        public object DataSource { get; set; }
        readonly List<JsonReader> reader = new List<JsonReader>();
        public List<JsonReader> Reader { get { return reader; } }
        public event StoreRefreshDataEventHandler RefreshData;

        /// <summary>With AutoLoad="true" the first GET runs RefreshData after Page_Load, as the client's first load of the store would.</summary>
        public bool AutoLoad { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (AutoLoad && RefreshData != null && !Page.IsPostBack) RefreshData(this, new StoreRefreshDataEventArgs());
        }

        List<Dictionary<string, string>> rows;
        internal List<Dictionary<string, string>> Rows
        {
            get { return rows ?? (rows = ViewState["Rows"] is string s ? JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(s) : new List<Dictionary<string, string>>()); }
        }

        string IDProperty { get { return reader.Count > 0 && reader[0].IDProperty != null ? reader[0].IDProperty : "Id"; } }

        /// <summary>
        /// This stub does nothing. In Ext.Net, CommitChanges makes the client store commit its
        /// pending record changes.
        /// </summary>
        public void CommitChanges() { }

        /// <summary>
        /// Every value is stored as a string, so numbers, booleans and dates lose their types in
        /// the rows kept in ViewState. Ext.Net's Store sends typed JSON records to the client
        /// store.
        /// </summary>
        public override void DataBind()
        {
            List<string> names = reader.SelectMany(r => r.Fields.Select(f => f.Name)).ToList();
            IEnumerable source = DataSource is string ? null : DataSource is DataTable ? ((DataTable)DataSource).Rows : DataSource as IEnumerable;
            rows = new List<Dictionary<string, string>>();
            if (source != null)
                foreach (object o in source)
                {
                    Dictionary<string, string> all = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    DataRow dr = o as DataRow;
                    if (dr != null) foreach (DataColumn c in dr.Table.Columns) all[c.ColumnName] = dr[c].ToString();
                    else foreach (PropertyInfo p in o.GetType().GetProperties()) if (p.GetIndexParameters().Length == 0) all[p.Name] = Convert.ToString(p.GetValue(o, null));
                    if (names.Count == 0) { rows.Add(all); continue; }
                    Dictionary<string, string> r = new Dictionary<string, string>();
                    string v;
                    foreach (string n in names.Concat(new[] { IDProperty })) if (all.TryGetValue(n, out v) || n != IDProperty) r[n] = v ?? "";
                    rows.Add(r);
                }
            ViewState["Rows"] = JsonConvert.SerializeObject(rows);
        }

        internal string IdOf(Dictionary<string, string> r, int i) { string v; return r.TryGetValue(IDProperty, out v) ? v : i.ToString(); }

        /// <summary>Values a row gives to ExtraParams written record.data.X, record.id or rowIndex.</summary>
        internal Dictionary<string, string> Ctx(Dictionary<string, string> r, int i)
        {
            Dictionary<string, string> c = r.ToDictionary(kv => "record.data." + kv.Key, kv => kv.Value);
            c["record.id"] = IdOf(r, i);
            c["rowIndex"] = i.ToString();
            return c;
        }

        internal string RecAttrs(Dictionary<string, string> r, int i, bool selected)
        {
            return " class=\"x-rec" + (selected ? " x-sel" : "") + "\" data-id=\"" + A(IdOf(r, i)) + "\" data-r=\"" + A(JsonConvert.SerializeObject(r)) + "\"";
        }

        /// <summary>Client code that makes the record of the clicked row (and the command) known to handler code.</summary>
        internal static string WithRecord(string command, params string[] code)
        {
            string c = string.Concat(code);
            return c == "" ? "" : "var record=Ext.net.rec(this)" + (command == null ? "" : ",command=" + Q(command)) + ";" + c;
        }

        internal string ReloadJs { get { return RefreshData == null ? "" : "Ext.net.fire(" + Q(UniqueID + ":RefreshData") + ",{});"; } }

        internal override void FireEvent(string name, DirectEventArgs e)
        {
            if (name == "RefreshData" && RefreshData != null) RefreshData(this, new StoreRefreshDataEventArgs());
            else base.FireEvent(name, e);
        }

        protected override void Render(HtmlTextWriter w) { w.Write("<span id=\"" + ClientID + "\"" + On("data-reload", ReloadJs) + "></span>"); }
    }

    #region 列
    public class ColumnBase : Sink
    {
        public string Header { get; set; }
        public string DataIndex { get; set; }
        public string Width { get; set; }
        public bool Hidden { get; set; }

        internal virtual string Cell(GridPanel g, Dictionary<string, string> r, int i, Dictionary<string, string> ctx)
        {
            string v;
            return DataIndex != null && r.TryGetValue(DataIndex, out v) ? v : "";
        }
    }

    public class Column : ColumnBase
    {
        readonly List<Component> editor = new List<Component>();
        public List<Component> Editor { get { return editor; } }

        internal override string Cell(GridPanel g, Dictionary<string, string> r, int i, Dictionary<string, string> ctx)
        {
            string v = base.Cell(g, r, i, ctx);
            // Here any Editor turns the cell into a bare input on every render, and the Editor
            // components themselves are never rendered. In Ext.Net the editor opens only when a
            // cell is being edited.
            return editor.Count == 0 ? v : "<input data-f=\"" + Component.A(DataIndex) + "\" value=\"" + Component.A(v) + "\" />";
        }
    }

    public class RowNumbererColumn : ColumnBase
    {
        internal override string Cell(GridPanel g, Dictionary<string, string> r, int i, Dictionary<string, string> ctx) { return (i + 1).ToString(); }
    }

    public class ToolTipConfig : Sink
    {
        public string Text { get; set; }
    }

    public class GridCommand : Sink
    {
        public string CommandName { get; set; }
        public string Text { get; set; }
        readonly ToolTipConfig toolTip = new ToolTipConfig();
        public ToolTipConfig ToolTip { get { return toolTip; } }
    }

    /// <summary>One link per command; a click runs the grid's Command event with the row's record and the command name.</summary>
    public class CommandColumn : ColumnBase
    {
        readonly List<GridCommand> commands = new List<GridCommand>();
        public List<GridCommand> Commands { get { return commands; } }

        internal override string Cell(GridPanel g, Dictionary<string, string> r, int i, Dictionary<string, string> ctx)
        {
            string s = "";
            foreach (GridCommand c in commands)
            {
                Dictionary<string, string> x = new Dictionary<string, string>(ctx);
                x["command"] = c.CommandName;
                s += "<a href=\"#\"" + g.On("onclick", "event.stopPropagation();", Store.WithRecord(c.CommandName, g.Js("Command", x)), "return false;") + ">" + (c.Text ?? c.ToolTip.Text ?? c.CommandName) + "</a> ";
            }
            return s;
        }
    }

    public class ColumnModel : Sink
    {
        readonly List<ColumnBase> columns = new List<ColumnBase>();
        public List<ColumnBase> Columns { get { return columns; } }
    }
    #endregion

    #region 选择
    public class SelectedRow
    {
        public SelectedRow() { }
        public SelectedRow(string recordID) { RecordID = recordID; }
        public string RecordID { get; set; }
    }

    /// <summary>Posts one value per selected row (the record id) under its UniqueID.</summary>
    public class RowSelectionModel : Component, IPostBackDataHandler
    {
        readonly StateManagedCollection<SelectedRow> selectedRows = new StateManagedCollection<SelectedRow>();
        public StateManagedCollection<SelectedRow> SelectedRows { get { return selectedRows; } }

        /// <summary>
        /// This stub does nothing. In Ext.Net, UpdateSelection pushes the server-side SelectedRows
        /// to the client grid. Here the grid only reads SelectedRows when it renders its
        /// checkboxes.
        /// </summary>
        public void UpdateSelection() { }

        protected override void OnInit(EventArgs e) { base.OnInit(e); Page.RegisterRequiresPostBack(this); }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            selectedRows.Clear();
            foreach (string id in postCollection.GetValues(UniqueID) ?? new string[0]) selectedRows.Add(new SelectedRow(id));
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void Render(HtmlTextWriter w) { }
    }

    public class CheckboxSelectionModel : RowSelectionModel { }
    #endregion

    public class GridView : Component { protected override void Render(HtmlTextWriter w) { } }

    public class EditableGrid : Component { protected override void Render(HtmlTextWriter w) { } }

    /// <summary>A table of its Store's rows; paging shows all rows.</summary>
    public class GridPanel : Panel
    {
        public string StoreID { get; set; }

        ControlList<Store> store;
        public ControlList<Store> Store { get { return store ?? (store = new ControlList<Store>(this) { Fallback = () => FindStore(StoreID) }); } }

        readonly Sink loadMask = new Sink();
        public Sink LoadMask { get { return loadMask; } }

        readonly ColumnModel columnModel = new ColumnModel();
        public ColumnModel ColumnModel { get { return columnModel; } }

        ControlList<RowSelectionModel> selectionModel;
        public ControlList<RowSelectionModel> SelectionModel { get { return selectionModel ?? (selectionModel = new ControlList<RowSelectionModel>(this)); } }

        ControlList<Component> view;
        public ControlList<Component> View { get { return view ?? (view = new ControlList<Component>(this)); } }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (SelectionModel.Count == 0) SelectionModel.Add(new RowSelectionModel());
        }

        protected override string Kind { get { return "grid"; } }

        protected override void RenderBody(HtmlTextWriter w)
        {
            Store s = Store.Primary;
            RowSelectionModel sm = SelectionModel.Primary;
            string check = sm is CheckboxSelectionModel ? "" : " style=\"display:none\"";
            List<ColumnBase> cols = columnModel.Columns.Where(c => !c.Hidden).ToList();
            if (store != null) store.RenderAll(w);
            w.Write("<table class=\"x-grid-t\"><tr><th" + (check == "" ? " style=\"width:20px\"" : check) + "></th>");
            foreach (ColumnBase c in cols) w.Write("<th" + (c.Width == null ? "" : " style=\"width:" + Px(c.Width) + "\"") + ">" + c.Header + "</th>");
            w.Write("</tr>");
            List<string> rendered = new List<string>();
            for (int i = 0; s != null && i < s.Rows.Count; i++)
            {
                Dictionary<string, string> r = s.Rows[i], ctx = s.Ctx(r, i);
                string id = s.IdOf(r, i);
                rendered.Add(id);
                bool selected = sm.SelectedRows.Any(x => x.RecordID == id);
                w.Write("<tr" + s.RecAttrs(r, i, selected) + On("onclick", "Ext.net.row(this," + (check == "" ? "0" : "1") + ");", Ext.Net.Store.WithRecord(null, Js("RowClick", ctx), sm.Js("RowSelect", ctx), sm.Js("Select", ctx))) + ">");
                w.Write("<td" + check + "><input type=\"checkbox\" name=\"" + sm.UniqueID + "\" value=\"" + A(id) + "\"" + (selected ? " checked" : "") + " onclick=\"event.stopPropagation();Ext.net.mark(this)\" /></td>");
                foreach (ColumnBase c in cols) w.Write("<td>" + c.Cell(this, r, i, ctx) + "</td>");
                w.Write("</tr>");
            }
            w.Write("</table>");
            // A multi-select model keeps the selected ids that no rendered row holds (set before its store is bound).
            if (check == "") foreach (SelectedRow x in sm.SelectedRows) if (!rendered.Contains(x.RecordID)) w.Write("<input type=\"hidden\" name=\"" + sm.UniqueID + "\" value=\"" + A(x.RecordID) + "\" />");
            base.RenderBody(w);
        }
    }

    public class PagingToolbar : Toolbar
    {
        public string StoreID { get; set; }

        /// <summary>
        /// This stub shows only a row count and a refresh link, with no page buttons and no page
        /// size. Ext.Net's PagingToolbar moves through the store page by page.
        /// </summary>
        protected override void RenderBody(HtmlTextWriter w)
        {
            base.RenderBody(w);
            Store s = FindStore(StoreID);
            for (Control c = Parent; s == null && c != null; c = c.Parent) if (c is GridPanel) s = ((GridPanel)c).Store.Primary;
            if (s == null) return;
            w.Write("<span>共 " + s.Rows.Count + " 条</span>");
            if (s.ReloadJs != "") w.Write(" <a href=\"#\"" + On("onclick", s.ReloadJs, "return false;") + ">刷新</a>");
        }
    }

    [ParseChildren(true, "Html")]
    public class XTemplate : Sink
    {
        [PersistenceMode(PersistenceMode.InnerDefaultProperty)]
        public string Html { get; set; }
    }

    /// <summary>Its Store's rows through the Template ({Field} placeholders); a click selects an item and runs Click.</summary>
    public class DataView : Component
    {
        public string StoreID { get; set; }
        readonly XTemplate template = new XTemplate();
        public XTemplate Template { get { return template; } }

        protected override void Render(HtmlTextWriter w)
        {
            Open(w, "div", "dataview");
            Store s = FindStore(StoreID);
            // Removing every tpl tag drops XTemplate loops and conditions, and the replacement
            // below fills only plain {Name} placeholders. Ext's XTemplate runs tpl for and if
            // blocks and inline expressions.
            string tpl = Regex.Replace(template.Html ?? "", "</?tpl[^>]*>", "");
            for (int i = 0; s != null && i < s.Rows.Count; i++)
            {
                Dictionary<string, string> r = s.Rows[i], ctx = s.Ctx(r, i);
                w.Write("<div" + s.RecAttrs(r, i, false) + On("onclick", "Ext.net.pick(this);", Store.WithRecord(null, Js("Click", ctx), Js("SelectionChange", ctx))) + ">");
                w.Write(Regex.Replace(tpl, @"\{(\w+)\}", m => { string v; return r.TryGetValue(m.Groups[1].Value, out v) ? v : ""; }) + "</div>");
            }
            w.Write("</div>");
        }
    }
}
