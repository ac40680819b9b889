namespace WorkFlow.FlowPage.MyWorkFlowPage
{
    public partial class MyWorkFlowList
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Ext.Net.ResourceManager ResourceManager1;

        protected global::Ext.Net.Viewport Viewport1;

        protected global::Ext.Net.Panel Panel6;

        protected global::Ext.Net.TreePanel TreePanel1;

        protected global::Ext.Net.Panel Panel9;

        protected global::Ext.Net.Button Button2;

        protected global::Ext.Net.Button Button1;

        protected global::Ext.Net.Button Button8;

        protected global::Ext.Net.GridPanel GridPanel2;

        protected global::Ext.Net.Store Store2;

        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel1;

        protected global::Ext.Net.PagingToolbar PagingToolbar1;

        protected global::Ext.Net.Window Window1;

        protected global::Ext.Net.Window Window2;

        protected global::Ext.Net.Hidden Hidden1;

        protected global::Ext.Net.Hidden hifLJXValues;

        protected global::Ext.Net.Window Window3;

        protected global::Ext.Net.ComboBox cbXY;

        protected global::Ext.Net.Store Store1;

        protected global::Ext.Net.Button Button3;
    }
}
