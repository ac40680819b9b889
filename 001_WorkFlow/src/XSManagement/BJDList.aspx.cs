/*
 * Code-behind for an Ext.Net list page with a tab panel, toolbar and popup window. It handles
 * direct events for adding and changing tabs, and the client can call Window5Close to rebind the
 * list and then hide the window.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Ext.Net;
using WorkFlowDAL.FLClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.CustomerClass;


namespace WorkFlow.XSManagement
{
public class BJDList : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.Panel Panel9;
    protected Ext.Net.TabPanel TabPanel1;
    protected Ext.Net.Panel Panel10;
    protected Ext.Net.Toolbar Toolbar1;
    protected Ext.Net.Hidden hidAccount;
    protected Ext.Net.Button Button4;
    protected Ext.Net.Panel Panel11;
    protected Ext.Net.Window Window5;

    protected void Page_Load(object sender, EventArgs e)
    {

    }

    protected void Add_Click(object sender, Ext.Net.DirectEventArgs e)
    {

        

    
    }

    protected void ChageTab_Click(object sender, Ext.Net.DirectEventArgs e)
    {
      
    }

    //关闭窗口
    [DirectMethod(ShowMask = true, Msg = "<span style='font-size:12px'>正在关闭中，请稍后...</span>", Timeout = 60000)]
    public void Window5Close()
    {
        // The client calls this direct method and waits up to 60000 ms (60 seconds) under a mask.
        // The list is rebound first, so it is current once the window closes.
        BindStore1();

        // Setting Hidden inside a direct method sends an update that hides the window on the
        // client.
        this.Window5.Hidden = true;
    }


    //绑定列表           
    public void BindStore1()
    {

    }
   
   
}
}
