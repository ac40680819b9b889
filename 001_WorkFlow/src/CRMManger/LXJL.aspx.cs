/*
 * Serves a page that lists contact records in two tabs, filled by LXJLMethod.GetList and
 * LXJLMethod.GetGX, and lets the user filter, add, edit, delete, share, unshare and bulk-import
 * them from an Excel sheet. Page_Load writes the signed-in account into hidAccount on every
 * request, and the data calls read the account back from that hidden field. Search_Change decides
 * which filter control is visible, while BindStore1 and BindStore2 read all the filters plus the
 * hidWeek, hidMonth and hidDay fields to build the query. Sharing takes two steps: GX_Click checks
 * the grid selection and opens the user picker in Window1, then SaveGX_Click pairs each selected
 * record with each selected user.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using WorkFlowDAL.CustomerClass;
using WorkFlowDAL;
using Ext.Net;
using System.Text;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.PostionClass;
using WorkFlowDAL.DepartmentClass;
using System.IO;
using COADAL.Common;
using System.Web.Services.Protocols;
using System.Threading;
using Convert = System.Convert;
using System.Data.SqlClient;
using System.Web.Services;
using System.Web.Script.Serialization;
using FredCK.FCKeditorV2;
using System.Media;
using WorkFlowDAL.Customer_LXJLClass;
using WorkFlowDAL.FLClass;
using System.Net.Mail;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.Customer_GXClass;

namespace WorkFlow.CRMManger
{
    public partial class LXJL : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The account is stored before anything else because BindStore4 on the next line, and
            // the later queries, read it back from hidAccount rather than from User.Identity.
            hidAccount.Value = User.Identity.Name;
            // Store4 is rebound on every request, Ajax DirectEvents included, while Store1 below
            // is bound only on the first full load.
            BindStore4();
            // Ajax DirectEvents and full postbacks both skip this block, so Store1 is filled here
            // only once; later refreshes come through the handlers further down.
            if (!ExtNet.IsAjaxRequest)
            {
                if (!IsPostBack)
                {
                    BindStore1();
                }
            }
        }

        //加载创建人数据源
        public void BindSCreateUser()
        {
            // Bound only when the 创建人 item is chosen in Search_Change, with four empty arguments.
            this.SCreateUser.DataSource = UserInfoMethod.GetEmployeeToUser("", "", "", "");
            this.SCreateUser.DataBind();
        }

        //加载一个客户数据源
        public void BindStore4()
        {
            // The customer list is scoped by the account in hidAccount, so this must run after
            // Page_Load has set that field.
            this.Store4.DataSource = CustomerMethod.GetCustomerInfo(hidAccount.Value.ToString());
            this.Store4.DataBind();
        }

        //加载一个联系人数据源
        public void BindSLXR()
        {
            // Bound on demand from Search_Change; the first argument is left empty and the current
            // account is passed second.
            this.SLXR.DataSource = Customer_LXRMethod.GetLXR("", hidAccount.Value.ToString());
            this.SLXR.DataBind();
        }

        //加载联系类型数据源
        public void BindSLXLX()
        {
            // FLMethod.Get is keyed by the category string; BindSKHZT and the import in
            // btDR1_Click use other category strings with the same lookup class.
            this.SLXLX.DataSource = FLMethod.Get("联系类型", "", "");
            this.SLXLX.DataBind();
        }

        //加载一个客户状态
        public void BindSKHZT()
        {
            this.SKHZT.DataSource = FLMethod.Get("客户状态", "", "");
            this.SKHZT.DataBind();
        }

        //查询条件改变事件
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            // Each case shows exactly one of the nine filter controls and hides the other eight,
            // and cases whose control needs a list bind its store here on demand. Hiding a control
            // does not reset its value, and BindStore1 and BindStore2 read every filter whether
            // shown or hidden. A value matching no case leaves the layout as it was.
            switch (this.ComboBox1.SelectedItem.Value.ToString())
            {
                case "主题":
                    this.ZT.Show();
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "客户":
                    BindStore4();
                    this.ZT.Hidden = true;
                    this.KH.Show();
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "联系人":
                    BindSLXR();
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Show();
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "联系类型":
                    BindSLXLX();
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Show();
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "联系时间":
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Show();
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "负责人":
                    // Unlike the other cases, Store5 for FZR is bound inline rather than through a
                    // Bind method.
                    this.Store5.DataSource = UserInfoMethod.Get("", "");
                    this.Store5.DataBind();
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Show();
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "创建人":
                    BindSCreateUser();
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Show();
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Hidden = true;
                    break;
                case "下次回访日期":
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Show();
                    this.KHZT.Hidden = true;
                    break;
                case "客户状态":
                    BindSKHZT();
                    this.ZT.Hidden = true;
                    this.KH.Hidden = true;
                    this.LXR.Hidden = true;
                    this.LXLX.Hidden = true;
                    this.PLXSJ.Hidden = true;
                    this.FZR.Hidden = true;
                    this.CreateUser.Hidden = true;
                    this.PXCHFRQ.Hidden = true;
                    this.KHZT.Show();
                    break;
            }
        }

        /// <summary>
        /// Reloading Store3 re-runs BindStore3 with whatever the picker filters currently hold.
        /// </summary>
        protected void Store3_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore3();
        }

        //查询
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void XMSearch()
        {
            // XMSearch, BMSearch and ZWSearch each rebind Store3 using all three picker filters
            // together, so whichever one fires, the result reflects the combined values.
            BindStore3();
        }

        //查询
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void BMSearch()
        {
            BindStore3();
        }

        //查询
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void ZWSearch()
        {
            BindStore3();
        }

        //加载部门和职位数据源
        public void BindView()
        {
            // Both lookups take two empty arguments and fill the combos whose selections
            // BindStore3 reads from cbBMSearch and cbZWSearch.
            this.SBMSearch.DataSource = DepartmentMethod.Get("", "");
            this.SBMSearch.DataBind();
            this.SZWSearch.DataSource = WorkFlowDAL.PostionClass.PostionMethod.Get("", "");
            this.SZWSearch.DataBind();
        }

        //加载除自己以外的人员数据源
        public void BindStore3()
        {
            // hidAccount goes first; the three picker filters follow, with a null combo value
            // turned into an empty string and the name text trimmed and passed through SafetyStr.
            this.Store3.DataSource = UserInfoMethod.GetNotMe(hidAccount.Value.ToString(), CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), this.cbBMSearch.SelectedItem.Value == null ? "" : this.cbBMSearch.SelectedItem.Value, this.cbZWSearch.SelectedItem.Value == null ? "" : this.cbZWSearch.SelectedItem.Value);
            this.Store3.DataBind();
        }

        //共享
        protected void GX_Click(object sender, DirectEventArgs e)
        {
            // Only the selection count is checked here; the rows stay selected in GridPanel1 while
            // Window1 is open, and SaveGX_Click reads them again from the grid.
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请选择共享的联系记录！").Show();
                return;
            }
            // The department and position lists load before Store3, so the picker opens with its
            // filter combos filled; BindStore3 then runs with whatever values those controls hold.
            BindView();
            BindStore3();
            Window1.Show();
        }

        //取消共享
        protected void QXGX_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请选择取消共享的联系记录！").Show();
                return;
            }
            // x is a net tally: plus one for each row Delete reports as removed, minus one for
            // each it does not. Example: three rows with two removed and one not give x = 1 and
            // the success message; one removed and one not give x = 0 and the failure message.
            int x = 0;
            foreach (SelectedRow r in sm.SelectedRows)
            {
                // Delete receives the current account along with the record id, and the failure
                // message below ties a zero result to the account not being the one that set up
                // the share.
                if (Customer_GXMethod.Delete(r.RecordID, hidAccount.Value.ToString()) > 0)
                {
                    x++;
                }
                else
                {
                    x--;
                }
            }
            if (x > 0)
            {
                BindStore1();
                ExtNet.Msg.Alert("提示", "取消共享成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "只有设置共享的人员才能取消共享！").Show();
            }
        }

        //保存共享
        protected void SaveGX_Click(object sender, DirectEventArgs e)
        {
            int x = 0;
            // sm holds the records chosen in GridPanel1 before Window1 opened, and sm2 the users
            // ticked in GridPanel2 inside the window; only sm2 is checked for an empty selection
            // here.
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            RowSelectionModel sm2 = GridPanel2.SelectionModel.Primary as RowSelectionModel;
            if (sm2.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请选择共享人员！").Show();
                return;
            }
            // Every selected record is paired with every selected user, so two records and three
            // users give six candidate pairs.
            foreach (SelectedRow r in sm.SelectedRows)
            {
                foreach (SelectedRow r2 in sm2.SelectedRows)
                {
                    //检查是否有这个共享的人员
                    if (!Customer_GXMethod.CheckAdd(r.RecordID, r2.RecordID))
                    {
                        // Pairs that CheckAdd already reports are skipped without changing x, so
                        // when every pair already exists x stays 0 and the 保存失败 message shows. The
                        // fourth argument tags the share with the 联系记录 string.
                        if (Customer_GXMethod.Add(r.RecordID, r2.RecordID, hidAccount.Value.ToString(), "联系记录") > 0)
                        {
                            x++;
                        }
                        else
                        {
                            x--;
                        }
                    }
                }
            }
            // Success needs more successful adds than failed ones; Store1 is then reloaded and
            // Window1 hidden, while on failure the window stays open.
            if (x > 0)
            {
                BindStore1();
                Window1.Hidden = true;
                ExtNet.Msg.Alert("提示", "保存成功！").Show();
            }
            else
            {
                ExtNet.Msg.Alert("提示", "保存失败！").Show();
            }
        }

        //导入数据关闭
        protected void btClose1_Click(object sender, DirectEventArgs e)
        {
            // Hides the import window without clearing FileUploadField1; btDR1_Click resets it
            // only after a successful import.
            Window2.Hidden = true;
        }

        //下载模版
        protected void XZ_Click(object sender, DirectEventArgs e)
        {
            try
            {
                //模板地址
                System.IO.FileInfo file = new System.IO.FileInfo(Server.MapPath(@"~/CRMManger/DRMBFile/Notes.xls"));

                // Output and headers are cleared and buffering is turned off so that the file
                // alone forms the response. The name is UTF-8 URL-encoded so non-ASCII names
                // survive in Content-Disposition, and Content-Length comes from FileInfo, which
                // throws when the template is missing, landing in the catch below.
                Response.Clear();
                Response.ClearHeaders();
                Response.Buffer = false;
                Response.ContentType = "application/octet-stream";

                Response.AppendHeader("Content-Disposition", "attachment;filename=" + System.Web.HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
                Response.AppendHeader("Content-Length", file.Length.ToString());
                Response.WriteFile(file.FullName);
                Response.Flush();
                // Response.End stops page processing once the file is flushed, so no page markup
                // follows the file bytes.
                Response.End();
            }
            catch (Exception ex)
            {
                ExtNet.Msg.Alert("提示", "无模板可供下载！").Show();
            }
        }

        //用客户联系记录的方式导入(直接导入)
        protected void btDR1_Click(object sender, DirectEventArgs e)
        {
            // The extension test runs before HasFile and is case-sensitive, so names ending in
            // .XLS or .xlsx are rejected.
            if (!FileUploadField1.FileName.EndsWith(".xls"))
            {
                ExtNet.Msg.Alert("提示", "只能导入Excel格式的文件，格式后缀为.xls！").Show();
                return;
            }
            if (this.FileUploadField1.HasFile)
            {
                int x = 0;
                // The upload is read into a byte array once and wrapped in a new MemoryStream for
                // each reader, so the data check and the parse each start at position zero.
                byte[] fileBytes = this.FileUploadField1.FileBytes;
                if (ExcelRender.HasData(new MemoryStream(fileBytes)))
                {
                    // Each row is read by fixed column index. Columns 0, 1, 3, 5, 6 and 7 are
                    // turned into ids or an account, while 2, 4, 8, 9 and 10 go in as text through
                    // SafetyStr. The sheet therefore needs at least eleven columns in this order.
                    System.Data.DataTable Dt = ExcelRender.RenderFromExcel(new MemoryStream(fileBytes), 0, 0);
                    //客户联系记录的添加
                    foreach (DataRow r in Dt.Rows)
                    {
                        //客户编号
                        string khbh = CustomerMethod.GetId(r[0].ToString());
                        //联系人编号
                        string lxrbh = Customer_LXRMethod.GetId(r[1].ToString());
                        //联系类型编号
                        string lxlx = FLMethod.GetId(r[3].ToString(), "联系类型");
                        //负责人编号
                        string fzr = UserInfoMethod.GetLoginAccount(r[5].ToString());
                        //销售进度编号
                        string xsjd = FLMethod.GetId(r[6].ToString(), "销售阶段");
                        //客户状态编号
                        string khzt = FLMethod.GetId(r[7].ToString(), "客户状态");
                        // A row is imported only when the customer, contact type, person, sales
                        // stage and status lookups all return non-empty values; lxrbh is not
                        // tested and may be empty. Example: a row whose customer lookup returns an
                        // empty string is skipped without being counted.
                        if (khbh != "" && lxlx != "" && fzr != "" && xsjd != "" && khzt != "")
                        {
                            // CheckAdd gets the same values Add would store, minus the creating
                            // account; when it returns true the row is skipped, so a sheet whose
                            // rows all pass CheckAdd adds nothing and ends with 导入失败.
                            if (!LXJLMethod.CheckAdd(khbh, lxrbh, CommonMather.SafetyStr(r[2].ToString()), lxlx, CommonMather.SafetyStr(r[4].ToString()), fzr, xsjd, khzt, CommonMather.SafetyStr(r[8].ToString()), CommonMather.SafetyStr(r[9].ToString()), CommonMather.SafetyStr(r[10].ToString())))
                            {
                                if (LXJLMethod.Add(khbh, lxrbh, CommonMather.SafetyStr(r[2].ToString()), lxlx, CommonMather.SafetyStr(r[4].ToString()), fzr, xsjd, khzt, CommonMather.SafetyStr(r[8].ToString()), CommonMather.SafetyStr(r[9].ToString()), CommonMather.SafetyStr(r[10].ToString()), hidAccount.Value.ToString()) > 0)
                                {
                                    x++;
                                }
                            }
                        }
                    }

                    // x counts only added rows. Example: ten rows where three fail a lookup, two
                    // are skipped by CheckAdd and five are added give x = 5 and 导入成功, with no word
                    // about the five skipped rows.
                    if (x > 0)
                    {
                        // On success the upload field is cleared, the first tab reloaded and the
                        // import window hidden; on failure the window and file stay in place.
                        FileUploadField1.Reset();
                        BindStore1();
                        ExtNet.Msg.Alert("提示", "导入成功！").Show();
                        Window2.Hidden = true;
                    }
                    else
                    {
                        ExtNet.Msg.Alert("提示", "导入失败！").Show();
                    }
                }
                else
                {
                    ExtNet.Msg.Alert("提示", "没有数据！").Show();
                }
            }
        }

        //导入
        protected void DR_Click(object sender, DirectEventArgs e)
        {
            Window2.Show();
        }

        protected void Command(object sender, DirectEventArgs e)
        {
            // Only the Edit command is handled. Other command names fall through with no effect.
            if (e.ExtraParams["command"].ToString() == "Edit")
            {
                // The account and record id go to AddLXJL.aspx in the query string, the same page
                // AddLXJL_Click opens without an Id; Render comes before Show in both places.
                Window5.AutoLoad.Url = "~/CRMManger/AddLXJL.aspx?Account=" + hidAccount.Value.ToString() + "&Id=" + e.ExtraParams["Id"].ToString();
                Window5.Render();
                Window5.Show();
            }
        }

        //选项卡改变事件
        protected void ChageTab_Click(object sender, DirectEventArgs e)
        {
            // Tab 0 lists through GetList in BindStore1 and tab 1 through GetGX in BindStore2; any
            // other index reloads nothing.
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            if (this.TabPanel1.ActiveTabIndex == 1)
            {
                BindStore2();
            }
        }

        //查询
        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {
            // Both tabs share one set of filter controls, so the same filters apply to whichever
            // tab is active.
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                BindStore1();
            }
            if (this.TabPanel1.ActiveTabIndex == 1)
            {
                BindStore2();
            }
        }

        //添加联系记录
        protected void AddLXJL_Click(object sender, DirectEventArgs e)
        {
            // No Id is passed here, which is what separates adding from the Edit case in Command.
            Window5.AutoLoad.Url = "~/CRMManger/AddLXJL.aspx?Account=" + hidAccount.Value.ToString();
            Window5.Render();
            Window5.Show();
        }

        //关闭子窗体
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            // Runs as a direct method when the Window5 child page is finished; it reloads only
            // Store1, so the tab 1 list is not refreshed.
            BindStore1();
            Window5.Hidden = true;
        }


        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore1();
        }

        public void BindStore1()
        {
            // Each filter is read in its own try block, so a control that throws leaves only that
            // value at an empty string while the rest still reach the query. hidWeek, hidMonth and
            // hidDay carry the quick-search values that KSCXMethod clears.
            string week = "";
            try
            {
                week = hidWeek.Text.ToString();
            }
            catch (Exception ex)
            {
                week = "";
            }
            string month = "";
            try
            {
                month = hidMonth.Text.ToString();
            }
            catch (Exception ex)
            {
                month = "";
            }
            string day = "";
            try
            {
                day = hidDay.Text.ToString();
            }
            catch (Exception ex)
            {
                day = "";
            }
            string kh = "";
            try
            {
                kh = this.KH.SelectedItem.Value == null ? "" : this.KH.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                kh = "";
            }
            string lxr = "";
            try
            {
                lxr = this.LXR.SelectedItem.Value == null ? "" : this.LXR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                lxr = "";
            }
            string fzr = "";
            try
            {
                fzr = this.FZR.SelectedItem.Value == null ? "" : this.FZR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                fzr = "";
            }
            string lxlx = "";
            try
            {
                lxlx = this.LXLX.SelectedItem.Value == null ? "" : this.LXLX.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                lxlx = "";
            }
            string khzt = "";
            try
            {
                khzt = this.KHZT.SelectedItem.Value == null ? "" : this.KHZT.SelectedItem.Value;
            }
            catch (Exception e)
            {
            }
            string createuser = "";
            try
            {
                createuser = this.CreateUser.SelectedItem.Value.ToString() == null ? "" : this.CreateUser.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                createuser = "";
            }
            // The argument order matters: account, the three hidden-field values, the ZT text, the
            // combo values, and the two date ranges passed as typed text through SafetyStr. The
            // display text of KHZT goes last.
            this.Store1.DataSource = LXJLMethod.GetList(hidAccount.Value.ToString(), week, month, day, CommonMather.SafetyStr(this.ZT.Text.ToString()), kh, lxr, lxlx, CommonMather.SafetyStr(this.LXSJStart.Text), CommonMather.SafetyStr(this.LXSJEnd.Text), fzr, createuser, CommonMather.SafetyStr(this.XCHFRQStart.Text), CommonMather.SafetyStr(this.XCHFRQEnd.Text), CommonMather.SafetyStr(this.KHZT.Text));
            this.Store1.DataBind();
        }

        protected void Store2_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            BindStore2();
        }

        public void BindStore2()
        {
            // Reads its filters exactly as BindStore1 does, so a change to how one filter is read
            // belongs in both methods; only the data call at the end differs.
            string week = "";
            try
            {
                week = hidWeek.Text.ToString();
            }
            catch (Exception ex)
            {
                week = "";
            }
            string month = "";
            try
            {
                month = hidMonth.Text.ToString();
            }
            catch (Exception ex)
            {
                month = "";
            }
            string day = "";
            try
            {
                day = hidDay.Text.ToString();
            }
            catch (Exception ex)
            {
                day = "";
            }
            string kh = "";
            try
            {
                kh = this.KH.SelectedItem.Value == null ? "" : this.KH.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                kh = "";
            }
            string lxr = "";
            try
            {
                lxr = this.LXR.SelectedItem.Value == null ? "" : this.LXR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                lxr = "";
            }
            string fzr = "";
            try
            {
                fzr = this.FZR.SelectedItem.Value == null ? "" : this.FZR.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                fzr = "";
            }
            string lxlx = "";
            try
            {
                lxlx = this.LXLX.SelectedItem.Value == null ? "" : this.LXLX.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                lxlx = "";
            }
            string khzt = "";
            try
            {
                khzt = this.KHZT.SelectedItem.Value == null ? "" : this.KHZT.SelectedItem.Value;
            }
            catch (Exception e)
            {
            }
            string createuser = "";
            try
            {
                createuser = this.CreateUser.SelectedItem.Value.ToString() == null ? "" : this.CreateUser.SelectedItem.Value;
            }
            catch (Exception ex)
            {
                createuser = "";
            }
            // GetGX takes the same argument list as GetList and fills Store2 for tab 1.
            this.Store2.DataSource = LXJLMethod.GetGX(hidAccount.Value.ToString(), week, month, day, CommonMather.SafetyStr(this.ZT.Text.ToString()), kh, lxr, lxlx, CommonMather.SafetyStr(this.LXSJStart.Text), CommonMather.SafetyStr(this.LXSJEnd.Text), fzr, createuser, CommonMather.SafetyStr(this.XCHFRQStart.Text), CommonMather.SafetyStr(this.XCHFRQEnd.Text), CommonMather.SafetyStr(this.KHZT.Text));
            this.Store2.DataBind();
        }

        //删除
        protected void Delete_Click(object sender, DirectEventArgs e)
        {
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }
            int count = 0;
            foreach (SelectedRow r in sm.SelectedRows)
            {
                //已共享的数据无法删除
                if (!Customer_GXMethod.CheckAdd(r.RecordID, ""))
                {
                    // Records for which CheckAdd with an empty user returns true are left in
                    // place, and count sums what Delete returns for the rest. Example: three rows
                    // with one skipped and two deleted give count = 2 and 删除成功, with no notice of
                    // the skipped row; if all are skipped, count is 0 and the failure alert shows.
                    count = count + LXJLMethod.Delete(r.RecordID);
                }
            }
            if (count <= 0)
            {
                ExtNet.Msg.Alert("提示", "删除失败,可能所选删除联系记录中有共享联系记录！").Show();
                return;
            }
            BindStore1();
            ExtNet.Msg.Alert("提示", "删除成功！").Show();
        }

        //快速查询
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void KSCXMethod()
        {
            // The week, month and day hidden fields are set outside this method; each checked item
            // clears the fields it does not use before rebinding. Item 0 clears all three, item 1
            // keeps only hidDay, item 2 keeps only hidWeek, and item 3 keeps only hidMonth.
            if (this.TabPanel1.ActiveTabIndex == 0)
            {
                if (KSCX.Items[0].Checked)
                {
                    hidWeek.Text = "";
                    hidMonth.Text = "";
                    hidDay.Text = "";
                    BindStore1();
                }
                if (KSCX.Items[1].Checked)
                {
                    hidWeek.Text = "";
                    hidMonth.Text = "";
                    BindStore1();
                }
                if (KSCX.Items[2].Checked)
                {
                    hidMonth.Text = "";
                    hidDay.Text = "";
                    BindStore1();
                }
                if (KSCX.Items[3].Checked)
                {
                    hidWeek.Text = "";
                    hidDay.Text = "";
                    BindStore1();
                }
            }
            else if (this.TabPanel1.ActiveTabIndex == 1)
            {
                // Tab 1 applies the same clearing rules but rebinds Store2 through GetGX.
                if (KSCX.Items[0].Checked)
                {
                    hidWeek.Text = "";
                    hidMonth.Text = "";
                    hidDay.Text = "";
                    BindStore2();
                }
                if (KSCX.Items[1].Checked)
                {
                    hidWeek.Text = "";
                    hidMonth.Text = "";
                    BindStore2();
                }
                if (KSCX.Items[2].Checked)
                {
                    hidMonth.Text = "";
                    hidDay.Text = "";
                    BindStore2();
                }
                if (KSCX.Items[3].Checked)
                {
                    hidWeek.Text = "";
                    hidDay.Text = "";
                    BindStore2();
                }
            }
        }
    }
}
