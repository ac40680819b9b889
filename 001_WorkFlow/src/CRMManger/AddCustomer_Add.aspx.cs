/*
 * Serves a customer form that both creates new customer records and edits existing ones. On the
 * first full page load it fills each drop-down's store from the lookup data layer. If an Id
 * arrives in the query string, it copies that customer into the controls and keeps the Id in a
 * hidden field; otherwise it defaults the responsible person to the signed-in user. The country,
 * province and city lists are chained: choosing a country reloads provinces, and choosing a
 * province reloads cities, through direct events. Saving reads every control, rejects an exact
 * duplicate, then either updates the remembered Id or, after name and number uniqueness checks,
 * inserts a new record.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;

namespace WorkFlow.CRMManger
{
    /// <summary>
    /// Code-behind page whose controls are protected fields matched to the markup by id. State kept
    /// between requests lives in those controls, chiefly the two hidden fields hidAccount and
    /// UpdateId.
    /// </summary>
    public class AddCustomer_Add : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Ext.Net.ResourceManager ResourceManager1;
        protected Ext.Net.Viewport Viewport1;
        protected Ext.Net.Panel PList;
        protected Ext.Net.Panel Panel6;
        /// <summary>
        /// Holds the signed-in user's name. Page_Load sets it on every request, and BindStore2
        /// reads it back to choose which customers Store2 receives.
        /// </summary>
        protected Ext.Net.Hidden hidAccount;
        /// <summary>
        /// Carries the customer Id across direct events. When Add_Click runs, a non-empty value
        /// makes it update that record and an empty value makes it insert a new one.
        /// </summary>
        protected Ext.Net.Hidden UpdateId;
        protected Ext.Net.Button Button3;
        protected Ext.Net.Panel Panel8;
        protected Ext.Net.TextField KHMC;
        protected Ext.Net.Button Button1;
        protected Ext.Net.TextField KHBH;
        protected Ext.Net.Button Button2;
        protected Ext.Net.TextField WZ;
        /// <summary>
        /// Set by value from the loaded record, so a saved value only shows as a selection if
        /// Store2 holds a matching entry.
        /// </summary>
        protected Ext.Net.ComboBox cbSJDW;
        protected Ext.Net.Store Store2;
        protected Ext.Net.ComboBox cbYGRS;
        protected Ext.Net.Store SYGRS;
        protected Ext.Net.ComboBox cbKHLY;
        protected Ext.Net.Store SKHLY;
        protected Ext.Net.ComboBox cbYYE;
        protected Ext.Net.Store SYYE;
        protected Ext.Net.ComboBox cbKHCP;
        protected Ext.Net.Store SKHCP;
        protected Ext.Net.ComboBox cbKHJB;
        protected Ext.Net.Store SKHJB;
        protected Ext.Net.ComboBox cbKHZT;
        protected Ext.Net.Store SKHZT;
        protected Ext.Net.ComboBox cbHY;
        protected Ext.Net.Store SHY;
        protected Ext.Net.ComboBox cbGSXZ;
        protected Ext.Net.Store SGSXZ;
        protected Ext.Net.ComboBox cbLX;
        protected Ext.Net.Store SLX;
        /// <summary>
        /// Defaults to the signed-in user's name when no record is loaded, and is overwritten with
        /// the saved value when one is.
        /// </summary>
        protected Ext.Net.ComboBox cbFZR;
        protected Ext.Net.Store Store1;
        protected Ext.Net.Panel Panel1;
        protected Ext.Net.ComboBox cbRDKH;
        protected Ext.Net.Store SRDKH;
        protected Ext.Net.ComboBox cbRD;
        protected Ext.Net.Store SRD;
        protected Ext.Net.ComboBox cbRDFL;
        protected Ext.Net.Store SRDFL;
        protected Ext.Net.TextField RDSM;
        protected Ext.Net.TextField WW;
        protected Ext.Net.Panel Panel2;
        protected Ext.Net.TextField SYLXR;
        protected Ext.Net.TextField SJ;
        protected Ext.Net.TextField DH;
        protected Ext.Net.TextField QQ;
        protected Ext.Net.TextField CZ;
        protected Ext.Net.TextField QTDH;
        protected Ext.Net.TextField Email;
        protected Ext.Net.Panel Panel3;
        protected Ext.Net.ComboBox cbGJ;
        protected Ext.Net.Store SGJ;
        protected Ext.Net.ComboBox cbSF;
        /// <summary>
        /// Unlike the other lookup stores, SSF and SCS are not filled by the first-load binders.
        /// They are filled from a chosen country or province, either while a record loads or
        /// through GJ_Change and SF_Change.
        /// </summary>
        protected Ext.Net.Store SSF;
        protected Ext.Net.ComboBox cbCS;
        protected Ext.Net.Store SCS;
        protected Ext.Net.TextField DZ;
        protected Ext.Net.TextField YXDZ;
        protected Ext.Net.Panel Panel4;
        protected Ext.Net.ComboBox cbZFFS;
        protected Ext.Net.Store SZFFS;
        protected Ext.Net.TextField KHYH;
        protected Ext.Net.Panel Panel5;
        protected Ext.Net.HtmlEditor BZ;

        /// <summary>
        /// Runs on every request. The lookup binding and record loading happen only on the first
        /// full load, while BindStore2 runs each time.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Assigned before the postback test so that Ajax direct events also carry the current
            // account, which BindStore2 at the end of this method reads.
            this.hidAccount.Value = User.Identity.Name;
            // Skipping this block on postbacks and direct events keeps the lists from being
            // rebound and keeps the loaded record from overwriting what the user has since edited.
            if (!IsPostBack && !Ext.Net.ExtNet.IsAjaxRequest)
            {

                //类型
                this.BindSLX();
                //公司性质
                this.BindSGSXZ();
                //行业
                this.BindSHY();
                //员工人数
                this.BindSYGRS();
                //员工
                this.BindStore1();
                //客户状态
                this.BindSKHZT();
                //客户级别
                this.BindSKHJB();
                //客户来源
                this.BindSKHLY();
                //支付方式
                this.BindSZFFS();

                //热点分类
                this.BindSRDFL();
                //热度
                this.BindSRD();
                //热点客户
                this.BindSRDKH();
                //国家
                this.BindSGJ();
                //营业额
                this.BindSYYE();
                //客户产品
                this.BindSKHCP();
                // With no Id in the query string, the indexer yields null and ToString throws, so
                // control falls to the catch below. Any exception while loading the record also
                // lands there. An Id that is present but empty skips both the load and the catch,
                // leaving the responsible-person combo unset.
                try
                {
                    if (Request.QueryString["Id"].ToString() != "")
                    {
                        // Stored in the hidden field so a later save knows to update this record
                        // rather than insert a new one.
                        this.UpdateId.Value = Request.QueryString["Id"].ToString();
                        System.Collections.Generic.List<WorkFlowDAL.CustomerClass.CustomerEnity> enity = WorkFlowDAL.CustomerClass.CustomerMethod.GetAll(Request.QueryString["Id"].ToString());
                        // If GetAll returns several entities, each one overwrites the controls in
                        // turn and the last one is shown. An empty list leaves the form blank but
                        // still in update mode, because UpdateId is already set.
                        foreach (WorkFlowDAL.CustomerClass.CustomerEnity info in enity)
                        {
                            this.KHMC.Text = info.KHMC;
                            this.KHBH.Text = info.KHBH;
                            this.WZ.Text = info.WZ;
                            // Combo boxes are set by their stored value, which must match a value
                            // in the corresponding store for a readable selection to appear.
                            this.cbSJDW.SelectedItem.Value = info.SJDW;
                            this.cbYGRS.SelectedItem.Value = info.YGRS;
                            this.cbKHLY.SelectedItem.Value = info.KHLY;
                            this.cbYYE.SelectedItem.Value = info.YYE;
                            this.cbKHCP.SelectedItem.Value = info.KHCP;
                            this.cbKHJB.SelectedItem.Value = info.KHJB;
                            this.cbKHZT.SelectedItem.Value = info.KHZT;
                            this.cbHY.SelectedItem.Value = info.HY;
                            this.cbGSXZ.SelectedItem.Value = info.GSXZ;
                            this.cbLX.SelectedItem.Value = info.LX;
                            this.cbFZR.SelectedItem.Value = info.FZR;

                            this.cbRDKH.SelectedItem.Value = info.RDKH;
                            this.cbRD.SelectedItem.Value = info.RD;
                            this.cbRDFL.SelectedItem.Value = info.RDFL;
                            this.RDSM.Text = info.RDSM;
                            this.WW.Text = info.WW;


                            this.SYLXR.Text = info.SYLXR;
                            this.SJ.Text = info.SJ;
                            this.DH.Text = info.DH;
                            this.QQ.Text = info.QQ;
                            this.CZ.Text = info.CZ;
                            this.QTDH.Text = info.QTDH;
                            this.Email.Text = info.Email;

                            // Country, province and city must be restored in this order. Each
                            // level's store is loaded from the parent's saved value before the
                            // child value is selected, since the first-load binders leave those
                            // two stores empty.
                            this.cbGJ.SelectedItem.Value = info.GJ;
                            this.SSF.DataSource = WorkFlowDAL.DQClass.GJ_SFMethod.Get("", "", info.GJ);
                            this.SSF.DataBind();
                            this.cbSF.SelectedItem.Value = info.SF;
                            this.SCS.DataSource = WorkFlowDAL.DQClass.GJ_SF_SQMethod.Get("", "", info.SF);
                            this.SCS.DataBind();
                            this.cbCS.SelectedItem.Value = info.CS;
                            this.DZ.Text = info.DZ;
                            // The entity's YX property feeds the YXDZ box, and on save YXDZ is
                            // sent back in the same position.
                            this.YXDZ.Text = info.YX;
                            this.cbZFFS.SelectedItem.Value = info.ZFFS;
                            this.KHYH.Text = info.KHYH;

                            this.BZ.Text = info.BZ;

                        }
                    }
                }
                catch (Exception)
                {
                    // Reached for a new record with no Id, so the responsible-person combo starts
                    // on the signed-in user.
                    this.cbFZR.SelectedItem.Value = User.Identity.Name;
                }
            }
            //绑定客户查询
            this.BindStore2();
        }

        /// <summary>
        /// 绑定客户查询
        /// </summary>
        public void BindStore2()
        {
            // Because Page_Load calls this outside the first-load block, the store is rebuilt on
            // every request, direct events included, filtered by the account in hidAccount.
            this.Store2.DataSource = WorkFlowDAL.CustomerClass.CustomerMethod.GetCustomerInfo(this.hidAccount.Value.ToString());
            this.Store2.DataBind();
        }


        /// <summary>
        /// 客户产品
        /// </summary>
        public void BindSKHCP()
        {
            // Each category binder calls FLMethod.Get with a category name as the first argument
            // and the other two arguments empty. Only that category string differs between these
            // methods.
            this.SKHCP.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("客户产品", "", "");
            this.SKHCP.DataBind();
        }

        /// <summary>
        /// 营业额
        /// </summary>
        public void BindSYYE()
        {
            this.SYYE.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("营业额", "", "");
            this.SYYE.DataBind();
        }
        /// <summary>
        /// 国家
        /// </summary>
        public void BindSGJ()
        {
            // Countries come from GJMethod with both filters empty. Provinces and cities are
            // loaded only on demand by the change handlers.
            this.SGJ.DataSource = WorkFlowDAL.DQClass.GJMethod.Get("", "");
            this.SGJ.DataBind();
        }
        /// <summary>
        /// 热点的客户
        /// </summary>
        public void BindSRDKH()
        {
            // Hot-customer entries are the category list passed as the first argument, with no
            // further filtering.
            this.SRDKH.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("热点客户", "", "");
            this.SRDKH.DataBind();
        }
        /// <summary>
        /// 热度
        /// </summary>
        public void BindSRD()
        {
            this.SRD.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("热度", "", "");
            this.SRD.DataBind();
        }
        /// <summary>
        /// 绑定热点分类
        /// </summary>
        public void BindSRDFL()
        {
            this.SRDFL.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("热点分类", "", "");
            this.SRDFL.DataBind();
        }
        /// <summary>
        /// 绑定支付方式
        /// </summary>
        public void BindSZFFS()
        {
            this.SZFFS.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("支付方式", "", "");
            this.SZFFS.DataBind();
        }

        /// <summary>
        /// 绑定类型
        /// </summary>
        public void BindSLX()
        {
            // Bound first in Page_Load, but none of these binders depends on another, so their
            // order does not matter.
            this.SLX.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("类型", "", "");
            this.SLX.DataBind();
        }

        /// <summary>
        /// 公司性质
        /// </summary>
        public void BindSGSXZ()
        {
            this.SGSXZ.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("公司性质", "", "");
            this.SGSXZ.DataBind();
        }

        /// <summary>
        /// 绑定所属行业
        /// </summary>
        public void BindSHY()
        {
            this.SHY.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("所属行业", "", "");
            this.SHY.DataBind();
        }

        /// <summary>
        /// 绑定客户状态
        /// </summary>
        public void BindSKHZT()
        {
            this.SKHZT.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("客户状态", "", "");
            this.SKHZT.DataBind();
        }

        /// <summary>
        /// 绑定客户级别
        /// </summary>
        public void BindSKHJB()
        {
            this.SKHJB.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("客户级别", "", "");
            this.SKHJB.DataBind();
        }

        /// <summary>
        /// 绑定客户来源
        /// </summary>
        public void BindSKHLY()
        {
            this.SKHLY.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("客户来源", "", "");
            this.SKHLY.DataBind();
        }

        /// <summary>
        /// 绑定员工人数
        /// </summary>
        public void BindSYGRS()
        {
            this.SYGRS.DataSource = WorkFlowDAL.FLClass.FLMethod.Get("员工人数", "", "");
            this.SYGRS.DataBind();
        }

        /// <summary>
        /// 员工
        /// </summary>
        public void BindStore1()
        {
            // Users are fetched with both filters empty, so the whole list returned by
            // UserInfoMethod is bound.
            this.Store1.DataSource = WorkFlowDAL.UserInfoClass.UserInfoMethod.Get("", "");
            this.Store1.DataBind();
        }
        /// <summary>
        /// 当选择国家时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void GJ_Change(object sender, Ext.Net.DirectEventArgs e)
        {
            // Only the province store is reloaded here. The city store keeps its previous entries
            // until SF_Change runs for a newly chosen province.
            this.SSF.DataSource = WorkFlowDAL.DQClass.GJ_SFMethod.Get("", "", this.cbGJ.SelectedItem.Value);
            this.SSF.DataBind();
        }
        /// <summary>
        /// 当选择省份时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void SF_Change(object sender, Ext.Net.DirectEventArgs e)
        {
            // Cities are fetched for whichever province value is selected at the moment the event
            // fires.
            this.SCS.DataSource = WorkFlowDAL.DQClass.GJ_SF_SQMethod.Get("", "", this.cbSF.SelectedItem.Value);
            this.SCS.DataBind();
        }

        /// <summary>
        /// 检查客户名称
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CheckKHMC_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // The emptiness test uses SafetyStr's result, while CheckKHMC below is given the text
            // exactly as typed.
            if (COADAL.Common.CommonMather.SafetyStr(this.KHMC.Text) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "客户名称不能为空！").Show();
            }
            else if (WorkFlowDAL.CustomerClass.CustomerMethod.CheckKHMC(this.KHMC.Text))
            {
                // A name already in use is cleared from the box, so it cannot be saved unchanged.
                // The number check in CheckKHBH_Click leaves its box untouched.
                this.KHMC.Text = "";
                Ext.Net.X.Msg.Alert("提示", "所输入的客户名称已存在！").Show();
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "没有发现重复！").Show();
            }
        }
        /// <summary>
        /// 判断客户编号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void CheckKHBH_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // Same three outcomes as the name check: empty, already used, or no duplicate found.
            if (COADAL.Common.CommonMather.SafetyStr(this.KHBH.Text) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "客户编号不能为空！").Show();
            }
            else if (WorkFlowDAL.CustomerClass.CustomerMethod.CheckKHBH(this.KHBH.Text))
            {
                Ext.Net.X.Msg.Alert("提示", "所输入的客户编号已存在！").Show();
            }
            else
            {
                Ext.Net.X.Msg.Alert("提示", "没有发现重复！").Show();
            }
        }
        /// <summary>
        /// 当点击保存时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
        {
            // The customer name is the only field required to be non-empty. Every other field may
            // be saved as an empty string.
            if (COADAL.Common.CommonMather.SafetyStr(this.KHMC.Text) == "")
            {
                Ext.Net.X.Msg.Alert("提示", "客户名称不能为空！").Show();
            }
            else
            {
                // Each combo is read inside its own try. A missing selection, which throws when
                // its value is read, becomes an empty string instead of aborting the whole save.
                // The same pattern repeats for every combo below.
                string SJDW="";
                try
                {
                    SJDW = this.cbSJDW.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    SJDW = "";
                }
                string YGRS="";
                try
                {
                    YGRS = this.cbYGRS.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    YGRS = "";
                }
                string KHLY="";
                try
                {
                    KHLY = this.cbKHLY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    KHLY = "";
                }
                string KHJB="";
                try
                {
                    KHJB = this.cbKHJB.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    KHJB = "";
                }
                string KHZT="";
                try
                {
                    KHZT = this.cbKHZT.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    KHZT = "";
                }
                string HY="";
                try
                {
                    HY = this.cbHY.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    HY = "";
                }
                string GSXZ="";
                try
                {
                    GSXZ = this.cbGSXZ.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    GSXZ = "";
                }
                string LX="";
                try
                {
                    LX = this.cbLX.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    LX = "";
                }
                string FZR="";
                try
                {
                    FZR = this.cbFZR.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    FZR = "";
                }

                string RDKH="";
                try
                {
                    RDKH = this.cbRDKH.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    RDKH = "";
                }
                string RD="";
                try
                {
                    RD = this.cbRD.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    RD = "";
                }
                string RDFL="";
                try
                {
                    RDFL = this.cbRDFL.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    RDFL = "";
                }
                string GJ="";
                try
                {
                    GJ = this.cbGJ.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    GJ = "";
                }
                string SF="";
                try
                {
                    SF = this.cbSF.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    SF = "";
                }
                string CS="";
                try
                {
                    CS = this.cbCS.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    CS = "";
                }
                string ZFFS="";
                try
                {
                    ZFFS = this.cbZFFS.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    ZFFS = "";
                }
                string YYE="";
                try
                {
                    YYE = this.cbYYE.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    YYE = "";
                }
                string KHCP="";
                try
                {
                    KHCP = this.cbKHCP.SelectedItem.Value.ToString();
                }
                catch (Exception)
                {
                    KHCP = "";
                }
                // CheckAdd receives all 34 values in the same order that Update and Add use. A
                // true result means a matching record already exists, and nothing is saved in
                // either mode. A field added to the form must go into the same position in all
                // three calls, or values will land in the wrong columns.
                if (WorkFlowDAL.CustomerClass.CustomerMethod.CheckAdd(this.KHMC.Text, COADAL.Common.CommonMather.SafetyStr(this.KHBH.Text),
                    COADAL.Common.CommonMather.SafetyStr(this.WZ.Text), SJDW, YGRS, KHLY, KHJB, KHZT, HY, GSXZ, LX, FZR,
                    RDKH, RD, RDFL, COADAL.Common.CommonMather.SafetyStr(this.RDSM.Text), COADAL.Common.CommonMather.SafetyStr(this.WW.Text),
                    COADAL.Common.CommonMather.SafetyStr(this.SYLXR.Text), COADAL.Common.CommonMather.SafetyStr(this.SJ.Text), COADAL.Common.CommonMather.SafetyStr(this.DH.Text),
                    COADAL.Common.CommonMather.SafetyStr(this.QQ.Text), COADAL.Common.CommonMather.SafetyStr(this.CZ.Text), COADAL.Common.CommonMather.SafetyStr(this.QTDH.Text),
                    COADAL.Common.CommonMather.SafetyStr(this.Email.Text), GJ, SF,
                    CS, COADAL.Common.CommonMather.SafetyStr(this.DZ.Text), COADAL.Common.CommonMather.SafetyStr(this.YXDZ.Text), ZFFS, COADAL.Common.CommonMather.SafetyStr(this.KHYH.Text),
                    COADAL.Common.CommonMather.SafetyStr(this.BZ.Text), YYE, KHCP))
                {
                    Ext.Net.X.Msg.Alert("提示", "该客户信息已存在！").Show();
                }
                else
                {
                    // The hidden Id chooses the mode: present means update, empty means insert.
                    // The update branch does not run the separate name and number checks that the
                    // insert branch runs, so only CheckAdd guards it.
                    if (this.UpdateId.Value.ToString() != "")
                    {
                        // Update takes the same 34 values with the Id appended last. A return
                        // greater than zero counts as success, and zero or less shows the failure
                        // alert.
                        if (WorkFlowDAL.CustomerClass.CustomerMethod.Update(this.KHMC.Text, COADAL.Common.CommonMather.SafetyStr(this.KHBH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.WZ.Text), SJDW, YGRS, KHLY, KHJB, KHZT, HY, GSXZ, LX, FZR,
                        RDKH, RD, RDFL, COADAL.Common.CommonMather.SafetyStr(this.RDSM.Text), COADAL.Common.CommonMather.SafetyStr(this.WW.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.SYLXR.Text), COADAL.Common.CommonMather.SafetyStr(this.SJ.Text), COADAL.Common.CommonMather.SafetyStr(this.DH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.QQ.Text), COADAL.Common.CommonMather.SafetyStr(this.CZ.Text), COADAL.Common.CommonMather.SafetyStr(this.QTDH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.Email.Text), GJ, SF,
                        CS, COADAL.Common.CommonMather.SafetyStr(this.DZ.Text), COADAL.Common.CommonMather.SafetyStr(this.YXDZ.Text), ZFFS, COADAL.Common.CommonMather.SafetyStr(this.KHYH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.BZ.Text), YYE, KHCP, this.UpdateId.Value.ToString()) > 0)
                        {
                            // The third argument is script run after the alert is closed. It hides
                            // the parent page's Window5 when that component exists, closing the
                            // form that hosts this page.
                            Ext.Net.X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  ").Show();
                        }
                        else
                        {
                            Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                        }
                    }
                    else
                    {
                        //判断客户名称是否已添加
                        if (WorkFlowDAL.CustomerClass.CustomerMethod.CheckKHMC(this.KHMC.Text))
                        {
                            Ext.Net.X.Msg.Alert("提示", "所输入的客户名称已存在！").Show();
                        }
                        else if (COADAL.Common.CommonMather.SafetyStr(this.KHBH.Text) != "" && WorkFlowDAL.CustomerClass.CustomerMethod.CheckKHBH(this.KHBH.Text))
                        {
                            //客户编号不为空时，检查其是否已存在
                            Ext.Net.X.Msg.Alert("提示", "所输入的客户编号已存在！").Show();
                        }
                        else
                        {
                            // Reached only after the name is unused and, when a number was
                            // entered, the number is unused too. A blank number skips its check. A
                            // return greater than zero counts as success.
                            if (WorkFlowDAL.CustomerClass.CustomerMethod.Add(this.KHMC.Text, COADAL.Common.CommonMather.SafetyStr(this.KHBH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.WZ.Text), SJDW, YGRS, KHLY, KHJB, KHZT, HY, GSXZ, LX, FZR,
                        RDKH, RD, RDFL, COADAL.Common.CommonMather.SafetyStr(this.RDSM.Text), COADAL.Common.CommonMather.SafetyStr(this.WW.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.SYLXR.Text), COADAL.Common.CommonMather.SafetyStr(this.SJ.Text), COADAL.Common.CommonMather.SafetyStr(this.DH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.QQ.Text), COADAL.Common.CommonMather.SafetyStr(this.CZ.Text), COADAL.Common.CommonMather.SafetyStr(this.QTDH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.Email.Text), GJ, SF,
                        CS, COADAL.Common.CommonMather.SafetyStr(this.DZ.Text), COADAL.Common.CommonMather.SafetyStr(this.YXDZ.Text), ZFFS, COADAL.Common.CommonMather.SafetyStr(this.KHYH.Text),
                        COADAL.Common.CommonMather.SafetyStr(this.BZ.Text), YYE, KHCP) > 0)
                            {
                                // Uses the same close-window script as the update branch, so both
                                // successful paths dismiss the hosting window.
                                Ext.Net.X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}  ").Show();
                            }
                            else
                            {
                                Ext.Net.X.Msg.Alert("提示", "保存失败！").Show();
                            }
                        }
                    }
                }
            }
        }
    }
}
