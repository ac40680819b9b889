/*
 * Runs a task page for the logged-in account, with one tab for the account's own tasks (Store1)
 * and one for tasks reached through transfer (Store3). Grid edit commands load a task into Window5
 * and store its customer id and row number in hidden fields. AddRW_Click later reads those fields,
 * the status radio and the progress editor to save the task, and may also write a transfer record.
 * A "zy" query value fills hidZYInfomation, which blocks a second transfer and sends saves through
 * Update_ZY. BindStore1 and BindStore3 share the search fields and the quick status filter held in
 * hifKSCX.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using System.Collections.Generic;
using WorkFlowDAL;
using WorkFlowDAL.Customer_KHRWJHClass;
using WorkFlowDAL.Customer_KHRWJH_KH_ZYClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.MenuClass;
using COADAL.Common;
using System.Web.Services.Protocols;

namespace WorkFlow.CRMManger
{
    public partial class RW : System.Web.UI.Page
    {
        /// <summary>
        /// hidAccount is set on every request, including Ajax direct events, because every handler
        /// below reads the current account from it. The binding inside the check runs only on the
        /// first full-page load, not on direct events or postbacks.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            //获取登录人帐号
            hidAccount.Value = User.Identity.Name;
            if (!X.IsAjaxRequest && !IsPostBack)
            {
                //绑定登录人的任务
                BindStore1();
                // The summary is raw HTML built from four GetCount calls, one per status value:
                // 未处理, 跟进中, 转移 and 完成. The same markup is rebuilt after saves in AddRW_Click, so a
                // change here must be repeated in both of those places.
                lblCount.Html = "<table><tr><td><img  src='../images/color6.png'/>" + "</td><td>未处理：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "未处理").ToString() +
                    "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color4.png'/>" + "</td><td>跟进中：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "跟进中").ToString() +
                    "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color18.png'/>" + "</td><td>已转移：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "转移").ToString() +
                    "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color12.png'/>" + "</td><td>已完成：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "完成").ToString() +
                    "</td></tr></table>";
                try
                {
                    // When the URL has no "type" key, QueryString returns null and ToString
                    // throws, so the catch below opens the own-tasks tab instead.
                    if (Request.QueryString["type"].ToString() == "zy")//如果是转移过来的
                    {
                        //赋值转移信息
                        hidZYInfomation.Value = "zy";
                        //隐藏转移选项
                        Statues.Items[1].Hidden = true;                       

                        // A non-empty hidZYInfomation is what AddRW_Click checks to refuse a
                        // second transfer and to use Update_ZY.
                        TabPanel1.ActiveTabIndex = 1;
                    }
                    else
                    {
                        // Items[1] is the transfer radio: it is hidden for transferred tasks and
                        // shown again for the account's own tasks.
                        Statues.Items[1].Show();                      
                        TabPanel1.ActiveTabIndex = 0;
                    }
                }
                catch (Exception)
                {
                    TabPanel1.ActiveTabIndex = 0;
                }


            }
        }

        /// <summary>
        /// Fills the transfer-target combo (ComboBox1) from GetNotMe with the current account and
        /// three empty filter arguments. JZZTMethod calls it before showing the transfer panel.
        /// </summary>
        public void BindStore2()
        {
            //获取负责人列表
            Store2.DataSource = UserInfoMethod.GetNotMe(hidAccount.Value.ToString(), "", "", "");
            Store2.DataBind();
        }

        /// <summary>
        /// 更改客户任务状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void AddRW_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // If no status radio is checked, Statuse stays empty and that empty value is passed to
            // the update call unchanged.
            string Statuse = "";
            //赋值任务状态
            if (Statues.Items[0].Checked == true)//跟进中
                Statuse = "跟进中";
            else if (Statues.Items[1].Checked == true)//转移
                Statuse = "转移";
            else if (Statues.Items[2].Checked == true)//完成
                Statuse = "完成";

            // The check runs before any database call, so a page opened with type=zy never writes
            // a transfer row.
            if (Statuse == "转移" && hidZYInfomation.Value.ToString() != "")
            {
                Ext.Net.X.Msg.Alert("提示", "对不起,该项任务已经被转移过一次！所以不允许再转移！").Show();
                return;
            }

            //如果是转移过来的客户，只能修改进度。不允许修改状态
            if (hidZYInfomation.Value.ToString() != "")
            {
                // A result greater than zero counts as success. In this branch only Store3 is
                // rebound, and the summary label is not refreshed.
                if (Customer_KHRWJH_KHMethod.Update_ZY(hidKHId.Value.ToString(), hidRows.Value.ToString(), CommonMather.SafetyStr(JD.Text.Trim()), Statuse) > 0)
                {
                    Window5.Hidden = true;
                    BindStore3();
                    Ext.Net.X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
            else
            {
                if (Statuse == "转移")
                {
                    // Any exception while reading the combo selection leaves ZYCharge empty, and
                    // that empty value then goes into the transfer record.
                    string ZYCharge = "";
                    try
                    {
                        ZYCharge = ComboBox1.SelectedItem.Value;
                    }
                    catch (Exception)
                    {
                        ZYCharge = "";
                    }

                    // The task row is updated to 转移 first. Only when that update succeeds is the
                    // transfer record written, so a failed update leaves the transfer table
                    // untouched.
                    if (Customer_KHRWJH_KHMethod.Update(hidKHId.Value.ToString(), hidRows.Value.ToString(), CommonMather.SafetyStr(JD.Text.Trim()), Statuse) > 0)
                    {
                        //如果操作成功，那么要转移状态表中写数据
                        List<Customer_KHRWJH_KHEntity> Model = Customer_KHRWJH_KHMethod.GetZYInfo(hidKHId.Value.ToString(), hidRows.Value.ToString());//客户 任务实体
                        // GetZYInfo rereads the task that was just updated. If it returns no rows,
                        // no transfer record is added and no message is shown.
                        foreach (var item in Model)
                        {
                            // The new transfer record starts as 未处理. It copies the task's
                            // customer, row number and progress, and adds the chosen target and
                            // the current account.
                            if (Customer_KHRWJH_KH_ZYMethod.Add(item.KH, "未处理", item.Rows, item.JD, ZYCharge, hidAccount.Text.ToString()) > 0)
                            {
                                Window5.Hidden = true;
                                BindStore1();
                                lblCount.Html = "<table><tr><td><img  src='../images/color6.png'/>" + "</td><td>未处理：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "未处理").ToString() +
                                "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color4.png'/>" + "</td><td>跟进中：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "跟进中").ToString() +
                                "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color18.png'/>" + "</td><td>已转移：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "转移").ToString() +
                                "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color12.png'/>" + "</td><td>已完成：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "完成").ToString() +
                                "</td></tr></table>";
                                X.Msg.Alert("提示", "保存成功！").Show();
                            }
                            else
                            {
                                X.Msg.Alert("提示", "保存失败！").Show();
                            }
                            // The break limits the loop to the first returned entity, so one save
                            // adds at most one transfer record.
                            break;
                        }

                    }
                }
                else
                {
                    // For 跟进中, 完成 or an empty status on the account's own tasks, only the task row
                    // is updated. The own-tasks grid and the counts are then refreshed.
                    if (Customer_KHRWJH_KHMethod.Update(hidKHId.Value.ToString(), hidRows.Value.ToString(), CommonMather.SafetyStr(JD.Text.Trim()), Statuse) > 0)
                    {
                        Window5.Hidden = true;
                        BindStore1();
                        lblCount.Html = "<table><tr><td><img  src='../images/color6.png'/>" + "</td><td>未处理：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "未处理").ToString() +
                        "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color4.png'/>" + "</td><td>跟进中：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "跟进中").ToString() +
                        "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color18.png'/>" + "</td><td>已转移：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "转移").ToString() +
                        "&nbsp;&nbsp;&nbsp;&nbsp;" + "&nbsp;</td><td><img  src='../images/color12.png'/>" + "</td><td>已完成：" + Customer_KHRWJH_KHMethod.GetCount(hidAccount.Value.ToString(), "完成").ToString() +
                        "</td></tr></table>";
                        X.Msg.Alert("提示", "保存成功！").Show();
                    }
                    else
                    {
                        Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                    }
                }
            }
        }

        /// <summary>
        /// 切换标签页时，绑定对应的任务列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ChageTab_Click(object sender, Ext.Net.DirectEventArgs e)
        {

            // Tab 0 holds the account's own tasks and tab 1 the transferred tasks. Any other index
            // binds nothing.
            if (TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            else if (TabPanel1.ActiveTabIndex == 1)
            {
                BindStore3();
            }

        }

        protected void Search_Change(object sender, Ext.Net.DirectEventArgs e)
        {
            // Shows only the input that matches the chosen search field. Hidden inputs keep their
            // values, and BindStore1 and BindStore3 pass every filter on each query, so a hidden
            // input that still has a value keeps filtering the results.
            switch (ComboBox2.SelectedItem.Value.ToString())
            {
                case "主题":
                    ZT.Show();
                    BH.Hidden = true;
                    FZR.Hidden = true;
                    CJSJInfo.Hidden = true;
                    break;
                case "编号":
                    ZT.Hidden = true;
                    BH.Show();
                    FZR.Hidden = true;
                    CJSJInfo.Hidden = true;
                    break;
                case "负责人":
                    // The owner list for searching is loaded only when this option is picked, not
                    // on the first page load.
                    BindSFZR();//查询客户时，选择负责人，查询出负责人列表
                    ZT.Hidden = true;
                    BH.Hidden = true;
                    FZR.Show();
                    CJSJInfo.Hidden = true;
                    break;
                case "创建时间":
                    ZT.Hidden = true;
                    BH.Hidden = true;
                    FZR.Hidden = true;
                    CJSJInfo.Show();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 查询选择负责人
        /// </summary>
        public void BindSFZR()
        {
            // Loads the user list for the owner filter combo, passing two empty filter arguments.
            SFZR.DataSource = UserInfoMethod.Get("", "");
            SFZR.DataBind();
        }

        /// <summary>
        /// 查询方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SearchInfo_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // Reruns the query for the active tab with the current filter values and the current
            // quick-status filter.
            if (TabPanel1.ActiveTabIndex == 0)
                BindStore1();
            else if (TabPanel1.ActiveTabIndex == 1)
                BindStore3();
        }

        /// <summary>
        /// 关闭修改任务率窗口
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            // Always rebinds the own-tasks grid, even when the transferred-tasks tab is active.
            BindStore1();
        }

        /// <summary>
        /// 具体的转移状态是哪个方法
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在操作中，请稍后...</span>", Timeout = 60000)]
        public void JZZTMethod()
        {

            // Selecting the first entry by default means ZYCharge has a value unless the user
            // clears the combo.
            if (Statues.Items[1].Checked == true)
            {
                BindStore2();
                ComboBox1.SelectedIndex = 0;
                ZY.Show();
            }
            else
            {
                // Any status other than transfer hides the target-user panel.
                ZY.Hidden = true;
            }
        }

        /// <summary>
        /// 状态查询
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void KSCXMethod()
        {
            // The chosen status is stored in hifKSCX, so later searches, tab switches and grid
            // refreshes keep filtering by it. If no radio is checked, nothing changes and nothing
            // is rebound.
            if (KSCX.Items[0].Checked == true)
            {
                hifKSCX.Text = "未处理";
                if (TabPanel1.ActiveTabIndex == 0)
                    BindStore1();
                else if (TabPanel1.ActiveTabIndex == 1)
                    BindStore3();
            }
            else if (KSCX.Items[1].Checked == true)
            {
                hifKSCX.Text = "跟进中";
                if (TabPanel1.ActiveTabIndex == 0)
                    BindStore1();
                else if (TabPanel1.ActiveTabIndex == 1)
                    BindStore3();
            }
            else if (KSCX.Items[2].Checked == true)
            {
                hifKSCX.Text = "转移";
                if (TabPanel1.ActiveTabIndex == 0)
                    BindStore1();
                else if (TabPanel1.ActiveTabIndex == 1)
                    BindStore3();
            }
            else if (KSCX.Items[3].Checked == true)
            {
                hifKSCX.Text = "完成";
                if (TabPanel1.ActiveTabIndex == 0)
                    BindStore1();
                else if (TabPanel1.ActiveTabIndex == 1)
                    BindStore3();
            }
        }

        /// <summary>
        /// 绑定任务列表
        /// </summary>
        public void BindStore1()
        {
            // If reading the owner combo's selection throws, the owner filter falls back to empty.
            string FZR = "";
            try
            {
                FZR = this.FZR.SelectedItem.Value;
            }
            catch (Exception)
            {
                FZR = "";
            }


            string KSCX = "";//快速查询
            try
            {
                // An empty hidden value defaults to 未处理, so the first load lists unprocessed
                // tasks.
                KSCX = hifKSCX.Text.Trim() == "" ? "未处理" : hifKSCX.Text.Trim();
            }
            catch (Exception)
            {
                KSCX = "未处理";
            }
            // Passes the account, subject, number, owner, date range and quick status to
            // GetListZRW. The text inputs go through CommonMather.SafetyStr first.
            Store1.DataSource = Customer_KHRWJHMethod.GetListZRW(hidAccount.Text.ToString(), CommonMather.SafetyStr(ZT.Text), CommonMather.SafetyStr(BH.Text), FZR, CommonMather.SafetyStr(CJSJInfoStart.Text), CommonMather.SafetyStr(CJSJInfoEnd.Text), KSCX);//自由任务客户
            Store1.DataBind();
        }

        //绑定转移任务列表
        public void BindStore3()
        {
            // Uses the same owner fallback as BindStore1.
            string FZR = "";
            try
            {
                FZR = this.FZR.SelectedItem.Value;
            }
            catch (Exception)
            {
                FZR = "";
            }


            string KSCX = "";//快速查询
            try
            {
                // Uses the same 未处理 default as BindStore1, so both tabs share one quick-status
                // filter.
                KSCX = hifKSCX.Text.Trim() == "" ? "未处理" : hifKSCX.Text.Trim();
            }
            catch (Exception)
            {
                KSCX = "未处理";
            }
            // Takes the same arguments as BindStore1, but queries GetListZRW_ZY and fills Store3.
            Store3.DataSource = Customer_KHRWJHMethod.GetListZRW_ZY(hidAccount.Text.ToString(), CommonMather.SafetyStr(ZT.Text), CommonMather.SafetyStr(BH.Text), FZR, CommonMather.SafetyStr(CJSJInfoStart.Text), CommonMather.SafetyStr(CJSJInfoEnd.Text), KSCX);//转移任务客户
            Store3.DataBind();
        }

        /// <summary>
        /// 刷新任务列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Store1_RefreshData(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            // Reloads Store1 with the current filters when the grid asks for fresh data.
            BindStore1();
        }

        protected void Store3_RefreshData(object sender, Ext.Net.StoreRefreshDataEventArgs e)
        {
            // Reloads Store3 with the current filters when the transferred-tasks grid asks for
            // fresh data.
            BindStore3();
        }

        /// <summary>
        /// GridPanel里面的编辑按钮方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Command(object sender, Ext.Net.DirectEventArgs e)
        {
            //赋窗口值
            List<Customer_KHRWJH_KHEntity> Model = Customer_KHRWJH_KHMethod.GetRW(e.ExtraParams["KHId"].ToString(), e.ExtraParams["Rows"].ToString());
            // Each returned entity overwrites the progress text and checks its status radio, so
            // with several rows the last one wins. An unrecognised status leaves the radio
            // selection as it was.
            foreach (var item in Model)
            {
                JD.Text = item.JD;
                if (item.Statues == "跟进中")
                {
                    Statues.Items[0].Checked = true;
                }
                else if (item.Statues == "转移")
                {
                    Statues.Items[1].Checked = true;
                }
                else if (item.Statues == "完成")
                {
                    Statues.Items[2].Checked = true;
                }

            }
            //记录编号
            hidRows.Value = e.ExtraParams["Rows"].ToString();
            //客户编号
            hidKHId.Value = e.ExtraParams["KHId"].ToString();
            //赋主题标题
            Window5.Title += "任务：[" + e.ExtraParams["Rows"].ToString() + "]" + HttpUtility.HtmlEncode(e.ExtraParams["KH"].ToString());//标题
            //赋主题
            hlZT.Html = HttpUtility.HtmlEncode(e.ExtraParams["ZT"].ToString());
            //赋内容
            hlNR.Html = e.ExtraParams["NR"].ToString();

            // The hidden fields set above are what AddRW_Click uses to find the task when it
            // saves.
            Window5.Show();
        }

        /// <summary>
        /// 转移任务修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Command1(object sender, Ext.Net.DirectEventArgs e)
        {
            //赋窗口值
            List<Customer_KHRWJH_KHEntity> Model = Customer_KHRWJH_KHMethod.GetRW_ZY(e.ExtraParams["KHId"].ToString(), e.ExtraParams["Rows"].ToString());
            // Works like Command, but loads the task through GetRW_ZY for the transferred-tasks
            // grid. On a type=zy page, AddRW_Click then saves it through Update_ZY.
            foreach (var item in Model)
            {
                JD.Text = item.JD;
                if (item.Statues == "跟进中")
                {
                    Statues.Items[0].Checked = true;
                }
                else if (item.Statues == "转移")
                {
                    Statues.Items[1].Checked = true;
                }
                else if (item.Statues == "完成")
                {
                    Statues.Items[2].Checked = true;
                }

            }
            //记录编号
            hidRows.Value = e.ExtraParams["Rows"].ToString();
            //客户编号
            hidKHId.Value = e.ExtraParams["KHId"].ToString();
            //赋主题标题
            Window5.Title += "任务：[" + e.ExtraParams["Rows"].ToString() + "]" + HttpUtility.HtmlEncode(e.ExtraParams["KH"].ToString());//标题
            //赋主题
            hlZT.Html = HttpUtility.HtmlEncode(e.ExtraParams["ZT"].ToString());
            //赋内容
            hlNR.Html = e.ExtraParams["NR"].ToString();

            // The dialog opens with the transferred task's data and ids in place.
            Window5.Show();
        }
    }
}
