/*
 * Reads rows of the CPFL table into CPFLEntity objects. Get and Get1 each add their own name
 * filter and then share Read, which adds the Id filter, orders the rows and maps them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.CPFLClass
{
    public class CPFLMathod
    {
        #region 转义
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 查询
        /// <summary>
        /// Expects sql to end in a WHERE condition, because the Id filter starts with " and". An
        /// empty Id adds no filter, and results are ordered by Id ascending.
        /// </summary>
        private static List<CPFLEntity> Read(string sql, string Id)
        {
            List<CPFLEntity> list = new List<CPFLEntity>();
            if (Id != "")
            {
                sql = sql + "  and Id='" + SqlValue(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + "  order by Id");
            while (dr.Read())
            {
                list.Add(new CPFLEntity { Id = dr["Id"].ToString(), Name = dr["Name"].ToString() });
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static List<CPFLEntity> Get(string Name, string Id)
        {
            string sql = "select * from CPFL where 1=1";
            if (Name != "")
            {
                // Get needs the whole Name to match. Get1 below matches Name anywhere, so "a"
                // finds every name containing a.
                sql = sql + "  and Name='" + SqlValue(Name) + "'";
            }
            return Read(sql, Id);
        }

        public static List<CPFLEntity> Get1(string Name, string Id)
        {
            string sql = "select * from CPFL where 1=1";
            if (Name != "")
            {
                sql = sql + "  and Name like '%" + SqlValue(Name) + "%'";
            }
            return Read(sql, Id);
        }
        #endregion
    }
}
