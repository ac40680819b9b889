/*
 * Builds a desktop-style home page and keeps its reminder counters up to date. On the first
 * non-Ajax request, Page_Load reads the login name into AccountInfo. It then creates one shortcut
 * and one launcher module for each menu row and points each desktop window at its sub-page, with
 * the account in the query string. Later direct events either re-point and show a window or bind a
 * store from the data layer. RefreshTime recomputes the five counters. Every handler depends on
 * AccountInfo, which lives in ViewState, being set on that first load.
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
using WorkFlowDAL;
using WorkFlowDAL.MenuClass;
using WorkFlowDAL.User_WorkFlow_View_LogClass;
using WorkFlowDAL.Customer_KHRWJHClass;
using WorkFlowDAL.Common;
using WorkFlowDAL.CustomerJNRClass;

namespace WorkFlow
{
    public partial class Main : System.Web.UI.Page
    {
        /// <summary>
        /// Kept in ViewState so later direct events still have the account; the getter returns ""
        /// when it is unset.
        /// </summary>
        public string AccountInfo { get { return (string)ViewState["AccountInfo"] ?? ""; } set { ViewState["AccountInfo"] = value; } }
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!X.IsAjaxRequest && !IsPostBack)
            {
                try
                {
                    // If reading the identity throws, the user is sent to the login page;
                    // Response.Redirect ends the response, so the menu building below does not
                    // run.
                    AccountInfo = User.Identity.Name;
                }
                catch (Exception ex)
                {
                    Response.Redirect("Login.aspx");
                }

                List<MenuEntity> menu = MenuMethod.Get();
                foreach (MenuEntity _menu in menu)
                {
                    DesktopShortcut ds = new DesktopShortcut();
                    // The menu name is wrapped in rounded-box markup with white text; this HTML is
                    // the shortcut's label.
                    ds.Text = "<div class='raised'><b class='b1'></b><b class='b2'></b><b class='b3'></b><b class='b4'></b><div class='boxcontent'><span style='color:white'>"+_menu.MenuName+"</span></div><b class='b4b'></b><b class='b3b'></b><b class='b2b'></b><b class='b1b'></b>";
                    // The shortcut and the module share the menu Id as ModuleID, which links a
                    // shortcut click to the module's WindowId.
                    ds.ModuleID = _menu.Id.ToString();
                    ds.IconCls = _menu.IconInfo;
                    MyDesktop.Shortcuts.Add(ds);

                    DesktopModule dm = new DesktopModule();
                    dm.ModuleID = _menu.Id.ToString();
                    dm.WindowID = _menu.WindowId;
                    dm.Launcher.Text = _menu.MenuName;
                    dm.Launcher.ID = _menu.Id.ToString();
                    dm.Launcher.Icon = Icon.Add;
                    MyDesktop.Modules.Add(dm);

                }

                // These URLs are set only on the first load; Look_Click, LookKHRW_Click and
                // LookKHRWZY_Click set the same URLs again before showing their windows.
                this.Window5.AutoLoad.Url = "~/SystemPage/SystemOperation.aspx?Account=" + AccountInfo;
                this.Window1.AutoLoad.Url = "~/FlowPage/Index.aspx?Account=" + AccountInfo;
                this.Window4.AutoLoad.Url = "~/FlowPage/WorkFlow_SPPage/WorkFlow_SPList.aspx?Account=" + AccountInfo;
                this.Window3.AutoLoad.Url = "~/FlowPage/MyWorkFlowPage/MyWorkFlowList.aspx?Account=" + AccountInfo;
                this.Window6.AutoLoad.Url = "~/CRMManger/TheCustomer.aspx?Account=" + AccountInfo;
                this.Window7.AutoLoad.Url = "~/CRMManger/RW.aspx?Account=" + AccountInfo;
                // Window8 reuses Window7's page, with type=zy added to the query.
                this.Window8.AutoLoad.Url = "~/CRMManger/RW.aspx?Account=" + AccountInfo + "&type=zy";
                this.Window10.AutoLoad.Url = "~/XSManagement/Index.aspx?Account=" + AccountInfo;
                this.Window11.AutoLoad.Url = "~/CPManager/Index.aspx?Account=" + AccountInfo;
                this.Window12.AutoLoad.Url = "~/GYSManager/Index.aspx?Account=" + AccountInfo;

            }
        }

        protected void Logout_Click(object sender, DirectEventArgs e)
        {
            FormsAuthentication.SignOut();
            Response.Redirect("Login.aspx");
        }

        protected void Look_Click(object sender, DirectEventArgs e)
        {
            this.Window4.AutoLoad.Url = "~/FlowPage/WorkFlow_SPPage/WorkFlow_SPList.aspx?Account=" + AccountInfo;
            this.Window4.Show();
        }

        protected void LookKHRW_Click(object sender, DirectEventArgs e)
        {
            this.Window7.AutoLoad.Url = "~/CRMManger/RW.aspx?Account=" + AccountInfo;
            this.Window7.Show();
        }

        protected void LookKHRWZY_Click(object sender, DirectEventArgs e)
        {
            this.Window8.AutoLoad.Url = "~/CRMManger/RW.aspx?Account=" + AccountInfo +"&type=zy";
            this.Window8.Show();
        }
        protected void LookGT_Click(object sender, DirectEventArgs e)
        {
            // Store1 is bound before UpdateGT runs, so the grid shows the data as read before that
            // call.
            this.Store1.DataSource = User_WorkFlow_View_LogMethod.GetGTCountInfo(AccountInfo);
            this.Store1.DataBind();
            this.DesktopWindow1.Show();
            User_WorkFlow_View_LogMethod.UpdateGT(AccountInfo);
        }

        protected void LookKHJNR_Click(object sender, DirectEventArgs e)
        {
            // The "yyyy-MM-dd" pattern gives a zero-padded date string, which is passed with the
            // account to look up today's entries.
            this.Store2.DataSource = CustomerJNRMethod.GetJNRTX(DateTime.Now.ToString("yyyy-MM-dd"), AccountInfo);
            this.Store2.DataBind();
            this.Window9.Show();
        }

        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // Blank text after SafetyStr shows an alert and returns before anything is saved.
            if (COADAL.Common.CommonMather.SafetyStr(txtInfo.Text) == "")
            {
                X.Msg.Alert("提示", "留言不能为空！").Show();
                return;
            }

            // A result above zero counts as success; the text box is cleared only then, so a
            // failed message can be sent again.
            if (LY.Add(txtInfo.Text) > 0)
            {
                txtInfo.Text = "";
                X.Msg.Alert("提示", "留言成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "留言失败！").Show();
            }
        }

        /// <summary>
        /// Updates each of the five reminders the same way: a non-zero count shows tishi.gif and
        /// the number, and zero shows htishi.gif and ":0".
        /// </summary>
        protected void RefreshTime(object sender, DirectEventArgs e)
        {
            //待办流程
            List<User_WorkFlow_View_LogEntity> loginfo1 = User_WorkFlow_View_LogMethod.Check_SP(AccountInfo, "");
            if (loginfo1.Count > 0)
            {
                Image1.ImageUrl = "~/FlowPage/images/tishi.gif";
                LinkButton1.Text = "待办流程:" + loginfo1.Count.ToString();
            }
            else
            {
                Image1.ImageUrl = "~/FlowPage/images/htishi.gif";
                LinkButton1.Text = "待办流程:0";
            }

            //沟通信息
            if (User_WorkFlow_View_LogMethod.GetGTCount(AccountInfo) != "0")
            {
                Image2.ImageUrl = "~/FlowPage/images/tishi.gif";
                LinkButton2.Text = "沟通信息:" + User_WorkFlow_View_LogMethod.GetGTCount(AccountInfo);
            }
            else
            {
                Image2.ImageUrl = "~/FlowPage/images/htishi.gif";
                LinkButton2.Text = "沟通信息:0";
            }

            //客户任务
            if (Customer_KHRWJH_KHMethod.GetCount(AccountInfo, "未处理") != "0")
            {
                Image3.ImageUrl = "~/FlowPage/images/tishi.gif";
                LinkButton3.Text = "客户任务:" + Customer_KHRWJH_KHMethod.GetCount(AccountInfo, "未处理");
            }
            else
            {
                Image3.ImageUrl = "~/FlowPage/images/htishi.gif";
                LinkButton3.Text = "客户任务:0";
            }

            //客户转移任务
            if (Customer_KHRWJH_KHMethod.GetCountZY(AccountInfo, "未处理") != "0")
            {
                Image4.ImageUrl = "~/FlowPage/images/tishi.gif";
                LinkButton4.Text = "转移客户任务:" + Customer_KHRWJH_KHMethod.GetCountZY(AccountInfo, "未处理");
            }
            else
            {
                Image4.ImageUrl = "~/FlowPage/images/htishi.gif";
                LinkButton4.Text = "转移客户任务:0";
            }

            //客户纪念日
            List<CustomerJNREntity> JNRInfo = CustomerJNRMethod.GetJNRTX(DateTime.Now.ToString("yyyy-MM-dd"), AccountInfo);
            // Converting Count to a string and comparing it with "0" amounts to testing Count !=
            // 0.
            if (JNRInfo.Count.ToString() != "0")
            {
                Image5.ImageUrl = "~/FlowPage/images/tishi.gif";
                LinkButton5.Text = "客户纪念日:"+ JNRInfo.Count;
            }
            else
            {
                Image5.ImageUrl = "~/FlowPage/images/htishi.gif";
                LinkButton5.Text = "客户纪念日:0";
            }
            
        }

    }
}
