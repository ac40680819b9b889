/*
 * Lists GJ_SF rows ordered by Id as GJ_SFEntity objects holding Id and Name, narrowed by optional
 * exact-match filters on Name, parent GJId and Id, then closes the reader and its connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.DQClass
{
    public class GJ_SFMethod
    {
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public static List<GJ_SFEntity> Get(string Name, string Id, string GJId)
        {
            List<GJ_SFEntity> list = new List<GJ_SFEntity>();
            string sql = "select * from GJ_SF where 1=1";
            if (Name != "")
            {
                sql = sql + "  and Name='" + Escape(Name) + "'";
            }
            // Passing only GJId returns every GJ_SF row under that GJ; any empty argument adds no
            // filter, and all three given must all match.
            if (GJId != "")
            {
                sql = sql + "  and GJId='" + Escape(GJId) + "'";
            }
            if (Id != "")
            {
                sql = sql + "  and Id='" + Escape(Id) + "'";
            }
            sql = sql + "  order by Id";
            SqlDataReader reader = DBHelper.GetMultipleObject(sql);
            while (reader.Read())
            {
                GJ_SFEntity sf = new GJ_SFEntity();
                sf.Id = reader["Id"].ToString();
                sf.Name = reader["Name"].ToString();
                list.Add(sf);
            }
            reader.Close();
            reader.Dispose();
            return list;
        }
    }
}
