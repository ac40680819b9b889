// Stand-in for Ext.Net 1.x written for this project: form fields, buttons, labels and images.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace Ext.Net
{
    /// <summary>A labelled input posted under its UniqueID.</summary>
    public abstract class Field : Component, IPostBackDataHandler
    {
        public string FieldLabel { get; set; }
        public string EmptyText { get; set; }
        public virtual string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }

        /// <summary>
        /// This stub empties Text on the server. Ext.Net's Reset instead has the client restore the
        /// field's original value.
        /// </summary>
        public void Reset() { Text = ""; }

        public virtual bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[UniqueID];
            if (v != null) Text = v;
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void Render(HtmlTextWriter w)
        {
            Open(w, "div", "field");
            if (FieldLabel != null) w.Write("<label>" + FieldLabel + ":</label>");
            Input(w);
            w.Write("</div>");
        }

        protected string FieldEvents { get { return On("onchange", Js("Change"), Js("Select")) + On("onblur", Js("Blur")); } }

        protected virtual void Input(HtmlTextWriter w)
        {
            w.Write("<input type=\"text\" name=\"" + UniqueID + "\" value=\"" + A(Text) + "\"" + (EmptyText == null ? "" : " placeholder=\"" + A(EmptyText) + "\"") + (Disabled ? " disabled" : "") + FieldEvents + " />");
        }
    }

    public class TextField : Field
    {
        public string InputType { get; set; }

        protected override void Input(HtmlTextWriter w)
        {
            if ("password".Equals(InputType, StringComparison.OrdinalIgnoreCase)) w.Write("<input type=\"password\" name=\"" + UniqueID + "\" value=\"" + A(Text) + "\" />");
            else base.Input(w);
        }
    }

    public class FieldTrigger : Sink { }

    public class TriggerField : TextField
    {
        /// <summary>
        /// Triggers are only collected and never rendered here. Ext.Net draws a trigger button
        /// beside the field for each one.
        /// </summary>
        readonly List<FieldTrigger> triggers = new List<FieldTrigger>();
        public List<FieldTrigger> Triggers { get { return triggers; } }
    }

    /// <summary>
    /// This stub renders a plain text input with no numeric check. Ext.Net's NumberField accepts
    /// only numeric input on the client.
    /// </summary>
    public class NumberField : TextField { }

    public class TextArea : TextField
    {
        protected override void Input(HtmlTextWriter w) { w.Write("<textarea name=\"" + UniqueID + "\"" + FieldEvents + ">" + (Text.StartsWith("\n") || Text.StartsWith("\r") ? "\n" : "") + H(Text) + "</textarea>"); }
    }

    /// <summary>
    /// This stub renders a plain textarea. Ext.Net's HtmlEditor is a rich-text editor that posts
    /// markup.
    /// </summary>
    public class HtmlEditor : TextArea { }

    public class Hidden : Field
    {
        public object Value { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }

        protected override void Render(HtmlTextWriter w) { w.Write("<input type=\"hidden\" id=\"" + ClientID + "\" name=\"" + UniqueID + "\" value=\"" + A(Text) + "\" />"); }
    }

    public class FileUploadField : Field
    {
        public HttpPostedFile PostedFile { get { return Context.Request.Files[UniqueID]; } }
        public bool HasFile { get { return PostedFile != null && PostedFile.ContentLength > 0; } }
        public string FileName { get { return PostedFile == null ? "" : PostedFile.FileName.Substring(PostedFile.FileName.LastIndexOfAny(new[] { '/', '\\' }) + 1); } }

        public byte[] FileBytes
        {
            get
            {
                MemoryStream m = new MemoryStream();
                PostedFile.InputStream.Position = 0;
                PostedFile.InputStream.CopyTo(m);
                return m.ToArray();
            }
        }

        public void Clear() { }

        protected override void Input(HtmlTextWriter w) { w.Write("<input type=\"file\" name=\"" + UniqueID + "\"" + On("onchange", Js("Change"), Js("FileSelected")) + " />"); }
    }

    #region 下拉框
    public class ListItem : Sink
    {
        public ListItem() { }
        public ListItem(string text, string value) { Text = text; Value = value; }
        public string Text { get; set; }
        public string Value { get; set; }
    }

    public class SelectedListItem
    {
        readonly ComboBox owner;
        internal SelectedListItem(ComboBox owner) { this.owner = owner; }
        public string Value { get { return (string)owner.State["Value"]; } set { owner.State["Value"] = value; } }
        public string Text
        {
            get
            {
                if (Value == null) return "";
                ListItem i = owner.Options().FirstOrDefault(x => x.Value == Value);
                return i == null ? Value : i.Text;
            }
        }
    }

    /// <summary>A select box over its Items and its Store's rows (DisplayField/ValueField).</summary>
    public class ComboBox : Field
    {
        public string StoreID { get; set; }
        public string DisplayField { get; set; }
        public string ValueField { get; set; }

        ControlList<Store> store;
        public ControlList<Store> Store { get { return store ?? (store = new ControlList<Store>(this) { Fallback = () => FindStore(StoreID) }); } }

        readonly StateManagedCollection<ListItem> items = new StateManagedCollection<ListItem>();
        public StateManagedCollection<ListItem> Items { get { return items; } }

        SelectedListItem selectedItem;
        public SelectedListItem SelectedItem { get { return selectedItem ?? (selectedItem = new SelectedListItem(this)); } }

        public int SelectedIndex { set { ListItem i = Options().ElementAtOrDefault(value); SelectedItem.Value = i == null ? null : i.Value; } }

        public override string Text { get { return SelectedItem.Text; } }

        internal IEnumerable<ListItem> Options()
        {
            Store s = Store.Primary;
            return s == null ? items : items.Concat(s.Rows.Select(r => new ListItem(Get(r, DisplayField ?? "text"), Get(r, ValueField ?? "value"))));
        }

        static string Get(Dictionary<string, string> r, string k) { string v; return r.TryGetValue(k, out v) ? v : ""; }

        public override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[UniqueID];
            if (v != null) SelectedItem.Value = v == "" ? null : v;
            return false;
        }

        internal override IStateList[] Lists { get { return new IStateList[] { items }; } }

        protected override void Input(HtmlTextWriter w)
        {
            w.Write("<select name=\"" + UniqueID + "\"" + (Disabled ? " disabled" : "") + FieldEvents + "><option value=\"\">" + H(EmptyText) + "</option>");
            foreach (ListItem i in Options())
                w.Write("<option value=\"" + A(i.Value) + "\"" + (i.Value == SelectedItem.Value ? " selected" : "") + ">" + H(i.Text) + "</option>");
            if (SelectedItem.Value != null && !Options().Any(i => i.Value == SelectedItem.Value))
                w.Write("<option value=\"" + A(SelectedItem.Value) + "\" selected>" + H(SelectedItem.Value) + "</option>");
            w.Write("</select>");
        }
    }
    #endregion

    #region 单选
    public class Radio : Component
    {
        public string BoxLabel { get; set; }

        public bool Checked
        {
            get { return (bool?)ViewState["Checked"] ?? false; }
            set
            {
                ViewState["Checked"] = value;
                RadioGroup g = Parent as RadioGroup;
                if (value && g != null) foreach (Radio r in g.Items) if (r != this) r.Checked = false;
            }
        }

        protected override void Render(HtmlTextWriter w)
        {
            RadioGroup g = (RadioGroup)Parent;
            Open(w, "label", "radio");
            w.Write("<input type=\"radio\" name=\"" + g.UniqueID + "\" value=\"" + g.Items.IndexOf(this) + "\"" + (Checked ? " checked" : "") + On("onclick", g.Js("Change"), Js("Check")) + " />" + BoxLabel + "</label>");
        }
    }

    public class RadioGroup : Field
    {
        ControlList<Radio> items;
        public ControlList<Radio> Items { get { return items ?? (items = new ControlList<Radio>(this)); } }

        protected override void OnInit(EventArgs e) { base.OnInit(e); Page.RegisterRequiresPostBack(this); }

        public override bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[UniqueID];
            for (int i = 0; i < Items.Count; i++) Items[i].Checked = v == i.ToString();
            return false;
        }

        protected override void Input(HtmlTextWriter w) { Items.RenderAll(w); }
    }
    #endregion

    #region 按钮、标签、图片
    public class Button : Component, IPostBackEventHandler
    {
        public string Text { get { return (string)ViewState["Text"] ?? ""; } set { ViewState["Text"] = value; } }
        public bool AutoPostBack { get; set; }
        public event EventHandler Click;
        ControlList<Component> menu;
        public ControlList<Component> Menu { get { return menu ?? (menu = new ControlList<Component>(this)); } }

        public void RaisePostBackEvent(string eventArgument) { if (Click != null) Click(this, EventArgs.Empty); }

        protected string ClickJs()
        {
            return On("onclick", menu == null || menu.Count == 0 ? "" : "Ext.getCmp('" + menu[0].ClientID + "').show();", Js("Click"), AutoPostBack ? "Ext.net.clear();" + Page.ClientScript.GetPostBackEventReference(this, "") + ";" : "", "return false;");
        }

        protected override void Render(HtmlTextWriter w)
        {
            Open(w, "button", "btn", " type=\"button\"" + (Disabled ? " disabled" : "") + ClickJs());
            w.Write(Text + "</button>");
            if (menu != null) menu.RenderAll(w);
        }
    }

    public class LinkButton : Button
    {
        protected override void Render(HtmlTextWriter w)
        {
            Open(w, "a", "link", " href=\"#\"" + ClickJs());
            w.Write(Text + "</a>");
        }
    }

    public class ImageButton : Button
    {
        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }

        protected override void Render(HtmlTextWriter w) { Open(w, "img", "imgbtn", " src=\"" + A(ImageUrl == "" ? "" : ResolveUrl(ImageUrl)) + "\"" + ClickJs()); }
    }

    public class Image : Component
    {
        public string ImageUrl { get { return (string)ViewState["ImageUrl"] ?? ""; } set { ViewState["ImageUrl"] = value; } }

        protected override void Render(HtmlTextWriter w) { Open(w, "img", "img", " src=\"" + A(ImageUrl == "" ? "" : ResolveUrl(ImageUrl)) + "\"" + On("onclick", Js("Click"))); }
    }

    public class Label : Field
    {
        public string Html { get { return (string)ViewState["Html"]; } set { ViewState["Html"] = value; } }

        protected override void Input(HtmlTextWriter w) { w.Write("<span>" + (Html ?? H(Text)) + "</span>"); }
    }

    public class HyperLink : Label
    {
        public string NavigateUrl { get; set; }
        public string Target { get; set; }

        protected override void Input(HtmlTextWriter w)
        {
            w.Write("<a href=\"" + A(NavigateUrl == null ? "#" : ResolveUrl(NavigateUrl)) + "\"" + (Target == null ? "" : " target=\"" + A(Target) + "\"") + On("onclick", Js("Click")) + ">" + (Html ?? H(Text)) + "</a>");
        }
    }
    #endregion
}
