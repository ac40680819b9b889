namespace WorkFlow {
    
    
    public partial class Main {
        
        /// <summary>
        /// form1 control.
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// ResourceManager1 control.
        /// </summary>
        protected global::Ext.Net.ResourceManager ResourceManager1;
        
        /// <summary>
        /// MyDesktop control.
        /// </summary>
        protected global::Ext.Net.Desktop MyDesktop;
        
        /// <summary>
        /// txtInfo control.
        /// </summary>
        protected global::Ext.Net.TextField txtInfo;
        
        /// <summary>
        /// Button1 control.
        /// </summary>
        protected global::Ext.Net.Button Button1;
        
        /// <summary>
        /// Image1 control.
        /// </summary>
        protected global::Ext.Net.Image Image1;
        
        /// <summary>
        /// LinkButton1 control.
        /// </summary>
        protected global::Ext.Net.LinkButton LinkButton1;
        
        /// <summary>
        /// Image2 control.
        /// </summary>
        protected global::Ext.Net.Image Image2;
        
        /// <summary>
        /// LinkButton2 control.
        /// </summary>
        protected global::Ext.Net.LinkButton LinkButton2;
        
        /// <summary>
        /// Image3 control.
        /// </summary>
        protected global::Ext.Net.Image Image3;
        
        /// <summary>
        /// LinkButton3 control.
        /// </summary>
        protected global::Ext.Net.LinkButton LinkButton3;
        
        /// <summary>
        /// Image4 control.
        /// </summary>
        protected global::Ext.Net.Image Image4;
        
        /// <summary>
        /// LinkButton4 control.
        /// </summary>
        protected global::Ext.Net.LinkButton LinkButton4;
        
        /// <summary>
        /// Image5 control.
        /// </summary>
        protected global::Ext.Net.Image Image5;
        
        /// <summary>
        /// LinkButton5 control.
        /// </summary>
        protected global::Ext.Net.LinkButton LinkButton5;
        
        /// <summary>
        /// Window1 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window1;
        
        /// <summary>
        /// Window2 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window2;
        
        /// <summary>
        /// Window3 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window3;
        
        /// <summary>
        /// Window4 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window4;
        
        /// <summary>
        /// TaskManager1 control.
        /// </summary>
        protected global::Ext.Net.TaskManager TaskManager1;
        
        /// <summary>
        /// Window5 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window5;
        
        /// <summary>
        /// Window6 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window6;
        
        /// <summary>
        /// DesktopWindow1 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow DesktopWindow1;
        
        /// <summary>
        /// GPaperTitle control.
        /// </summary>
        protected global::Ext.Net.GridPanel GPaperTitle;
        
        /// <summary>
        /// Store1 control.
        /// </summary>
        protected global::Ext.Net.Store Store1;
        
        /// <summary>
        /// GridView1 control.
        /// </summary>
        protected global::Ext.Net.GridView GridView1;
        
        /// <summary>
        /// Window7 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window7;
        
        /// <summary>
        /// Window8 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window8;
        
        /// <summary>
        /// Window9 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window9;
        
        /// <summary>
        /// GridPanel1 control.
        /// </summary>
        protected global::Ext.Net.GridPanel GridPanel1;
        
        /// <summary>
        /// Store2 control.
        /// </summary>
        protected global::Ext.Net.Store Store2;
        
        /// <summary>
        /// GridView2 control.
        /// </summary>
        protected global::Ext.Net.GridView GridView2;
        
        /// <summary>
        /// Window10 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window10;
        
        /// <summary>
        /// Window11 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window11;
        
        /// <summary>
        /// Window12 control.
        /// </summary>
        protected global::Ext.Net.DesktopWindow Window12;
    }
}
