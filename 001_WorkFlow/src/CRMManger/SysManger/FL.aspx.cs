/*
 * Maintains the entries of one lookup category at a time. A tree click stores the category name in
 * Hidden1 and reloads the XXView grid from FLMethod.Get filtered by it. A grid row command copies
 * that row's Id and FLName into the edit fields. The save and delete handlers then act on whatever
 * category Hidden1 holds, so NodeClick has to run first for them to do useful work. UpdateId
 * decides whether a save edits an existing entry or adds a new one.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using System.Collections.Generic;
using WorkFlowDAL.FLClass;
using COADAL.Common;
using Ext.Net;


namespace WorkFlow.CRMManger.SysManger
{
    /// <summary>
    /// Ext.Net page whose handlers run as DirectEvents and DirectMethods, so each one rebinds or
    /// alerts instead of re-rendering the whole page.
    /// </summary>
    public class FL : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel Panel6;
        protected Ext.Net.TreePanel TreePanel1;
        protected Ext.Net.Panel PList;
        protected Ext.Net.Toolbar Info;
        /// <summary>
        /// Holds the selected category name; every data call on this page filters by it, and it is
        /// empty until a tree node is clicked.
        /// </summary>
        protected Ext.Net.Hidden Hidden1;
        /// <summary>
        /// Non-empty only while an existing row is being edited; its value is the Id passed to
        /// FLMethod.Update.
        /// </summary>
        protected Ext.Net.Hidden UpdateId;
        protected Ext.Net.TextField txtFLName;
        protected Ext.Net.Button Button1;
        protected Ext.Net.Button btDelete;
        protected Ext.Net.GridPanel grvXXView;
        protected Ext.Net.Store XXView;
        protected Ext.Net.CheckboxSelectionModel CheckboxSelectionModel1;

        /// <summary>
        /// Loads no data here, so the grid stays empty until NodeClick binds it.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                if (X.IsAjaxRequest)
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Binds the grid to the entries of the category in Hidden1; the empty second and third
        /// arguments leave those filters unset, the third being an entry name as Add_Click shows.
        /// If the filtered call throws, the grid is rebound with all arguments empty, and an
        /// exception from that second call is not caught.
        /// </summary>
        public void BindXXView()
        {
            try
            {
                this.XXView.DataSource = FLMethod.Get(this.Hidden1.Value.ToString(), "", "");
                this.XXView.DataBind();
            }
            catch (Exception)
            {
                this.XXView.DataSource = FLMethod.Get("", "", "");
                this.XXView.DataBind();
            }
        }
        /// <summary>
        /// Called from client script with a loading mask and a 60000 ms timeout; the node ID
        /// becomes the category key for all later grid, add and delete calls.
        /// </summary>
        [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
        public void NodeClick(string nodeID)
        {
            this.Hidden1.Value = nodeID;
            BindXXView();
        }
        /// <summary>
        /// Copies the clicked row's values into the edit fields; filling UpdateId switches the next
        /// Add_Click from adding to updating.
        /// </summary>
        protected void Command(object sender, DirectEventArgs e)
        {
            UpdateId.Text = e.ExtraParams["Id"].Trim();
            txtFLName.Text = e.ExtraParams["FLName"].Trim();
        }
        /// <summary>
        /// Before anything is deleted, a category that matches one of the listed names has each
        /// selected RecordID checked with FLMethod.CheckDelete under that category's fixed code.
        /// The first row that reports true aborts the whole request, so no row is removed;
        /// categories not listed skip the check.
        /// </summary>
        protected void Delete_Click(object sender, DirectEventArgs e)
        {
            // Uses the grid's primary selection model; RecordID of each selected row is the key
            // passed to CheckDelete and Delete.
            RowSelectionModel sm = this.grvXXView.SelectionModel.Primary as RowSelectionModel;
            if (sm.SelectedRows.Count <= 0)
            {
                X.Msg.Alert("提示", "请先选择要删除的数据！").Show();
                return;
            }
            // Categories are matched by exact string equality against Hidden1, so the tree node
            // IDs must equal these names exactly.
            if (this.Hidden1.Value.ToString() == "员工人数")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "YGRS"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "客户来源")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "KHLY"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "客户级别")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "KHJB"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "客户状态")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "KHZT"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "所属行业")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "HY"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "公司性质")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "GSXZ"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "类型")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "LX"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "营业额")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "YYE"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "支付方式")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "ZFFS"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "热点客户")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "RDKH"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "热度")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "RD"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "热点分类")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "RDFL"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "客户产品")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "KHCP"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户列表中！").Show();
                        return;
                    }
                }
            }
            // The last three categories use alerts that name different records than the customer
            // list used above.
            if (this.Hidden1.Value.ToString() == "销售阶段")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "XSJD"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在联系记录中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "联系类型")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "LXLX"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在联系记录中！").Show();
                        return;
                    }
                }
            }
            if (this.Hidden1.Value.ToString() == "纪念日类型")
            {
                foreach (SelectedRow row in sm.SelectedRows)
                {
                    if (FLMethod.CheckDelete(row.RecordID, "JNRLX"))
                    {
                        X.Msg.Alert("提示", "所选删除数据中的数据已有在客户纪念日中！").Show();
                        return;
                    }
                }
            }
            // Sums the counts returned by FLMethod.Delete; any positive total counts as success.
            // For example, three selected rows returning 1, 0 and 1 give count 2, so the grid is
            // rebound and the success alert shows.
            int count = 0;
            foreach (SelectedRow row in sm.SelectedRows)
            {
                count = count + FLMethod.Delete(row.RecordID);
            }
            if (count > 0)
            {
                BindXXView();
                X.Msg.Alert("提示", "删除成功！").Show();
            }
            else
            {
                X.Msg.Alert("提示", "删除失败！").Show();
            }
        }
        /// <summary>
        /// Saves the text in txtFLName under the current category after three guards: a category
        /// must be selected, the text after CommonMather.SafetyStr must be non-empty, and no entry
        /// with that name may already exist in the category.
        /// </summary>
        protected void Add_Click(object sender, DirectEventArgs e)
        {
            if (this.Hidden1.Value.ToString() == "")
            {
                X.Msg.Alert("提示", "请先选择一个分类！").Show();
                return;
            }
            if (CommonMather.SafetyStr(txtFLName.Text) == "")
            {
                X.Msg.Alert("提示", "内容不能为空！").Show();
                return;
            }
            // The duplicate lookup passes the raw txtFLName.Text, not the SafetyStr result, and
            // runs before an update as well as before an add.
            List<FLEntity> list = FLMethod.Get(this.Hidden1.Value.ToString(), "", this.txtFLName.Text);
            if (list.Count > 0)
            {
                X.Msg.Alert("提示", "所选类别下的内容信息已存在！").Show();
                return;
            }
            // Update path: success clears both edit fields, so the next save is treated as a new
            // entry again.
            if (UpdateId.Text != "")
            {
                if (FLMethod.Update(UpdateId.Text, txtFLName.Text) > 0)
                {
                    txtFLName.Text = "";
                    UpdateId.Text = "";
                    BindXXView();
                    X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                }
            }
            else
            {
                // Add takes the entry name first and the category second; on success only the name
                // field is cleared, so the category stays selected for further entries.
                if (FLMethod.Add(this.txtFLName.Text, this.Hidden1.Value.ToString()) > 0)
                {
                    txtFLName.Text = "";
                    BindXXView();
                    X.Msg.Alert("提示", "保存成功！").Show();
                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                }
            }

        }
    }
}
