/*
 * Runs a product add/edit form. On the first non-Ext.Net-ajax load, it fills the category and unit
 * pickers. It then either loads the product named by the Id query value into the fields or, when
 * reading Id throws, preselects the category from CPFLId and shows a generated code. UpdateId
 * carries the edit Id to Add_Click, which checks the name and code and rejects duplicates via
 * CPMather.CheckAdd. It then calls Update when UpdateId is set, or Add otherwise, and reports the
 * result in an Ext.Net alert.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WorkFlowDAL.CPDWClass;
using WorkFlowDAL.CPFLClass;
using WorkFlowDAL.CPClass;

namespace WorkFlow.CPManager
{
    public partial class CPAdd : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding and field filling run only on the initial request, so Ext.Net direct events
            // such as Add_Click do not overwrite what the user typed.
            if (!IsPostBack && !Ext.Net.ExtNet.IsAjaxRequest)
            {
                BindSCPLB();
                BindSDW();


                try
                {
                    // A missing Id makes the query lookup return null, so ToString throws and
                    // control jumps to the catch block, which is the new-product path; an empty Id
                    // skips both loading and the catch.
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        UpdateId.Value = Request.QueryString["Id"].ToString();// 更新ID
                        //更新
                        List<CPEntity> List = CPMather.GetAll(Request.QueryString["Id"].ToString());
                        // Each returned entity overwrites the same controls, so if GetAll yields
                        // several rows the last one is shown.
                        foreach (var Model in List)
                        {
                            CPMC.Text = Model.CPMC;
                            CPBM.Text = Model.CPBM;
                            CPLB.SelectedItem.Value = Model.CPFL;
                            XH.Text = Model.XH;
                            DW.SelectedItem.Value = Model.DW;
                            AQKCL.Text = Model.AQKCL;
                            GYSMC.SelectedItem.Value = Model.GYSMC;
                            ZL.Text = Model.ZL;
                            JYCJJ.Text = Model.JYCJJ;
                            DJ.Text = Model.DJ;
                            CBJ.Text = Model.CBJ;
                            MS.Value = Model.MS;
                        }
                    }


                }
                catch (Exception)
                {
                    CPLB.SelectedItem.Value = Request.QueryString["CPFLId"].ToString(); //获取所属产品类别ID
                    // The displayed code is the prefix plus GetID's result, e.g. 15 gives
                    // "CP-00015"; Add_Click generates the code again on save.
                    CPBM.Text = "CP-000" + CPMather.GetID();//产品编码
                }
            }

            // The supplier store is bound on every request, postbacks and ajax calls included,
            // unlike the category and unit stores.
            SGYSMC.DataSource = WorkFlowDAL.GYSClass.GYSMethod.Get();
            SGYSMC.DataBind();
        }

        /// <summary>
        /// 绑定供应商
        /// </summary>
        public void BindSGYSMC()
        {
            SGYSMC.DataSource = WorkFlowDAL.GYSClass.GYSMethod.Get();
            SGYSMC.DataBind();
        }
        /// <summary>
        /// 绑定产品单位
        /// </summary>
        public void BindSDW()
        {
            SDW.DataSource = CPDWMathod.Get("", "");
            SDW.DataBind();
        }
        /// <summary>
        /// 绑定产品分类
        /// </summary>
        public void BindSCPLB()
        {
            SCPLB.DataSource = CPFLMathod.Get("", "");
            SCPLB.DataBind();
        }

        /// <summary>
        /// 添加
        /// </summary>
        protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // A name that SafetyStr turns into an empty string is rejected before any database
            // call.
            if (COADAL.Common.CommonMather.SafetyStr(CPMC.Text) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "产品名称不能为空！").Show();
                return;
            }
            if (COADAL.Common.CommonMather.SafetyStr(this.CPBM.Text) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "产品编码不能为空！").Show();
                return;

            }
            // Reading SelectedItem can throw when nothing is selected; each of these three reads
            // falls back to an empty string instead of aborting the save.
            string CPFL = "";
            try
            {
                CPFL = CPLB.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                CPFL = "";
            }
            string DW = "";
            try
            {
                DW = this.DW.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                DW = "";
            }
            string GYSMC = "";
            try
            {
                GYSMC = this.GYSMC.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                GYSMC = "";
            }
            // The saved code is built here rather than read from the CPBM box, so that box only
            // has to be non-empty; Update below takes no code, leaving an edited product's code as
            // it was.
            string CPBM = "CP-000" + CPMather.GetID();//产品编码
            // CheckAdd gets the same values as Add, and a true result stops both the add and the
            // update path with an already-exists alert.
            if (CPMather.CheckAdd(CPFL, CPMC.Text, CPBM, COADAL.Common.CommonMather.SafetyStr(XH.Text), DW, COADAL.Common.CommonMather.SafetyStr(AQKCL.Text),
                          GYSMC, COADAL.Common.CommonMather.SafetyStr(ZL.Text), COADAL.Common.CommonMather.SafetyStr(DJ.Text),
                          COADAL.Common.CommonMather.SafetyStr(JYCJJ.Text), COADAL.Common.CommonMather.SafetyStr(CBJ.Text),
                          COADAL.Common.CommonMather.SafetyStr(MS.Value)))
            {
                Ext.Net.X.Msg.Alert("提示", "该产品信息已存在！").Show();
                return;

            }
            // UpdateId is set only when Page_Load found an Id, so a non-empty value selects Update
            // keyed by that Id.
            if (UpdateId.Value.ToString() != "")//更新
            {
                if (CPMather.Update(CPFL, CPMC.Text, COADAL.Common.CommonMather.SafetyStr(XH.Text), DW, COADAL.Common.CommonMather.SafetyStr(AQKCL.Text),
                          GYSMC, COADAL.Common.CommonMather.SafetyStr(ZL.Text), COADAL.Common.CommonMather.SafetyStr(DJ.Text),
                          COADAL.Common.CommonMather.SafetyStr(JYCJJ.Text), COADAL.Common.CommonMather.SafetyStr(CBJ.Text),
                          COADAL.Common.CommonMather.SafetyStr(MS.Value), UpdateId.Value.ToString()) > 0)
                {
                    // On success the alert's handler hides the component with id Window5 in the
                    // parent frame, if it exists.
                    Ext.Net.X.Msg.Alert("提示", "保存成功！", @" var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  ").Show();
                    return;
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                    return;
                }
            }
            else
            {
                // A result above zero counts as saved; zero or less shows the failure alert.
                if (CPMather.Add(CPFL, CPMC.Text, CPBM, COADAL.Common.CommonMather.SafetyStr(XH.Text), DW, COADAL.Common.CommonMather.SafetyStr(AQKCL.Text),
                          GYSMC, COADAL.Common.CommonMather.SafetyStr(ZL.Text), COADAL.Common.CommonMather.SafetyStr(DJ.Text),
                          COADAL.Common.CommonMather.SafetyStr(JYCJJ.Text), COADAL.Common.CommonMather.SafetyStr(CBJ.Text),
                          COADAL.Common.CommonMather.SafetyStr(MS.Value)) > 0)
                {
                    Ext.Net.X.Msg.Alert("提示", "保存成功！", @" var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  ").Show();
                    return;
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                    return;
                }
            }
        }
    }
}
