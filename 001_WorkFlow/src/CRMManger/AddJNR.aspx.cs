/*
 * Serves an Ext.Net form for adding or editing a customer anniversary record. Page_Load fills the
 * customer list on every request. On a request that is neither Ajax nor a postback, it also fills
 * the year, month, type and owner lists and, when an Id query parameter is given, loads that
 * record into the fields. Browser-callable methods and events refill the contacts for the chosen
 * customer, rebuild the day list for a month, and switch between Gregorian and lunar date inputs.
 * Add_Click checks required fields and asks CustomerJNRMethod.Check for a duplicate, then updates
 * when UpdateId holds a value and adds otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.CustomerJNRClass;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.FLClass;
using WorkFlowDAL.CustomerClass;
using COADAL.Common;

namespace WorkFlow.CRMManger
{
  //内容说明：增加纪念日
 
public class AddJNR : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.Panel PList;
    protected Ext.Net.Toolbar Toolbar1;
    protected Ext.Net.Hidden hidAccount;
    protected Ext.Net.Hidden UpdateId;
    protected Ext.Net.Button Button3;
    protected Ext.Net.Panel Panel8;
    protected Ext.Net.TextField ZT;
    protected Ext.Net.ComboBox FZR;
    protected Ext.Net.Store SFZR;
    protected Ext.Net.ComboBox KH;
    protected Ext.Net.Store SKH;
    protected Ext.Net.ComboBox LXR;
    protected Ext.Net.Store SLXR;
    protected Ext.Net.ComboBox JNRLX;
    protected Ext.Net.Store SJNRLX;
    protected Ext.Net.RadioGroup RLLX;
    protected Ext.Net.Radio Radio1;
    protected Ext.Net.Radio Radio2;
    protected Ext.Net.ComboBox Year;
    protected Ext.Net.ComboBox Month;
    protected Ext.Net.ComboBox Month1;
    protected Ext.Net.Panel Panel2;
    protected Ext.Net.ComboBox Day;
    protected Ext.Net.ComboBox Day1;
    protected Ext.Net.TriggerField TXRQ;
    protected Ext.Net.Panel Panel1;
    protected Ext.Net.HtmlEditor BZ;

    protected void Page_Load(object sender, EventArgs e)
    {
        //当前账号
        hidAccount.Value = User.Identity.Name;
        // Bound on every request, including DirectEvent and DirectMethod calls, so the customer
        // combo has its store whenever handlers read KH.
        BindSKH();

        

        // The lists and the record load below run only when the request is neither an Ajax call
        // nor a postback.
        if (!X.IsAjaxRequest && !IsPostBack)
        {


            //增加页面      
            this.BindYear();
            this.BindMonth();
            this.BindSJNRLX();
            this.BindSFZR();
            // When the Id query parameter is absent, the QueryString lookup yields null and the
            // ToString call throws. The catch block then treats the page as an add and preselects
            // the current user as owner.
            try
            {
                //修改页面
                if (Request.QueryString["Id"].ToString() != "")
                {
                    
                    UpdateId.Value = Request.QueryString["Id"].ToString();
                    // Each returned entity is written into the same fields, so if several rows
                    // come back the last one wins.
                    List<CustomerJNREntity> list = CustomerJNRMethod.GetAll(Request.QueryString["Id"].ToString());
                    foreach (CustomerJNREntity info in list)
                    {
                        //给定字段赋值

                        
                        //主题
                        this.ZT.Text = info.ZT;

                        //负责人
                        this.FZR.SelectedItem.Value = info.FZR;

                        //客户
                        this.KH.SelectedItem.Value = info.KH;

                        //启动数据加载
                            this.SLXR.DataSource = Customer_LXRMethod.GetLXR(this.KH.SelectedItem.Value.ToString(), hidAccount.Value.ToString());
                            // The contact store is bound for the customer just selected, before
                            // LXR is set, so the contact list holds that customer's contacts at
                            // that point.
                            SLXR.DataBind();

                        
                        //联系人
                        this.LXR.SelectedItem.Value = info.LXR;

                        //纪念日类型
                        this.JNRLX.SelectedItem.Value = info.JNRLX;

                        // Only the exact string 公历 checks the first radio; any other stored value
                        // checks the second.
                        if (info.RLLX.ToString() == "公历")
                        {
                            this.RLLX.Items[0].Checked = true;
                        }
                        else
                        {
                            this.RLLX.Items[1].Checked = true;
                        }

                        // JNR must parse as a date; a parse failure goes to the catch block below,
                        // where UpdateId has already been filled from the query string.
                        DateTime d = DateTime.Parse(info.JNR);

                        this.Year.SelectedItem.Value = d.Year.ToString();
                        this.Month.SelectedItem.Value = d.Month.ToString();
                        int i;
                        string value;
                        // The day list is rebuilt for the stored year and month so that the saved
                        // day can be selected; for example, February 2024 gives items 1日 through
                        // 29日.
                        for (i = 1; i < GetDays(int.Parse(d.Year.ToString()), int.Parse(d.Month.ToString())) + 1; i++)
                        {
                            value = i.ToString();
                            this.Day.Items.Add(new Ext.Net.ListItem(value + "日", value));
                        }

                        this.Day.SelectedItem.Value = d.Day.ToString();

                        //提醒日期
                        this.TXRQ.Text = info.TXRQ;

                        //备注
                        this.BZ.Text = info.BZ;
                    }
                }

            }
            catch (Exception)
            {
                //修改页面加载失败时提示，不改负责人
                if (UpdateId.Text != "")
                {
                    // Edit load failed: the alert is shown and the owner is left as it is.
                    X.Msg.Alert("提示", "纪念日信息加载失败！").Show();
                    return;
                }
                // Add case: the owner defaults to the signed-in account.
                this.FZR.SelectedItem.Value = User.Identity.Name;
            }
             
        }

        
    }

    public void BindSJNRLX()
    {
        // FLMethod.Get is queried with the name 纪念日类型 and two empty filter arguments.
        this.SJNRLX.DataSource = FLMethod.Get("纪念日类型", "", "");
        this.SJNRLX.DataBind();
    }

    /// <summary>
    /// Browser-callable DirectMethod that masks the page and times out after 60 seconds; it rebinds
    /// the contacts for the currently selected customer.
    /// </summary>
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void Search()
    {
        this.BindSLXR();
    }
    public void BindSLXR() //根据客户获取联系人
    {
        //读取联系人
        this.SLXR.DataSource = Customer_LXRMethod.GetLXR(this.KH.SelectedItem.Value.ToString(),hidAccount.Value.ToString());
        this.SLXR.DataBind();

    }

    public void BindSKH()//获取客户名称
    {
  
        //检索条件
        string key = hidAccount.Value.ToString();
        
        // Customers are looked up by the signed-in account name that Page_Load copies into
        // hidAccount before this call.
        this.SKH.DataSource = CustomerMethod.GetCustomerInfo(key);
        this.SKH.DataBind();

    }

    public void BindSFZR()//获取负责人
    {
        // Both filter arguments are empty strings.
        this.SFZR.DataSource = UserInfoMethod.Get("", "");
        this.SFZR.DataBind();

    }

    public void BindYear()
    {
        int year = DateTime.Now.Year;

        // Years run from the current year down to 1900 inclusive, newest first. Each is shown as,
        // for example, 2024年, with 2024 as its value.
        for (int i = year; i > 1899; i--)
        {
            string value = i.ToString();
            this.Year.Items.Add(new Ext.Net.ListItem(value + "年", value));
        }
    }

    public void BindMonth()
    {
        // Months 1 to 12 are shown as 1月 through 12月, with the bare number as the value.
        for (int i = 1; i < 13; i++)
        {
            string value = i.ToString();
            this.Month.Items.Add(new Ext.Net.ListItem(value + "月", value));
        }
    }

    /// <summary>
    /// 日联动
    /// </summary>
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在查询中，请稍后...</span>", Timeout = 60000)]
    public void ChangeMonth()
    {
        // The year must be chosen, because GetDays needs a parsed year to count February's days.
        if (this.Year.SelectedItem.Text == "")
        {
            Ext.Net.X.Msg.Alert("提示", "请选择一个年份").Show();
            return;
        }

        for (int i = 1; i < GetDays(int.Parse(this.Year.SelectedItem.Value), int.Parse(this.Month.SelectedItem.Value)) + 1; i++)
        {
            string value = i.ToString();
            this.Day.Items.Add(new Ext.Net.ListItem(value + "日", value));
        }
        // Panel2 is redrawn so that the browser receives the day items added on the server.
        this.Panel2.UpdateContent();
    }

    /// <summary>
    /// 获取某月天数
    /// </summary>
    /// <param name="year"></param>
    /// <param name="month"></param>
    /// <returns></returns>
    public static int GetDays(int year, int month)
    {
        int days = 0;
        if (month == 2)
        {
            // February has 29 days when the year is divisible by 400, or by 4 but not by 100; so
            // 2000 and 2024 give 29, while 1900 gives 28.
            if ((year % 400 == 0) || (year % 4 == 0) && (year % 100 != 0))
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
            // April, June, September and November give 30; every other month value, including
            // values outside 1 to 12, gives 31.
            switch (month)
            {
                case 4:
                case 6:
                case 9:
                case 11:
                    {
                        days = 30;
                        break;
                    }
                default:
                    {
                        days = 31;
                        break;
                    }
            }
        }
        return days;
    }

    protected void RLLXChange(object sender, Ext.Net.DirectEventArgs e)
    {

        // The first radio is Gregorian: it shows the year, month and day panel and hides the lunar
        // month and day combos. The second radio keeps the year but swaps in Month1 and Day1,
        // hiding Month and Panel2.
        if (this.RLLX.Items[0].Checked)
        {
            this.Year.Show();
            this.Day1.Hidden = true;
            this.Month1.Hidden = true;
            this.Month.Show();
            this.Panel2.Show();
        }

        if (this.RLLX.Items[1].Checked)
        {
            this.Year.Show();
            this.Day1.Show();
            this.Month1.Show();
            this.Month.Hidden = true;
            this.Panel2.Hidden = true;
        }
       
     
        
    }
    protected void ChangeMonth1(object sender, Ext.Net.DirectEventArgs e)
    {
      
               // Choosing a lunar month only reveals the lunar day combo; its items are not
               // rebuilt here.
               this.Day1.Show();
    }

    //保存
    protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
    {
        //主题
        if (CommonMather.SafetyStr(this.ZT.Text) == "")
        {
            X.Msg.Alert("提示", "主题不能为空！").Show();
            return;
        }

        //客户名称
        string KHId = "";
        // The customer is required. Contact, type and owner are optional and fall back to empty
        // strings when reading their selection throws.
        if (this.KH.SelectedItem.Text=="")
        {
            X.Msg.Alert("提示", "请选择一个客户！").Show();
            return;         
        }
        KHId = this.KH.SelectedItem.Value.ToString();
       
        //联系人
        string LXRId = "";
        try
        {
            LXRId = this.LXR.SelectedItem.Value;
        }
        catch (Exception)
        {
            LXRId = "";
        }

        //纪念日类型
        string JNRLXId = "";
        try
        {
            JNRLXId = this.JNRLX.SelectedItem.Value;
        }
        catch (Exception)
        {
            JNRLXId = "";
        }

        //阴历阳历
        string RLLX = "";
        // RLLX chooses the date source for JNR: 农历 joins the Year, Month1 and Day1 texts, and
        // anything else joins the Year, Month and Day texts. For example, 2024年 + 2月 + 9日 gives
        // 2024年2月9日. With neither radio checked, RLLX stays empty and the Gregorian combos are
        // used.
        if (this.RLLX.Items[0].Checked)
        {
            RLLX = "公历";
        }
        else if (this.RLLX.Items[1].Checked)
        {
            RLLX = "农历";
        }

        //负责人
        string FZRId = "";
        try
        {
            FZRId = this.FZR.SelectedItem.Value;
        }
        catch (Exception)
        {
            FZRId = "";
        }

        //纪念日
        string JNR = RLLX == "农历" ? this.Year.SelectedItem.Text + this.Month1.SelectedItem.Text + this.Day1.SelectedItem.Text : this.Year.SelectedItem.Text + this.Month.SelectedItem.Text + this.Day.SelectedItem.Text;

        //判断数据是否存在

            if (CustomerJNRMethod.Check(this.ZT.Text, FZRId, KHId, LXRId, JNRLXId, RLLX, JNR, CommonMather.SafetyStr(this.BZ.Text), CommonMather.SafetyStr(this.TXRQ.Text)))
            {
                // Check receives every field; a true result means a matching record exists, and
                // nothing is saved.
                X.Msg.Alert("提示", "您输入的信息已存在！").Show();
                return;
            }
            else
            {
                //判断是增加还是修改
                if (UpdateId.Text!="")
                {
                    // A positive row count from Update counts as success; the alert's callback
                    // script hides Window5 in the parent page.
                    if (CustomerJNRMethod.Update(this.ZT.Text, FZRId, KHId, LXRId, JNRLXId, RLLX, JNR, CommonMather.SafetyStr(this.BZ.Text), CommonMather.SafetyStr(this.TXRQ.Text),UpdateId.Text) > 0)
                    {
                        X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}").Show();
                        return;
                    }
                    else
                    {
                        X.Msg.Alert("提示", "保存失败！").Show();
                        return;
                    }
                
                }
                else
                    {
                // With no UpdateId a new record is added, using the same success test and window
                // close as the update path.
                if (CustomerJNRMethod.Add(this.ZT.Text, FZRId, KHId, LXRId, JNRLXId, RLLX, JNR, CommonMather.SafetyStr(this.BZ.Text), CommonMather.SafetyStr(this.TXRQ.Text))>0)
                {
                    X.Msg.Alert("提示", "保存成功！", " var win = parent.Ext.getCmp('Window5');if (win) {win.hide();}").Show();
                    return;

                }
                else
                {
                    X.Msg.Alert("提示", "保存失败！").Show();
                    return;
                }
                
            }
                   
        }
    }
}
}
