/*
 * Shows one contact record in a read-only style form. On the first request that is neither a
 * postback nor an Ext.Net ajax call, it binds three stores (users, customers, and lookup entries
 * of the "客户来源" category). It then loads the contacts for the "Id" query value and copies their
 * fields into the controls. Title and yes/no values pick a radio item by its position. A blank Id
 * or any exception sends back a script that closes the window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using Ext.Net;
using COADAL.Common;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.FLClass;

namespace WorkFlow.CRMManger
{
    public partial class LookContacts : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Loading only on the initial request keeps Ext.Net direct events and postbacks from
            // rebinding the stores and resetting the field values.
            if (!IsPostBack && !Ext.Net.X.IsAjaxRequest)
            {
                BindStore1();
                BindSKHLY();
                BindStore2();
                try
                {
                    // If Id is absent, QueryString returns null and ToString throws, so the catch
                    // closes the window just as for an empty Id.
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        List<Customer_LXREntity> lst = Customer_LXRMethod.GetAll(Request.QueryString["Id"].ToString());
                        // Every returned record writes to the same controls, so with several
                        // matches the last one stays visible; with none the form stays empty.
                        foreach (Customer_LXREntity entity in lst)
                        {
                            XM.Text = entity.XM;
                            // Each known title checks the radio item at a fixed position: "女士"
                            // checks item 2, an empty title checks item 0, and an unlisted value
                            // checks nothing. A null CH throws here and is caught below.
                            switch (entity.CH.ToString())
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
                                default:
                                    break;
                            }
                            YWM.Text = entity.YWM;
                            ZWBM.Text = entity.ZWBM;
                            // The value is assigned straight to the selected item and is not
                            // looked up among the bound store records.
                            cbKHMC.SelectedItem.Value = entity.KHMC;
                            BGDH.Text =entity.BGDH;
                            SJ.Text = entity.SJ;
                            CZ.Text = entity.CZ;
                            Email.Text = entity.Email;
                            cbKHLY.SelectedItem.Value = entity.KHLY;
                            // Uses the same positional mapping: "是" checks item 0 and "否" checks
                            // item 1.
                            switch (entity.SYLXR.ToString())
                            {
                                case "是":
                                    this.SYLXR.Items[0].Checked = true;
                                    break;
                                case "否":
                                    this.SYLXR.Items[1].Checked = true;
                                    break;                           
                                default:
                                    break;
                            }
                            cbFZR.SelectedItem.Value = entity.FZR;
                            JTDH.Text = entity.JTDH;
                            QQ.Text = entity.QQ;
                            MS.Text = entity.MS;
                        }
                    }
                    else
                    {
                        // Writes a script into the response, so the browser closes the window
                        // instead of showing an empty form.
                        Response.Write("<script>window.close();</script>");
                    }
                }
                catch (Exception)
                {
                    Response.Write("<script>window.close();</script>");
                }
            }
        }
        public void BindStore2()
        {
            // Both filter arguments are empty strings, and the returned list is bound as is.
            this.Store2.DataSource = CustomerMethod.GetList("", "");
            Store2.DataBind();
        }
        public void BindStore1()
        {
            this.Store1.DataSource = UserInfoMethod.Get("", "");
            Store1.DataBind();
        }
        public void BindSKHLY()
        {
            // Only entries of this category reach SKHLY, and the two trailing arguments are empty.
            this.SKHLY.DataSource =  FLMethod.Get("客户来源", "","");
            SKHLY.DataBind();
        }       
    }
}
