namespace WorkFlow.FlowPage
{
    public partial class User_Cerate_WorkFlow
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.WebControls.TextBox txtTitleInfo;
        protected global::FredCK.FCKeditorV2.FCKeditor FCKeditor1;
        protected global::System.Web.UI.WebControls.RadioButtonList rbtState;
        protected global::System.Web.UI.WebControls.FileUpload fupFilePath;
        protected global::System.Web.UI.WebControls.Button btUpLoad;
        protected global::System.Web.UI.UpdatePanel UpdatePanel4;
        protected global::System.Web.UI.WebControls.DropDownList ddlFilesView;
        protected global::System.Web.UI.UpdatePanel UpdatePanel3;
        protected global::System.Web.UI.WebControls.ImageButton ibtDelete;
        protected global::System.Web.UI.WebControls.TextBox txtNotes;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::System.Web.UI.WebControls.Button btSave;
    }
}
