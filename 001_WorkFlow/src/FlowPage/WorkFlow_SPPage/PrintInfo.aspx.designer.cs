namespace WorkFlow.FlowPage.WorkFlow_SPPage
{
    public partial class PrintInfo
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm myform;

        protected global::System.Web.UI.WebControls.Label lblNumber;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl User_WorkFlow_View_TitleInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl CreateInfo;

        protected global::System.Web.UI.HtmlControls.HtmlGenericControl Notes;

        protected global::System.Web.UI.WebControls.DataList DataList1;

        protected global::System.Web.UI.WebControls.GridView grvSPList;

        protected global::System.Web.UI.WebControls.GridView grvGTList;

        protected global::System.Web.UI.HtmlControls.HtmlInputText User_WorkFlow_Order_ID;
    }
}
