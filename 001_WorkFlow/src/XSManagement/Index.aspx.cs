/*
 * Builds the sales navigation tree on requests that are not Ajax. The signed-in user's name is
 * first kept in view state as AccountInfo. A single expanded root then gets child nodes whose
 * client click handlers call addTab to open a page in TabPanel1. Each opened page receives the
 * URL-escaped account as its Account query parameter. Ajax requests leave both the tree and
 * AccountInfo unchanged.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using Ext.Net;

namespace WorkFlow.XSManagement
{
    public class Index : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TreePanel TreePanel1;
        protected Ext.Net.Panel PDepartment;
        protected Ext.Net.FitLayout FitLayout1;
        protected Ext.Net.TabPanel TabPanel1;
        protected Ext.Net.TabCloseMenu TabCloseMenu1;

        /// <summary>
        /// Kept in ViewState so the value survives postbacks; returns "" when nothing has been
        /// stored yet.
        /// </summary>
        public string AccountInfo { get { return (string)ViewState["AccountInfo"] ?? ""; } set { ViewState["AccountInfo"] = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!ExtNet.IsAjaxRequest)
            {
                AccountInfo = User.Identity.Name;
                this.BuildTree(this.TreePanel1.Root);
            }
        }
        /// <summary>
        /// Appends to the given collection, or to a new one when null, and returns that same
        /// collection, here the root of TreePanel1.
        /// </summary>
        private TreeNodeCollection BuildTree(TreeNodeCollection nodes)
        {
            if (nodes == null)
            {
                nodes = new TreeNodeCollection();
            }

            // Escaped so that characters such as spaces or '&' in the user name cannot break the
            // query string; "a b" becomes "a%20b".
            string account = Uri.EscapeDataString(AccountInfo);

            // Expanded folder node with no click handler, so it only groups the page links.
            TreeNode node = new TreeNode();
            node.Text = "销售管理";
            node.Expanded = true;
            node.IconCls = "workflow-folder";
            nodes.Add(node);



            TreeNode node1 = new TreeNode();
            node1.Text = "销售机会";
            node1.NodeID = "销售机会";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            // #{TabPanel1} is an Ext.Net token replaced with the panel's client reference; the
            // remaining arguments to addTab are a tab id, the page URL and the tab title.
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '1','XSJHList.aspx?Account=" + account + "', '销售机会');";
            node.Nodes.Add(node1);


            // node1 is reassigned to a fresh TreeNode for each entry, so the child already added
            // stays unchanged.
            node1 = new TreeNode();
            node1.Text = "报价单";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "报价单";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '3','KHGH.aspx?Account=" + account + "', '报价单');";
            node.Nodes.Add(node1);

            node1 = new TreeNode();
            node1.Text = "竞争对手";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "竞争对手";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '4','LXJL.aspx?Account=" + account + "', '竞争对手');";
            node.Nodes.Add(node1);

            node1 = new TreeNode();
            node1.Text = "合同订单";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "合同订单";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '5','GHRWJH.aspx?Account=" + account + "', '合同订单');";
            node.Nodes.Add(node1);

            node1 = new TreeNode();
            node1.Text = "发货单";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "发货单";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '6','RW.aspx?Account=" + account + "', '发货单');";
            node.Nodes.Add(node1);

            node1 = new TreeNode();
            node1.Text = "销售退货单";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "销售退货单";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '8','JNR.aspx?Account=" + account + "', '销售退货单');";
            node.Nodes.Add(node1);

            node1 = new TreeNode();
            node1.Text = "员工绩效";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "员工绩效";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '8','JNR.aspx?Account=" + account + "', '员工绩效');";
            node.Nodes.Add(node1);

            node1 = new TreeNode();
            node1.Text = "销售目标";
            node1.Cls = "hg";
            node1.IconCls = "workflow-node";
            node1.NodeID = "销售目标";
            node1.Listeners.Click.Handler = "addTab(#{TabPanel1}, '8','JNR.aspx?Account=" + account + "', '销售目标');";
            node.Nodes.Add(node1);

            return nodes;
        }
    }
}
