/*
 * Inserts one row into Customer_KHRWJH_KH_ZY by splicing six quote-escaped strings into an INSERT
 * statement, and returns the affected-row count from DBHelper.GetAnObject.
 */
using System;

namespace WorkFlowDAL.Customer_KHRWJH_KH_ZYClass
{
    public class Customer_KHRWJH_KH_ZYMethod
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted literal; null stays null,
        /// and string.Format writes it as an empty literal.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static int Add(string KH, string Statues, string Rows, string JD, string ZYTo, string ZYUser)
        {
            string sql = string.Format("INSERT INTO Customer_KHRWJH_KH_ZY(KH, Statues, Rows, JD, ZYTo, ZYUser)VALUES('{0}','{1}','{2}','{3}','{4}','{5}')", SqlStr(KH), SqlStr(Statues), SqlStr(Rows), SqlStr(JD), SqlStr(ZYTo), SqlStr(ZYUser));
            return DBHelper.GetAnObject(sql);
        }
    }
}
