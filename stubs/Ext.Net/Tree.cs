// Stand-in for Ext.Net 1.x written for this project: tree, menu, desktop and task manager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web.UI;

namespace Ext.Net
{
    public class TreeNode : Sink
    {
        public string Text { get; set; }
        public string NodeID { get; set; }
        public string IconCls { get; set; }
        public string Cls { get; set; }
        /// <summary>
        /// Expanded, Icon and IconCls are never read here: every child list is written out and
        /// always visible, unlike Ext.Net, whose tree draws node icons and shows the children of
        /// expanded nodes only.
        /// </summary>
        public bool Expanded { get; set; }
        public Icon Icon { get; set; }
        readonly Listeners listeners = new Listeners();
        public Listeners Listeners { get { return listeners; } }
        readonly TreeNodeCollection nodes = new TreeNodeCollection();
        public TreeNodeCollection Nodes { get { return nodes; } }
    }

    public class TreeNodeCollection : StateManagedCollection<TreeNode> { }

    /// <summary>Nested lists of links; a node click runs the node's and the tree's Click code with node.id and node.text known,
    /// a right click the tree's ContextMenu code with node and e.getXY() known.</summary>
    public class TreePanel : Panel
    {
        readonly TreeNodeCollection root = new TreeNodeCollection();
        public TreeNodeCollection Root { get { return root; } }
        int autoId;

        internal override IStateList[] Lists { get { return new IStateList[] { root }; } }

        protected override string Kind { get { return "tree"; } }

        /// <summary>
        /// TreePanel renders plain nested lists of links instead of Ext.Net's client-side tree, so
        /// nodes cannot be expanded, collapsed or dragged.
        /// </summary>
        protected override void RenderBody(HtmlTextWriter w)
        {
            base.RenderBody(w);
            autoId = 12;
            Nodes(w, root);
        }

        void Nodes(HtmlTextWriter w, IEnumerable<TreeNode> nodes)
        {
            w.Write("<ul>");
            foreach (TreeNode n in nodes)
            {
                string id = string.IsNullOrEmpty(n.NodeID) ? "xnode-" + autoId++ : n.NodeID;
                ComponentListener l = n.Listeners.Find("Click");
                string code = (l == null || l.Handler == null ? "" : Resolve(this, l.Handler) + ";") + Js("Click", new Dictionary<string, string> { { "node.id", id }, { "node.text", n.Text } });
                string menu = Js("ContextMenu", new Dictionary<string, string> { { "node.id", id }, { "node.text", n.Text } });
                w.Write("<li><a href=\"#\" class=\"" + A(n.Cls) + "\" data-id=\"" + A(id) + "\"" + On("onclick", code == "" ? "" : "var node={id:" + Q(id) + ",text:" + Q(n.Text) + "};" + code + ";return false;")
                    + On("oncontextmenu", menu == null ? "" : "var node={id:" + Q(id) + ",text:" + Q(n.Text) + "},e={getXY:function(){return [event.pageX,event.pageY];}};" + menu + ";return false;") + ">" + n.Text + "</a>");
                if (n.Nodes.Count > 0) Nodes(w, n.Nodes);
                w.Write("</li>");
            }
            w.Write("</ul>");
        }
    }

    public class MenuItem : Sink
    {
        public string Text { get; set; }
        public string ID { get; set; }
        readonly Listeners listeners = new Listeners();
        public Listeners Listeners { get { return listeners; } }
    }

    /// <summary>A floating list of links, hidden until shown (show(), showAt([x,y]) or its Button).</summary>
    public class Menu : Component
    {
        readonly StateManagedCollection<MenuItem> items = new StateManagedCollection<MenuItem>();
        public StateManagedCollection<MenuItem> Items { get { return items; } }

        internal override IStateList[] Lists { get { return new IStateList[] { items }; } }

        protected override void Render(HtmlTextWriter w)
        {
            w.Write("<div id=\"" + ClientID + "\" class=\"x-menu\" style=\"display:none\">");
            foreach (MenuItem i in items)
                w.Write("<a href=\"#\"" + On("onclick", "Ext.getCmp('" + ClientID + "').hide();", i.Listeners.Find("Click") == null ? "" : Resolve(this, i.Listeners.Click.Handler), ";return false;") + ">" + i.Text + "</a>");
            w.Write("</div>");
        }
    }

    public class DesktopShortcut : Sink
    {
        public string Text { get; set; }
        public string ModuleID { get; set; }
        public string IconCls { get; set; }
    }

    public class DesktopLauncher
    {
        public string Text { get; set; }
        public string ID { get; set; }
        public Icon Icon { get; set; }
    }

    public class DesktopModule : Sink
    {
        public string ModuleID { get; set; }
        public string WindowID { get; set; }
        readonly DesktopLauncher launcher = new DesktopLauncher();
        public DesktopLauncher Launcher { get { return launcher; } }
    }

    /// <summary>Shortcuts and a task bar of launchers; each opens the window of its module.</summary>
    public class Desktop : Component
    {
        readonly StateManagedCollection<DesktopShortcut> shortcuts = new StateManagedCollection<DesktopShortcut>();
        public StateManagedCollection<DesktopShortcut> Shortcuts { get { return shortcuts; } }
        readonly StateManagedCollection<DesktopModule> modules = new StateManagedCollection<DesktopModule>();
        public StateManagedCollection<DesktopModule> Modules { get { return modules; } }

        internal override IStateList[] Lists { get { return new IStateList[] { shortcuts, modules }; } }

        string OpenJs(string moduleId)
        {
            DesktopModule m = modules.FirstOrDefault(x => x.ModuleID == moduleId);
            return m == null ? "" : Resolve(this, "var w=#{" + m.WindowID + "};if(w)w.show();return false;");
        }

        protected override void Render(HtmlTextWriter w)
        {
            Open(w, "div", "desktop");
            foreach (DesktopShortcut s in shortcuts)
            {
                int open = Regex.Matches(s.Text ?? "", "<div").Count - Regex.Matches(s.Text ?? "", "</div>").Count;
                w.Write("<a href=\"#\" class=\"x-shortcut " + A(s.IconCls) + "\"" + On("onclick", OpenJs(s.ModuleID)) + ">" + s.Text + string.Concat(Enumerable.Repeat("</div>", Math.Max(open, 0))) + "</a>");
            }
            w.Write("<div class=\"x-taskbar\">");
            foreach (DesktopModule m in modules) w.Write("<a href=\"#\"" + On("onclick", OpenJs(m.ModuleID)) + ">" + H(m.Launcher.Text) + "</a> ");
            w.Write("</div></div>");
        }
    }

    public class TaskManager : Component
    {
        ControlList<Task> tasks;
        public ControlList<Task> Tasks { get { return tasks ?? (tasks = new ControlList<Task>(this)); } }

        protected override void Render(HtmlTextWriter w) { }
    }

    /// <summary>Runs its Update event every Interval ms while no window is open; on a first GET with AutoRun also once at load.</summary>
    public class Task : Component
    {
        int interval = 60000;
        public int Interval { get { return interval; } set { interval = value; } }
        bool autoRun = true;
        public bool AutoRun { get { return autoRun; } set { autoRun = value; } }

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            string js = Js("Update");
            if (js != null) Page.ClientScript.RegisterStartupScript(typeof(Task), UniqueID, "Ext.net.task(" + Q(js) + "," + Interval + "," + (AutoRun && !Page.IsPostBack ? "true" : "false") + ");", true);
        }

        protected override void Render(HtmlTextWriter w) { }
    }
}
