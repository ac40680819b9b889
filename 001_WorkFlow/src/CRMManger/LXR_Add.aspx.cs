/*
 * Backs a page form that creates or edits one Customer_LXR record. Page_Load binds the lookup
 * stores and, on the first non-Ajax request, reads an Id from the query string. When that Id is
 * present it loads the record into the controls and keeps the Id in UpdateId; when it is absent it
 * fills in defaults. Add_Click reads the controls back, checks required fields and duplicates,
 * then calls Update when UpdateId holds a value and Add otherwise.
 */
using System;
using System.Collections.Generic;
using COADAL.Common;

namespace WorkFlow.CRMManger
{
    public partial class LXR_Add : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // hidAccount must be set before BindStore2, which filters its data by this value.
            this.hidAccount.Value = User.Identity.Name;
            // This runs on every request, Ajax ones included, so Store2 is rebound on each
            // postback; Store1 and SKHLY are bound only on the first full load.
            BindStore2();
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                BindStore1();
                BindSKHLY();
                try
                {
                    // With no Id parameter the indexer returns null and ToString throws, so
                    // control falls into the catch block, which acts as the new-record path. An
                    // empty Id skips both loading and those defaults.
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        // The Id is kept in a hidden field so that Add_Click, which runs on a
                        // later request, updates this record instead of adding a new one.
                        this.UpdateId.Value = Request.QueryString["Id"].ToString();

                        List<WorkFlowDAL.Customer_LXRClass.Customer_LXREntity> list = WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.GetAll((this.UpdateId.Value).ToString());

                        // Each entity overwrites the controls, so if GetAll returns several rows
                        // the last one wins.
                        foreach (WorkFlowDAL.Customer_LXRClass.Customer_LXREntity model in list)
                        {
                            this.XM.Text = model.XM;

                            // The stored string is mapped to the radio at the same position
                            // Add_Click reads when saving; for example, "女士" selects item 2. A
                            // value not listed leaves every radio unchecked.
                            switch (model.CH.ToString())
                            {
                                case "":
                                    this.CH.Items[0].Checked = true;
                                    break;
                                case "先生":
                                    this.CH.Items[1].Checked = true;
                                    break;
                                case "女士":
                                    this.CH.Items[2].Checked = true;
                                    break;
                                case "小姐":
                                    this.CH.Items[3].Checked = true;
                                    break;
                                case "博士":
                                    this.CH.Items[4].Checked = true;
                                    break;
                                case "教授":
                                    this.CH.Items[5].Checked = true;
                                    break;
                            }

                            this.YWM.Text = model.YWM;
                            this.ZWBM.Text = model.ZWBM;
                            this.cbKHMC.SelectedItem.Value = model.KHMC;
                            this.BGDH.Text = model.BGDH;
                            this.SJ.Text = model.SJ;
                            this.CZ.Text = model.CZ;
                            this.Email.Text = model.Email;
                            this.cbKHLY.SelectedItem.Value = model.KHLY;


                            // Only the two listed values select a radio. Any other value leaves
                            // both unchecked, which Add_Click later saves as "否".
                            switch (model.SYLXR.ToString())
                            {
                                case "是":
                                    this.SYLXR.Items[0].Checked = true;
                                    break;
                                case "否":
                                    this.SYLXR.Items[1].Checked = true;
                                    break;
                            }
                            this.cbFZR.SelectedItem.Value = model.FZR;
                            this.JTDH.Text = model.JTDH;
                            this.QQ.Text = model.QQ;
                            this.MS.Text = model.MS;
                        }

                    }
                }
                catch (System.Exception)
                {
                    try
                    {
                        // Preselects the customer from KHMCId when the caller passes one; a
                        // missing parameter throws and is ignored.
                        this.cbKHMC.SelectedItem.Value = Request.QueryString["KHMCId"].ToString();
                    }
                    catch (System.Exception)
                    { }

                    // On the new-record path, cbFZR defaults to the signed-in account.
                    this.cbFZR.SelectedItem.Value = User.Identity.Name;
                }
            }
        }
        protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // An empty XM is rejected before any other check.
            if (XM.Text.SafetyStr() == "")
            {
                Ext.Net.X.Msg.Alert("提示", "姓名不能为空！").Show();
                return;
            }

            string CH = "";

            // The first checked radio wins; with none checked, CH stays "", the same value as item
            // 0.
            if (this.CH.Items[0].Checked == true)
            {
                CH = "";
            }
            else if (this.CH.Items[1].Checked == true)
            {
                CH = "先生";
            }
            else if (this.CH.Items[2].Checked == true)
            {
                CH = "女士";
            }
            else if (this.CH.Items[3].Checked == true)
            {
                CH = "小姐";
            }
            else if (this.CH.Items[4].Checked == true)
            {
                CH = "博士";
            }
            else if (this.CH.Items[5].Checked == true)
            {
                CH = "教授";
            }
            string KHMC = "";
            // A combo with no selection can throw here, so any failure is treated as an empty
            // value.
            try
            {
                KHMC = this.cbKHMC.SelectedItem.Value.ToString();
            }
            catch (System.Exception)
            {
                KHMC = "";
            }
            // KHMC is required, while KHLY and FZR may be saved empty.
            if (KHMC == "")
            {
                Ext.Net.X.Msg.Alert("提示", "请选择一个客户名称！").Show();
                return;

            }
            string KHLY = "";
            try
            {
                KHLY = this.cbKHLY.SelectedItem.Value.ToString();
            }
            catch (System.Exception)
            {
                KHLY = "";
            }

            string SYLXR = "";

            // Any state other than item 0 being checked, including no selection, yields "否".
            if (this.SYLXR.Items[0].Checked == true)
            {
                SYLXR = "是";
            }
            else
            {
                SYLXR = "否";
            }
            string FZR = "";
            try
            {
                FZR = this.cbFZR.SelectedItem.Value.ToString();
            }
            catch (System.Exception)
            {
                FZR = "";
            }

            // The duplicate check runs in both edit and add mode and receives the full set of
            // field values.
            if (WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.CheckAdd(XM.Text.SafetyStr(), CH, YWM.Text.SafetyStr(), ZWBM.Text.SafetyStr(), KHMC, BGDH.Text.SafetyStr(), SJ.Text.SafetyStr(), CZ.Text.SafetyStr(), Email.Text.SafetyStr(), KHLY, SYLXR, FZR, JTDH.Text.SafetyStr(), QQ.Text.SafetyStr(), MS.Text.SafetyStr()))
            {
                Ext.Net.X.Msg.Alert("提示", "该联系人信息已存在！").Show();
                return;
            }

            // A non-empty UpdateId, set in Page_Load from the Id query string, selects update;
            // Update receives that Id as its last argument.
            if (this.UpdateId.Value.ToString() != "")
            {
              
                if (WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.Update(XM.Text.SafetyStr(), CH, YWM.Text.SafetyStr(), ZWBM.Text.SafetyStr(), KHMC, BGDH.Text.SafetyStr(), SJ.Text.SafetyStr(), CZ.Text.SafetyStr(), Email.Text.SafetyStr(), KHLY, SYLXR, FZR, JTDH.Text.SafetyStr(), QQ.Text.SafetyStr(), MS.Text.SafetyStr(), UpdateId.Value.ToString()) > 0)
                {
                    // The third argument is client script run when the alert closes; it hides the
                    // parent page's Window5 and WCJLXR components when they exist.
                    Ext.Net.X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();} var win = parent.Ext.getCmp('WCJLXR');if (win) {win.hide();} ").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
            else
            {
                // A positive return count counts as success; zero or less shows the failure alert.
                if (WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.Add(XM.Text.SafetyStr(), CH, YWM.Text.SafetyStr(), ZWBM.Text.SafetyStr(), KHMC, BGDH.Text.SafetyStr(), SJ.Text.SafetyStr(), CZ.Text.SafetyStr(), Email.Text.SafetyStr(), KHLY, SYLXR, FZR, JTDH.Text.SafetyStr(), QQ.Text.SafetyStr(), MS.Text.SafetyStr()) > 0)
                {
                    Ext.Net.X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();} var win = parent.Ext.getCmp('WCJLXR');if (win) {win.hide();} ").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }
            }

        }
        /// <summary>
        /// 绑定客户名称
        /// </summary>
        public void BindStore2()
        {
            // The customer list depends on hidAccount, so Page_Load must set that field first.
            Store2.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetCustomerInfo(this.hidAccount.Value.ToString());
            Store2.DataBind();
        }
        /// <summary>
        /// 绑定负责人
        /// </summary>
        public void BindStore1()
        {
            // Empty strings are passed for both filter arguments.
            Store1.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.Get("","");
            Store1.DataBind();
        }
        /// <summary>
        /// 绑定客户来源
        /// </summary>
        public void BindSKHLY()
        {
            // Binds the entries returned for the "客户来源" category.
            SKHLY.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("客户来源", "","");
            SKHLY.DataBind();
        }
    }
}
