namespace WorkFlow.FlowPage
{
    public partial class User_Cerate_WorkFlowNew
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm myform;

        protected global::System.Web.UI.HtmlControls.HtmlInputText UpdateId;

        protected global::System.Web.UI.HtmlControls.HtmlInputText Account;

        protected global::System.Web.UI.HtmlControls.HtmlInputText WorkFlowViewXMLId;

        protected global::System.Web.UI.HtmlControls.HtmlInputText TitleInfo;

        protected global::System.Web.UI.WebControls.FileUpload fupFilePath;

        protected global::System.Web.UI.WebControls.Button btUpLoad;

        protected global::System.Web.UI.WebControls.DropDownList ddlFilesView;

        protected global::System.Web.UI.WebControls.ImageButton ibtDelete;

        protected global::System.Web.UI.HtmlControls.HtmlTextArea Notes;
    }
}
