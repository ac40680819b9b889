/*
 * Adds, checks and searches WorkFlowGroup rows by name with static methods that build SQL text and
 * run it through DBHelper. Names are escaped by SqlStr before they are placed in quotes, and each
 * reader is closed after use.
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

namespace WorkFlowDAL.WorkFlowGroupClass
{
	public class WorkFlowGroupMethod
	{
		public WorkFlowGroupMethod()
		{
		}

        /// <summary>
        /// Doubles single quotes, so a'b becomes a''b; null stays null and appears as nothing in
        /// the SQL.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static int Add(string Name)
        {
            string sql = string.Format("insert into WorkFlowGroup(Name)values('{0}')", SqlStr(Name));
            return DBHelper.GetAnObject(sql);
        }

        /// <summary>
        /// Returns true only when a row's Name equals the given text as a whole, unlike Get, which
        /// matches part of a name.
        /// </summary>
        public static bool Check(string Name)
        {
            bool isT = false;
            string sql = string.Format("select top 1 Id from WorkFlowGroup where Name='{0}'", SqlStr(Name));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                isT = true;
            }
            dr.Close();
            dr.Dispose();

            return isT;
        }

        public static List<WorkFlowGroupEntity> Get(string Name)
        {
            List<WorkFlowGroupEntity> list = new List<WorkFlowGroupEntity>();


            // The always-true 1=1 lets the optional filter start with " and" whether or not it is
            // added.
            string sql = "select * from WorkFlowGroup where 1=1";
            // "" returns every row. Null does not equal "", so it adds like '%%', which matches
            // every row whose Name is not NULL.
            if (Name != "")
            {
                // SqlStr escapes only quotes, so a % or _ in Name still acts as a wildcard: "a_b"
                // also matches "axb".
                sql = sql + " and Name like '%" + SqlStr(Name) + "%'";
            }
            sql += " order by Id desc";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                WorkFlowGroupEntity entity = new WorkFlowGroupEntity
                {
                    Id = dr["Id"].ToString(),
                     Name = dr["Name"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }
	}
}
