namespace WorkFlow.XSManagement {
    
    
    public partial class XSJHAdd {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ResourceManager1 control.
        /// </summary>
        protected global::Ext.Net.ResourceManager ResourceManager1;
        
        /// <summary>
        /// Viewport1 control.
        /// </summary>
        protected global::Ext.Net.Viewport Viewport1;
        
        /// <summary>
        /// PList control.
        /// </summary>
        protected global::Ext.Net.Panel PList;
        
        /// <summary>
        /// XSJHMC control.
        /// </summary>
        protected global::Ext.Net.TextField XSJHMC;
        
        /// <summary>
        /// Panel6 control.
        /// </summary>
        protected global::Ext.Net.Panel Panel6;
        
        /// <summary>
        /// KHMC control.
        /// </summary>
        protected global::Ext.Net.ComboBox KHMC;
        
        /// <summary>
        /// Store2 control.
        /// </summary>
        protected global::Ext.Net.Store Store2;
        
        /// <summary>
        /// LXR control.
        /// </summary>
        protected global::Ext.Net.ComboBox LXR;
        
        /// <summary>
        /// SLXR control.
        /// </summary>
        protected global::Ext.Net.Store SLXR;
        
        /// <summary>
        /// YJCJRQ control.
        /// </summary>
        protected global::Ext.Net.TriggerField YJCJRQ;
        
        /// <summary>
        /// LX control.
        /// </summary>
        protected global::Ext.Net.ComboBox LX;
        
        /// <summary>
        /// XYB control.
        /// </summary>
        protected global::Ext.Net.TextField XYB;
        
        /// <summary>
        /// KHLY control.
        /// </summary>
        protected global::Ext.Net.ComboBox KHLY;
        
        /// <summary>
        /// SKHLY control.
        /// </summary>
        protected global::Ext.Net.Store SKHLY;
        
        /// <summary>
        /// XSJD control.
        /// </summary>
        protected global::Ext.Net.ComboBox XSJD;
        
        /// <summary>
        /// SXSJD control.
        /// </summary>
        protected global::Ext.Net.Store SXSJD;
        
        /// <summary>
        /// FZR control.
        /// </summary>
        protected global::Ext.Net.ComboBox FZR;
        
        /// <summary>
        /// Store1 control.
        /// </summary>
        protected global::Ext.Net.Store Store1;
        
        /// <summary>
        /// KNX control.
        /// </summary>
        protected global::Ext.Net.NumberField KNX;
        
        /// <summary>
        /// JE control.
        /// </summary>
        protected global::Ext.Net.TextField JE;
        
        /// <summary>
        /// YXHD control.
        /// </summary>
        protected global::Ext.Net.HtmlEditor YXHD;
        
        /// <summary>
        /// JDMS control.
        /// </summary>
        protected global::Ext.Net.HtmlEditor JDMS;
        
        /// <summary>
        /// Toolbar1 control.
        /// </summary>
        protected global::Ext.Net.Toolbar Toolbar1;
        
        /// <summary>
        /// hidAccount control.
        /// </summary>
        protected global::Ext.Net.Hidden hidAccount;
        
        /// <summary>
        /// UpdateId control.
        /// </summary>
        protected global::Ext.Net.Hidden UpdateId;
        
        /// <summary>
        /// Button3 control.
        /// </summary>
        protected global::Ext.Net.Button Button3;
    }
}
