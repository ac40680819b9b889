namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class SPIsYes
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm myform;

        protected global::System.Web.UI.ScriptManager ScriptManager1;

        protected global::System.Web.UI.UpdatePanel UpdatePanel6;

        protected global::System.Web.UI.WebControls.LinkButton LinkButton3;

        protected global::System.Web.UI.WebControls.HiddenField hifAccount;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl User_WorkFlow_View_TitleInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CreateInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Notes;

        protected global::System.Web.UI.HtmlControls.HtmlInputText User_WorkFlow_Order_ID;

        protected global::System.Web.UI.WebControls.DataList DataList1;

        protected global::System.Web.UI.WebControls.GridView grvSPList;

        protected global::System.Web.UI.UpdatePanel UpdatePanel5;

        protected global::System.Web.UI.WebControls.GridView grvGTList;
    }
}
