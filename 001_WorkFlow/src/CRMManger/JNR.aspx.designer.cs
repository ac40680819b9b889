namespace WorkFlow.CRMManger {
    
    
    public partial class JNR {
        
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        protected global::Ext.Net.ResourceManager ResourceManager1;
        
        protected global::Ext.Net.Viewport Viewport1;
        
        protected global::Ext.Net.Panel Panel5;
        
        protected global::Ext.Net.Hidden hidInfo;
        
        protected global::Ext.Net.ComboBox ComboBox1;
        
        protected global::Ext.Net.Panel XCTX;
        
        protected global::Ext.Net.TriggerField XCTXStart;
        
        protected global::Ext.Net.TriggerField XCTXEnd;
        
        protected global::Ext.Net.ComboBox JNRInfomation;
        
        protected global::Ext.Net.Store SJNR;
        
        protected global::Ext.Net.ComboBox RLLX;
        
        protected global::Ext.Net.ComboBox JNRLX;
        
        protected global::Ext.Net.Store SJNRLX;
        
        protected global::Ext.Net.ComboBox LXR;
        
        protected global::Ext.Net.Store SLXR;
        
        protected global::Ext.Net.ComboBox FZR;
        
        protected global::Ext.Net.Store SFZR;
        
        protected global::Ext.Net.TextField ZT;
        
        protected global::Ext.Net.ComboBox KH;
        
        protected global::Ext.Net.Store SKH;
        
        protected global::Ext.Net.Button Button3;
        
        protected global::Ext.Net.Hidden hifBY;
        
        protected global::Ext.Net.Hidden hifJR;
        
        protected global::Ext.Net.Hidden hifBZ;
        
        protected global::Ext.Net.Hidden hifMR;
        
        protected global::Ext.Net.RadioGroup KSCX;
        
        protected global::Ext.Net.Radio Radio1;
        
        protected global::Ext.Net.Radio Radio2;
        
        protected global::Ext.Net.Radio Radio3;
        
        protected global::Ext.Net.Radio Radio4;
        
        protected global::Ext.Net.Radio Radio5;
        
        protected global::Ext.Net.Panel Panel1;
        
        protected global::Ext.Net.TabPanel TabPanel1;
        
        protected global::Ext.Net.Panel Panel10;
        
        protected global::Ext.Net.Toolbar Toolbar1;
        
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
        
        protected global::Ext.Net.Store Store2;
        
        protected global::Ext.Net.CheckboxSelectionModel CheckboxSelectionModel3;
        
        protected global::Ext.Net.PagingToolbar PagingToolbar3;
        
        protected global::Ext.Net.Window Window5;
        
        protected global::Ext.Net.Window Window1;
        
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
