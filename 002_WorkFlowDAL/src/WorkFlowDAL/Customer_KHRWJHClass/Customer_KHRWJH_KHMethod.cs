/*
 * Reads and updates per-customer rows of a task plan kept in two parallel tables,
 * Customer_KHRWJH_KH and Customer_KHRWJH_KH_ZY, keyed by customer id KH and a plan key Rows. Every
 * method builds a SQL string with string.Format, passes each argument through SqlStr first, and
 * hands the string to DBHelper. Reads use GetMultipleObject, and the method closes and disposes
 * the returned SqlDataReader itself; updates go through GetAnObject. The lookup methods read at
 * most one row, the counts read one value, and the listing methods loop over all rows and fill in
 * names through subqueries. Nothing is kept between calls.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.SqlClient;
using COADAL.Common;
using WorkFlowDAL.CustomerClass;

namespace WorkFlowDAL.Customer_KHRWJHClass
{
    public class Customer_KHRWJH_KHMethod
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside the quoted literal it is formatted
        /// into, e.g. O'Neil becomes O''Neil. Null comes back as null, and string.Format writes a
        /// null argument as an empty string, so a null key compares against ''.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Uses if rather than while, so the list holds zero or one entity, and only JD and Statues
        /// are filled.
        /// </summary>
        public static List<Customer_KHRWJH_KHEntity> GetRW(string KH, string Rows)
        {
            List<Customer_KHRWJH_KHEntity> list = new List<Customer_KHRWJH_KHEntity>();

            string sql = string.Format("select * from Customer_KHRWJH_KH  where KH='{0}' and Rows='{1}'", SqlStr(KH), SqlStr(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            // The finally block closes the reader even when reading a column throws.
            try
            {
                if (dr.Read())
                {
                    Customer_KHRWJH_KHEntity entity = new Customer_KHRWJH_KHEntity
                    {
                        JD = dr["JD"].ToString(),
                        Statues = dr["Statues"].ToString()
                    };
                    list.Add(entity);
                }
            }
            finally
            {
                dr.Close();
                dr.Dispose();
            }

            return list;
        }

        /// <summary>
        /// Same lookup as GetRW against the _ZY table, again yielding at most one entity.
        /// </summary>
        public static List<Customer_KHRWJH_KHEntity> GetRW_ZY(string KH, string Rows)
        {
            List<Customer_KHRWJH_KHEntity> list = new List<Customer_KHRWJH_KHEntity>();

            string sql = string.Format("select * from Customer_KHRWJH_KH_ZY  where KH='{0}' and Rows='{1}'", SqlStr(KH), SqlStr(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                Customer_KHRWJH_KHEntity entity = new Customer_KHRWJH_KHEntity
                {
                    JD = dr["JD"].ToString(),
                    Statues = dr["Statues"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }

        /// <summary>
        /// Overwrites JD and Statues on every row matching KH and Rows. The slots run JD, Statues,
        /// KH, Rows, so the argument order must follow the placeholders. The int is whatever
        /// DBHelper.GetAnObject returns for the statement.
        /// </summary>
        public static int Update(string KH, string Rows, string JD, string Statues)
        {
            string sql = "UPDATE   Customer_KHRWJH_KH SET  JD ='{0}', Statues ='{1}'  where KH='{2}' and Rows='{3}'";
            sql = string.Format(sql, SqlStr(JD), SqlStr(Statues), SqlStr(KH), SqlStr(Rows));
            return DBHelper.GetAnObject(sql);
        }


        public static int Update_ZY(string KH, string Rows, string JD, string Statues)
        {
            string sql = "UPDATE   Customer_KHRWJH_KH_ZY SET  JD ='{0}', Statues ='{1}'  where KH='{2}' and Rows='{3}'";
            sql = string.Format(sql, SqlStr(JD), SqlStr(Statues), SqlStr(KH), SqlStr(Rows));
            return DBHelper.GetAnObject(sql);
        }

        /// <summary>
        /// Counts plan rows in a given status for customers whose FZR is the login account, joining
        /// ckk.KH to Customer.Id. COUNT without GROUP BY returns one row even with no matches, so
        /// the result is a digit string such as "0".
        /// </summary>
        public static string GetCount(string LoginAccount, string Statues)
        {
            string ZS = "";
            string sql = string.Format("select count(ckk.id) as ZS from Customer_KHRWJH_KH as ckk,Customer as c where ckk.KH=c.Id and c.FZR='{0}'  and ckk.Statues='{1}'", SqlStr(LoginAccount), SqlStr(Statues));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                ZS = dr["ZS"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return ZS;
        }
        /// <summary>
        /// Like GetCount but on the _ZY table, selecting rows by their own ZYTo column instead of
        /// the customer's FZR. The Customer join still drops rows whose KH has no customer.
        /// </summary>
        public static string GetCountZY(string LoginAccount, string Statues)
        {
            string ZS = "";
            string sql = string.Format("select count(ckk.id) as ZS from Customer_KHRWJH_KH_ZY as ckk,Customer as c where ckk.KH=c.Id and ckk.ZYTo='{0}'  and ckk.Statues='{1}'", SqlStr(LoginAccount), SqlStr(Statues));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                ZS = dr["ZS"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return ZS;
        }

        /// <summary>
        /// Reads the same table as GetRW but also fills Rows and KH, still returning at most one
        /// entity.
        /// </summary>
        public static List<Customer_KHRWJH_KHEntity> GetZYInfo(string KH, string Rows)
        {
            List<Customer_KHRWJH_KHEntity> list = new List<Customer_KHRWJH_KHEntity>();

            string sql = string.Format("select * from Customer_KHRWJH_KH   where  KH='{0}' and Rows='{1}'", SqlStr(KH), SqlStr(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                Customer_KHRWJH_KHEntity entity = new Customer_KHRWJH_KHEntity
                {
                    Rows = dr["Rows"].ToString(),
                    JD = dr["JD"].ToString(),
                    KH = dr["KH"].ToString(),
                    Statues = dr["Statues"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }

        /// <summary>
        /// Lists every _ZY row for a plan key with display values: KH carries the customer's KHMC,
        /// while ZYTo and ZYUser carry UserInfo.Name looked up by login account. A subquery with no
        /// match gives NULL, which reaches the entity as an empty string through DBNull.ToString.
        /// </summary>
        public static List<Customer_KHRWJH_KHEntity> GetCustomer_KHRWJH_KH_ZY(string Rows)
        {
            List<Customer_KHRWJH_KHEntity> list = new List<Customer_KHRWJH_KHEntity>();

            string sql = string.Format("select (select top 1   KHMC from dbo.Customer where ckk.KH=Customer.Id) as KH,(select top 1 Name  Name from dbo.UserInfo where ckk.ZYTo=UserInfo.LoginAccount) as ZYTo,(select top 1 Name  Name from dbo.UserInfo where ckk.ZYUser=UserInfo.LoginAccount) as ZYUser,ckk.Statues,ckk.JD  from Customer_KHRWJH_KH_ZY as ckk  where ckk.Rows='{0}'", SqlStr(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_KHRWJH_KHEntity entity = new Customer_KHRWJH_KHEntity
                {
                    ZYUser = dr["ZYUser"].ToString(),
                    ZYTo = dr["ZYTo"].ToString(),
                    JD = dr["JD"].ToString(),
                    KH = dr["KH"].ToString(),
                    Statues = dr["Statues"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }



        /// <summary>
        /// Lists the main table's rows for a plan key, putting the customer name in KH and, in FZR,
        /// the name of the user whose LoginAccount equals the customer's FZR.
        /// </summary>
        public static List<Customer_KHRWJH_KHEntity> Get(string Rows)
        {
            List<Customer_KHRWJH_KHEntity> list = new List<Customer_KHRWJH_KHEntity>();

            string sql = string.Format("select (select top 1   KHMC from dbo.Customer where ckk.KH=Customer.Id) as KH,(select top 1 Name  FZR from dbo.Customer,dbo.UserInfo where ckk.KH=Customer.Id and UserInfo.LoginAccount=Customer.FZR) as FZR,ckk.Statues,ckk.JD  from Customer_KHRWJH_KH as ckk  where ckk.Rows='{0}'", SqlStr(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_KHRWJH_KHEntity entity = new Customer_KHRWJH_KHEntity
                {
                    FZR = dr["FZR"].ToString(),
                    JD = dr["JD"].ToString(),
                    KH = dr["KH"].ToString(),
                    Statues = dr["Statues"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }



        /// <summary>
        /// Returns the Customer records tied to a plan key through an inner join. A customer
        /// appears once per matching plan row, and plan rows whose KH has no customer are left out.
        /// FZR holds the owner's display name, or is empty when no user matches.
        /// </summary>
        public static List<CustomerEnity> GetUpdate(string Rows)
        {
            List<CustomerEnity> list = new List<CustomerEnity>();

            string sql = string.Format("select c.KHMC,c.KHBH,c.Id,c.DH,c.Email,(select top 1 u.name from dbo.UserInfo as u where c.FZR=u.LoginAccount) as FZR  from dbo.Customer as c,dbo.Customer_KHRWJH_KH as ckk where ckk.KH=c.Id and ckk.Rows='{0}'", SqlStr(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                CustomerEnity entity = new CustomerEnity
                {
                    KHBH = dr["KHBH"].ToString(),
                    KHMC = dr["KHMC"].ToString(),
                    Id = dr["Id"].ToString(),
                    DH = dr["DH"].ToString(),
                    Email = dr["Email"].ToString(),
                    FZR = dr["FZR"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }
    }
}
