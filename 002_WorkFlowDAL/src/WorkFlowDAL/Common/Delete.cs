/*
 * Deletes rows from a named table whose Id is in a comma-separated list, sending each list entry
 * as its own SQL parameter and returning the affected row count.
 */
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
            string[] ids = Id.Split(',');
            string[] names = new string[ids.Length];
            for (int i = 0; i < ids.Length; i++) names[i] = "@Id" + i;
            // For "3, 5" this builds "delete [T] where Id in(@Id0,@Id1)" with values "3" and "5";
            // a ] in the table name is doubled so the name stays inside its brackets.
            string sql = string.Format("delete [{0}] where Id in({1})", TableName.Replace("]", "]]"), string.Join(",", names));
            using (SqlConnection con = DBHelper.GetConnection())
            {
                SqlCommand cmd = new SqlCommand(sql, con);
                for (int i = 0; i < ids.Length; i++) cmd.Parameters.AddWithValue(names[i], ids[i].Trim());
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }
    }
}
