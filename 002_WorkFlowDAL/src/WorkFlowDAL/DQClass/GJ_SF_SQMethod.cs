/*
 * Builds SQL text for the GJ_SF_SQ table and hands it to DBHelper: Add, Update and Delete pass
 * their statement to GetAnObject and return its int, and Get reads rows from GetMultipleObject
 * into entity objects. Every string value goes through Escape before it is placed between single
 * quotes in the statement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;

namespace WorkFlowDAL.DQClass
{
    public class GJ_SF_SQMethod
    {
        /// <summary>
        /// Doubles each single quote, so a value such as O'Neil becomes O''Neil and stays one SQL
        /// string literal; null passes through as null.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public static int Add(string Name,string GJ_SFId)
        {
            string sql = string.Format("insert into GJ_SF_SQ(Name,GJ_SFId)" +
                                     "values('{0}','{1}')", Escape(Name), Escape(GJ_SFId));
            return DBHelper.GetAnObject(sql);
        }
        public static int Update(string Name, string Id)
        {
            string sql = string.Format("update GJ_SF_SQ set Name='{0}' where Id='{1}'", Escape(Name), Escape(Id));

            return DBHelper.GetAnObject(sql);
        }
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from GJ_SF_SQ where Id='{0}'", Escape(Id));
            return DBHelper.GetAnObject(sql);
        }
        public static List<DQClass.GJ_SF_SQEntity> Get(string Name, string Id, string GJ_SFId)
        {
            List<DQClass.GJ_SF_SQEntity> list = new List<DQClass.GJ_SF_SQEntity>();
            string sql = "select * from GJ_SF_SQ where 1=1";
            // An empty string skips the filter, but null does not: Escape(null) concatenates as
            // nothing, so the clause becomes Name='' instead.
            if (Name != "")
            {
                sql = sql + "  and Name='" + Escape(Name) + "'";
            }
            if (GJ_SFId != "")
            {
                sql = sql + "  and GJ_SFId='" + Escape(GJ_SFId) + "'";
            }
            if (Id != "")
            {
                sql = sql + "  and Id='" + Escape(Id) + "'";
            }
            sql = sql + "  order by Id desc";
            SqlDataReader reader = DBHelper.GetMultipleObject(sql);

            while (reader.Read())
            {
                // Only Id and Name are copied from each row; GJ_SFId is used as a filter but not
                // read back into the entity.
                DQClass.GJ_SF_SQEntity kh = new DQClass.GJ_SF_SQEntity();
                kh.Id = reader["Id"].ToString();
                kh.Name = reader["Name"].ToString();
                list.Add(kh);
            }
            reader.Close();
            reader.Dispose();
            return list;
        }
    }
}
