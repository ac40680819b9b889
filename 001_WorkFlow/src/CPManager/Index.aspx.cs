/*
 * Builds the left-hand navigation tree of the product management shell page and keeps the
 * signed-in account name in view state, both only on a non-Ajax request. The tree has one expanded
 * folder holding a single leaf. Clicking that leaf opens CPList.aspx as a tab in TabPanel1 through
 * a client-side addTab function.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using COADAL;
using Ext.Net;

namespace WorkFlow.CPManager
{
public class Index : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.Panel Panel6;
    protected Ext.Net.TreePanel TreePanel1;
    protected Ext.Net.Panel PDepartment;
    protected Ext.Net.FitLayout FitLayout1;
    protected Ext.Net.TabPanel TabPanel1;
    protected Ext.Net.TabCloseMenu TabCloseMenu1;

    /// <summary>
    /// Stored in view state so it survives postbacks; it reads as an empty string until Page_Load
    /// sets it.
    /// </summary>
    public string AccountInfo { get { return (string)ViewState["AccountInfo"] ?? ""; } set { ViewState["AccountInfo"] = value; } }
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!X.IsAjaxRequest)
        {
            AccountInfo = User.Identity.Name;
            this.BuildTree(this.TreePanel1.Root);
        }
    }

    private Ext.Net.TreeNodeCollection BuildTree(Ext.Net.TreeNodeCollection nodes)
    {
        if (nodes == null)
        {
            nodes = new Ext.Net.TreeNodeCollection();
        }

        //主菜单
        Ext.Net.TreeNode node = new Ext.Net.TreeNode();
        node.Text = "产品管理";
        node.Expanded = true;
        node.IconCls = "workflow-folder";
        nodes.Add(node);


        Ext.Net.TreeNode node2 = new Ext.Net.TreeNode();
        node2.Text = "产品";
        node2.NodeID = "产品";
        node2.Cls = "hg";
        node2.IconCls = "workflow-node";
        // #{TabPanel1} is an Ext.Net token that is replaced with the tab panel's client id; the
        // other arguments are a tab id, the page URL and the tab title.
        node2.Listeners.Click.Handler = "addTab(#{TabPanel1}, '1','CPList.aspx', '产品');";
        node.Nodes.Add(node2);

        return nodes;
    }
}
}
