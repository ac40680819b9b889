namespace WorkFlow.CRMManger
{

    public partial class GHRWJH
    {
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        protected global::Ext.Net.ResourceManager ResourceManager1;
        protected global::Ext.Net.Viewport Viewport1;
        protected global::Ext.Net.Panel Panel5;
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
        protected global::Ext.Net.Panel Panel1;
        protected global::Ext.Net.TabPanel TabPanel1;
        protected global::Ext.Net.Panel Panel10;
        protected global::Ext.Net.Hidden hidAccount;
        protected global::Ext.Net.Button Button4;
        protected global::Ext.Net.Button btDelete;
        protected global::Ext.Net.Button Button34;
        protected global::Ext.Net.Button Button35;
        protected global::Ext.Net.GridPanel GridPanel1;
        protected global::Ext.Net.Store Store1;
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel2;
        protected global::Ext.Net.PagingToolbar PagingToolbar1;
        protected global::Ext.Net.Panel Panel11;
        protected global::Ext.Net.GridPanel GridPanel3;
        protected global::Ext.Net.Store Store4;
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel3;
        protected global::Ext.Net.PagingToolbar PagingToolbar3;
        protected global::Ext.Net.Window Window5;
        protected global::Ext.Net.Window Window1;
        protected global::Ext.Net.TabPanel TabPanel2;
        protected global::Ext.Net.Panel Panel2;
        protected global::Ext.Net.GridPanel GJD;
        protected global::Ext.Net.Store Store2;
        protected global::Ext.Net.GridView GridView1;
        protected global::Ext.Net.Panel Panel3;
        protected global::Ext.Net.GridPanel GridPanel4;
        protected global::Ext.Net.Store Store5;
        protected global::Ext.Net.GridView GridView2;
        protected global::Ext.Net.Window Window2;
        protected global::Ext.Net.Panel PList;
        protected global::Ext.Net.GridPanel GridPanel2;
        protected global::Ext.Net.Toolbar Toolbar3;
        protected global::Ext.Net.TextField txtXMSearch;
        protected global::Ext.Net.ComboBox cbBMSearch;
        protected global::Ext.Net.Store SBMSearch;
        protected global::Ext.Net.ComboBox cbZWSearch;
        protected global::Ext.Net.Store SZWSearch;
        protected global::Ext.Net.Store Store3;
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel1;
        protected global::Ext.Net.PagingToolbar PagingToolbar2;
        protected global::Ext.Net.Toolbar Toolbar2;
        protected global::Ext.Net.Button Button36;
    }
}
