// Stand-in for FredCK.FCKeditorV2 written for this project: an editor box whose Value round-trips through a <textarea>.
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace FredCK.FCKeditorV2
{
    public class FCKeditor : Control, IPostBackDataHandler
    {
        public string Value { get { return (string)ViewState["Value"] ?? ""; } set { ViewState["Value"] = value; } }
        public Unit Width { get; set; }
        public Unit Height { get; set; }
        /// <summary>
        /// BasePath and ToolbarSet are never read: this stub shows a plain textarea, where
        /// FCKeditor loads a rich editor from BasePath.
        /// </summary>
        public string BasePath { get; set; }
        public string ToolbarSet { get; set; }

        public bool LoadPostData(string postDataKey, NameValueCollection postCollection)
        {
            string v = postCollection[UniqueID];
            if (v != null) Value = v;
            return false;
        }

        public void RaisePostDataChangedEvent() { }

        protected override void Render(HtmlTextWriter w)
        {
            w.Write("<textarea id=\"" + ClientID + "\" name=\"" + UniqueID + "\" style=\"width:" + (Width.IsEmpty ? "100%" : Width.ToString()) + ";height:" + (Height.IsEmpty ? "200px" : Height.ToString()) + "\">" + (Value.StartsWith("\n") || Value.StartsWith("\r") ? "\n" : "") + HttpUtility.HtmlEncode(Value) + "</textarea>");
        }
    }
}
