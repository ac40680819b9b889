namespace WorkFlow.CRMManger
{
    public partial class LookJNR
    {
        protected global::System.Web.UI.HtmlControls.HtmlHead Head1;

        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        protected global::Ext.Net.ResourceManager ResourceManager1;

        protected global::Ext.Net.Panel PList;

        protected global::Ext.Net.Panel Panel8;

        protected global::Ext.Net.TextField ZT;

        protected global::Ext.Net.ComboBox FZR;

        protected global::Ext.Net.Store SFZR;

        protected global::Ext.Net.ComboBox KH;

        protected global::Ext.Net.Store SKH;

        protected global::Ext.Net.ComboBox LXR;

        protected global::Ext.Net.Store SLXR;

        protected global::Ext.Net.ComboBox JNRLX;

        protected global::Ext.Net.Store SJNRLX;

        protected global::Ext.Net.RadioGroup RLLX;

        protected global::Ext.Net.Radio Radio1;

        protected global::Ext.Net.Radio Radio2;

        protected global::Ext.Net.ComboBox Year;

        protected global::Ext.Net.ComboBox Month;

        protected global::Ext.Net.ComboBox Month1;

        protected global::Ext.Net.Panel Panel2;

        protected global::Ext.Net.ComboBox Day;

        protected global::Ext.Net.ComboBox Day1;

        protected global::Ext.Net.TriggerField TXRQ;

        protected global::Ext.Net.Panel Panel1;

        protected global::Ext.Net.HtmlEditor BZ;
    }
}
