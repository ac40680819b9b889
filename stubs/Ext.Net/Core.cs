// Stand-in for Ext.Net 1.x written for this project: static API, events and the DirectEvent/DirectMethod dispatch.
//
// Protocol. Every Ext.Net page posts its one server form, multipart/form-data, with four hidden fields
// that ResourceManager registers (ext.js fills them and submits the form):
//   __ExtEvent  = "<control UniqueID>:<event>", e.g. "Button1:Click", "GridPanel1:Command", "Store1:RefreshData", "Task1:Update"; or ""
//   __ExtMethod = name of a [DirectMethod] public method of the page; or ""
//   __ExtArgs   = JSON array of the method's string arguments, e.g. ["5"]
//   __ExtParams = JSON object of the ExtraParams, string values, e.g. {"Id":"5","command":"Edit"}
// X.IsAjaxRequest is true when __ExtEvent or __ExtMethod is not empty. The page runs its whole life cycle and
// ResourceManager raises the handler in the postback-event phase; the response is the whole page, so
// Response.Redirect, file downloads and uploads work as on any postback. A plain postback (__EVENTTARGET,
// e.g. a Button with AutoPostBack and OnClick) leaves the four fields empty.
// Posted state, each under the control's UniqueID: fields their text; ComboBox the selected value ("" = none);
// RadioGroup the index of the checked Radio; TabPanel the active tab index; Window "1" shown, "0" hidden;
// FileUploadField the file; a grid's selection model one value per selected row, the record id.
// Rendering: grid rows and DataView items are <... class="x-rec" data-id="record id" data-r="record JSON">; ExtraParams
// written record.data.Field, record.id, rowIndex, command or node.id (Mode="Raw") are filled in from the row, command
// or tree node as it is rendered. An X.Msg box is <div id="ext-msg"> holding .x-msg-title, .x-msg-text and .x-msg-btns.
// #{ID} in handler strings becomes Ext.getCmp('clientid'); TreeNodes without NodeID get ids xnode-12, xnode-13, ...
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Xml;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

[assembly: WebResource("Ext.Net.ext.js", "text/javascript")]

namespace Ext.Net
{
    public class ExtNet
    {
        public static bool IsAjaxRequest
        {
            get
            {
                HttpContext c = HttpContext.Current;
                return c != null && (!string.IsNullOrEmpty(c.Request.Form["__ExtEvent"]) || !string.IsNullOrEmpty(c.Request.Form["__ExtMethod"]));
            }
        }

        public static MessageBox Msg { get { return new MessageBox(); } }
    }

    public class X : ExtNet { }

    public enum Icon { None, Add, PageWhiteText }

    public static class JSON
    {
        public static XmlNode DeserializeXmlNode(string json) { return JsonConvert.DeserializeXmlNode(json); }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class DirectMethodAttribute : Attribute
    {
        public bool ShowMask { get; set; }
        public string Msg { get; set; }
        public int Timeout { get; set; }
    }

    #region 消息框
    public class MessageBoxButtonConfig
    {
        public string Text { get; set; }
        public string Handler { get; set; }
    }

    public class MessageBoxButtonsConfig
    {
        public MessageBoxButtonConfig Ok { get; set; }
        public MessageBoxButtonConfig Yes { get; set; }
        public MessageBoxButtonConfig No { get; set; }
    }

    public class MessageBox
    {
        string title, text;
        MessageBoxButtonConfig[] buttons;

        MessageBox Set(string t, string m, params MessageBoxButtonConfig[] b) { title = t; text = m; buttons = b; return this; }

        static MessageBoxButtonConfig Btn(MessageBoxButtonConfig b, string text)
        {
            return new MessageBoxButtonConfig { Text = b == null || b.Text == null ? text : b.Text, Handler = b == null ? null : b.Handler };
        }

        public MessageBox Alert(string title, string msg) { return Set(title, msg, Btn(null, "确定")); }
        public MessageBox Alert(string title, string msg, string handler) { return Set(title, msg, new MessageBoxButtonConfig { Text = "确定", Handler = handler }); }
        public MessageBox Alert(string title, string msg, MessageBoxButtonsConfig b) { return Set(title, msg, Btn(b.Ok, "确定")); }
        public MessageBox Confirm(string title, string msg, MessageBoxButtonsConfig b) { return Set(title, msg, Btn(b.Yes, "是"), Btn(b.No, "否")); }
        public MessageBox Notify(string title, string msg) { return Alert(title, msg); }

        public void Show() { HttpContext.Current.Items["ext-msg"] = this; }

        internal string Html(Control c)
        {
            StringBuilder s = new StringBuilder("<div id=\"ext-msg\" class=\"x-msg\"><div class=\"x-msg-title\">" + title + "</div><div class=\"x-msg-text\">" + text + "</div><div class=\"x-msg-btns\">");
            foreach (MessageBoxButtonConfig b in buttons)
                s.Append("<button type=\"button\" onclick=\"Ext.net.msg(this)\" data-h=\"" + Component.A(Component.Resolve(c, b.Handler)) + "\">" + b.Text + "</button>");
            return s.Append("</div></div>").ToString();
        }
    }
    #endregion

    #region 事件
    public class DirectEventArgs : EventArgs
    {
        public DirectEventArgs(ParameterCollection extraParams) { ExtraParams = extraParams; }
        public ParameterCollection ExtraParams { get; private set; }
    }

    public delegate void DirectEventHandler(object sender, DirectEventArgs e);

    public class StoreRefreshDataEventArgs : EventArgs { }

    public delegate void StoreRefreshDataEventHandler(object sender, StoreRefreshDataEventArgs e);

    public class StoreSubmitDataEventArgs : EventArgs
    {
        readonly string json;
        public StoreSubmitDataEventArgs(string json, ParameterCollection parameters) { this.json = json; }
        public XmlNode Xml { get { return JSON.DeserializeXmlNode("{records:{record:" + json + "}}"); } }
    }

    /// <summary>Markup object that accepts and ignores the attributes it has no property for.</summary>
    public class Sink : IAttributeAccessor
    {
        public string GetAttribute(string key) { return null; }
        public void SetAttribute(string key, string value) { }
    }

    public enum ParameterMode { Value, Raw }

    public class Parameter : Sink
    {
        public Parameter() { }
        public Parameter(string name, string value) { Name = name; Value = value; }
        public string Name { get; set; }
        public string Value { get; set; }
        public ParameterMode Mode { get; set; }
    }

    public class ParameterCollection : List<Parameter>
    {
        public string this[string name] { get { Parameter p = Find(x => x.Name == name); return p == null ? null : p.Value; } }
    }

    public class Confirmation : Sink
    {
        public bool ConfirmRequest { get; set; }
        public string Message { get; set; }
    }

    public class ComponentDirectEvent : Sink
    {
        public event DirectEventHandler Event;
        public string Before { get; set; }
        readonly ParameterCollection extraParams = new ParameterCollection();
        public ParameterCollection ExtraParams { get { return extraParams; } }
        readonly Confirmation confirmation = new Confirmation();
        public Confirmation Confirmation { get { return confirmation; } }
        readonly Sink eventMask = new Sink();
        public Sink EventMask { get { return eventMask; } }
        internal bool Wired { get { return Event != null; } }
        internal void Raise(object sender, DirectEventArgs e) { if (Event != null) Event(sender, e); }
    }

    public class ComponentListener : Sink
    {
        public string Handler { get; set; }
    }

    /// <summary>The named client events of a control; DirectEvents and Listeners.</summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class EventSet<T> where T : new()
    {
        [JsonProperty("e")] readonly Dictionary<string, T> map = new Dictionary<string, T>();
        internal T Find(string name) { T v; map.TryGetValue(name, out v); return v; }
        T Get(string name) { T v; if (!map.TryGetValue(name, out v)) map[name] = v = new T(); return v; }
        public T Click { get { return Get("Click"); } }
        public T Command { get { return Get("Command"); } }
        public T RowClick { get { return Get("RowClick"); } }
        public T RowDblClick { get { return Get("RowDblClick"); } }
        public T RowSelect { get { return Get("RowSelect"); } }
        public T Select { get { return Get("Select"); } }
        public T SelectionChange { get { return Get("SelectionChange"); } }
        public T Change { get { return Get("Change"); } }
        public T Blur { get { return Get("Blur"); } }
        public T Check { get { return Get("Check"); } }
        public T TabChange { get { return Get("TabChange"); } }
        public T Hide { get { return Get("Hide"); } }
        public T Update { get { return Get("Update"); } }
        public T ContextMenu { get { return Get("ContextMenu"); } }
        public T FileSelected { get { return Get("FileSelected"); } }
    }

    public class DirectEvents : EventSet<ComponentDirectEvent> { }

    public class Listeners : EventSet<ComponentListener> { }
    #endregion

    #region 集合
    /// <summary>Markup collection of child controls; each item also becomes a child control of the owner.</summary>
    public class ControlList<T> : Collection<T> where T : Control
    {
        readonly Control owner;
        internal Func<T> Fallback;
        public ControlList(Control owner) { this.owner = owner; }
        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); owner.Controls.Add(item); }
        public T Primary { get { return Count > 0 ? this[0] : Fallback == null ? null : Fallback(); } }
        internal void RenderAll(HtmlTextWriter w) { foreach (T c in this) c.RenderControl(w); }
    }

    /// <summary>
    /// Collection whose items added in code are kept in the owner's ViewState. Items restored from ViewState
    /// are dropped as soon as code adds an item again in a later request (the server rebuilt the list).
    /// </summary>
    public class StateManagedCollection<T> : Collection<T>, IStateList
    {
        int fixedCount, restored;

        protected override void InsertItem(int index, T item)
        {
            for (; restored > 0; restored--) RemoveAt(fixedCount);
            base.InsertItem(Math.Min(index, Count), item);
        }

        void IStateList.Mark() { fixedCount = Count; }

        string IStateList.Save() { return Count > fixedCount ? JsonConvert.SerializeObject(this.Skip(fixedCount)) : null; }

        void IStateList.Load(object state)
        {
            if (state == null) return;
            foreach (T item in JsonConvert.DeserializeObject<List<T>>((string)state)) base.InsertItem(Count, item);
            restored = Count - fixedCount;
        }
    }

    interface IStateList
    {
        void Mark();
        string Save();
        void Load(object state);
    }
    #endregion

    /// <summary>Base of every Ext.Net control: a server control that renders plain HTML.</summary>
    [ParseChildren(true), PersistChildren(false)]
    public abstract class Component : Control, IAttributeAccessor
    {
        public string GetAttribute(string key) { return null; }
        public void SetAttribute(string key, string value) { }

        public bool Hidden { get { return (bool?)ViewState["Hidden"] ?? false; } set { ViewState["Hidden"] = value; } }
        public bool Disabled { get { return (bool?)ViewState["Disabled"] ?? false; } set { ViewState["Disabled"] = value; } }
        public string Width { get; set; }
        public string Height { get; set; }
        public string Region { get; set; }
        public string Cls { get; set; }
        public string StyleSpec { get; set; }

        DirectEvents directEvents;
        public DirectEvents DirectEvents { get { return directEvents ?? (directEvents = new DirectEvents()); } }
        Listeners listeners;
        public Listeners Listeners { get { return listeners ?? (listeners = new Listeners()); } }

        public void Show() { Hidden = false; }
        public void Render() { }
        public void UpdateContent() { }

        internal StateBag State { get { return ViewState; } }

        /// <summary>The collections built in code that this control keeps in its ViewState.</summary>
        internal virtual IStateList[] Lists { get { return new IStateList[0]; } }

        protected override void OnInit(EventArgs e) { base.OnInit(e); foreach (IStateList l in Lists) l.Mark(); }

        protected override object SaveViewState()
        {
            IStateList[] l = Lists;
            for (int i = 0; i < l.Length; i++) ViewState["List" + i] = l[i].Save();
            return base.SaveViewState();
        }

        protected override void LoadViewState(object savedState)
        {
            base.LoadViewState(savedState);
            IStateList[] l = Lists;
            for (int i = 0; i < l.Length; i++) l[i].Load(ViewState["List" + i]);
        }

        internal virtual void FireEvent(string name, DirectEventArgs e)
        {
            ComponentDirectEvent d = directEvents == null ? null : directEvents.Find(name);
            if (d != null) d.Raise(this, e);
        }

        /// <summary>Client code of an event: the listener's handler, then the DirectEvent's submit. ctx holds the values of a row or node.</summary>
        internal string Js(string name, Dictionary<string, string> ctx = null)
        {
            ComponentListener l = listeners == null ? null : listeners.Find(name);
            ComponentDirectEvent d = directEvents == null ? null : directEvents.Find(name);
            StringBuilder s = new StringBuilder();
            if (l != null && l.Handler != null) s.Append(l.Handler).Append(';');
            if (d != null && d.Wired)
            {
                if (d.Confirmation.ConfirmRequest) s.Append("if(!confirm(" + Q(d.Confirmation.Message) + "))return false;");
                if (d.Before != null) s.Append("if((function(){" + d.Before + "}).call(this)===false)return false;");
                s.Append("Ext.net.fire(" + Q(UniqueID + ":" + name) + ",{");
                foreach (Parameter p in d.ExtraParams)
                {
                    string v;
                    s.Append(Q(p.Name) + ":" + (p.Mode == ParameterMode.Value ? Q(p.Value) : ctx != null && ctx.TryGetValue(p.Value.Trim(), out v) ? Q(v) : p.Value) + ",");
                }
                s.Append("});");
            }
            return s.Length == 0 ? null : Resolve(this, s.ToString());
        }

        /// <summary>An inline DOM handler attribute running the client code of an event, or "".</summary>
        internal string On(string attr, params string[] code)
        {
            string c = string.Concat(code);
            return c == "" ? "" : " " + attr + "=\"" + A(c) + "\"";
        }

        internal static string Resolve(Control c, string js)
        {
            return js == null ? null : Regex.Replace(js, @"#\{(\w+)\}", m =>
            {
                Control t = c.Page == null ? null : c.Page.FindControl(m.Groups[1].Value);
                return "Ext.getCmp('" + (t == null ? m.Groups[1].Value : t.ClientID) + "')";
            });
        }

        internal static string Q(string s) { return JsonConvert.ToString(s ?? ""); }
        internal static string A(string s) { return HttpUtility.HtmlAttributeEncode(s ?? ""); }
        internal static string H(string s) { return HttpUtility.HtmlEncode(s ?? ""); }
        internal static string Px(string v) { return Regex.IsMatch(v, @"^\d+$") ? v + "px" : v; }

        internal Store FindStore(string id) { return id == null ? null : Page.FindControl(id) as Store; }

        /// <summary>Writes the opening tag: id, x-kind class, visibility, size, and the client code run when it is hidden.</summary>
        protected void Open(HtmlTextWriter w, string tag, string kind, string extra = "")
        {
            string style = (Hidden ? "display:none;" : "") + (Width != null ? "width:" + Px(Width) + ";" : "") + (Height != null ? "height:" + Px(Height) + ";overflow:auto;" : "")
                + ("west".Equals(Region, StringComparison.OrdinalIgnoreCase) ? "float:left;" : "east".Equals(Region, StringComparison.OrdinalIgnoreCase) ? "float:right;" : "center".Equals(Region, StringComparison.OrdinalIgnoreCase) ? "overflow:auto;" : "") + StyleSpec;
            w.Write("<" + tag + " id=\"" + ClientID + "\" class=\"x-" + kind + (Cls == null ? "" : " " + Cls) + "\"" + (style == "" ? "" : " style=\"" + style + "\"") + On("data-hide", Js("Hide")) + extra + ">");
        }
    }

    /// <summary>Registers the client script and the protocol fields, and runs the DirectEvent or DirectMethod of an Ajax request.</summary>
    public class ResourceManager : Component, IPostBackEventHandler
    {
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (ExtNet.IsAjaxRequest) Page.RegisterRequiresRaiseEvent(this);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            var form = Context.Request.Form;
            ParameterCollection ps = new ParameterCollection();
            if (!string.IsNullOrEmpty(form["__ExtParams"]))
                foreach (JProperty p in JObject.Parse(form["__ExtParams"]).Properties()) ps.Add(new Parameter(p.Name, p.Value.ToString()));
            string ev = form["__ExtEvent"];
            if (!string.IsNullOrEmpty(ev))
            {
                int i = ev.LastIndexOf(':');
                Component c = Page.FindControl(ev.Substring(0, i)) as Component;
                if (c != null) c.FireEvent(ev.Substring(i + 1), new DirectEventArgs(ps));
                return;
            }
            MethodInfo m = Page.GetType().GetMethod(form["__ExtMethod"], BindingFlags.Public | BindingFlags.Instance);
            if (m == null || !m.IsDefined(typeof(DirectMethodAttribute), true)) return;
            string[] args = string.IsNullOrEmpty(form["__ExtArgs"]) ? new string[0] : JsonConvert.DeserializeObject<string[]>(form["__ExtArgs"]);
            if (m.GetParameters().Length == 0) ((Action)Delegate.CreateDelegate(typeof(Action), Page, m))();
            else ((Action<string>)Delegate.CreateDelegate(typeof(Action<string>), Page, m))(args.Length > 0 ? args[0] : "");
        }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            ClientScriptManager cs = Page.ClientScript;
            if (Page.Form != null) Page.Form.Enctype = "multipart/form-data";
            cs.RegisterClientScriptResource(typeof(ResourceManager), "Ext.Net.ext.js");
            foreach (string n in new[] { "__ExtEvent", "__ExtMethod", "__ExtArgs", "__ExtParams" }) cs.RegisterHiddenField(n, "");
            var names = Page.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.IsDefined(typeof(DirectMethodAttribute), true)).Select(m => m.Name);
            cs.RegisterStartupScript(typeof(ResourceManager), "methods", "Ext.net.methods(" + JsonConvert.SerializeObject(names) + ");", true);
            MessageBox msg = Context.Items["ext-msg"] as MessageBox;
            if (msg != null) cs.RegisterStartupScript(typeof(ResourceManager), "msg", msg.Html(this), false);
        }

        protected override void Render(HtmlTextWriter w) { }
    }
}
