/*
 * Deletes, inserts and checks rows of the Customer_GX table through DBHelper, using SQL text built
 * with string.Format. Each value from the caller passes through SqlStr before it is placed inside
 * single quotes.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using COADAL.Common;

namespace WorkFlowDAL.Customer_GXClass
{
	public class Customer_GXMethod
	{
        /// <summary>
        /// Doubles each single quote so a value stays inside its quoted literal, so O'Neil becomes
        /// O''Neil. A null value stays null, and string.Format writes it as nothing, which leaves
        /// ''.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static int Delete(string CustomerId, string CreateUser)
        {
            string sql = string.Format("delete from Customer_GX where CustomerId='{0}'  and CreateUser='{1}'", SqlStr(CustomerId), SqlStr(CreateUser));
            return DBHelper.GetAnObject(sql);
        }

         public static int Add(string CustomerId, string GXR, string CreateUser,string Type)
        {
            string sql = "INSERT INTO Customer_GX  (CustomerId, GXR, CreateUser,Type)VALUES('{0}','{1}','{2}','{3}')";
            sql = string.Format(sql, SqlStr(CustomerId), SqlStr(GXR), SqlStr(CreateUser), SqlStr(Type));
            return DBHelper.GetAnObject(sql);
        }

         /// <summary>
         /// Returns true when at least one row exists for the customer; top 1 stops the query after
         /// the first match.
         /// </summary>
         public static bool CheckAdd(string CustomerId, string GXR)
         {
             bool isT = false;
             string sql = string.Format("select top 1 Id from Customer_GX where CustomerId='{0}' ", SqlStr(CustomerId));
             // A null GXR does not equal "", so the filter is still added, and the null then joins
             // the text as nothing, matching only rows whose GXR is ''.
             if (GXR != "")
             {
                 sql = sql + "  and GXR='" + SqlStr(GXR) + "'";
             }
             SqlDataReader dr = DBHelper.GetMultipleObject(sql);
             if (dr.Read())
             {
                 isT = true;
             }
             dr.Close();
             dr.Dispose();
             return isT;
         
         }
	}
}
