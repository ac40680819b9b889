namespace WorkFlow.FlowPage {
    
    
    public partial class Index {
        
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
        /// Panel2 control.
        /// </summary>
        protected global::Ext.Net.Panel Panel2;
        
        /// <summary>
        /// lblName control.
        /// </summary>
        protected global::Ext.Net.Label lblName;
        
        /// <summary>
        /// lblMS control.
        /// </summary>
        protected global::Ext.Net.Label lblMS;
        
        /// <summary>
        /// Toolbar1 control.
        /// </summary>
        protected global::Ext.Net.Toolbar Toolbar1;
        
        /// <summary>
        /// btAdd control.
        /// </summary>
        protected global::Ext.Net.Button btAdd;
        
        /// <summary>
        /// Button8 control.
        /// </summary>
        protected global::Ext.Net.Button Button8;
        
        /// <summary>
        /// Panel6 control.
        /// </summary>
        protected global::Ext.Net.Panel Panel6;
        
        /// <summary>
        /// treePanel control.
        /// </summary>
        protected global::Ext.Net.TreePanel treePanel;
        
        /// <summary>
        /// ImagePanel control.
        /// </summary>
        protected global::Ext.Net.Panel ImagePanel;
        
        /// <summary>
        /// ImageView control.
        /// </summary>
        protected global::Ext.Net.DataView ImageView;
        
        /// <summary>
        /// Store2 control.
        /// </summary>
        protected global::Ext.Net.Store Store2;
        
        /// <summary>
        /// Window1 control.
        /// </summary>
        protected global::Ext.Net.Window Window1;
    }
}
