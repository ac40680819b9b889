/*
 * Lists the signed-in user's workflow records in the Store2 grid, optionally filtered by the tree
 * node chosen, and lets the user edit, view, start or delete the selected records. Each grid
 * RecordID is split on commas: the first part goes to the log check and log writes, and the second
 * part goes to the branch and step lookups. Starting a record copies each approval step returned
 * by GetSPInfo into the view log, one Add call per step. A single record with branch values is
 * started in two steps: FQ_Click opens Window3, and Yes_Click writes the steps with the value
 * picked in cbXY. A record whose order id is already in the log cannot be edited, restarted or
 * deleted.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using WorkFlowDAL.WorkFlowViewListClass;
using WorkFlowDAL.WorkFlowViewList_LJXValueClass;
using WorkFlowDAL.User_WorkFlow_ViewClass;
using WorkFlowDAL.User_WorkFlow_View_LogClass;




namespace WorkFlow.FlowPage.MyWorkFlowPage
{
    public partial class MyWorkFlowList : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Set on every request, including postbacks and Ajax calls, so every handler that
            // reads Hidden1 sees the current user's name.
            Hidden1.Value = User.Identity.Name;
            // Only the first full page load binds the grid here; later binds come from the refresh
            // handler, NodeClick or a handler after a change.
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                


                // An empty node id is also what NodeClick uses for xnode-13, so the first load
                // shows the same rows as that node.
                Store2.DataSource = User_WorkFlow_ViewMethod.Get("", this.Hidden1.Value.ToString());
                Store2.DataBind();


            }
        }
        /// <summary>
        /// Rebinds with an empty node id rather than NodeIdInfo, so a store refresh after a tree
        /// click shows the unfiltered list.
        /// </summary>
        protected void Store2_RefreshData(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            Store2.DataSource = User_WorkFlow_ViewMethod.Get("", this.Hidden1.Value.ToString());
            Store2.DataBind();
        }





        /// <summary>
        /// The client sends the command name, the row Id and User_WorkFlow_Order_ID1 as extra
        /// parameters.
        /// </summary>
        protected void UpdateLC(object sender, Ext.Net.DirectEventArgs e)
        {


            if (e.ExtraParams["command"].ToString() == "EditWorkFlow")
            {



                //是否该流程已发起
                if (User_WorkFlow_View_LogMethod.CheckUser_WorkFlow_Order_ID(e.ExtraParams["User_WorkFlow_Order_ID1"].ToString()))
                {
                    // Editing stops as soon as the log holds entries for this order id.
                    Ext.Net.X.Msg.Alert("提示", "该流程已发起，所以不允许修改！").Show();
                    return;
                }



                // The create page reads UpdateId on its first load and refills the title, notes
                // and attachment list from the saved record.
                Window1.LoadContent("../User_Cerate_WorkFlowNew.aspx?UpdateId=" + e.ExtraParams["Id"].ToString());
                Window1.Show();
            }

            if (e.ExtraParams["command"].ToString() == "LookWorkFlow")
            {

                // UpdateGT runs with the user's name before the approval view opens.
                User_WorkFlow_View_LogMethod.UpdateGT(this.Hidden1.Value.ToString());

                // The view page receives both the account and the order id in its query string.
                Window2.LoadContent("../WorkFlow_SPPage/SPIsYes.aspx?Account=" + this.Hidden1.Value + "&User_WorkFlow_Order_ID=" + e.ExtraParams["User_WorkFlow_Order_ID1"].ToString());
                Window2.Show();
            }

        }


        /// <summary>
        /// Finishes a start that FQ_Click deferred because the single selected record has branch
        /// values; it reads the same grid selection and the value the user picked in cbXY.
        /// </summary>
        protected void Yes_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            //选择数据
            Ext.Net.StateManagedCollection<Ext.Net.SelectedRow> SelectedRows = (this.GridPanel2.SelectionModel.Primary as Ext.Net.RowSelectionModel).SelectedRows;


            // The chosen branch value is passed to GetSPInfo to pick the steps; it is cleared
            // again after a successful start.
            this.hifLJXValues.Value = cbXY.SelectedItem.Value;
            this.Window3.Hidden = true;



            // j counts log rows written and k counts failed writes, per step rather than per
            // record.
            int j = 0, k = 0;
            foreach (Ext.Net.SelectedRow row in SelectedRows)
            {
                // str[0] keys the log rows and str[1] keys the step lookup.
                string[] str = row.RecordID.Split(',');
                               

                //获取流程程序集
                List<User_WorkFlow_View_LogEntity> data = User_WorkFlow_View_LogMethod.GetSPInfo(str[1].ToString(), this.hifLJXValues.Value.ToString());


                foreach (User_WorkFlow_View_LogEntity e1 in data)
                {


                    // Add returns an affected-row count, so any value above zero counts as one
                    // step written.
                    if (User_WorkFlow_View_LogMethod.Add_User_WorkFlow_View_Log(str[0].ToString(), e1.Other1, e1.TheOrder1, e1.WorkFlowViewXMLId1, e1.LoginAccount1, e1.BQ) > 0)
                    {
                        j = j + 1;
                    }
                    else
                    {
                        k = k + 1;
                    }
                }
               
            }

            // Any written row counts as success, and a nonzero k switches the text to partial
            // success; for example, three steps with two written give j=2, k=1 and the partial
            // message.
            if (j > 0)
            {
                this.hifLJXValues.Value = "";
                Store2.DataSource = User_WorkFlow_ViewMethod.Get("", this.Hidden1.Value.ToString());
                Store2.DataBind();
                Ext.Net.X.Msg.Alert("提示", k > 0 ? "部分发起成功！" : "发起成功！").Show();
                return;
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "发起失败！").Show();
                return;
            }
             
            
        }


        /// <summary>
        /// Starts the selected records in three passes. Nothing is written unless the first two
        /// pass: any record already in the log blocks the whole batch, and with several records
        /// selected, any record with branch values blocks it too.
        /// </summary>
        protected void FQ_Click(object sender, Ext.Net.DirectEventArgs e)
        {

            string WorkFlowNames = "";

            int j = 0, k = 0;
            //获取要发起的数据
            Ext.Net.StateManagedCollection<Ext.Net.SelectedRow> SelectedRows = (this.GridPanel2.SelectionModel.Primary as Ext.Net.RowSelectionModel).SelectedRows;
            if (SelectedRows.Count > 0)
            {



                //是否允许重新发起
                foreach (Ext.Net.SelectedRow item in SelectedRows)
                {
                    string[] str = item.RecordID.Split(',');
                    // Every blocked order id is collected so that one alert lists them all.
                    if (User_WorkFlow_View_LogMethod.CheckUser_WorkFlow_Order_ID(str[0].ToString()))
                    {
                        WorkFlowNames = WorkFlowNames + str[0].ToString() + "\r\n";
                    }



                }

                if (WorkFlowNames != "")
                {
                    Ext.Net.X.Msg.Alert("提示", "流程：" + WorkFlowNames + "不允许再次发起！").Show();
                    return;
                }

                //多条流程中有分支条件的需要单独设置，在发起任何一条之前检查
                foreach (Ext.Net.SelectedRow item in SelectedRows)
                {
                    string[] str = item.RecordID.Split(',');
                    // Window3 offers one branch value for the whole call, so branch records are
                    // refused when more than one record is selected.
                    if (SelectedRows.Count > 1)
                    {
                        List<WorkFlowViewList_LJXValueEntity> LJXValue1 = WorkFlowViewList_LJXValueMethod.Get(str[1].ToString());
                        if (LJXValue1.Count > 0)
                        {
                            string WorkFlowNames1 = "";
                            foreach (WorkFlowViewList_LJXValueEntity e1 in LJXValue1)
                            {
                                // The alert lists the User_WorkFlow_Order_ID of each branch value
                                // returned.
                                WorkFlowNames1 = WorkFlowNames1 + e1.User_WorkFlow_Order_ID + "\r\n";
                            }

                            Ext.Net.X.Msg.Alert("提示", "流程：" + WorkFlowNames1 + "有分支条件，需要单独设置！").Show();
                            return;
                        }



                    }
                }

                foreach (Ext.Net.SelectedRow item in SelectedRows)
                {
                    string[] str = item.RecordID.Split(',');



                    //单条流程有分支条件时选择分支

                    if (SelectedRows.Count == 1)
                    {
                        List<WorkFlowViewList_LJXValueEntity> LJXValue = WorkFlowViewList_LJXValueMethod.Get(str[1].ToString());
                        if (LJXValue.Count > 0)
                        {
                            this.Store1.DataSource = LJXValue;
                            this.Store1.DataBind();


                            this.Window3.Show();

                            return;
                        }
                    }



                    #region



                    //获取流程程序集
                    List<User_WorkFlow_View_LogEntity> data = User_WorkFlow_View_LogMethod.GetSPInfo(str[1].ToString(), "");


                    foreach (User_WorkFlow_View_LogEntity e1 in data)
                    {




                        if (User_WorkFlow_View_LogMethod.Add_User_WorkFlow_View_Log(str[0].ToString(), e1.Other1, e1.TheOrder1, e1.WorkFlowViewXMLId1, e1.LoginAccount1, e1.BQ) > 0)
                        {
                            j = j + 1;
                        }
                        else
                        {
                            k = k + 1;
                        }
                    }
                    #endregion
                }

                // Zero written rows means GetSPInfo returned no steps or every Add failed, which
                // is why the failure alert mentions missing signers.
                if (j > 0)
                {
                    this.hifLJXValues.Value = "";
                    Store2.DataSource = User_WorkFlow_ViewMethod.Get("", this.Hidden1.Value.ToString());
                    Store2.DataBind();
                    Ext.Net.X.Msg.Alert("提示", k > 0 ? "部分发起成功！" : "发起成功！").Show();
                    return;
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "发起失败,您可能未设置签字人员！").Show();
                    return;
                }
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "请选择要发起的流程！").Show();
                return;
            }
        }


        protected void ReLoad_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // The redirect reloads the page, so ViewState values such as NodeIdInfo start over and
            // the first-load bind runs again.
            Response.Redirect("MyWorkFlowList.aspx?Account=" + this.Hidden1.Value);
            
        }


        /// <summary>
        /// Holds the tree filter across postbacks, reading "" when unset; Delete_Click reuses it so
        /// the grid keeps the current filter.
        /// </summary>
        private string NodeIdInfo { get { return (string)ViewState["NodeIdInfo"] ?? ""; } set { ViewState["NodeIdInfo"] = value; } }
        /// <summary>
        /// Called from client script on a tree click, with a page mask and a 60-second timeout.
        /// </summary>
        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void NodeClick(string nodeID)
        {

            // xnode-13 is mapped to "", the same query the first load uses.
            NodeIdInfo = nodeID == "xnode-13" ? "" : nodeID;
            Store2.DataSource = User_WorkFlow_ViewMethod.Get(NodeIdInfo, this.Hidden1.Value.ToString());
            Store2.DataBind();


        }





        /// <summary>
        /// Refuses the whole deletion if any selected record's first RecordID part is found in the
        /// log.
        /// </summary>
        protected void Delete_Click(object sender, Ext.Net.DirectEventArgs e)
        {

            string WorkFlowNames = "";

            //是否允许删除
            Ext.Net.StateManagedCollection<Ext.Net.SelectedRow> RowsToCheck = (this.GridPanel2.SelectionModel.Primary as Ext.Net.RowSelectionModel).SelectedRows;
            foreach (Ext.Net.SelectedRow item in RowsToCheck)
            {
                string[] str = item.RecordID.Split(',');
                if (User_WorkFlow_View_LogMethod.CheckUser_WorkFlow_Order_ID(str[0].ToString()))
                {
                    WorkFlowNames = WorkFlowNames + str[0].ToString() + "\r\n";
                }
            }

            if (WorkFlowNames != "")
            {
                Ext.Net.X.Msg.Alert("提示", "流程：" + WorkFlowNames + "已发起过，所以不允许删除！").Show();
                return;
            }




            try
            {
                int j = 0, k = 0;
                //获取要删除的数据
                Ext.Net.StateManagedCollection<Ext.Net.SelectedRow> SelectedRows = (this.GridPanel2.SelectionModel.Primary as Ext.Net.RowSelectionModel).SelectedRows;

                //删除
                foreach (Ext.Net.SelectedRow item1 in SelectedRows)
                {
                    // Unlike the start handlers, passes the whole comma-separated RecordID to
                    // Delete.
                    if (User_WorkFlow_ViewMethod.Delete(item1.RecordID) > 0)
                    {
                        j = j + 1;
                    }
                    else
                    {
                        k = k + 1;
                    }


                    

                }



                if (j > 0)
                {

                    // Uses NodeIdInfo so the rebound grid keeps the current tree filter.
                    Store2.DataSource = User_WorkFlow_ViewMethod.Get(NodeIdInfo, this.Hidden1.Value.ToString());
                    Store2.DataBind();



                    Ext.Net.X.Msg.Alert("提示", k > 0 ? "部分删除成功！" : "删除成功！").Show();
                    return;
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "删除失败！").Show();
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any exception in the loop or the rebind shows the generic failure alert without
                // rebinding the grid.
                Ext.Net.X.Msg.Alert("提示", "删除失败！").Show();
                return;
            }
           



        }



    }
}
