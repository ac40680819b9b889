/*
 * Shows one CustomerJNR record chosen by the Id query-string value. Page_Load fills the Year,
 * Month and three data stores on every request, then copies the record's fields into the controls
 * only on a non-Ajax request. The stored JNR date is split into year, month and day selections,
 * and the Day list is sized by GetDays to fit that month. ChangeMonth is an Ext.Net direct method
 * the client calls to add day items for the chosen year and month and redraw Panel2.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ext.Net;
using WorkFlowDAL.CustomerJNRClass;

namespace WorkFlow.CRMManger
{
    public partial class LookJNR : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            // These calls run before the Ajax check, so a direct-method call such as ChangeMonth
            // also gets the year, month and store items filled on the server side.
            BindYear();
            BindMonth();
            BindSKH();
            BindSJNRLX();
            BindSFZR();
            try
            {
                // IsAjaxRequest is tested first, so a direct-method call never reads Id. On a
                // normal request a missing Id throws, and the catch writes the window-closing
                // script.
                if (!X.IsAjaxRequest && Request.QueryString["Id"].ToString() != "")
                {
                    List<CustomerJNREntity> JNRInfo = CustomerJNRMethod.GetAll(Request.QueryString["Id"].ToString());
                    foreach (CustomerJNREntity Info in JNRInfo)
                    {
                        ZT.Text = Info.ZT;
                        FZR.SelectedItem.Value = Info.FZR;
                        KH.SelectedItem.Value = Info.KH;
                        SLXR.DataSource = WorkFlowDAL.Customer_LXRClass.Customer_LXRMethod.GetLXR(KH.SelectedItem.Value.ToString(), "");
                        SLXR.DataBind();
                        LXR.SelectedItem.Value = Info.LXR;
                        JNRLX.SelectedItem.Value = Info.JNRLX;
                        // RLLX items are chosen by position: the literal "公历" checks the first
                        // radio, and any other value checks the second.
                        if (Info.RLLX.ToString() == "公历")
                        {
                            RLLX.Items[0].Checked = true;
                        }
                        else
                        {
                            RLLX.Items[1].Checked = true;
                        }
                        // DateTime.Parse throws on a JNR value it cannot read, which lands in the
                        // catch and closes the window.
                        DateTime dt = DateTime.Parse(Info.JNR);
                        Year.SelectedItem.Value = dt.Year.ToString();
                        Month.SelectedItem.Value = dt.Month.ToString();
                        // Adds items 1 to N, where N comes from GetDays. For a date in February
                        // 2024 this gives 29 items, each with text like "29日" and value "29", so
                        // the day value set next matches an item.
                        for (int i = 1; i < GetDays(dt.Year, dt.Month) + 1; i++)
                        {
                            string strValue = i.ToString();
                            Day.Items.Add(new Ext.Net.ListItem(strValue + "日", strValue));
                        }
                        Day.SelectedItem.Value = dt.Day.ToString();
                        TXRQ.Text = Info.TXRQ;
                        BZ.Text = Info.BZ;

                    }
                }
            }
            catch (Exception)
            {
                Response.Write("<script>window.close();</script>");
            }
        }

        public void BindYear()
        {
            int year = DateTime.Now.Year;
            // Lists years from the current year down to 1900 inclusive, newest first. Item text
            // carries a 年 suffix, while the value is the bare number that dt.Year.ToString() is
            // matched against.
            for (int i = year; i > 1899; i--)
            {
                string strValue = i.ToString();
                Year.Items.Add(new Ext.Net.ListItem(strValue + "年", strValue));
            }
        }


        public void BindMonth()
        {
            // Values run from 1 to 12 without leading zeros, matching dt.Month.ToString() in
            // Page_Load.
            for (int i = 1; i < 13; i++)
            {
                string strValue = i.ToString();
                Month.Items.Add(new Ext.Net.ListItem(strValue + "月", strValue));
            }
        }

        [Ext.Net.DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void ChangeMonth()
        {
            // An empty year text shows an alert and leaves Day unchanged.
            if (Year.SelectedItem.Text == "")
            {
                Ext.Net.X.Msg.Alert("提示", "请选择一个年份").Show();
                return;

            }
            // New day items are appended to whatever Day already holds. Panel2.UpdateContent then
            // sends the redrawn panel back to the client.
            for (int i = 1; i < GetDays(int.Parse(Year.SelectedItem.Value), int.Parse(Month.SelectedItem.Value)) + 1; i++)
            {
                string strValue = i.ToString();
                Day.Items.Add(new Ext.Net.ListItem(strValue + "日", strValue));
            }
            Panel2.UpdateContent();
        }

        /// <summary>
        /// Returns the Gregorian month length. February has 29 days when the year is divisible by
        /// 400, or by 4 but not by 100: 2000 and 2024 give 29, and 1900 gives 28. Months 4, 6, 9
        /// and 11 give 30. Every other month number gives 31, including values outside 1 to 12.
        /// </summary>
        public static int GetDays(int year, int month)
        {
            int days = 0;
            if (month == 2)
            {
                if (year % 400 == 0 || year % 4 == 0 && year % 100 != 0)
                {
                    days = 29;
                }
                else
                {
                    days = 28;
                }
            }
            else
            {
                switch (month)
                {
                    case 4:
                    case 6:
                    case 9:
                    case 11:
                        days = 30;
                        break;
                    default:
                        days = 31;
                        break;
                }
            }
            return days;
        }

        public void BindSKH()
        {
            // The empty string argument is passed through unchanged to GetCustomerInfo; SKH feeds
            // the KH combo box.
            this.SKH.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetCustomerInfo("");
            this.SKH.DataBind();
        }

        public void BindSJNRLX()
        {
            // SJNRLX is filled from FLMethod.Get with the literal category "纪念日类型" and feeds the
            // JNRLX combo box.
            this.SJNRLX.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("纪念日类型", "", "");
            this.SJNRLX.DataBind();
        }

        public void BindSFZR()
        {
            this.SFZR.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.Get("", "");
            this.SFZR.DataBind();
        }


    }
}
