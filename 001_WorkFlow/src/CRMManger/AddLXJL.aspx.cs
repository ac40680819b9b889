/*
 * Serves a form for adding or editing a customer contact record. Page_Load binds the customer
 * store on every request. On a request that is neither Ajax nor a postback, it also fills the
 * owner, contact-type, sales-stage and customer-status lists and preselects from up to three query
 * parameters in turn: KHMCId picks a customer, LXRId picks a contact and its customer, and Id
 * loads an existing record for editing. BindSLXR filters contacts by the selected customer, so KH
 * must get its value before each call. Add_Click validates the required fields, rejects duplicates
 * through LXJLMethod.CheckAdd, then updates or adds depending on UpdateId.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.FLClass;
using Ext.Net;
using COADAL.Common;

using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.Customer_LXJLClass;

namespace WorkFlow.CRMManger
{
public class AddLXJL : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.Panel PList;
    protected Ext.Net.Toolbar Toolbar1;
    protected Ext.Net.Hidden hidAccount;
    protected Ext.Net.Hidden UpdateId;
    protected Ext.Net.Button Button3;
    protected Ext.Net.Panel Panel8;
    protected Ext.Net.ComboBox KH;
    protected Ext.Net.Store Store2;
    protected Ext.Net.ComboBox LXR;
    protected Ext.Net.Store SLXR;
    protected Ext.Net.TextField ZT;
    protected Ext.Net.ComboBox LXLX;
    protected Ext.Net.Store SLXLX;
    protected Ext.Net.TriggerField LXSJ;
    protected Ext.Net.ComboBox FZR;
    protected Ext.Net.Store Store1;
    protected Ext.Net.ComboBox XSJD;
    protected Ext.Net.Store SXSJD;
    protected Ext.Net.ComboBox KHZT;
    protected Ext.Net.Store SKHZT;
    protected Ext.Net.TriggerField XCHFRQ;
    protected Ext.Net.TextField XSJH;
    protected Ext.Net.HtmlEditor NR;

    protected void Page_Load(object sender, EventArgs e)
    {
        hidAccount.Value = User.Identity.Name;
        // Bound on every request so KH has its store during DirectMethod and DirectEvent calls.
        this.BindStore2();
        if (!X.IsAjaxRequest && !IsPostBack)
        {
            //增加页面      
            this.BindStore1();
            this.BindSLXLX();
            this.BindSXSJD();
            this.BindSKHZT();
            // Each query parameter is optional: a missing one makes ToString throw, and its block
            // is skipped. Later blocks override the customer chosen by earlier ones.
            try
            {
                this.KH.SelectedItem.Value = Request.QueryString["KHMCId"].ToString();
                this.BindSLXR();
            }
            catch (Exception)
            { 
            }

            try
            {
                // The contact record supplies its customer in KHMC. That customer is selected
                // before the contacts are bound, so the contact can then be chosen.
                List<Customer_LXREntity> list1 = Customer_LXRMethod.GetAll(Request.QueryString["LXRId"].ToString());
                foreach (Customer_LXREntity info1 in list1)
                {
                    this.KH.SelectedItem.Value = info1.KHMC;
                    this.BindSLXR();
                    this.LXR.SelectedItem.Value = info1.Id;
                }
            }
            catch (Exception)
            { 
            }

            // When Id is absent or loading fails, the catch sets the owner to the signed-in
            // account, so a new record defaults to the current user.
            try
            {
                //修改页面
                if (Request.QueryString["Id"].ToString() != "")
                {
                    UpdateId.Value = Request.QueryString["Id"].ToString();
                    // Every returned row is copied into the fields, so if several rows come back
                    // the last one wins. The customer is set and contacts are rebound before the
                    // contact is chosen.
                    List<LXJLEntity> list = LXJLMethod.GetList(Request.QueryString["Id"].ToString());
                    foreach (LXJLEntity info in list)
                    {
                        //给定字段赋值
                        this.KH.SelectedItem.Value = info.KH;
                        this.BindSLXR();
                        this.LXR.SelectedItem.Value = info.LXR;
                                     
                        //主题
                        this.ZT.Text = info.ZT;
                        
                        //联系方式
                        this.LXLX.SelectedItem.Value = info.LXLX;

                        //联系时间
                        this.LXSJ.Text = info.LXSJ;
                 
                        //负责人
                        this.FZR.SelectedItem.Value = info.FZR;


                        //销售阶段
                        this.XSJD.SelectedItem.Value = info.XSJD;


                        //客户状态
                        this.KHZT.SelectedItem.Value = info.KHZT;


                        this.XCHFRQ.Text = info.XCHFRQ;

                        this.XSJH.Text = info.XSJH;

                        this.NR.Text = info.NR;


                       
                    }
                }

            }
            catch (Exception)
            {
                this.FZR.SelectedItem.Value = User.Identity.Name;
            }
             
        }

        
    }
    public void BindSLXR() //根据客户获取联系人
    {
        //读取联系人
        this.SLXR.DataSource = Customer_LXRMethod.GetLXR(this.KH.SelectedItem.Value.ToString(), hidAccount.Value.ToString());
        this.SLXR.DataBind();

    }
    

    /// <summary>
    /// Browser-callable DirectMethod with a page mask and a 60-second timeout; it rebinds the
    /// contacts for the currently selected customer.
    /// </summary>
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void Search()
    {

      
        this.BindSLXR();




    }

    //获取用户名称
    public void BindStore1()
    {
        //检索条件
        string stropc = "";
        string key = "";
        // Both arguments to UserInfoMethod.Get are empty strings.
        this.Store1.DataSource = UserInfoMethod.Get(stropc, key);
        this.Store1.DataBind();

    }

    public void BindSKHZT()
    {
        // The status, contact-type and sales-stage lists each come from FLMethod.Get, called with
        // their own name and two empty filter arguments.
        this.SKHZT.DataSource = FLMethod.Get("客户状态", "", "");
        this.SKHZT.DataBind();
    }


    public void BindSLXLX()
    {
        this.SLXLX.DataSource = FLMethod.Get("联系类型", "", "");
        this.SLXLX.DataBind();
    }

    public void BindSXSJD()
    {
        this.SXSJD.DataSource = FLMethod.Get("销售阶段", "", "");
        this.SXSJD.DataBind();
    }



    public void BindStore2()//获取客户名称
    {
        //检索条件
        string key = hidAccount.Value.ToString();
        // Customers are filtered by the signed-in account held in hidAccount, which Page_Load sets
        // before calling this method.
        this.Store2.DataSource = CustomerMethod.GetCustomerInfo(key);
        this.Store2.DataBind();

    }

    //保存
    protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
    {
        string KHId = "";//客户id
        // Required fields are a customer, a subject, a contact time and an owner. Contact, sales
        // stage, status and contact type are optional and fall back to empty strings when reading
        // their selection throws.
        try
        {
            KHId = this.KH.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            KHId = "";
        }

        if (KHId=="")
        {
            X.Msg.Alert("提示", "请选择一个客户！").Show();
            return;            
        }

        string LXR = "";//联系人id
        try
        {
            LXR = this.LXR.SelectedItem.Value;
        }
        catch (Exception)
        {
            LXR = "";
        }

        //主题
        if (CommonMather.SafetyStr(this.ZT.Text) == "")
        {
            X.Msg.Alert("提示", "主题不能为空！").Show();
            return;
        }

        //联系时间
        if (CommonMather.SafetyStr(this.LXSJ.Text) == "")
        {
            // Subject and contact time are tested for emptiness through SafetyStr, but they are
            // passed on to the data methods through Trim only.
            X.Msg.Alert("提示", "联系时间不能为空！").Show();
            return;
        }

        //负责人
        string FZRId = "";
        try
        {
            FZRId = this.FZR.SelectedItem.Value.ToString();
        }
        catch (Exception)
        {
            FZRId = "";
        }

        if (FZRId == "")
        {
            X.Msg.Alert("提示", "请选择一个负责人！").Show();
            return;
        }

        //销售阶段
        string SQJD = "";
        try
        {
            SQJD = this.XSJD.SelectedItem.Value;
        }
        catch (Exception)
        {
            SQJD = "";
        }

        //状态
        string KHZT = "";
        try
        {
            KHZT = this.KHZT.SelectedItem.Value;
        }
        catch (Exception)
        {
            KHZT = "";
        }



        //联系类型
        string LXLX = "";
        try
        {
           LXLX = this.LXLX.SelectedItem.Value;
        }
        catch (Exception)
        {
            LXLX = "";
        }

        //判断数据是否存在
        if (LXJLMethod.CheckAdd(KHId, LXR, this.ZT.Text.Trim(), LXLX, this.LXSJ.Text.Trim(), FZRId, SQJD, KHZT, CommonMather.SafetyStr(this.XCHFRQ.Text), CommonMather.SafetyStr(this.XSJH.Text), CommonMather.SafetyStr(this.NR.Text)))
        {
            // A true CheckAdd result means a record with these values exists, so nothing is saved.
            X.Msg.Alert("提示", "该联系记录已存在！").Show();
            return;
        }
        else
        {
            // UpdateId is filled in Page_Load from the Id parameter; a non-empty value selects
            // update, and otherwise a new record is added.
            if (UpdateId.Value.ToString() != "")
            {
                // The record id is passed last, and a positive count means success.
                if (LXJLMethod.Update(KHId, LXR, this.ZT.Text.Trim(), LXLX, this.LXSJ.Text.Trim(), FZRId, SQJD, KHZT, CommonMather.SafetyStr(this.XCHFRQ.Text), CommonMather.SafetyStr(this.XSJH.Text), CommonMather.SafetyStr(this.NR.Text),UpdateId.Value.ToString())>0)
                {
                    X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}").Show();
                    return;
                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                    return;
                }
            }
            else
            {
                // Add also receives the signed-in account. On success, the alert callback hides
                // both the Window5 and the CJLXJL windows in the parent page.
                if (LXJLMethod.Add(KHId, LXR, this.ZT.Text.Trim(), LXLX, this.LXSJ.Text.Trim(), FZRId, SQJD, KHZT, CommonMather.SafetyStr(this.XCHFRQ.Text), CommonMather.SafetyStr(this.XSJH.Text), CommonMather.SafetyStr(this.NR.Text), hidAccount.Value.ToString()) > 0)
                {
                    X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  var win = parent.Ext.getCmp('CJLXJL');if (win) {win.hide();}").Show();
                    return;

                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                    return;
                }
            }
        }
    }
}
}
