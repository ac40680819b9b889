/*
 * Runs the flow administration screen, which shows a tree of categories with their linked flows
 * and a grid of all flows. It also offers windows for categories, flow documents, the flow
 * designer and the approvers of each step. The first load builds the tree, the flow grid and a
 * move-to menu. Every later action arrives as an Ext.Net direct event or direct method, changes
 * data through the data-access methods, and then rebinds the affected store or rebuilds the tree.
 * Selections carry between requests in hifId, which holds the clicked tree node, and in view-state
 * properties that hold the flow and approval step chosen in the approver window.
 */
using System;
using System.Web;
using System.Collections.Generic;
using Ext.Net;
using WorkFlowDAL.WorkFlowClass;
using WorkFlowDAL.Common;
using WorkFlowDAL.WorkFlowGroup_InfoClass;
using WorkFlowDAL.WorkFlowGroupClass;
using COADAL.Common;
using WorkFlowDAL.WorkFlowViewListClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.WorkFlowQZGroupClass;
using System.Xml;
using WorkFlowDAL.User_WorkFlow_View_LogClass;
using WorkFlowDAL.WorkFlow_TheFromClass;

namespace WorkFlow.FlowPage
{
    public class WorkFlowList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.Button Button2;
        protected Ext.Net.Button Button10;
        protected Ext.Net.TreePanel treePanel;
        protected Ext.Net.Menu Menu1;
        protected Ext.Net.Panel Panel9;
        /// <summary>
        /// Holds the id of the tree node last clicked (set by NodeClick); rev, btDeleteFL_Click and
        /// Save_Click act on it, and it is cleared after a successful move or assignment.
        /// </summary>
        protected Ext.Net.Hidden hifId;
        protected Ext.Net.Button Button5;
        protected Ext.Net.Button Button6;
        protected Ext.Net.Button Button3;
        protected Ext.Net.Button Button8;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.GridPanel GridPanel2;
        protected Ext.Net.Store Store2;
        protected Ext.Net.ComboBox CountryCombo;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel1;
        /// <summary>
        /// Receives the row id when the EditInfo command is chosen in Command1.
        /// </summary>
        protected Ext.Net.Hidden hifId1;
        protected Ext.Net.Window Window1;
        protected Ext.Net.Toolbar Toolbar1;
        protected Ext.Net.TextField txtName;
        protected Ext.Net.Button Button1;
        protected Ext.Net.Button Button13;
        protected Ext.Net.ColumnLayout ColumnLayout1;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.GridPanel GridPanel1;
        protected Ext.Net.Store Store1;
        protected Ext.Net.Window Window2;
        protected Ext.Net.RowLayout RowLayout2;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.ColumnLayout ColumnLayout2;
        protected Ext.Net.GridPanel GridPanel3;
        protected Ext.Net.Store Store3;
        protected Ext.Net.RowSelectionModel RowSelectionModel1;
        protected Ext.Net.GridPanel GridPanel5;
        protected Ext.Net.Store Store5;
        protected Ext.Net.ComboBox ComboBox2;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.GridPanel GridPanel4;
        protected Ext.Net.TextField txtUserName;
        protected Ext.Net.Button Button7;
        /// <summary>
        /// Set by RowSelect to the chosen approval step's list id; ChangeInfo passes it to Check
        /// and Add and clears it after saving.
        /// </summary>
        protected Ext.Net.Hidden hifWorkFlowViewListId;
        protected Ext.Net.Button Button4;
        protected Ext.Net.Button Button12;
        protected Ext.Net.Store Store4;
        protected Ext.Net.EditableGrid EditableGrid1;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel2;
        protected Ext.Net.Window Window5;
        protected Ext.Net.Window Window4;
        protected Ext.Net.Button Button9;

        /// <summary>
        /// 操作的流程ID
        /// </summary>
        private string WorkFlowViewXMLId { get { return (string)ViewState["WorkFlowViewXMLId"] ?? ""; } set { ViewState["WorkFlowViewXMLId"] = value; } }
        /// <summary>
        /// 操作的角色名字
        /// </summary>
        private string WorkFlowViewListName { get { return (string)ViewState["WorkFlowViewListName"] ?? ""; } set { ViewState["WorkFlowViewListName"] = value; } }
        /// <summary>
        /// 是否允许自由添加角色
        /// </summary>
        private string WorkFlowViewListOther { get { return (string)ViewState["WorkFlowViewListOther"] ?? ""; } set { ViewState["WorkFlowViewListOther"] = value; } }
        /// <summary>
        /// 排序号
        /// </summary>
        private string WorkFlowViewListTheOrder { get { return (string)ViewState["WorkFlowViewListTheOrder"] ?? ""; } set { ViewState["WorkFlowViewListTheOrder"] = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding runs only once per full page load, because BuildTree appends a new root and
            // BindMenu appends items each time they are called.
            if (!IsPostBack && !ExtNet.IsAjaxRequest)
            {
                BuildTree(this.treePanel.Root);
                Bind_Store2();
                BindMenu();
            }
        }

        /// <summary>
        /// Reloads Store1 before showing Window1, so the category grid reflects categories added or
        /// deleted since the page loaded.
        /// </summary>
        protected void ReLoadFL_Click(object sender, DirectEventArgs e)
        {
            Bind_Store1();
            this.Window1.UpdateContent();
            this.Window1.Show();
        }

        private void BindMenu()
        {
            // Adds one move-to item per category, so the menu matches the categories as they were
            // at first load.
            List<WorkFlowGroupEntity> list = WorkFlowGroupMethod.Get("");
            foreach (WorkFlowGroupEntity WorkFlowGroupInfo in list)
            {
                MenuItem item = new MenuItem();
                item.Text = "移至→" + WorkFlowGroupInfo.Name;
                item.ID = WorkFlowGroupInfo.Id;
                // The category id is written unquoted into the click script, which calls the rev
                // direct method with it.
                item.Listeners.Click.Handler = "DirectMethod.rev(" + WorkFlowGroupInfo.Id + ");";
                this.Menu1.Items.Add(item);
            }
        }

        [Ext.Net.DirectMethod]
        public void rev(string Id)
        {
            // An empty result from GetId for the selected node is treated as an invalid selection,
            // and nothing is moved.
            if (WorkFlowViewXMLMethod.GetId(this.hifId.Value.ToString()) == "")
            {
                Ext.Net.ExtNet.Msg.Alert("提示", "对不起，所选项移至无效！").Show();
                return;
            }
            // Update receives the target category id and the selected node id; a count of zero is
            // reported as failure.
            if (WorkFlowGroup_InfoMethod.Update(Id, this.hifId.Value.ToString()) > 0)
            {
                // A fresh tree is built from the database and added to the root, then re-rendered
                // so the new placement shows.
                this.treePanel.Root.Add(BindTreePanel());
                this.treePanel.Render();
                this.hifId.Value = "";
                Ext.Net.ExtNet.Msg.Alert("提示", "移至成功！").Show();
            }
            else
            {
                Ext.Net.ExtNet.Msg.Alert("提示", "移至失败！").Show();
            }
        }



        /// <summary>
        /// 绑定左侧工作流
        /// </summary>
        public TreeNode BindTreePanel()
        {

            // Builds a two-level tree: a fixed root labelled as the global category, one expanded
            // child per category whose NodeID is the category id, and under each one the flows
            // linked to it.
            var root = new TreeNode();
            root.Text = "全局分类";
            root.IconCls = "workflow-folder";
            root.Expanded = true;
            List<WorkFlowGroupEntity> list = WorkFlowGroupMethod.Get("");
            foreach (WorkFlowGroupEntity WorkFlowGroupInfo in list)
            {
                TreeNode node = new TreeNode();
                node.NodeID = WorkFlowGroupInfo.Id;
                node.Text = WorkFlowGroupInfo.Name;
                node.IconCls = "workflow-node";
                node.Cls = "hg";
                BindSubTreePanel(node, WorkFlowGroupInfo.Id);
                root.Nodes.Add(node);
            }


            return root;
        }

        /// <summary>
        /// 绑定流程树
        /// </summary>
        /// <param name="TrNode"></param>
        private void BindSubTreePanel(TreeNode TrNode, string parentID)
        {
            // Each leaf's NodeID is the link entry's Id, not the flow's own id; NodeClick stores
            // it, and the delete and move handlers pass it back to WorkFlowGroup_InfoMethod.
            List<WorkFlowGroup_InfoEntity> list = WorkFlowGroup_InfoMethod.Get(parentID);
            if (list.Count > 0)
                foreach (WorkFlowGroup_InfoEntity WorkFlowGroup_Info in list)
                {
                    TreeNode node = new TreeNode();
                    node.Icon = Icon.PageWhiteText;
                    node.NodeID = WorkFlowGroup_Info.Id;
                    node.Text = WorkFlowGroup_Info.WorkFlowViewXML_Name;
                    TrNode.Nodes.Add(node);
                }
        }


        /// <summary>
        /// Appends the whole tree from BindTreePanel to the given collection; Page_Load calls it
        /// once with the tree panel's root.
        /// </summary>
        private TreeNodeCollection BuildTree(TreeNodeCollection root)
        {
            root.Add(BindTreePanel());
            return root;
        }

        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // SafetyStr is applied only to this emptiness test; Check and Add receive the trimmed
            // text as typed.
            if (CommonMather.SafetyStr(this.txtName.Text.Trim()) == "")
            {
                ExtNet.Msg.Alert("提示", "名称不能为空！").Show();
                return;
            }
            // Names already present are refused before Add is attempted, so categories keep unique
            // names.
            if (WorkFlowGroupMethod.Check(txtName.Text.Trim()))
            {
                ExtNet.Msg.Alert("提示", "该名称已存在，请重新输入！").Show();
                return;
            }
            // On success the input is cleared and Store1 reloaded so the new category appears in
            // the grid.
            if (WorkFlowGroupMethod.Add(txtName.Text.Trim()) > 0)
            {
                this.txtName.Text = "";
                Bind_Store1();
                ExtNet.Msg.Alert("提示", "保存成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "保存失败！").Show();
            }

        }

        /// <summary>
        /// 绑定流程数据表
        /// </summary>
        private void Bind_Store1()
        {
            Store1.DataSource = WorkFlowGroupMethod.Get("");
            Store1.DataBind();
        }

        /// <summary>
        /// 绑定流程表
        /// </summary>
        private void Bind_Store2()
        {
            Store2.DataSource = WorkFlowViewXMLMethod.Get("");
            Store2.DataBind();
        }

        protected void Command(object sender, DirectEventArgs e)
        {
            // The category id comes from the row command's Id extra parameter; a count of zero is
            // reported as failure.
            if (Delete.DeleteInfo("WorkFlowGroup", e.ExtraParams["Id"].Trim()) > 0)
            {
                Bind_Store1();
                ExtNet.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "删除失败！").Show();
            }

        }


        [Ext.Net.DirectMethod]
        public void NodeClick(string nodeID)
        {
            // Only records the id; the move, delete and assign actions read it later and each
            // checks it in its own way.
            this.hifId.Value = nodeID;
        }

        protected void btDeleteFL_Click(object sender, DirectEventArgs e)
        {
            if (this.hifId.Value.ToString() == "")
            {
                ExtNet.Msg.Alert("提示", "请选择删除类别中的哪个流程！").Show();
                return;
            }

            // A count of zero is shown as the selection not being a flow, because category nodes
            // share hifId with flow leaves.
            if (WorkFlowGroup_InfoMethod.Delete(this.hifId.Value.ToString()) > 0)
            {
                this.treePanel.Root.Add(BindTreePanel());
                this.treePanel.Render();
                ExtNet.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "删除失败,所选项不是流程！").Show();
            }
        }

        protected void Save_Click(object sender, DirectEventArgs e)
        {

            if (this.hifId.Value.ToString() == "")
            {
                ExtNet.Msg.Alert("提示", "请选择一个流程分类！").Show();
                return;
            }

            // i counts links added and j counts failed adds; rows skipped by the check below count
            // in neither.
            int i = 0, j = 0;
            RowSelectionModel sm = this.GridPanel2.SelectionModel.Primary as RowSelectionModel;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                // Flows for which CheckWorkFlowViewXMLId returns true are skipped. For example,
                // with 3 selected and 1 skipped, 2 added gives i=2 and j=0 and shows saved; 1
                // added and 1 failed shows partly saved.
                if (!WorkFlowGroup_InfoMethod.CheckWorkFlowViewXMLId(row.RecordID.ToString()))
                {
                    if (WorkFlowGroup_InfoMethod.Add(this.hifId.Value.ToString(), row.RecordID.ToString()) > 0)
                        i++;
                    else
                        j++;
                }
            }
            // If every selected flow was skipped or failed, i stays 0 and the failure message is
            // shown.
            if (i > 0)
            {
                this.treePanel.Root.Add(BindTreePanel());
                this.treePanel.Render();
                this.hifId.Value = "";
                ExtNet.Msg.Alert("提示", j > 0 ? "部分保存成功！" : "保存成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "保存失败，可能该流程已经在 流程分类 中！").Show();
            }
        }

        /// <summary>
        /// 保存流程状态
        /// </summary>
        /// <param name="value">JSON字符串</param>
        [Ext.Net.DirectMethod]
        public void Save(string value)
        {
            // Wraps the client JSON array as records/record so DeserializeXmlNode yields one XML
            // element per edited row.
            XmlNode xn = Ext.Net.JSON.DeserializeXmlNode("{records:{record:" + value + "}}");
            foreach (XmlNode xx in xn.SelectNodes("records/record"))
            {
                // Rows with an empty Id are skipped; each other row gets its StatuesInfo written,
                // and Store2 is reloaded after every successful update.
                if (xx.SelectSingleNode("Id").InnerXml != "")
                {
                    if (WorkFlowViewXMLMethod.Update_Statues(xx.SelectSingleNode("Id").InnerXml, xx.SelectSingleNode("StatuesInfo").InnerXml) > 0)
                    {
                        Store2.DataSource = WorkFlowViewXMLMethod.Get("");
                        Store2.DataBind();
                    }
                }
            }
            // The success notice is shown however many rows were updated, including none.
            ExtNet.Msg.Alert("提示", "操作成功！").Show();
        }

        /// <summary>
        /// 创建一个新的工作流
        /// </summary>
        protected void NewAdd_Click(object sender, DirectEventArgs e)
        {
            // Opens the designer page with no id, which starts a new flow; the EditWorkFlow
            // command opens the same page with an id.
            this.Window4.LoadContent("index.html");
            this.Window4.Show();
        }

        /// <summary>
        /// Dispatches on the command name: EditInfo opens CreateDoc in Window5, EditWorkFlow opens
        /// the designer in Window4, and any other command opens the approver window. Each branch
        /// first refuses if CheckStates reports approvals still in progress for the flow.
        /// </summary>
        protected void Command1(object sender, DirectEventArgs e)
        {
            if (e.ExtraParams["command"].ToString() == "EditInfo")
            {
                hifId1.Text = e.ExtraParams["Id"].ToString();
                if (User_WorkFlow_View_LogMethod.CheckStates(e.ExtraParams["Id"].ToString()))
                {
                    Ext.Net.ExtNet.Msg.Alert("提示", "该流程还有未审批完毕，所以不允许修改流程！").Show();
                    return;
                }

                // CheckDoc decides whether UpdateInfo=update is appended; the name is URL-encoded
                // because CreateDoc decodes it before display.
                if (WorkFlow_TheFromMethod.CheckDoc(e.ExtraParams["Id"].ToString()))
                {
                    this.Window5.LoadContent("CreateDoc.aspx?Info=" + HttpUtility.UrlEncode(e.ExtraParams["Name"].ToString()) + "&UpdateInfo=update&WorkFlowViewXMLId=" + e.ExtraParams["Id"].ToString());
                    this.Window5.Show();
                }
                else
                {
                    this.Window5.LoadContent("CreateDoc.aspx?Info=" + HttpUtility.UrlEncode(e.ExtraParams["Name"].ToString()) + "&WorkFlowViewXMLId=" + e.ExtraParams["Id"].ToString());
                    this.Window5.Show();
                }
            }
            else if (e.ExtraParams["command"].ToString() == "EditWorkFlow")
            {

                if (User_WorkFlow_View_LogMethod.CheckStates(e.ExtraParams["Id"].ToString()))
                {
                    Ext.Net.ExtNet.Msg.Alert("提示", "该流程还有未审批完毕，所以不允许修改流程！").Show();
                    return;
                }


                // The flow id goes to the designer as id so it loads that flow instead of a blank
                // one.
                this.Window4.LoadContent("index.html?id=" + e.ExtraParams["Id"].ToString());
                this.Window4.Show();
            }
            else
            {
                if (User_WorkFlow_View_LogMethod.CheckStates(e.ExtraParams["Id"].ToString()))
                {
                    Ext.Net.ExtNet.Msg.Alert("提示", "该流程还有未审批完毕，所以不允许修改审批人员！").Show();
                    return;
                }

                // Stores the flow id in view state; RowSelect, ChangeInfo, ChangeBQ and
                // CommandDelete read it in later requests, so this branch must run before them.
                WorkFlowViewXMLId = e.ExtraParams["Id"].ToString();
                // Store3 receives the approval steps of this flow; choosing one of them triggers
                // RowSelect.
                Store3.DataSource = WorkFlowViewListMethod.GetSPLC(e.ExtraParams["Id"].ToString());
                Store3.DataBind();
                this.Window2.Show();
            }
        }

        protected void btSearch_Click(object sender, DirectEventArgs e)
        {
            // Filters candidate users by the step stored by RowSelect and the typed name; before
            // any RowSelect the step value is empty.
            Store4.DataSource = UserInfoMethod.Get(WorkFlowViewListName, this.txtUserName.Text.Trim());
            Store4.DataBind();
        }

        protected void CommandDelete(object sender, DirectEventArgs e)
        {
            // Removes the user given by the row Id from the approvers of the current flow, then
            // reloads Store5 for the current step.
            if (WorkFlowQZGroupMethod.Delete(WorkFlowViewXMLId, e.ExtraParams["Id"].ToString()) > 0)
            {
                Store5.DataSource = UserInfoMethod.Get_WorkFlowQZGroup(WorkFlowViewListName, WorkFlowViewXMLId);
                Store5.DataBind();
                ExtNet.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "删除失败！").Show();
            }

        }

        protected void ReLoad_Click(object sender, DirectEventArgs e)
        {
            // Redirecting to itself is a fresh GET, so Page_Load rebuilds the tree, flow grid and
            // menu from scratch.
            Response.Redirect("WorkFlowList.aspx");
        }

        protected void RowSelect(object sender, DirectEventArgs e)
        {
            // Remembers the chosen step's name, its Other flag and its order in view state for the
            // search, save and delete handlers that follow.
            WorkFlowViewListName = e.ExtraParams["Id"].ToString();
            WorkFlowViewListOther = e.ExtraParams["Other"].ToString();
            WorkFlowViewListTheOrder = e.ExtraParams["TheOrder"].ToString();
            // Loads this step's approvers for the current flow into Store5; when the list is empty
            // an empty string is bound instead of it.
            List<UserInfoEntity> List = UserInfoMethod.Get_WorkFlowQZGroup(e.ExtraParams["Id"].ToString(), WorkFlowViewXMLId);
            if (List.Count > 0)
            {
                Store5.DataSource = List;
                Store5.DataBind();
            }
            else
            {
                Store5.DataSource = "";
                Store5.DataBind();
            }
            this.hifWorkFlowViewListId.Value = e.ExtraParams["WorkFlowViewListId"].ToString();
            // Loads the candidate users for the step with no name filter; btSearch_Click later
            // narrows the same store.
            Store4.DataSource = UserInfoMethod.Get(e.ExtraParams["Id"].ToString(), "");
            Store4.DataBind();

            // Button7 stays disabled until a step has been chosen.
            this.Button7.Disabled = false;
        }

        /// <summary>
        /// 设置备签
        /// </summary>
        /// <param name="value"></param>
        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在保存中，请稍后...</span>", Timeout = 60000)]
        public void ChangeBQ(string value)
        {
            // Uses the same records/record wrapping as Save; each row with a non-empty Id gets its
            // BQ value written by WorkFlowQZGroupId, and Store5 is reloaded after every successful
            // update.
            XmlNode xn = Ext.Net.JSON.DeserializeXmlNode("{records:{record:" + value + "}}");
            foreach (XmlNode xx in xn.SelectNodes("records/record"))
            {
                if (xx.SelectSingleNode("Id").InnerXml != "")
                {
                    if (WorkFlowQZGroupMethod.UpdateBQ(xx.SelectSingleNode("WorkFlowQZGroupId").InnerXml, xx.SelectSingleNode("BQ").InnerXml) > 0)
                    {
                        //更新单元中右侧人员信息
                        Store5.DataSource = UserInfoMethod.Get_WorkFlowQZGroup(WorkFlowViewListName, WorkFlowViewXMLId);
                        Store5.DataBind();
                    }
                }
            }
            ExtNet.Msg.Notify("提示", "设置成功！").Show();
            // Commits the grid store's client-side edits so the saved rows are no longer marked as
            // changed.
            this.GridPanel5.Store.Primary.CommitChanges();
        }

        /// <summary>
        /// 保存人员
        /// </summary>
        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在保存中，请稍后...</span>", Timeout = 60000)]
        public void ChangeInfo()
        {
            // ik counts approvers added and fail counts failed adds; users already assigned
            // according to Check are skipped and counted in neither, as in Save_Click.
            int ik = 0, fail = 0;
            RowSelectionModel sm = this.GridPanel4.SelectionModel.Primary as RowSelectionModel;

            foreach (SelectedRow row in sm.SelectedRows)
            {
                // Check and Add both take the flow from view state, the user from the selected row
                // and the step from hifWorkFlowViewListId.
                if (!WorkFlowQZGroupMethod.Check(WorkFlowViewXMLId, row.RecordID, this.hifWorkFlowViewListId.Value.ToString()))
                {
                    if (WorkFlowQZGroupMethod.Add(WorkFlowViewXMLId, row.RecordID, this.hifWorkFlowViewListId.Value.ToString()) > 0)
                        ik++;
                    else
                        fail++;
                }
            }
            if (ik > 0)
            {
                try
                {
                    // Any error while reloading Store5 is swallowed, so the save result is still
                    // reported.
                    List<UserInfoEntity> list = UserInfoMethod.Get_WorkFlowQZGroup(WorkFlowViewListName, WorkFlowViewXMLId);
                    Store5.DataSource = list;
                    Store5.DataBind();
                }
                catch (Exception)
                {
                }
                // Clearing the step id means the next save passes an empty step unless RowSelect
                // runs again.
                this.hifWorkFlowViewListId.Value = "";
                ExtNet.Msg.Alert("提示", fail > 0 ? "部分保存成功！" : "保存成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "保存失败，所选人员中已有设置为可审批！").Show();
            }
        }

        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window4Close()
        {
            // Store2 is reloaded when the designer window closes, so a newly created or edited
            // flow appears in the grid.
            Store2.DataSource = WorkFlowViewXMLMethod.Get("");
            Store2.DataBind();
            this.Window4.Hidden = true;
        }

        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            // Store2 is reloaded when the document window closes, so the grid reflects changes
            // made there.
            Store2.DataSource = WorkFlowViewXMLMethod.Get("");
            Store2.DataBind();
            this.Window5.Hidden = true;
        }


        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window3Close()
        {
            this.Window5.Hidden = true;
        }

        /// <summary>
        /// 保存表格模版
        /// </summary>
        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在保存中，请稍后...</span>", Timeout = 60000)]
        public void SaveTheFrom()
        {
        }
        protected void btDelete_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = this.GridPanel2.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count > 0)
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    // Each selected flow is deleted by its record id; the success message below
                    // does not depend on these results.
                    WorkFlowViewXMLMethod.DeleteWorkFlowInfo(row.RecordID);
                }

                Store2.DataSource = WorkFlowViewXMLMethod.Get("");
                Store2.DataBind();
                ExtNet.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "请先选择要删除的数据！").Show();
            }
        }
    }
}
