/*
 * Lists workflow definitions in a data view, with a tree of workflow groups that filters them, and
 * opens a creation window for the chosen one. On the first non-Ajax request, Page_Load records the
 * login name, binds Store2 and builds the group tree. Tree clicks reach NodeClick as a direct
 * method, which rebinds Store2. GetInfo_Click saves the selected record's name and id in ViewState
 * and enables btAdd. btAdd_Click reads those saved values, so it gets an empty id unless a record
 * was selected first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;
using System.Xml;
using System.Collections.Generic;
using WorkFlowDAL.WorkFlowGroupClass;
using WorkFlowDAL.WorkFlowGroup_InfoClass;
using WorkFlowDAL.WorkFlowClass;
using WorkFlowDAL;
using WorkFlowDAL.User_WorkFlow_View_LogClass;

namespace WorkFlow.FlowPage
{
    public partial class Index : System.Web.UI.Page
    {
        /// <summary>
        /// These four properties keep their values across requests in ViewState under their own
        /// key; each getter returns "" when the key is unset.
        /// </summary>
        private string Name { get { return (string)ViewState["Name"] ?? ""; } set { ViewState["Name"] = value; } }
        private string WorkFlowViewXMLId { get { return (string)ViewState["WorkFlowViewXMLId"] ?? ""; } set { ViewState["WorkFlowViewXMLId"] = value; } }
        private string AccountInfo { get { return (string)ViewState["AccountInfo"] ?? ""; } set { ViewState["AccountInfo"] = value; } }
        private string WorkFlowViewXMLName { get { return (string)ViewState["WorkFlowViewXMLName"] ?? ""; } set { ViewState["WorkFlowViewXMLName"] = value; } }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!X.IsAjaxRequest && !IsPostBack)
            {
                // The property setter writes the same key, so together these two lines store the
                // login name once.
                this.ViewState["AccountInfo"] = User.Identity.Name;
                AccountInfo = this.ViewState["AccountInfo"].ToString();
                
                Bind_Store2();
                BuildTree(treePanel.Root);

            }
        }

        private void Bind_Store2()
        {
            // Fills the view with an empty filter argument; NodeClick repeats this query for the
            // "xnode-12" node.
            this.Store2.DataSource = WorkFlowViewXMLMethod.Get("");
            this.Store2.DataBind();
        }

        public TreeNode BindTreePanel()
        {
            TreeNode rn = new TreeNode();
            // A single root node holds one child per group, so the tree is always two levels deep.
            rn.Text = "全局分类";
            rn.Expanded = true;
            rn.IconCls = "workflow-folder";
            List<WorkFlowGroupEntity> WorkFlowGroup = WorkFlowGroupMethod.Get("");
            foreach (WorkFlowGroupEntity _WorkFlowGroup in WorkFlowGroup)
            {
                TreeNode n = new TreeNode();
                // The group id becomes the node id, which is the value NodeClick receives.
                n.NodeID = _WorkFlowGroup.Id;
                n.Text = _WorkFlowGroup.Name;
                n.IconCls = "workflow-node";
                n.Cls = "hg";
                rn.Nodes.Add(n);
            }

            return rn;
        }

        //树形数据绑定TreeNode
        private TreeNodeCollection BuildTree(TreeNodeCollection root)
        {
            // Adds the root built by BindTreePanel under the panel's root collection.
            root.Add(BindTreePanel());
            return root;
        }

        //查询操作
        protected void GetInfo_Click(object sender, DirectEventArgs e)
        {
            // Wraps the posted JSON array as records/record, so deserialising gives one record
            // element per selected row.
            XmlNode rootNode = JSON.DeserializeXmlNode(@"{records:{record:" + e.ExtraParams["Values"] + "}}");
            // With several rows, each pass overwrites the fields, so the last row's values are
            // kept.
            foreach (XmlNode row in rootNode.SelectNodes("records/record"))
            {
                WorkFlowViewXMLName = row.SelectSingleNode("Name").InnerXml;
                WorkFlowViewXMLId = row.SelectSingleNode("Id").InnerXml;
                Name = row.SelectSingleNode("Name").InnerXml;
                this.lblName.Html = "<span style='font-size:13px; margin-left:6px'>" + row.SelectSingleNode("Name").InnerXml + "</span>";
                this.lblMS.Html = "<span style='font-size:13px; margin-left:6px'>" + row.SelectSingleNode("MS").InnerXml + "</span>";
            }

            // The add button is enabled only here, after a record has been read.
            this.btAdd.Disabled = false;
        }

        //treePanel的点击事件
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void NodeClick(string nodeID)
        {
            // Node id "xnode-12" reloads the same list as the first load; any other id is passed
            // to Get1 as a group id.
            if (nodeID != "xnode-12")
            {
                this.Store2.DataSource = WorkFlowGroup_InfoMethod.Get1(nodeID);
                this.Store2.DataBind();
            }
            else
            {
                Store2.DataSource = WorkFlowViewXMLMethod.Get("");
                Store2.DataBind();
            }
        }

        protected void ReLoad_Click(object sender, DirectEventArgs e)
        {
            // Reloads the page; Page_Load reads the account from User.Identity, not from this
            // query value.
            Response.Redirect("Index.aspx?Account=" + AccountInfo);
        }

        protected void btAdd_Click(object sender, DirectEventArgs e)
        {
            // Title and account are URL-encoded; the id is appended as stored.
            this.Window1.LoadContent("User_Cerate_WorkFlowNew.aspx?TitleInfo=" + Server.UrlEncode(WorkFlowViewXMLName) + "&Account=" + Server.UrlEncode(AccountInfo) + "&id=" + WorkFlowViewXMLId + "");
            this.Window1.Show();
        }
    }
}
