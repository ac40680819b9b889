/*
 * Shows one customer task plan named by the Rows query value. On the first non-ajax load, it binds
 * the user list for the owner picker and copies the plan's subject, owner and content into the
 * fields. It also binds two stores from Customer_KHRWJH_KHMethod for the same Rows value. If Rows
 * is empty, or reading it throws because it is missing, the page writes a script that closes the
 * browser window.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.Customer_KHRWJHClass;

namespace WorkFlow.CRMManger
{
    public partial class GHRWJHLook : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Ext.Net.ExtNet.IsAjaxRequest && !IsPostBack)
            {
                BindSFZR();
                try
                {
                    if (Request.QueryString["Rows"].ToString() != "")
                    {
                        List<Customer_KHRWJHEntity> List = Customer_KHRWJHMethod.GetAll(Request.QueryString["Rows"].ToString());
                        // Each entity overwrites the fields, so the last one returned is what is
                        // displayed.
                        foreach (Customer_KHRWJHEntity Model in List)
                        {
                            ZT.Text = Model.ZT;
                            FZR.SelectedItem.Value = Model.FZR;
                            NR.Text = Model.NR;
                        }

                        Store2.DataSource = Customer_KHRWJH_KHMethod.Get(Request.QueryString["Rows"].ToString());
                        Store2.DataBind();

                        Store5.DataSource = Customer_KHRWJH_KHMethod.GetCustomer_KHRWJH_KH_ZY(Request.QueryString["Rows"].ToString());
                        Store5.DataBind();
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
        /// 绑定负责人 
        /// </summary>
        public void BindSFZR()
        {
            SFZR.DataSource = UserInfoMethod.Get("", "");
            SFZR.DataBind();
        }
    }
}
