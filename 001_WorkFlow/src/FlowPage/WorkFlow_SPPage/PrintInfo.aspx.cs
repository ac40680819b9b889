/*
 * Builds a read-only print preview of one workflow order, identified by the URL-decoded Number
 * query string. On the first load it fills the title, creator, notes and attachment list from
 * PrintMethod.GetCenter. It then binds the approval grid and the preparation grid, using the order
 * number kept in a hidden input. Row and item binding handlers add the weekday of each approval,
 * the per-approval uploaded files and an icon for each attachment by its extension.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using WorkFlowDAL.SPIsNoClass;
using WorkFlowDAL.PrintWorkFlowsClass;

namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    #region 功能：[打印预览]
    #region 大致流程：
    /*1、打印创建的事由
      2、打印创建人、创建时间
      3、打印备注
      4、打印附件
      5、打印审批情况
      6、打印准备情况
     */
    #endregion [大致流程]
    #endregion [功能]
    public partial class PrintInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            #region 函数:获取URL
            //获取URL
            string s = "http://" + Request.ServerVariables["HTTP_HOST"].ToString() + Request.ServerVariables["PATH_INFO"].ToString();
            int u = s.LastIndexOf("/");
            s = s.Substring(0, u);
            Session["URL"] = s;
            #endregion

            #region 业务：打印、预览
            if (!IsPostBack)//页面第一次加载，则执行下面的语句
            {
                // Each entry overwrites the same controls, so when GetCenter returns several
                // entries the last one is what shows.
                List<PrintEntity> PrintList = PrintMethod.GetCenter(Server.UrlDecode(Request.QueryString["Number"].ToString()));
                foreach (PrintEntity PrintTemp in PrintList)
                {

                    // InnerHtml renders raw markup, so user text is HtmlEncoded, while the literal
                    // &nbsp; spacing on the next line stays markup.
                    User_WorkFlow_View_TitleInfo.InnerHtml = HttpUtility.HtmlEncode(PrintTemp.TitleInfo.ToString());//事由
                    CreateInfo.InnerHtml ="创建人：" + HttpUtility.HtmlEncode(PrintTemp.CreateName) + "&nbsp;&nbsp;&nbsp;&nbsp;创建时间：" + PrintTemp.CreateDate;//姓名  时间
                    Notes.InnerHtml = HttpUtility.HtmlEncode(PrintTemp.Notes.ToString());//备注

                    //绑定附件
                    if (PrintTemp.FileUploadInfo.ToString() != "")
                    {
                        DataTable dtSource = new DataTable("Datas");
                        dtSource.Columns.Add("FileUploadInfo", System.Type.GetType("System.String"));
                        dtSource.Columns.Add("HZ", System.Type.GetType("System.String"));
                        //去除最后的↑
                        string tp = PrintTemp.FileUploadInfo.ToString().Substring(0, PrintTemp.FileUploadInfo.LastIndexOf('↑'));
                        string[] tpp = tp.Split('↑');
                        for (int t = 0; t < tpp.Length; t++)
                        {
                            // Empty segments from doubled separators are skipped so no blank
                            // attachment rows appear.
                            if (tpp[t].ToString() != "")
                            {
                                // The HZ column carries the extension that DataList1_ItemDataBound
                                // switches on to choose an icon.
                                dtSource.Rows.Add(new object[] { tpp[t].ToString(), getfileextends(tpp[t].ToString()) });
                            }

                        }

                        // The DataList is bound only when the attachment string is non-empty;
                        // otherwise it stays unbound.
                        this.DataList1.DataSource = dtSource;
                        this.DataList1.DataBind();
                    }

                }
                lblNumber.Text = HttpUtility.HtmlEncode(Server.UrlDecode(Request.QueryString["Number"].ToString()));

                // The decoded order number is kept in the hidden input and reused as the key for
                // both grids below.
                User_WorkFlow_Order_ID.Value = Server.UrlDecode(Request.QueryString["Number"].ToString());


                //审批情况
                grvSPList.DataSource = SPIsNoMethod.GetSPInfo(User_WorkFlow_Order_ID.Value);
                // Binds the approval records returned by SPIsNoMethod.GetSPInfo for this order.
                grvSPList.DataBind();

                //准备情况
                grvGTList.DataSource = SPIsNoMethod.GetGTInfo(User_WorkFlow_Order_ID.Value);
                // Binds the preparation records returned by SPIsNoMethod.GetGTInfo for the same
                // order.
                grvGTList.DataBind();
            }

            #endregion
        }

        /// <summary>
        /// 审批表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void grvSPList_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            // Only data rows hold the lblWeek, hifSpDate and GridView4 controls, so header and
            // footer rows are skipped.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {


                Label lblWeek = e.Row.FindControl("lblWeek") as Label;//星期几
                HiddenField hifSpDate = e.Row.FindControl("hifSpDate") as HiddenField;//审批日期

                string week = "";
                // DateTime.Parse reads the hidden field's date with the server culture, and the
                // English DayOfWeek name is mapped to its Chinese form; all seven days are
                // covered.
                switch ((DateTime.Parse(hifSpDate.Value.ToString())).DayOfWeek.ToString())
                {
                    case "Monday"://星期一
                        week = "星期一";
                        break;
                    case "Tuesday"://星期二
                        week = "星期二";
                        break;
                    case "Wednesday"://星期三
                        week = "星期三";
                        break;
                    case "Thursday"://星期四
                        week = "星期四";
                        break;
                    case "Friday"://星期五
                        week = "星期五";
                        break;
                    case "Saturday"://星期六
                        week = "星期六";
                        break;
                    case "Sunday"://星期天
                        week = "星期日";
                        break;
                }
                lblWeek.Text = week;

                DataTable dtSource2 = new DataTable("Datas");
                dtSource2.Columns.Add("UpLoadFiles", System.Type.GetType("System.String"));
                // The single bound item is wrapped in a list, so the loop body runs exactly once
                // per row.
                List<SPIsNoEntity> _SPInfoList = new List<SPIsNoEntity> { (SPIsNoEntity)e.Row.DataItem };
                foreach (SPIsNoEntity _entity in _SPInfoList)
                {
                    if (_entity.UpLoadFiles.ToString() != "")
                    {
                        string UploadFile = _entity.UpLoadFiles.ToString();
                        // UpLoadFiles is comma-separated; e.g. "a.doc,,b.png" yields two rows,
                        // because the empty middle entry is dropped.
                        string[] UploadFiles = UploadFile.Split(',');
                        for (int j = 0; j < UploadFiles.Length; j++)
                        {
                            if (UploadFiles[j].ToString() != "")
                            {
                                dtSource2.Rows.Add(new object[] { UploadFiles[j].ToString() });
                            }
                        }
                        // The nested GridView4 is bound only when the row has uploaded files, so
                        // rows without files leave it unbound.
                        GridView GridView4 = e.Row.FindControl("GridView4") as GridView;
                        GridView4.DataSource = dtSource2;
                        GridView4.DataBind();
                    }
                }
            }
        }
        /// <summary>
        /// DataList 的ItemData 绑定(后台绑定显示) 2010-7-22
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void DataList1_ItemDataBound(object sender, DataListItemEventArgs e)
        {

            ImageButton ImageButton1 = e.Item.FindControl("ImageButton1") as ImageButton;
            HiddenField hifHZ = e.Item.FindControl("hifHZ") as HiddenField;

            // The comparison is case-sensitive, so "PNG" or "Pdf" fall to the default icon. All
            // image types share pictures.png, doc/docx and xls/xlsx share one icon each, and
            // anything unlisted gets uno.gif.
            switch (hifHZ.Value.ToString())
            {
                case "png":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "bmp":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "jpg":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "jpeg":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "gif":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pictures.png";
                    break;
                case "pdf":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/pdf.gif";
                    break;
                case "ppt":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/ppt.gif";
                    break;
                case "rar":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/rar.gif";
                    break;
                case "wav":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/wav.gif";
                    break;
                case "doc":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/doc.gif";
                    break;
                case "docx":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/doc.gif";
                    break;
                case "xls":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/xls.gif";
                    break;
                case "xlsx":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/xls.gif";
                    break;
                case "txt":
                    ImageButton1.ImageUrl = "~/FlowPage/icon/txt.gif";
                    break;
                default:
                    ImageButton1.ImageUrl = "~/FlowPage/icon/uno.gif";
                    break;

            }
        }
        #region 附件部分-取文件扩展名
        public static string getfileextends(string filename)
        {
            String Extends = null;
            // IndexOf > 0 needs a dot after the first character, so "readme" and ".txt" both
            // return null.
            if (filename.IndexOf('.') > 0)
            {
                //取最后一个.之后的部分
                string noDot = filename;
                string[] DotIndex = noDot.Split('.');
                // The extension is the text after the last dot; e.g. "report.v2.pdf" gives "pdf",
                // and "name." gives an empty string.
                Extends = DotIndex[DotIndex.Length - 1];
            }
            return Extends;
        }
        #endregion
    }

    
}
