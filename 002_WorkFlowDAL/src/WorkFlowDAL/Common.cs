using System.Data.Common;
using System.Data.OleDb;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Security.Cryptography;
namespace WorkFlowDAL.Common
{
    public class Delete
    {
        public static int DeleteInfo(string TableName, string Id)
        {
            string sql = string.Format("delete {0} where Id in({1})", TableName, Id);
            return DBHelper.GetAnObject(sql);
        }
    }
}
