/*
 * Manages the list of job positions on an Ext.Net page: adding, renaming and deleting entries,
 * with the grid store rebound after each change. The grid's Command event stores the selected Id
 * in ViewState, either for an edit or for a pending delete. An edit also loads the name into the
 * text field. Save then updates or adds depending on whether an edit Id is held. A delete goes
 * through a confirmation box whose Yes button calls the DoYes direct method. That method reads the
 * Id saved earlier, so Command must run before DoYes.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using Ext.Net;
using WorkFlowDAL.PostionClass;
using COADAL.Common;

namespace WorkFlow.SystemPage
{
    #region 功能：新增或编辑职务，并使用Ext.Net的GridPanel显示职务列表
    #endregion  [功能]
    public partial class Postion : System.Web.UI.Page
    {
        /// <summary>
        /// ViewState keeps the Id across the separate requests of Command, the confirm box and
        /// DoYes; it reads as "" when unset.
        /// </summary>
        private string DeleteID { get { return (string)ViewState["DeleteID"] ?? ""; } set { ViewState["DeleteID"] = value; } }//删除时保存当前职务Id 

        /// <summary>
        /// A non-empty value switches Save from add to update; it is cleared only after a
        /// successful update.
        /// </summary>
        private string UpdateID { get { return (string)ViewState["UpdateID"] ?? ""; } set { ViewState["UpdateID"] = value; } }//修改时保存当前职务Id 

        /// <summary>
        /// 页面加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // The store is filled only on a plain first load, not on postbacks or Ext.Net ajax
            // calls; later refreshes come from the explicit BindStore1 calls after a save or
            // delete.
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                BindStore1();
            }
        }

        #region 方法:[Save]保存职务
        /// <summary>
        /// 保存职务
        /// </summary>

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在保存中，请稍后...</span>", Timeout = 60000)]
        public void Save()
        {
            #region 业务：保存职务名称
            // The trimmed name is passed through CommonMather.SafetyStr, and an empty result is
            // rejected before any database call.
            if (CommonMather.SafetyStr(this.txtPostion.Text.Trim()) == "")
            {
                X.Msg.Alert("提示","名称不能为空！").Show();
                return;
            }

            //判断是否存在该名称
            List<PostionEntity> postionlist=PostionMethod.Get(this.txtPostion.Text.Trim(),"");
            // The duplicate check runs before the add/update branch, so it applies to both, and
            // any match returned by PostionMethod.Get blocks the save.
            if (postionlist.Count > 0)
            {
                X.Msg.Alert("提示", "该职务名称已存在！").Show();
                return;
            }

            if (UpdateID != "")//修改
            {
                // Success means a positive count returned by PostionMethod.Update; a zero keeps
                // UpdateID, so the next Save retries the update.
                if (PostionMethod.Update(this.txtPostion.Text.Trim(), UpdateID) > 0)
                {
                    this.txtPostion.Reset();
                    UpdateID = "";
                    BindStore1();
                    X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
            else//新增
            {
                if (PostionMethod.Add(this.txtPostion.Text.Trim()) > 0)
                {
                    this.txtPostion.Reset();
                    BindStore1();
                    X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
            #endregion
        }
        #endregion

        #region 函数:[BindStore1]数据绑定
        /// <summary>
        /// 数据绑定
        /// </summary>
        private void BindStore1()
        {
            #region 业务：绑定职务列表
            // The grid shows whatever PostionMethod.Get returns when both filters are empty.
            this.Store1.DataSource = PostionMethod.Get("","");
            this.Store1.DataBind();
            #endregion
        }
        #endregion

        #region 函数:[DoConfirm]显示删除确认框
        /// <summary>
        /// 显示删除确认框
        /// </summary>
        public void DoConfirm()
        {
            // Only the Yes button has a handler; No just closes the box and leaves DeleteID set,
            // where a later Command overwrites it.
            X.Msg.Confirm("提示", "您确定要删除吗?", new MessageBoxButtonsConfig
            {
                Yes = new MessageBoxButtonConfig
                {
                    Handler = "DirectMethod.DoYes()",
                    Text = "<span style='font-size:12px'>是</span>"

                },
                No = new MessageBoxButtonConfig
                {
                    Text = "<span style='font-size:12px'>否</span>"

                }
            }).Show();
        }
        #endregion

        #region 方法:[DoYes]删除记录
        /// <summary>
        /// 删除记录
        /// </summary>
        [DirectMethod]
        public void DoYes()
        {
            #region 业务：删除记录
            // The delete uses the DeleteID stored by Command, so a DoYes without a prior Delete
            // command passes the empty default.
            if (WorkFlowDAL.Common.Delete.DeleteInfo("Postion", DeleteID) > 0)
            {
                BindStore1();
                X.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "删除失败！").Show();
            }
            #endregion
        }
        #endregion

        /// <summary>
        /// 列表中的操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Command(object sender, DirectEventArgs e)
        {
            string strCmd = e.ExtraParams["command"].ToString();//当前操作
            if (strCmd == "Delete")//删除
            {
                //判断员工列表中是否已经用该名称，如果已用则不能删除
                if (PostionMethod.Check(e.ExtraParams["Id"].Trim()))
                {
                    X.Msg.Alert("提示", "该职务已在员工列表中,所以不能删除！").Show();
                    return;
                }
                DeleteID = e.ExtraParams["Id"].Trim();
                DoConfirm();
                
            }
            else if (strCmd == "Edit")//修改
            {
                // Only the Id and name are recorded here; nothing is written until Save runs.
                UpdateID = e.ExtraParams["Id"].ToString();
                this.txtPostion.Text = e.ExtraParams["Name"].ToString();
            }
        }
    }
}
