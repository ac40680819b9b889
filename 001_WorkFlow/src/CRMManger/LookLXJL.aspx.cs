/*
 * Loads one contact-record entry into a read-only style form. On the first full page request, it
 * fills the lookup stores for the combo boxes: customers, users, and three category lists from
 * FLMethod.Get. It then reads the record list for the query-string Id and copies each record's
 * values into the fields. The contact-person store depends on the chosen customer, so it is bound
 * only after the customer is set. An empty or missing Id, or any failure while loading, makes the
 * page write a script that closes the browser window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.FLClass;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.Customer_LXJLClass;
using WorkFlowDAL.UserInfoClass;
using Ext.Net;
using System.Collections.Generic;

namespace WorkFlow.CRMManger
{
public class LookLXJL : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Panel PList;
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
            // Binding runs only on the initial request; Ajax callbacks and postbacks skip it, so
            // the controls keep their current values.
            if (!Ext.Net.X.IsAjaxRequest && !this.IsPostBack)
            {
                BindStore2();
                BindStore1();
                BindSLXLX();
                BindSXSJD();
                BindSKHZT();
                try
                {
                    // A missing Id makes QueryString return null, so ToString throws and the catch
                    // closes the window, just as an empty Id does.
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        List<LXJLEntity> entitylist = LXJLMethod.GetList(Request.QueryString["Id"].ToString());
                        // With several records, each one overwrites the fields and the last one is
                        // shown; an empty list leaves the form blank.
                        foreach (LXJLEntity entity in entitylist)
                        {
                            KH.SelectedItem.Value = entity.KH;
                            // This must follow setting KH, because the contact store is filtered
                            // by the selected customer and LXR is selected from it next.
                            BindSLXR();
                            LXR.SelectedItem.Value = entity.LXR;
                            ZT.Text = entity.ZT;
                            LXLX.SelectedItem.Value = entity.LXLX;
                            LXSJ.Text = entity.LXSJ;
                            FZR.SelectedItem.Value = entity.FZR;
                            XSJD.SelectedItem.Value = entity.XSJD;
                            KHZT.SelectedItem.Value = entity.KHZT;
                            XCHFRQ.Text = entity.XCHFRQ;
                            XSJH.Text = entity.XSJH;
                            NR.Text = entity.NR;
                        }
                    }
                    else
                    {
                        Response.Write("<script>window.close();</script>");
                    }
                }
                catch (Exception)
                {
                    Response.Write("<script>window.close();</script>");
                }
            }

    }
    /// <summary>
    /// Fills the contact-person store for whatever customer KH currently holds, so it is only
    /// meaningful after KH has a value.
    /// </summary>
    public void BindSLXR()
    {
        SLXR.DataSource = Customer_LXRMethod.GetLXR(KH.SelectedItem.Value.ToString(),"");
        SLXR.DataBind();
    }
    public void BindStore1()
    {
        Store1.DataSource = UserInfoMethod.Get("", "");
        Store1.DataBind();
    }
    /// <summary>
    /// Each FLMethod.Get call below fills a store with the entries of the category named by its
    /// first argument.
    /// </summary>
    public void BindSKHZT()
    {
        SKHZT.DataSource = FLMethod.Get("客户状态", "", "");
        SKHZT.DataBind();
    }
    public void BindSLXLX()
    {
        SLXLX.DataSource = FLMethod.Get("联系类型", "", "");
        SLXLX.DataBind();
    }
    public void BindSXSJD()
    {
        SXSJD.DataSource = FLMethod.Get("销售阶段", "", "");
        SXSJD.DataBind();
    }
    public void BindStore2()
    {
        Store2.DataSource = CustomerMethod.GetCustomerInfo("");
        Store2.DataBind();
        
    }
}
}
