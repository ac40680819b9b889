namespace WorkFlow.CPManager
{
    public partial class CPAdd
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.Panel PList;
        protected global::Ext.Net.Panel Panel6;
        protected global::Ext.Net.Toolbar Toolbar1;
        protected global::Ext.Net.Hidden UpdateId;
        protected global::Ext.Net.Button Button3;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.TextField CPMC;
        protected global::Ext.Net.TextField CPBM;
        protected global::Ext.Net.ComboBox CPLB;
        protected global::Ext.Net.Store SCPLB;
        protected global::Ext.Net.TextField XH;
        protected global::Ext.Net.ComboBox DW;
        protected global::Ext.Net.Store SDW;
        protected global::Ext.Net.TextField AQKCL;
        protected global::Ext.Net.ComboBox GYSMC;
        protected global::Ext.Net.Store SGYSMC;
        protected global::Ext.Net.TextField ZL;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.TextField JYCJJ;
        protected global::Ext.Net.TextField DJ;
        protected global::Ext.Net.TextField CBJ;
        protected global::Ext.Net.Panel Panel5;
        protected global::FredCK.FCKeditorV2.FCKeditor MS;
    }
}
