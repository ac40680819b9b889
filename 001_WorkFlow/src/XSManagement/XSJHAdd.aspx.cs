/*
 * Creates or edits a sales opportunity record. Every request stores the login name in hidAccount,
 * because the customer and contact queries filter by it. On the first load, the lookup stores are
 * bound. If the query string carries an Id, that record's fields are filled in and the Id is kept
 * in UpdateId. Search reloads contacts for the chosen customer. Add_Click validates the inputs,
 * rejects duplicates through CheckAdd, then updates when UpdateId is set or adds otherwise. On
 * success it hides the parent page's Window5.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;
using System.Collections.Generic;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.HPSF;
using NPOI.POIFS.FileSystem;
using NPOI.Util;
using WorkFlowDAL.XSJHClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.FLClass;

namespace WorkFlow.XSManagement
{
    public partial class XSJHAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // This is set before the postback test, so direct events such as Search and Add_Click
            // also have the account.
            this.hidAccount.Value = User.Identity.Name;
            if (!X.IsAjaxRequest && !IsPostBack)
            {
                // The four lookup stores are bound before the record's values are assigned to the
                // combo boxes.
                this.BindStore2();
                this.BindSKHLY();
                this.BindSXSJD();
                this.BindStore1(); 
                try
                {
                    // With no Id in the query, the indexer returns null and ToString throws; the
                    // catch then preselects the current user as FZR. An Id of "" skips both the
                    // fill and that default.
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        // If several rows come back, the last one's values are kept; if none come
                        // back, UpdateId is still set below.
                        List<XSJHEntity> xsjh = XSJHMethod.GetAll(Request.QueryString["Id"].ToString());
                        foreach (XSJHEntity _xsjh in xsjh)
                        {
                            this.XSJHMC.Text = _xsjh.XSJHMC;
                            this.KHMC.SelectedItem.Value = _xsjh.KHMC;
                            this.LXR.SelectedItem.Value = _xsjh.LXR;
                            this.YJCJRQ.Text = _xsjh.YJCJRQ;
                            this.LX.SelectedItem.Value = _xsjh.LX;
                            this.XYB.Text = _xsjh.XYB;
                            this.KHLY.SelectedItem.Value = _xsjh.KHLY;
                            this.XSJD.SelectedItem.Value = _xsjh.XSJD;
                            this.FZR.SelectedItem.Value = _xsjh.FZR;
                            this.KNX.Text = _xsjh.KNX;
                            this.JE.Text = _xsjh.JE;
                            this.YXHD.Text = _xsjh.YXHD;
                            this.JDMS.Text = _xsjh.JDMS;

                        }
                        // A non-empty UpdateId switches Add_Click to the update path.
                        this.UpdateId.Value = Request.QueryString["Id"].ToString();
                    }
                }
                catch (Exception ex)
                {
                    this.FZR.SelectedItem.Value = User.Identity.Name;
                }
            }
        }
        public void BindStore1()
        {
            Store1.DataSource = UserInfoMethod.Get("", "");
            Store1.DataBind();

        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void Search()
        {
            this.BindSLXR();
        }

        public void BindSLXR()
        {
            // Contacts are filtered by the selected customer's value and the account kept in
            // hidAccount.
            this.SLXR.DataSource = Customer_LXRMethod.GetLXR(this.KHMC.SelectedItem.Value.ToString(), this.hidAccount.Value.ToString());
            this.SLXR.DataBind();
        }

        public void BindStore2()
        {
            Store2.DataSource =CustomerMethod.GetCustomerInfo(this.hidAccount.Value.ToString());
            Store2.DataBind();
        }

        public void BindSKHLY()
        {
            // The category argument "客户来源" selects the customer-source entries.
            SKHLY.DataSource = FLMethod.Get("客户来源", "", "");
            SKHLY.DataBind();
        }

        public void BindSXSJD()
        {
            // The category argument "销售阶段" selects the sales-stage entries.
            SXSJD.DataSource = FLMethod.Get("销售阶段", "", "");
            SXSJD.DataBind();
        }

        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // Only the name, customer, expected date and amount are required; the other combo
            // values default to "".
            if (COADAL.Common.CommonMather.SafetyStr(this.XSJHMC.Text.Trim()) == "")
            {
                X.Msg.Alert("提示", "销售机会名称不能为空！").Show();
                return;
            }

            string KHMC = "";
            // Any exception while reading the selection leaves KHMC as "", which then fails the
            // customer check.
            try
            {
                KHMC = this.KHMC.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                KHMC = "";
            }
            if (KHMC == "")
            {
                X.Msg.Alert("提示", "请选择一个客户！").Show();
                return;
            }

            string LXR = "";
            try
            {
                LXR = this.LXR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                LXR = "";
            }

            if (COADAL.Common.CommonMather.SafetyStr(this.YJCJRQ.Text.Trim()) == "")
            { X.Msg.Alert("提示", "请选择一个预计成交日期！").Show();
                return;
            }

            string LX = "";
            try
            {
                LX = this.LX.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                LX = "";
            }

            string KHLY = "";
            try
            {
                KHLY = this.KHLY.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                KHLY = "";
            }

            string XSJD = "";
            try
            {
                XSJD = this.XSJD.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                XSJD = "";
            }

            string FZR = "";
            try
            {
                FZR = this.FZR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                FZR = "";
            }

            if (COADAL.Common.CommonMather.SafetyStr(this.JE.Text.Trim()) == "")
            {
                X.Msg.Alert("提示", "金额不能为空！").Show();
                return;
            }

            // The duplicate check runs with every field, before both the update and the add path.
            if (XSJHMethod.CheckAdd(this.XSJHMC.Text.Trim(), KHMC, LXR, this.YJCJRQ.Text.Trim(), LX, COADAL.Common.CommonMather.SafetyStr(this.XYB.Text.Trim()), KHLY, XSJD, FZR, COADAL.Common.CommonMather.SafetyStr(this.KNX.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.JE.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YXHD.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.JDMS.Text.Trim())))
            {
                X.Msg.Alert("提示", "您输入的销售计划内容已存在！").Show();
                return;
            }

            // UpdateId, filled in Page_Load from the query Id, decides whether the record is
            // updated or added.
            if (this.UpdateId.Value.ToString() != "")
            {
                if (XSJHMethod.Update(this.XSJHMC.Text.Trim(), KHMC, LXR, this.YJCJRQ.Text.Trim(), LX, COADAL.Common.CommonMather.SafetyStr(this.XYB.Text.Trim()), KHLY, XSJD, FZR, COADAL.Common.CommonMather.SafetyStr(this.KNX.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.JE.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YXHD.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.JDMS.Text.Trim()), this.UpdateId.Value.ToString()) > 0)
                {
                    // The third argument is a script that hides the parent frame's Window5, if it
                    // exists, once the alert is acknowledged.
                    X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  ").Show();
                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                }
                // Returning here keeps an edit from also reaching Add below.
                return;
            }
            // A result above zero is treated as a successful insert.
            if (XSJHMethod.Add(this.XSJHMC.Text.Trim(), KHMC, LXR, this.YJCJRQ.Text.Trim(), LX, COADAL.Common.CommonMather.SafetyStr(this.XYB.Text.Trim()), KHLY, XSJD, FZR, COADAL.Common.CommonMather.SafetyStr(this.KNX.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.JE.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.YXHD.Text.Trim()), COADAL.Common.CommonMather.SafetyStr(this.JDMS.Text.Trim())) > 0)
            {
                X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  ").Show();
            }
            else
            {
                X.Msg.Alert("提示", "保存失败！").Show();
            }
        }
    }
}
