/*
 * Manages employee records through an Ext.Net page. The first full page load fills the department
 * and post combo stores and lists employees into Store1, filtered by status, name, department and
 * post. Selecting a grid row loads one employee into the edit form, keeps its id in hidUpdateId,
 * and stores its original department and post in ViewState. Add_Click validates the form and
 * rejects duplicates, then updates the record when hidUpdateId is set or inserts a new one when it
 * is not. Photo and attachment uploads are saved to server folders; the photo path travels in
 * hifPhoto and the attachment name in Session["FJ"], and both are written with the record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using WorkFlowDAL.DepartmentClass;
using WorkFlowDAL.PostionClass;
using WorkFlowDAL.EmployeeClass;
using WorkFlowDAL.Common;


using Ext.Net;
using COADAL.Common;


namespace WorkFlow.SystemPage
{
    public partial class Employee : System.Web.UI.Page
    {

        //部门
        private string OldBM { get { return (string)ViewState["OldBM"] ?? ""; } set { ViewState["OldBM"] = value; } }
        //职务
        private string OldZW { get { return (string)ViewState["OldZW"] ?? ""; } set { ViewState["OldZW"] = value; } }

        /// <summary>
        /// Ext.Net direct events and direct methods post back as ajax requests, so this setup runs
        /// only on the first plain request and does not reset the form or the session attachment
        /// during later calls.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack && !ExtNet.IsAjaxRequest)
            {
                // Session["FJ"] is cleared so an attachment name left from an earlier visit is not
                // saved with a new record. Add_Click calls ToString on it, so it must be non-null
                // before any save.
                Session["FJ"] = "";
                BindView();
                BindStore1();
            }
        }


        /// <summary>
        /// 在左侧列表选择行时触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void RowSelect(object sender, DirectEventArgs e)
        {
            // The row's Number extra parameter becomes the edit key. Once hidUpdateId is
            // non-empty, Add_Click takes the update branch instead of inserting.
            this.hidUpdateId.Value = e.ExtraParams["Number"].ToString();


            // Only the id argument is filled and the other filters are empty strings. The loop
            // copies each returned entity into the form, so the last match wins. With no match the
            // form keeps its old values, but hidUpdateId is still set.
            List<EmployeeEntity> Employee = EmployeeMethod.Get(this.hidUpdateId.Value.ToString(), "", "", "", "");

            foreach (EmployeeEntity str in Employee)
            {
                XM.Text = str.XM;
                GH.Text = str.GH;
                this.ibtPhoto.ImageUrl = str.ZP;
                this.hifPhoto.Value = str.ZP;
                fupPhoto.Show();
                BM.SelectedItem.Value = str.BM;
                ZW.SelectedItem.Value = str.ZW;


                // These original values let Add_Click tell whether a save changes the employee's
                // department or post.
                OldBM = str.BM;
                OldZW = str.ZW; 


                SFZH.Text = str.SFZH;
                CSRQ.Text = str.CSRQ;
                NL.Text = str.NL;
                XB.Text = str.XB;
                JG.Text = str.JG;
                MZ.Text = str.MZ;
                LXDH.Text = str.LXDH;
                XL.SelectedItem.Value = str.XL;
                BYYX.Text = str.BYYX;
                JJLXR.Text = str.JJLXD;
                JJLXDH.Text = str.JJLXDH;
                BZ.Text = str.BZ;
                // This overwrites the session attachment with the record's own value even when it
                // is empty. A later save therefore keeps the stored attachment rather than one
                // from a previously selected employee.
                Session["FJ"] = str.FJ;
                if (str.FJ != "")
                {
                    Session["FJ"] = str.FJ;
                    FJINFO.Text = str.FJ;
                    Button2.Show();
                    FJINFO.Show();
                }
                SYQHTBH.Text = str.SYQHTBH;
                // The first radio item stands for 已签. Any other stored value, including an empty
                // one, selects the second item. Add_Click maps the items back the same way.
                if (str.SYQHTQD == "已签")
                {
                    SYQHTQD.Items[0].Checked = true;
                }
                else
                {
                    SYQHTQD.Items[1].Checked = true;
                }
                SYQQSRQ.Text = str.SYQQSRQ;
                SYQJSRQ.Text = str.SYQJSRQ;
                LDHTBH.Text = str.LDHTBH;
                if (str.LDHTQD == "已签")
                {
                    LDHTQD.Items[0].Checked = true;
                }
                else
                {
                    LDHTQD.Items[1].Checked = true;
                }
                LDRZRQ.Text = str.LDRZRQ;
                LDHTYXQ.Text = str.LDHTYXQ;
                // Here the first item means 离职 and anything else selects the second item.
                // Add_Click turns the second item back into 在职.
                if (str.LDSFZZ == "离职")
                {
                    LDSFZZ.Items[0].Checked = true;
                }
                else
                {
                    LDSFZZ.Items[1].Checked = true;
                }
                LDLZRQ.Text = str.LDLZRQ;
                SBQJRQ.Text = str.SBQJRQ;
                SBBZ.Text = str.SBBZ;
            }
        }
        /// <summary>
        /// 绑定GridPanel1数据源
        /// </summary>     
        public void BindStore1()
        {
            // This initial listing always filters on status 在职 and ignores cbSFZZSearch. Empty
            // department or post combos are passed as "" instead of null, and the name text is
            // trimmed and passed through SafetyStr first.
            Store1.DataSource = EmployeeMethod.Get("", "在职", CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store1.DataBind();
        }

        /// <summary>
        /// 在右侧Grid数据表中必须的字段添加刷新事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Store1_RefreshData(object sender, StoreRefreshDataEventArgs e)
        {
            // A client-side refresh repeats the BindStore1 query, so it also lists only 在职
            // employees whatever the status combo shows.
            Store1.DataSource = EmployeeMethod.Get("", "在职", CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store1.DataBind();
        }

        /// <summary>
        /// 绑定部门和职务下拉数据源
        /// </summary>  
        public void BindView()
        {         
            // 部门查询绑定
            SBMSearch.DataSource = DepartmentMethod.Get("", "");
            // Departments and posts are each bound to two stores: one feeds the search combos and
            // the other feeds the edit form. Each store is filled by its own Get call.
            SBMSearch.DataBind();

            // 部门新增绑定
            BMView.DataSource = DepartmentMethod.Get("", "");
            BMView.DataBind();

            // 职务查询绑定
            SZWSearch.DataSource = PostionMethod.Get("", "");
            SZWSearch.DataBind();

            // 职务新增绑定
            ZWView.DataSource = PostionMethod.Get("", "");
            ZWView.DataBind();
        }


        /// <summary>
        /// 在类似Search的Panel中需要提交后台的ComboBox或者TextField中最重要的一个属性,需要添加Select事件
        /// </summary>
        [DirectMethod(Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", ShowMask = true, Timeout = 60000)]
        public void SFZZSearch()
        {
            // The four search direct methods run the same query, and each one reads all four
            // search controls. Changing any one filter therefore reapplies the whole set, with the
            // status taken from the combo's display text.
            Store1.DataSource = EmployeeMethod.Get("", cbSFZZSearch.SelectedItem.Text, CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store1.DataBind();
        }

        /// <summary>
        /// 在类似Search的Panel中需要提交后台的ComboBox或者TextField中最重要的一个属性,需要添加Select事件
        /// </summary>
        [DirectMethod(Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", ShowMask = true, Timeout = 60000)]
        public void XMSearch()
        {
            Store1.DataSource = EmployeeMethod.Get("", cbSFZZSearch.SelectedItem.Text, CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store1.DataBind();
        }

        /// <summary>
        /// 在类似Search的Panel中需要提交后台的ComboBox或者TextField中最重要的一个属性,需要添加Select事件
        /// </summary>
        [DirectMethod(Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", ShowMask = true, Timeout = 60000)]
        public void BMSearch()
        {
            Store1.DataSource = EmployeeMethod.Get("", cbSFZZSearch.SelectedItem.Text, CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store1.DataBind();
        }

        /// <summary>
        /// 在类似Search的Panel中需要提交后台的ComboBox或者TextField中最重要的一个属性,需要添加Select事件
        /// </summary>
        [DirectMethod(Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", ShowMask = true, Timeout = 60000)]
        public void ZWSearch()
        {
            Store1.DataSource = EmployeeMethod.Get("", cbSFZZSearch.SelectedItem.Text, CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value == null ? "" : cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value == null ? "" : cbZWSearch.SelectedItem.Value);
            Store1.DataBind();
        }

        /// <summary>
        /// The upload is rejected unless the client file name ends in .jpg, compared in lower case.
        /// </summary>
        [DirectMethod(Msg = "<span style='font-size:12px'>正在上传中，请稍后...</span>", ShowMask = true, Timeout = 60000)]
        public void SC()
        {
            try
            {
                if (!fupPhoto.FileName.ToLower().EndsWith(".jpg"))
                {
                    ExtNet.Msg.Alert("提示", "只能上传jpg格式的照片！").Show();
                    return;
                }
                if (fupPhoto.HasFile)
                {
                    string SCWJ = fupPhoto.FileName;
                    string[] list = SCWJ.Split('.');
                    string TP = string.Empty;
                    // The loop leaves TP holding the last dot-separated piece. For "a.b.jpg", list
                    // is ["a","b","jpg"] and TP is "jpg".
                    for (int i = 0; i < list.Length; i++)
                    {
                        TP = list[i].ToString();
                    }
                    // Only the first piece is kept and a 14-digit yyyyMMddHHmmss timestamp is
                    // appended. "a.b.jpg" becomes "a" plus the timestamp plus ".jpg", so the
                    // middle piece is dropped and uploads of the same name at different seconds
                    // get different names.
                    string Name = list[0] + System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    string Path = Server.MapPath("~/EmployeePhoto/") + Name + "." + TP;
                    fupPhoto.PostedFile.SaveAs(Path);
                    // The app-relative path in hifPhoto is what Add_Click saves with the record,
                    // and the image button shows the same path.
                    this.hifPhoto.Value = "~/EmployeePhoto/" + Name + "." + TP;

                    this.ibtPhoto.ImageUrl = "~/EmployeePhoto/" + Name + "." + TP;
                }
            }
            catch (Exception)
            {

                // Any exception during upload is swallowed. The uploader is shown again and no
                // message is displayed.
                fupPhoto.Show();
            }
        }

        protected void DropPhoto_Click(object sender, DirectEventArgs e)
        {
            // An empty hifPhoto means the form holds no photo path.
            if (this.hifPhoto.Value.ToString() == "")
            {
                ExtNet.Msg.Alert("提示", "没有照片可删除！").Show();
                return;
            }
            // GetFileName strips any folders from the stored path, so the deletion is confined to
            // a file name under ~/EmployeePhoto/. The file is removed at once, but the record
            // keeps its old path until the next save writes the now-empty hifPhoto.
            DeleteFile("~/EmployeePhoto/" + System.IO.Path.GetFileName(this.hifPhoto.Value.ToString()));
            this.ibtPhoto.ImageUrl = "";
            this.hifPhoto.Value = "";
        }

        protected void SCFJ_Click(object sender, DirectEventArgs e)
        {
            if (FileUploadField2.HasFile)
            {
                string shangchuan = FileUploadField2.FileName;
                string[] list = shangchuan.Split('.');
                string TP = string.Empty;
                for (int i = 0; i < list.Length; i++)
                {
                    TP = list[i].ToString();

                    // Every dot-separated piece is checked, including the base name and any middle
                    // pieces, not just the last one. The first piece that Check flags stops the
                    // upload and shows a browser alert registered as a startup script.
                    if (CheckUpLoadFile.Check(TP.Trim().ToLower()))
                    {                      
                        System.Web.UI.ScriptManager.RegisterStartupScript(this, this.GetType(), "onclick", "alert('上传附件中不允许包含exe php htm html asp aspx bat cs dll pdb ocx js文件！');", true);
                        return;
                    }                
                }
                for (int i = 0; i < list.Length; i++)
                {
                    TP = list[i].ToString();
                }
                // The hh pattern gives a 12-hour clock. The saved file is named first piece +
                // "(时间" + SJ + ")." + extension, so middle pieces are dropped here as well.
                string SJ = System.DateTime.Now.ToString("yyyy年MM月dd hh时mm分ss");
                string path = Server.MapPath("~/UpLoadFile/") + list[0]
                    + "(时间" + SJ + ")." + TP;
                FileUploadField2.PostedFile.SaveAs(path);
                FJINFO.Show();
                Button2.Show();
                FJINFO.Text = list[0] + "(时间" + SJ + ")." + TP;
                // Only the file name is kept, without the folder. DropFJ and Add_Click rely on it,
                // and DropFJ adds the ~/UpLoadFile/ prefix itself.
                Session["FJ"] =list[0] + "(时间" + SJ + ")." + TP;
                FileUploadField2.Clear();

                ExtNet.Msg.Alert("提示","上传成功！").Show();
            }
        }

        protected void DropFJ_Click(object sender, DirectEventArgs e)
        {
            // This relies on Session["FJ"] naming a file under ~/UpLoadFile/. DeleteFile clears
            // the session value after deleting, so a following save stores an empty attachment.
            DeleteFile("~/UpLoadFile/" + Session["FJ"].ToString());
            ExtNet.Msg.Alert("提示","删除成功！").Show();
            FJINFO.Hidden = true;
            Button2.Hidden = true;
        }

        /// <summary>
        /// The application-relative path is mapped to a physical file and deleted. FileInfo.Delete
        /// does nothing when the file is absent, and other exceptions are rethrown unchanged.
        /// </summary>
        public void DeleteFile(string FilePathName)
        {
            //删除文件信息
            try
            {
                System.IO.FileInfo FI = new System.IO.FileInfo(System.Web.HttpContext.Current.Server.MapPath(FilePathName).ToString());
                FI.Delete();
                // Only attachment deletions clear Session["FJ"]. Deleting a photo leaves the
                // session attachment untouched.
                if (FilePathName.StartsWith("~/UpLoadFile/")) Session["FJ"] = "";
            }
            catch (Exception)
            {

                throw;
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btDelete_Click(object sender, DirectEventArgs e)
        {
            // The selection comes from the grid's primary selection model, which is read as a row
            // selection model.
            RowSelectionModel sm = this.GridPanel1.SelectionModel.Primary as RowSelectionModel;

            if (sm.SelectedRows.Count <= 0)
            {
                ExtNet.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }

            string CName = "";

            // The first pass only collects the ids for which CheckUser reports a match, one per
            // line. If any id is found, nothing is deleted, so a multi-row delete either removes
            // all rows or none.
            foreach (SelectedRow row in sm.SelectedRows)
            {

                if (EmployeeMethod.CheckUser(row.RecordID))
                {
                    CName = CName + row.RecordID + "\r\n";
                }
            }

            if (CName != "")
            {
                ExtNet.Msg.Alert("提示", "员工：" + CName + "已在用户表中存在,请先去除！").Show();
                return;
            }


            foreach (SelectedRow row in sm.SelectedRows)
            {
                // Each selected row is deleted by its RecordID, and the grid is then re-queried
                // with the current search filters.
                EmployeeMethod.Delete(row.RecordID);
            }

            Store1.DataSource = EmployeeMethod.Get("", cbSFZZSearch.SelectedItem.Text, CommonMather.SafetyStr(this.txtXMSearch.Text.Trim()), cbBMSearch.SelectedItem.Value, cbZWSearch.SelectedItem.Value);
            Store1.DataBind();

            ExtNet.Msg.Alert("提示", "删除成功！").Show();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Add_Click(object sender, DirectEventArgs e)
        {
            // The required text fields are checked in order after SafetyStr. The first empty one
            // shows its alert and stops the save.
            if (CommonMather.SafetyStr(XM.Text.Trim()) == "")
            {
                ExtNet.Msg.Alert("提示", "姓名不能为空！").Show();
                return;
            }
            if (CommonMather.SafetyStr(GH.Text.Trim()) == "")
            {
                ExtNet.Msg.Alert("提示", "工号不能为空！").Show();
                return;
            }
            if (CommonMather.SafetyStr(SFZH.Text.Trim()) == "")
            {
                ExtNet.Msg.Alert("提示", "身份证号不能为空！").Show();
                return;
            }
            if (CommonMather.SafetyStr(LXDH.Text.Trim()) == "")
            {
                ExtNet.Msg.Alert("提示", "联系电话不能为空！").Show();
                return;
            }
            
            // Department and post are judged by their displayed text, so an empty selection blocks
            // the save.
            if (BM.SelectedItem.Text == "")
            {
                ExtNet.Msg.Alert("提示", "请选择一个部门！").Show();
                return;
            }
            if (ZW.SelectedItem.Text == "")
            {
                ExtNet.Msg.Alert("提示", "请选择一个职务！").Show();
                return;
            }
            string SYQ ="";
            // The radio selections become the stored strings; this is the reverse of the mapping
            // in RowSelect.
            if (SYQHTQD.Items[0].Checked)
            {
                SYQ = "已签";
            }
            else
            {
                SYQ  = "未签";
            }

            string LDH = "";
            if (LDHTQD.Items[0].Checked)
            {
                LDH = "已签";
            }
            else
            {
                LDH = "未签";
            }

            string SFZ = "";
            if (LDSFZZ.Items[0].Checked)
            {
                SFZ = "离职";
            }
            else
            {
                SFZ = "在职";
            }           


            // CheckEmployeeInfo receives every form field, including the photo path and attachment
            // name. A true result blocks both insert and update.
            if (EmployeeMethod.CheckEmployeeInfo(CommonMather.SafetyStr(this.XM.Text), CommonMather.SafetyStr(this.GH.Text), BM.SelectedItem.Value, ZW.SelectedItem.Value, CommonMather.SafetyStr(this.SFZH.Text), CommonMather.SafetyStr(this.CSRQ.Text), CommonMather.SafetyStr(this.NL.Text), CommonMather.SafetyStr(this.XB.Text), CommonMather.SafetyStr(this.JG.Text), CommonMather.SafetyStr(this.MZ.Text), CommonMather.SafetyStr(this.LXDH.Text), CommonMather.SafetyStr(this.XL.SelectedItem.Text), CommonMather.SafetyStr(this.BYYX.Text), CommonMather.SafetyStr(this.JJLXR.Text), CommonMather.SafetyStr(this.JJLXDH.Text), CommonMather.SafetyStr(this.BZ.Text), CommonMather.SafetyStr(this.hifPhoto.Value.ToString()), CommonMather.SafetyStr(Session["FJ"].ToString()), CommonMather.SafetyStr(this.SYQHTBH.Text), CommonMather.SafetyStr(SYQ), CommonMather.SafetyStr(this.SYQQSRQ.Text), CommonMather.SafetyStr(this.SYQJSRQ.Text), CommonMather.SafetyStr(this.LDHTBH.Text), CommonMather.SafetyStr(LDH), CommonMather.SafetyStr(this.LDRZRQ.Text), CommonMather.SafetyStr(this.LDHTYXQ.Text), CommonMather.SafetyStr(SFZ), CommonMather.SafetyStr(this.LDLZRQ.Text), CommonMather.SafetyStr(this.SBQJRQ.Text), CommonMather.SafetyStr(this.SBBZ.Text)))
            {
                ExtNet.Msg.Alert("提示", "该员工信息已存在,请重新输入！").Show();
                return;
            }

            if (this.hidUpdateId.Value.ToString() != "")
            {
                // The approver check runs only when the department or post differs from the values
                // loaded in RowSelect. Saves that change other fields skip it.
                if (OldBM != BM.SelectedItem.Value || OldZW != ZW.SelectedItem.Value)
                {
                    if (EmployeeMethod.CheckUserOne(this.hidUpdateId.Value.ToString()))
                    {
                        ExtNet.Msg.Alert("提示", "该员工已在审批人员中,请先去除后再修改！").Show();
                        return;
                    }
                }


                // Update takes the same fields as Add plus the id. A result above zero counts as
                // success.
                if (EmployeeMethod.Update(CommonMather.SafetyStr(this.XM.Text), CommonMather.SafetyStr(this.GH.Text), BM.SelectedItem.Value, ZW.SelectedItem.Value, CommonMather.SafetyStr(this.SFZH.Text), CommonMather.SafetyStr(this.CSRQ.Text), CommonMather.SafetyStr(this.NL.Text), CommonMather.SafetyStr(this.XB.Text), CommonMather.SafetyStr(this.JG.Text), CommonMather.SafetyStr(this.MZ.Text), CommonMather.SafetyStr(this.LXDH.Text), CommonMather.SafetyStr(this.XL.SelectedItem.Text), CommonMather.SafetyStr(this.BYYX.Text), CommonMather.SafetyStr(this.JJLXR.Text), CommonMather.SafetyStr(this.JJLXDH.Text), CommonMather.SafetyStr(this.BZ.Text), CommonMather.SafetyStr(this.hifPhoto.Value.ToString()), CommonMather.SafetyStr(Session["FJ"].ToString()), CommonMather.SafetyStr(this.SYQHTBH.Text), CommonMather.SafetyStr(SYQ), CommonMather.SafetyStr(this.SYQQSRQ.Text), CommonMather.SafetyStr(this.SYQJSRQ.Text), CommonMather.SafetyStr(this.LDHTBH.Text), CommonMather.SafetyStr(LDH), CommonMather.SafetyStr(this.LDRZRQ.Text), CommonMather.SafetyStr(this.LDHTYXQ.Text), CommonMather.SafetyStr(SFZ), CommonMather.SafetyStr(this.LDLZRQ.Text), CommonMather.SafetyStr(this.SBQJRQ.Text), CommonMather.SafetyStr(this.SBBZ.Text), this.hidUpdateId.Value.ToString()) > 0)
                {
                    // Clearing the id makes the next save insert a new record unless another row
                    // is selected first. The grid is then rebound and Panel6 is rendered again.
                    this.hidUpdateId.Value = "";
                    BindStore1();
                    this.Panel6.Render();
                    ExtNet.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    ExtNet.Msg.Alert("提示", "保存失败！").Show();
                }
            }
            else
            {
                // The insert path is reached only when no row has been selected since the last
                // successful update. A positive result from Add counts as success.
                if (EmployeeMethod.Add(CommonMather.SafetyStr(this.XM.Text), CommonMather.SafetyStr(this.GH.Text), BM.SelectedItem.Value, ZW.SelectedItem.Value, CommonMather.SafetyStr(this.SFZH.Text), CommonMather.SafetyStr(this.CSRQ.Text), CommonMather.SafetyStr(this.NL.Text), CommonMather.SafetyStr(this.XB.Text), CommonMather.SafetyStr(this.JG.Text), CommonMather.SafetyStr(this.MZ.Text), CommonMather.SafetyStr(this.LXDH.Text), CommonMather.SafetyStr(this.XL.SelectedItem.Text), CommonMather.SafetyStr(this.BYYX.Text), CommonMather.SafetyStr(this.JJLXR.Text), CommonMather.SafetyStr(this.JJLXDH.Text), CommonMather.SafetyStr(this.BZ.Text), CommonMather.SafetyStr(this.hifPhoto.Value.ToString()), CommonMather.SafetyStr(Session["FJ"].ToString()), CommonMather.SafetyStr(this.SYQHTBH.Text), CommonMather.SafetyStr(SYQ), CommonMather.SafetyStr(this.SYQQSRQ.Text), CommonMather.SafetyStr(this.SYQJSRQ.Text), CommonMather.SafetyStr(this.LDHTBH.Text), CommonMather.SafetyStr(LDH), CommonMather.SafetyStr(this.LDRZRQ.Text), CommonMather.SafetyStr(this.LDHTYXQ.Text), CommonMather.SafetyStr(SFZ), CommonMather.SafetyStr(this.LDLZRQ.Text), CommonMather.SafetyStr(this.SBQJRQ.Text), CommonMather.SafetyStr(this.SBBZ.Text)) > 0)
                {

                    BindStore1();
                    this.Panel6.Render();
                    ExtNet.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    ExtNet.Msg.Alert("提示", "保存失败！").Show();
                }
            }

        }
    }
}
