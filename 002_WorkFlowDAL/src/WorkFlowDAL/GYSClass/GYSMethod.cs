/*
 * Reads the GYS table. Get lists every Id and GYSMC in ascending Id order, and GetId finds an Id
 * by exact GYSMC after escaping quotes with SqlValue. Both close their reader before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.GYSClass
{
    public class GYSMethod
    {
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static List<GYSEntity> Get()
        {
            List<GYSEntity> list = new List<GYSEntity>();
            SqlDataReader dr = DBHelper.GetMultipleObject("select Id,GYSMC from GYS order by Id");
            while (dr.Read())
            {
                list.Add(new GYSEntity { Id = dr["Id"].ToString(), GYSMC = dr["GYSMC"].ToString() });
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Returns "" rather than null when no row has this GYSMC, so callers test for an empty
        /// string.
        /// </summary>
        public static string GetId(string GYSMC)
        {
            string Id = "";
            SqlDataReader dr = DBHelper.GetMultipleObject(string.Format("select top 1 Id from GYS where GYSMC='{0}'", SqlValue(GYSMC)));
            if (dr.Read())
            {
                Id = dr["Id"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return Id;
        }
    }
}
