/*
 * Lists GJ rows ordered by Id as GJEntity objects that carry only Id and Name, narrowed by
 * optional exact-match filters on Name and Id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.DQClass
{
    public class GJMethod
    {
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        public static List<GJEntity> Get(string Name, string Id)
        {
            List<GJEntity> list = new List<GJEntity>();
            string sql = "select * from GJ where 1=1";
            // An empty Name or Id skips that filter, so two empty strings return every row; giving
            // both requires both to match.
            if (Name != "")
            {
                sql = sql + "  and Name='" + Escape(Name) + "'";
            }
            if (Id != "")
            {
                sql = sql + "  and Id='" + Escape(Id) + "'";
            }
            sql = sql + "  order by Id";
            SqlDataReader reader = DBHelper.GetMultipleObject(sql);
            while (reader.Read())
            {
                GJEntity gj = new GJEntity();
                gj.Id = reader["Id"].ToString();
                gj.Name = reader["Name"].ToString();
                list.Add(gj);
            }
            reader.Close();
            reader.Dispose();
            return list;
        }
    }
}
