// Stand-in for Ext.Net 1.x written for this project: panels, windows, tabs, toolbars and layouts.
using System;
using System.Collections.Specialized;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Ext.Net
{
    public class LoadConfig : Sink
    {
        readonly Component owner;
        internal LoadConfig(Component owner) { this.owner = owner; }
        public string Url { get { return (string)owner.State["Url"]; } set { owner.State["Url"] = value; } }
    }

    /// <summary>Title, top bar, body (Html, Content, Items, or an iframe for AutoLoad), bottom bar and buttons.</summary>
    public class Panel : Component
    {
        /// <summary>Not kept across requests: code reads the markup title, as in Ext.Net, where the client holds what a DirectEvent set.</summary>
        public string Title { get; set; }
        public string Html { get; set; }

        ControlList<Component> items, topBar, bottomBar, buttons, plugins;
        ControlList<Component> List(ref ControlList<Component> l) { return l ?? (l = new ControlList<Component>(this)); }
        public ControlList<Component> Items { get { return List(ref items); } }
        public ControlList<Component> TopBar { get { return List(ref topBar); } }
        public ControlList<Component> BottomBar { get { return List(ref bottomBar); } }
        public ControlList<Component> Buttons { get { return List(ref buttons); } }
        public ControlList<Component> Plugins { get { return List(ref plugins); } }

        [PersistenceMode(PersistenceMode.InnerProperty), TemplateInstance(TemplateInstance.Single)]
        public ITemplate Content { get; set; }
        PlaceHolder content;

        LoadConfig autoLoad;
        public LoadConfig AutoLoad { get { return autoLoad ?? (autoLoad = new LoadConfig(this)); } }
        public void LoadContent(string url) { AutoLoad.Url = url; }

        protected override void OnInit(EventArgs e)
        {
            if (Content != null)
            {
                content = new PlaceHolder();
                Content.InstantiateIn(content);
                Controls.Add(content);
            }
            base.OnInit(e);
        }

        protected virtual string Kind { get { return "panel"; } }
        protected virtual string Extra { get { return ""; } }
        protected virtual string Tools { get { return ""; } }

        protected override void Render(HtmlTextWriter w)
        {
            Open(w, "div", Kind, Extra);
            if ((Title != null && !(Parent is TabPanel)) || Tools != "") w.Write("<div class=\"x-title\">" + Tools + Title + "</div>");
            Bar(w, topBar);
            w.Write("<div class=\"x-body\">");
            RenderBody(w);
            w.Write("</div>");
            Bar(w, bottomBar);
            Bar(w, buttons);
            w.Write("</div>");
        }

        static void Bar(HtmlTextWriter w, ControlList<Component> l)
        {
            if (l == null || l.Count == 0) return;
            w.Write("<div class=\"x-bar\">");
            l.RenderAll(w);
            w.Write("</div>");
        }

        protected virtual void RenderBody(HtmlTextWriter w)
        {
            w.Write(Html);
            if (content != null) content.RenderControl(w);
            if (items != null) items.RenderAll(w);
            // Every AutoLoad URL is shown in an iframe. LoadConfig is a Sink, so markup attributes
            // such as Mode are dropped. Ext.Net can also merge loaded content into the body.
            if (AutoLoad.Url != null) w.Write("<iframe class=\"x-frame\" " + (Hidden ? "data-src" : "src") + "=\"" + A(ResolveUrl(AutoLoad.Url)) + "\"></iframe>");
        }
    }

    public class Viewport : Panel { }
    public class FormPanel : Panel { }
    public class Container : Panel { }
    public class FieldSet : Panel { }
    /// <summary>
    /// FitLayout, RowLayout and ColumnLayout render as plain panels and compute no sizes. The
    /// Ext.Net layouts size their items to the container.
    /// </summary>
    public class FitLayout : Panel { }
    public class RowLayout : Panel { }
    public class ColumnLayout : Panel { protected override string Kind { get { return "cols"; } } }
    public class Toolbar : Panel { protected override string Kind { get { return "toolbar"; } } }
    public class ToolbarFill : Component { protected override void Render(HtmlTextWriter w) { w.Write("<span class=\"x-fill\"></span>"); } }
    public class ToolbarSeparator : Component { protected override void Render(HtmlTextWriter w) { w.Write("<span>|</span>"); } }
    public class ToolbarTextItem : Component
    {
        public string Text { get; set; }
        protected override void Render(HtmlTextWriter w) { Open(w, "span", "text"); w.Write(Text + "</span>"); }
    }
    /// <summary>
    /// TabCloseMenu renders nothing in this stub, so tabs get no close menu, unlike the Ext.Net
    /// plugin.
    /// </summary>
    public class TabCloseMenu : Component { protected override void Render(HtmlTextWriter w) { } }

    /// <summary>A floating box; its visibility is posted back ("1"/"0"), so client-side hide()/show() reach the server.</summary>
    public class Window : Panel, IPostBackDataHandler
    {
        bool closable = true;
        public bool Closable { get { return closable; } set { closable = value; } }

        protected override string Kind { get { return "window"; } }
        protected override string Tools { get { return "<a class=\"x-close\" href=\"#\" onclick=\"Ext.getCmp('" + ClientID + "').hide();return false;\"" + (Closable ? "" : " style=\"display:none\"") + ">×</a>"; } }

        protected override void RenderBody(HtmlTextWriter w)
        {
            w.Write("<input type=\"hidden\" class=\"x-vis\" name=\"" + UniqueID + "\" value=\"" + (Hidden ? "0" : "1") + "\" />");
            base.RenderBody(w);
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[UniqueID];
            if (v != null) Hidden = v == "0";
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }

    public class DesktopWindow : Window { }

    /// <summary>Tab strip over its Items; the active index is posted back, a tab click runs the TabChange event.</summary>
    public class TabPanel : Panel, IPostBackDataHandler
    {
        public int ActiveTabIndex { get { return (int?)ViewState["Active"] ?? 0; } set { ViewState["Active"] = value; } }

        protected override string Kind { get { return "tabpanel"; } }
        protected override string Extra { get { return On("data-tabchange", Js("TabChange")); } }

        protected override void RenderBody(HtmlTextWriter w)
        {
            w.Write("<input type=\"hidden\" class=\"x-ati\" name=\"" + UniqueID + "\" value=\"" + ActiveTabIndex + "\" /><div class=\"x-strip\">");
            for (int i = 0; i < Items.Count; i++)
                w.Write("<a href=\"#\"" + (i == ActiveTabIndex ? " class=\"x-on\"" : "") + " onclick=\"return Ext.net.tab(this," + i + ")\">" + (Items[i] is Panel ? ((Panel)Items[i]).Title : "") + "</a>");
            w.Write("</div><div class=\"x-tabs\">");
            for (int i = 0; i < Items.Count; i++)
            {
                w.Write(i == ActiveTabIndex ? "<div>" : "<div style=\"display:none\">");
                Items[i].RenderControl(w);
                w.Write("</div>");
            }
            w.Write("</div>");
        }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            int v;
            if (int.TryParse(postCollection[UniqueID], out v)) ActiveTabIndex = v;
            return false;
        }

        public void RaisePostDataChangedEvent() { }
    }
}
