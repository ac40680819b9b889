/*
 * Code-behind for an Ext.Net page that declares its head, form, viewport, panels, toolbar, hidden
 * fields and button as fields, so server code can reach them by these names.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using WorkFlowDAL.CustomerClass;
using WorkFlowDAL.UserInfoClass;
using WorkFlowDAL.Customer_LXRClass;
using WorkFlowDAL.FLClass;
using Ext.Net;
using COADAL;


namespace WorkFlow.XSManagement
{
public class BJDAdd : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    protected Ext.Net.ResourceManager ResourceManager1;
    protected Ext.Net.Viewport Viewport1;
    protected Ext.Net.Panel PList;
    protected Ext.Net.Panel Panel6;
    protected Ext.Net.Toolbar Toolbar1;
    /// <summary>
    /// Ext.Net Hidden fields keep values on the page that travel with each postback or direct
    /// event.
    /// </summary>
    protected Ext.Net.Hidden hidAccount;
    protected Ext.Net.Hidden UpdateId;
    protected Ext.Net.Button Button3;

    protected void Page_Load(object sender, EventArgs e)
    {
    }
    
   
}
}
