namespace WorkFlow.FlowPage
{
    public partial class TheFromEdit
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::System.Web.UI.ScriptManager ScriptManager1;
        protected global::System.Web.UI.UpdatePanel UpdatePanel1;
        protected global::FredCK.FCKeditorV2.FCKeditor ContentInfo;
        protected global::System.Web.UI.WebControls.Button Button1;
    }
}
