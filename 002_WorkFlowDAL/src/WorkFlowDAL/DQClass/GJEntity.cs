/*
 * Plain data holder pairing an Id with a Name, each a string backed by its own private field with
 * no checks on get or set.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using COADAL.Common;

namespace WorkFlowDAL.DQClass
{
    public class GJEntity
    {
        private string id;
        private string name;

        public string Id
        {
            get { return id; }
            set { id = value; }
        }
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
	}
}
