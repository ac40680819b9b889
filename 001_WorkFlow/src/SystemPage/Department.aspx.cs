/*
 * Maintains the department list. Save adds a new name or, when an Edit command has set UpdateID,
 * renames that record, and Command deletes a department unless Check reports it is used in the
 * employee list. After each successful change, BindStore1 reloads Store1 with the unfiltered list.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using COADAL.Common;

using WorkFlowDAL.Common;
using WorkFlowDAL.DepartmentClass;

namespace WorkFlow.SystemPage
{
    public partial class Department : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {

                BindStore1();
            }
        }
        /// <summary>
        /// Kept in ViewState so the edit target survives postbacks; it is cleared only after a
        /// successful update.
        /// </summary>
        private string UpdateID { get { return (string)ViewState["UpdateID"] ?? ""; } set { ViewState["UpdateID"] = value; } }
        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在保存中，请稍后...</span>", Timeout = 60000)]
        public void Save()
        {
            // Only the emptiness check uses SafetyStr's result; Get, Update and Add receive the
            // trimmed text unchanged.
            if (CommonMather.SafetyStr(txtDepartment.Text.Trim()) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "名称不能为空！").Show();
                return;
            }
            
            // The duplicate check also runs for edits, so saving an edited record under its
            // unchanged name is refused as existing.
            List<DepartmentEntity> DS = DepartmentMethod.Get(txtDepartment.Text.Trim(), "");
            if (DS.Count > 0)
            {
                Ext.Net.X.Msg.Alert("提示", "该部门名称已存在！").Show();
                return;
            }
            


            // After a failed update UpdateID stays set, so the next Save targets the same record
            // again.
            if (UpdateID != "")
            {
                if (DepartmentMethod.Update(txtDepartment.Text.Trim(), UpdateID) > 0)
                {
                    txtDepartment.Reset();
                    UpdateID = "";
                    BindStore1();
                    Ext.Net.X.Msg.Alert("提示", "保存成功！").Show();
                    return;
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                    return;
                }

            }

            if (DepartmentMethod.Add(txtDepartment.Text.Trim()) > 0)
            {
                txtDepartment.Reset();
                BindStore1();
                Ext.Net.X.Msg.Alert("提示", "保存成功！").Show();
                return;
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                return;
            }



        }


        /// <summary>
        /// 绑定Grid
        /// </summary>
        private void BindStore1()
        {
            Store1.DataSource = DepartmentMethod.Get("","");
            Store1.DataBind();
        }


        protected void Command(object sender, Ext.Net.DirectEventArgs e)
        {
            
		
            
            if (e.ExtraParams["command"].ToString() == "Delete")
            {  
                //外键验证
                if (DepartmentMethod.Check(e.ExtraParams["Id"].Trim()))
                {
                    Ext.Net.X.Msg.Alert("提示", "该部门已在员工列表中,所以不能删除！").Show();
                    return;
                }

                //删除
                if (WorkFlowDAL.Common.Delete.DeleteInfo("Department", e.ExtraParams["Id"].Trim()) > 0)
                {
                    BindStore1();
                    Ext.Net.X.Msg.Alert("提示", "删除成功！").Show();
                    return;
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "删除失败！").Show();
                    return;
                }
            }
            if (e.ExtraParams["command"].ToString() == "Edit")
            {
                // Only loads the row into the text field and remembers its id; nothing is written
                // until Save runs.
                UpdateID = e.ExtraParams["Id"].ToString();
                txtDepartment.Text = e.ExtraParams["Name"].ToString();
            }
		
        }

    
    }
}
