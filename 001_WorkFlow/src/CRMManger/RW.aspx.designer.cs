namespace WorkFlow.CRMManger
{
    public partial class RW
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.Panel Panel5;
        protected global::Ext.Net.Hidden hidZYInfomation;
        protected global::Ext.Net.Hidden hidAccount;
        protected global::Ext.Net.Hidden Hidden1;
        protected global::Ext.Net.ComboBox ComboBox2;
        protected global::Ext.Net.TextField ZT;
        protected global::Ext.Net.TextField BH;
        protected global::Ext.Net.Panel CJSJInfo;
        protected global::Ext.Net.TriggerField CJSJInfoStart;
        protected global::Ext.Net.TriggerField CJSJInfoEnd;
        protected global::Ext.Net.ComboBox FZR;
        protected global::Ext.Net.Store SFZR;
        protected global::Ext.Net.Button Button32;
        protected global::Ext.Net.Hidden hifKSCX;
        protected global::Ext.Net.RadioGroup KSCX;
        protected global::Ext.Net.Radio Radio1;
        protected global::Ext.Net.Radio Radio2;
        protected global::Ext.Net.Radio Radio4;
        protected global::Ext.Net.Radio Radio3;
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TabPanel TabPanel1;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.Label lblCount;
        protected global::Ext.Net.GridPanel GridPanel1;
        protected global::Ext.Net.Store Store1;
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel2;
        protected global::Ext.Net.PagingToolbar PagingToolbar1;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.GridPanel GridPanel2;
        protected global::Ext.Net.Store Store3;
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel1;
        protected global::Ext.Net.PagingToolbar PagingToolbar2;
        protected global::Ext.Net.Window Window5;
        protected global::Ext.Net.Hidden hidKHId;
        protected global::Ext.Net.Hidden hidRows;
        protected global::Ext.Net.HyperLink hlZT;
        protected global::Ext.Net.HyperLink hlNR;
        protected global::Ext.Net.HtmlEditor JD;
        protected global::Ext.Net.RadioGroup Statues;
        protected global::Ext.Net.Radio Radio6;
        protected global::Ext.Net.Radio Radio7;
        protected global::Ext.Net.Radio Radio8;
        protected global::Ext.Net.Panel ZY;
        protected global::Ext.Net.ComboBox ComboBox1;
        protected global::Ext.Net.Store Store2;
        protected global::Ext.Net.Button Button1;
    }
}
