/*
 * Maintains the product unit list on one Ext.Net page. Store1 is filled from CPDWMathod.Get with
 * empty filters, and one Name field serves both adding and renaming; whether UpdateID holds an ID
 * decides which. Grid row commands reach Command, which either loads a row into the form for
 * editing or stores its ID in DeleteID and shows a confirm box. That box's Yes button calls DoYes,
 * which deletes by the stored ID, so DoYes depends on Command having run first.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WorkFlowDAL.CPDWClass;

namespace WorkFlow.CPManager
{
    public partial class CPDW : System.Web.UI.Page
    {
        /// <summary>
        /// Carries the ID from the Delete command to the later DoYes call, which deletes whatever
        /// ID is stored here.
        /// </summary>
        private string DeleteID { get { return (string)ViewState["DeleteID"] ?? ""; } set { ViewState["DeleteID"] = value; } }//要删除的产品单位ID
        /// <summary>
        /// Empty means the next save adds a new unit; a non-empty ID, set by the Edit command,
        /// makes the next save rename that unit instead.
        /// </summary>
        private string UpdateID { get { return (string)ViewState["UpdateID"] ?? ""; } set { ViewState["UpdateID"] = value; } }//要更新的产品单位ID


        protected void Page_Load(object sender, EventArgs e)
        {
            // DirectEvents arrive as Ajax requests, so the grid is bound only on the first plain
            // load; each handler that changes data rebinds it itself.
            if (!IsPostBack && !Ext.Net.ExtNet.IsAjaxRequest)
            {
                BindStore1();
            }
        }

        /// <summary>
        /// 保存产品单位
        /// </summary>
        protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            //判断是否为空
            if (COADAL.Common.CommonMather.SafetyStr(Name.Text.Trim()) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "名称不能为空！").Show();
                return;
            }

            //判断是否存在
            List<CPDWEntity> List = CPDWMathod.Get(Name.Text.Trim(), "");
            // Any row found for the trimmed name stops the save, in both add and rename mode.
            if (List.Count > 0)
            {
                Ext.Net.X.Msg.Alert("提示", "该产品分类已存在！").Show();
                return;

            }

            if (UpdateID != "")//更新
            {
                if (CPDWMathod.Update(Name.Text.Trim(), UpdateID) > 0)
                {
                    Name.Reset();
                    // Clearing the ID returns the form to add mode, so the following save inserts
                    // a new unit rather than renaming the same one again.
                    UpdateID = "";
                    BindStore1();
                    Ext.Net.X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }

            }
            else//添加
            {
                if (CPDWMathod.Add(Name.Text.Trim()) > 0)
                {
                    Name.Reset();
                    BindStore1();
                    Ext.Net.X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
        }

        /// <summary>
        /// 绑定产品单位
        /// </summary>
        private void BindStore1()
        {
            Store1.DataSource = CPDWMathod.Get("", "");
            Store1.DataBind();
        }


        /// <summary>
        /// 弹出删除提示
        /// </summary>
        public void DoConfirm()
        {

            // The Yes button runs the DoYes direct method in a separate request; No only closes
            // the box, and DeleteID keeps its value until the next Delete command overwrites it.
            Ext.Net.X.Msg.Confirm("提示", "您确定要删除吗?", new Ext.Net.MessageBoxButtonsConfig
            {
                Yes = new Ext.Net.MessageBoxButtonConfig
                {
                    Handler = "DirectMethod.DoYes()",
                    Text = "<span style='font-size:12px'>是</span>"
                },
                No = new Ext.Net.MessageBoxButtonConfig { Text = "<span style='font-size:12px'>否</span>" }
            }).Show();

        }

        /// <summary>
        /// 删除
        /// </summary>
        [Ext.Net.DirectMethod]
        public void DoYes()
        {
            if (CPDWMathod.Delete(DeleteID) > 0)
            {
                BindStore1();
                Ext.Net.X.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "删除失败！").Show();
            }
        }

        protected void Command(object sender, Ext.Net.DirectEventArgs e)
        {
            if (e.ExtraParams["command"].ToString() == "Delete")//删除确认
            {
                // A true result from Check refuses the delete for a unit still referenced, and
                // DeleteID is left unchanged.
                if (CPDWMathod.Check(e.ExtraParams["Id"].Trim()))
                {
                    Ext.Net.X.Msg.Alert("提示", "该产品分类已在产品列表中,所以不能删除！").Show();
                    return;
                }
                DeleteID = e.ExtraParams["Id"].Trim();
                //执行弹出提示框
                DoConfirm();

            }

            else if (e.ExtraParams["command"].ToString() == "Edit")//编辑
            {
                // Only the form is filled here; the rename itself happens when the user saves,
                // through the update branch of Add_Click.
                UpdateID = e.ExtraParams["Id"].ToString();
                Name.Text = e.ExtraParams["Name"].ToString();


            }
        }
    }
}
