/*
 * Code-behind for an Ext.Net page that lists products in GridPanel2, filters them, and handles
 * add, edit, delete, Excel import and Excel export. Page_Load fills the lookup stores once, and
 * later DirectEvents and DirectMethods rebuild the list through BindStore2. BindStore2 reads the
 * filter text boxes, the CPLB and GYSMC combo boxes, and the hifCPFL and hidInfo hidden fields,
 * which RowSelect and CXMethod set before calling it. Add and edit both open CPAdd.aspx in
 * Window5, and closing that window or the import window rebinds the grid. ToExcel applies the same
 * filters but exports the grid rows that the client posts in GridData.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Data.SqlClient;
using Ext.Net;


using System.IO;
using System.Text;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Xml;
using WorkFlowDAL.CPFLClass;
using WorkFlowDAL.CPClass;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.WorkFlowClass;
using COADAL.Common;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.GYSClass;
using System.Data.OleDb;
using WorkFlowDAL.CPDWClass;
namespace WorkFlow.CPManager
{
    /// <summary>
    /// Every handler works on server-side control state that Ext.Net restores on each DirectEvent,
    /// so fields keep the values the client last sent.
    /// </summary>
    public class CPList : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel Panel5;
        /// <summary>
        /// Holds the client's JSON copy of the grid rows; ToExcel renames its keys and turns it
        /// into the spreadsheet.
        /// </summary>
        protected Ext.Net.Hidden GridData;
        /// <summary>
        /// Id of the category row last clicked in GridPanel1, set by RowSelect; Add_Click needs it,
        /// and BindStore2 uses it when CPLB has no value.
        /// </summary>
        protected Ext.Net.Hidden hifCPFL;
        /// <summary>
        /// Extra filter passed as the last argument to CPMather.GetList; set only through CXMethod,
        /// so it stays empty until the client calls that method.
        /// </summary>
        protected Ext.Net.Hidden hidInfo;
        protected Ext.Net.ComboBox ComboBox1;
        protected Ext.Net.TextField txtCPMC;
        protected Ext.Net.TextField txtCPBM;
        protected Ext.Net.ComboBox CPLB;
        protected Ext.Net.Store SCPLB;
        protected Ext.Net.TextField txtXH;
        protected Ext.Net.TextField txtDJ;
        protected Ext.Net.TextField txtAQKCS;
        protected Ext.Net.ComboBox GYSMC;
        protected Ext.Net.Store SGYSMC;
        protected Ext.Net.Button Button3;
        protected Ext.Net.Button Button6;
        protected Ext.Net.Button Button7;
        protected Ext.Net.Button Button8;
        protected Ext.Net.Button Button9;
        protected Ext.Net.Button Button10;
        protected Ext.Net.Button Button11;
        protected Ext.Net.Button Button12;
        protected Ext.Net.Button Button13;
        protected Ext.Net.Button Button14;
        protected Ext.Net.Button Button15;
        protected Ext.Net.Button Button16;
        protected Ext.Net.Button Button17;
        protected Ext.Net.Button Button18;
        protected Ext.Net.Button Button19;
        protected Ext.Net.Button Button20;
        protected Ext.Net.Button Button21;
        protected Ext.Net.Button Button22;
        protected Ext.Net.Button Button23;
        protected Ext.Net.Button Button24;
        protected Ext.Net.Button Button25;
        protected Ext.Net.Button Button26;
        protected Ext.Net.Button Button27;
        protected Ext.Net.Button Button28;
        protected Ext.Net.Button Button29;
        protected Ext.Net.Button Button30;
        protected Ext.Net.Button Button31;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TextField txtCpFLSearch;
        protected Ext.Net.GridPanel GridPanel1;
        protected Ext.Net.Store Store1;
        protected Ext.Net.RowSelectionModel RowSelectionModel1;
        protected Ext.Net.Panel Panel9;
        protected Ext.Net.Toolbar Toolbar1;
        protected Ext.Net.Button Button4;
        protected Ext.Net.Button btDelete;
        protected Ext.Net.Button Button1;
        protected Ext.Net.Button Button32;
        protected Ext.Net.Button Button33;
        protected Ext.Net.GridPanel GridPanel2;
        protected Ext.Net.Store Store2;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel2;
        protected Ext.Net.PagingToolbar PagingToolbar1;
        protected Ext.Net.Window Window5;
        protected Ext.Net.Window Window2;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.FileUploadField FileUploadField1;
        protected Ext.Net.Button Button2;
        protected Ext.Net.Button Button5;

        #region 加载产品列表
        protected void Page_Load(object sender, EventArgs e)
        {
            // Lookup stores are bound only on the first plain GET, because DirectEvent and
            // DirectMethod requests rebind only the stores they change.
            if (!IsPostBack && !X.IsAjaxRequest)
            {
                SCPLB.DataSource = CPFLMathod.Get("", "");
                SCPLB.DataBind();

                SGYSMC.DataSource = GYSMethod.Get();
                SGYSMC.DataBind();

                // Get1 with two empty arguments fills the category grid that RowSelect and
                // XMSearch work against.
                Store1.DataSource = WorkFlowDAL.CPFLClass.CPFLMathod.Get1("", "");
                Store1.DataBind();
                BindStore2();
            }
        }
        protected void SearchInfo_Click(object sender, DirectEventArgs e)
        {
            BindStore2();
        }

        protected void Command(object sender, DirectEventArgs e)
        {
            // Only the "Edit" command is handled, and any other command value does nothing; the
            // record Id goes in the query string so CPAdd.aspx opens that product.
            if (e.ExtraParams["command"].ToString() == "Edit")
            {
                Window5.AutoLoad.Url = "~/CPManager/CPAdd.aspx?Id=" + e.ExtraParams["Id"].ToString();
                // Render is called before Show so the window takes the new AutoLoad URL on this
                // request.
                Window5.Render();
                Window5.Show();
            }
        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void XMSearch()
        {
            // Only the category grid is reloaded here; the product grid keeps its current filter
            // until the next BindStore2.
            Store1.DataSource = CPFLMathod.Get1(CommonMather.SafetyStr(this.txtCpFLSearch.Text.Trim()), "");
            Store1.DataBind();

        }
        public void BindStore2()
        {

            string CPFL = "";
            try
            {
                // A value picked in CPLB takes precedence over the clicked category row. If CPLB
                // is empty, hifCPFL supplies it, and if reading either one throws, the filter
                // falls back to "" so the search still runs.
                if (CPLB.SelectedItem.Value == null || CPLB.SelectedItem.Value == "")
                {
                    CPFL = hifCPFL.Value.ToString();
                }
                else
                {
                    // This branch is reached only with a non-empty value, so the null test here
                    // always picks CPLB's value.
                    CPFL = CPLB.SelectedItem.Value == null ? "" : CPLB.SelectedItem.Value;
                }
            }
            catch (Exception)
            {
                CPFL = "";
            }

            string GYSMCInfo = "";
            try
            {
                // If no supplier is selected and SelectedItem access throws, the supplier filter
                // is simply left empty.
                GYSMCInfo = GYSMC.SelectedItem.Value == null ? "" : GYSMC.SelectedItem.Value;
            }
            catch (Exception)
            {
                GYSMCInfo = "";
            }
            string InfoZD = "";
            try
            {
                InfoZD = hidInfo.Value.ToString();
            }
            catch (Exception)
            {
                InfoZD = "";
            }

            // Every text box is trimmed and passed through SafetyStr, whether or not it is
            // visible. Search_Change only hides the inactive boxes without clearing them, so a
            // value typed earlier in a now-hidden box still narrows the result.
            Store2.DataSource = CPMather.GetList(CommonMather.SafetyStr(this.txtCPMC.Text.Trim()), CommonMather.SafetyStr(this.txtCPBM.Text.Trim()), CPFL, CommonMather.SafetyStr(this.txtXH.Text.Trim()), GYSMCInfo, CommonMather.SafetyStr(this.txtDJ.Text.Trim()), CommonMather.SafetyStr(this.txtAQKCS.Text.Trim()), InfoZD);
            Store2.DataBind();
        }


        protected void Store2_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            // Paging or refresh from the client goes through the same filter path, so the current
            // filters stay in force on every page.
            BindStore2();
        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void CXMethod(string Info)
        {
            // The value is stored in the hidden field before rebinding, so later searches and
            // paging keep using it until CXMethod is called again.
            hidInfo.Value = Info;

            BindStore2();
        }
        #endregion

        protected void RowSelect(object sender, DirectEventArgs e)
        {
            // The clicked category becomes the fallback filter and the parent category for
            // Add_Click; the grid is rebuilt right away to show only that category.
            hifCPFL.Text = e.ExtraParams["Id"].ToString();
            BindStore2();
        }

        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // Adding needs a category because CPAdd.aspx receives it as CPFLId; with none chosen
            // the method alerts and stops.
            if (hifCPFL.Text == "")
            {
                X.Msg.Alert("提示", "请先选择一个产品分类").Show();
                return;
            }

            Window5.AutoLoad.Url = "~/CPManager/CPAdd.aspx?CPFLId=" + hifCPFL.Text;
            Window5.Render();
            Window5.Show();
        }

        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
        public void Window5Close()
        {
            // The grid is rebound before hiding, so changes saved in CPAdd.aspx show as soon as
            // the window closes.
            BindStore2();
            Window5.Hidden = true;
        }

        #region 查询框切换
        protected void Search_Change(object sender, DirectEventArgs e)
        {
            // The selected label decides which one of the seven filter inputs is visible and hides
            // the other six. An unknown label matches no case and leaves visibility unchanged.
            switch (ComboBox1.SelectedItem.Value.ToString())
            {
                case "产品名称":
                    txtCPMC.Show();
                    txtCPBM.Hidden = true;
                    CPLB.Hidden = true;
                    txtXH.Hidden = true;
                    txtDJ.Hidden = true;
                    txtAQKCS.Hidden = true;
                    GYSMC.Hidden = true;
                    break;
                case "产品编码":
                    txtCPMC.Hidden = true;
                    txtCPBM.Show();
                    CPLB.Hidden = true;
                    txtXH.Hidden = true;
                    txtDJ.Hidden = true;
                    txtAQKCS.Hidden = true;
                    GYSMC.Hidden = true;
                    break;
                case "产品类别":
                    txtCPMC.Hidden = true;
                    txtCPBM.Hidden = true;
                    CPLB.Show();
                    txtXH.Hidden = true;
                    txtDJ.Hidden = true;
                    txtAQKCS.Hidden = true;
                    GYSMC.Hidden = true;
                    break;
                case "型号":
                    txtCPMC.Hidden = true;
                    txtCPBM.Hidden = true;
                    CPLB.Hidden = true;
                    txtXH.Show();
                    txtDJ.Hidden = true;
                    txtAQKCS.Hidden = true;
                    GYSMC.Hidden = true;
                    break;
                case "供应商名称":
                    txtCPMC.Hidden = true;
                    txtCPBM.Hidden = true;
                    CPLB.Hidden = true;
                    txtXH.Hidden = true;
                    txtDJ.Hidden = true;
                    txtAQKCS.Hidden = true;
                    GYSMC.Show();
                    break;
                case "单价":
                    txtCPMC.Hidden = true;
                    txtCPBM.Hidden = true;
                    CPLB.Hidden = true;
                    txtXH.Hidden = true;
                    txtDJ.Show();
                    txtAQKCS.Hidden = true;
                    GYSMC.Hidden = true;
                    break;
                case "安全库存数":
                    txtCPMC.Hidden = true;
                    txtCPBM.Hidden = true;
                    CPLB.Hidden = true;
                    txtXH.Hidden = true;
                    txtDJ.Hidden = true;
                    txtAQKCS.Show();
                    GYSMC.Hidden = true;
                    break;
            }
        }
        #endregion

        #region 删除产品数据
        protected void Delete_Click(object sender, DirectEventArgs e)
        {


            // The grid's primary selection model is read as a RowSelectionModel so its
            // SelectedRows carry the record ids sent by the client.
            RowSelectionModel sm = this.GridPanel2.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count > 0)
            {
                int count = 0;
                // Each selected RecordID is passed to CPMather.Delete in turn. count is
                // overwritten each time, so it holds the value returned for the row handled last.
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    count = CPMather.Delete(row.RecordID);
                }
                // The grid is rebound only in the success branch; after a failure the rows already
                // shown are left as they are.
                if (count > 0)
                {
                    BindStore2();
                    X.Msg.Alert("提示", "删除成功！").Show();

                }
                else
                {
                    X.Msg.Alert("提示", "删除失败！").Show();
                }
            }
            else
            {
                // With nothing selected no delete call is made.
                X.Msg.Alert("提示", "请先选择要删除的数据！").Show();
            }
        }



        #endregion

        #region 导入导出
        protected void DR_Click(object sender, DirectEventArgs e)
        {
            // Only opens the upload window; the import itself runs in btDR1_Click.
            Window2.Show();
        }
        protected void btClose1_Click(object sender, DirectEventArgs e)
        {
            // Rebinding on close shows any rows that an import in this window added.
            BindStore2();
            Window2.Hidden = true;
        }

        protected void XZ_Click(object sender, DirectEventArgs e)
        {
            try
            {
                // The template is a fixed file under the application; if it is missing,
                // FileInfo.Length throws and the generic catch shows the alert.
                FileInfo file = new FileInfo(Server.MapPath("~/CPManager/DRMBFile/Products.xls"));
                Response.Clear();
                Response.ClearHeaders();
                Response.Buffer = false;
                Response.ContentType = "application/octet-stream";
                // The file name is URL-encoded as UTF-8 so the browser receives a header-safe
                // name.
                Response.AppendHeader("Content-Disposition", "attachment;filename=" + HttpUtility.UrlEncode(file.Name, System.Text.Encoding.UTF8));
                Response.AppendHeader("Content-Length", file.Length.ToString());
                Response.WriteFile(file.FullName);
                Response.Flush();
                // Response.End ends the request by throwing ThreadAbortException, which the first
                // catch rethrows so that a successful download does not also run the alert branch.
                Response.End();
            }
            catch (System.Threading.ThreadAbortException)
            {
                throw;
            }
            catch (Exception)
            {
                X.Msg.Alert("提示", "无模板可供下载！").Show();
            }
        }

        protected void btDR1_Click(object sender, DirectEventArgs e)
        {
            // The name check runs before HasFile and is a case-sensitive EndsWith, so a name
            // ending in ".XLS" is rejected, and so is an empty name when no file was chosen.
            if (!this.FileUploadField1.FileName.EndsWith(".xls"))
            {

                X.Msg.Alert("提示", "只能导入Excel格式的文件，格式后缀为.xls！").Show();

                return;
            }
            if (this.FileUploadField1.HasFile)
            {
                int i = 0;
                // The upload is read once into a byte array, so that HasData and RenderFromExcel
                // can each get their own MemoryStream over the same bytes without sharing a read
                // position.
                byte[] FileData = FileUploadField1.FileBytes;


                if (ExcelRender.HasData(new MemoryStream(FileData)))
                {
                    DataTable dataTable = ExcelRender.RenderFromExcel(new MemoryStream(FileData), 0, 0);

                    foreach (DataRow dr in dataTable.Rows)
                    {
                        // Column 2 is looked up through CPFLMathod.Get, and the loop keeps the Id
                        // of the last match. For example, with two matches the second one's Id is
                        // used, and with none cpfl stays "".
                        List<CPFLEntity> cpflList = CPFLMathod.Get(CommonMather.SafetyStr(dr[2].ToString()), "");
                        string cpfl = "";
                        foreach (CPFLEntity cpflentity in cpflList)
                        {
                            cpfl = cpflentity.Id.ToString();
                        }
                        // Column 4 is resolved the same way through CPDWMathod.Get, with the last
                        // match winning and "" when nothing matches.
                        List<CPDWEntity> cpdwList = CPDWMathod.Get(CommonMather.SafetyStr(dr[4].ToString()), "");
                        string cpdw = "";
                        foreach (CPDWEntity cpdwentity in cpdwList)
                        {
                            cpdw = cpdwentity.Id.ToString();
                        }

                        // A row is added only if columns 0 and 1 are non-empty after SafetyStr and
                        // CheckAdd returns false for the same arguments Add will receive. Other
                        // rows are skipped silently and are not counted.
                        if (CommonMather.SafetyStr(dr[0].ToString()) != ""
                            && CommonMather.SafetyStr(dr[1].ToString()) != ""
                            && (!CPMather.CheckAdd(cpfl, CommonMather.SafetyStr(dr[0].ToString()), CommonMather.SafetyStr(dr[1].ToString()), CommonMather.SafetyStr(dr[3].ToString()), cpdw, CommonMather.SafetyStr(dr[5].ToString()), GYSMethod.GetId(CommonMather.SafetyStr(dr[6].ToString())), CommonMather.SafetyStr(dr[7].ToString()), CommonMather.SafetyStr(dr[8].ToString()), CommonMather.SafetyStr(dr[9].ToString()), CommonMather.SafetyStr(dr[10].ToString()), CommonMather.SafetyStr(dr[11].ToString())))
                           )
                        {
                            // The fields are positional: columns 0, 1, 3, 5 and 7 to 11 go
                            // straight in, column 6 becomes a supplier id through GYSMethod.GetId,
                            // and columns 2 and 4 are replaced by the ids found above.
                            if (CPMather.Add(cpfl, CommonMather.SafetyStr(dr[0].ToString()), CommonMather.SafetyStr(dr[1].ToString()), CommonMather.SafetyStr(dr[3].ToString()), cpdw, CommonMather.SafetyStr(dr[5].ToString()), GYSMethod.GetId(CommonMather.SafetyStr(dr[6].ToString())), CommonMather.SafetyStr(dr[7].ToString()), CommonMather.SafetyStr(dr[8].ToString()), CommonMather.SafetyStr(dr[9].ToString()), CommonMather.SafetyStr(dr[10].ToString()), CommonMather.SafetyStr(dr[11].ToString())) > 0)
                            {
                                // i counts only rows whose Add call returned more than zero. For
                                // example, a sheet of ten rows with three skipped and seven added
                                // gives i = 7.
                                i++;
                            }
                        }
                    }
                    // If even one row was added, the import counts as successful and the window
                    // closes. Only when i stays 0, because every row was skipped or failed, is the
                    // failure message shown and the window left open.
                    if (i > 0)
                    {
                        this.FileUploadField1.Reset();
                        BindStore2();
                        X.Msg.Alert("提示", "导入成功！").Show();
                        Window2.Hidden = true;
                    }
                    else
                    {
                        X.Msg.Alert("提示", "导入失败！").Show();
                    }
                }
                else
                {
                    X.Msg.Alert("提示", "没有数据！").Show();
                }

            }

        }


        /// <summary>
        /// Builds the same filters as BindStore2 so the server-side count below reflects the
        /// current search. The file content, however, comes from GridData.
        /// </summary>
        protected void ToExcel(object sender, EventArgs e)
        {
            string CPFL = "";
            try
            {
                if (CPLB.SelectedItem.Value == null || CPLB.SelectedItem.Value == "")
                {
                    CPFL = hifCPFL.Value.ToString();
                }
                else
                {
                    CPFL = CPLB.SelectedItem.Value == null ? "" : CPLB.SelectedItem.Value;
                }
            }
            catch (Exception)
            {
                CPFL = "";
            }

            string GYSMCInfo = "";
            try
            {
                GYSMCInfo = GYSMC.SelectedItem.Value == null ? "" : GYSMC.SelectedItem.Value;
            }
            catch (Exception)
            {
                GYSMCInfo = "";
            }
            string InfoZD = "";
            try
            {
                InfoZD = hidInfo.Value.ToString();
            }
            catch (Exception)
            {
                InfoZD = "";
            }

            List<CPEntity> cplist = CPMather.GetList(CommonMather.SafetyStr(this.txtCPMC.Text.Trim()), CommonMather.SafetyStr(this.txtCPBM.Text.Trim()), CPFL, CommonMather.SafetyStr(this.txtXH.Text.Trim()), GYSMCInfo, CommonMather.SafetyStr(this.txtDJ.Text.Trim()), CommonMather.SafetyStr(this.txtAQKCS.Text.Trim()), InfoZD);

            // The server list is only checked for being non-empty, and none of its rows are
            // written to the file.
            if (cplist.Count > 0)
            {
                // The key renaming leaves an empty array unchanged, so this tests whether the
                // client posted no grid rows, which can happen even when the server query returns
                // data.
                if (this.GridData.Value.ToString().Replace("\"CPMC\":", "\"产品名称\":").Replace("\"CPBM\":", "\"产品编码\":").Replace("\"CPFL\":", "\"产品类别\":").Replace("\"XH\":", "\"型号\":").Replace("\"GYSMC\":", "\"供应商名称\":").Replace("\"DJ\":", "\"单价\":").Replace("\"AQKCL\":", "\"总库存数量\":").Replace("\"DW\":", "\"单位\":").Replace("\"ZL\":", "\"重量\":").Replace("\"CBJ\":", "\"成本价\":").Replace("\"JYCJJ\":", "\"建议成交价\":").Replace("\"MS\":", "\"描述\":").Trim() == "[]")
                {
                    MessageBoxButtonsConfig config = new MessageBoxButtonsConfig
                    {
                        Ok = new MessageBoxButtonConfig { Text = "<span style='font-size:12px'>确定</span>" }
                    };
                    X.Msg.Alert("提示", "无数据可以导出！", config).Show();
                    return;
                }


                // The name is the current date in yyyy-MM-dd form, then a space, then
                // "Products.xls".
                string filename = DateTime.Now.ToString("yyyy-MM-dd ") + "Products.xls";
                // Each replacement matches a quoted key followed by a colon, so only JSON property
                // names are renamed to the display headers and cell values containing the same
                // text stay untouched.
                StoreSubmitDataEventArgs eSubmit = new StoreSubmitDataEventArgs(this.GridData.Value.ToString().Replace("\"CPMC\":", "\"产品名称\":").Replace("\"CPBM\":", "\"产品编码\":").Replace("\"CPFL\":", "\"产品类别\":").Replace("\"XH\":", "\"型号\":").Replace("\"GYSMC\":", "\"供应商名称\":").Replace("\"DJ\":", "\"单价\":").Replace("\"AQKCL\":", "\"总库存数量\":").Replace("\"DW\":", "\"单位\":").Replace("\"ZL\":", "\"重量\":").Replace("\"CBJ\":", "\"成本价\":").Replace("\"JYCJJ\":", "\"建议成交价\":").Replace("\"MS\":", "\"描述\":"), null);
                // StoreSubmitDataEventArgs turns the posted JSON records into XML, which the XSL
                // stylesheet then reshapes into the spreadsheet.
                XmlNode xml = eSubmit.Xml;
                Response.Clear();
                Response.ContentType = "application/vnd.ms-excel"; Response.AddHeader("Content-Disposition", "attachment; filename=" + filename);
                XslCompiledTransform transform = new XslCompiledTransform();
                // The stylesheet is loaded from the CRMManger folder, so this export depends on
                // that file being deployed there.
                transform.Load(Server.MapPath("~/CRMManger/Excel.xsl"));
                transform.Transform(xml, null, Response.OutputStream);
                // The transform writes straight into the response stream, and Response.End stops
                // the request so that nothing after the spreadsheet is added to it.
                Response.End();
            }
            else
            {
                X.Msg.Alert("提示", "无数据可以导出！").Show();
            }
        }
        #endregion
    }
}
