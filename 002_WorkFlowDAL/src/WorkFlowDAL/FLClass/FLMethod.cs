/*
 * Maintains the FL table of names grouped by FLType and answers lookups on it, building SQL text
 * with values escaped by SqlStr. Writes go through DBHelper.GetAnObject. Reads go through
 * DBHelper.GetMultipleObject and close the reader before returning. CheckDelete searches other
 * tables for rows that still hold a given FL Id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.FLClass
{
    public class FLMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 新增
        public static int Add(string FLName, string FLType)
        {
            string sql = string.Format("INSERT INTO FL(FLName,FLType)VALUES('{0}','{1}')", SqlStr(FLName), SqlStr(FLType));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Only FLName changes, so an entry keeps its FLType.
        /// </summary>
        public static int Update(string Id, string FLName)
        {
            string sql = string.Format("UPDATE FL SET FLName='{0}' where Id='{1}'", SqlStr(FLName), SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from FL where Id='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检查是否被引用
        /// <summary>
        /// Picks the table from the column name: XSJD or LXLX search Customer_LXJL, JNRLX searches
        /// CustomerJNR, and any other column searches Customer. For example, column "LXLX" with Id
        /// "5" runs select top 1 Id from Customer_LXJL where LXLX='5'. Table and column go into the
        /// SQL as bare names, so CustomerColumn must be a real column of the chosen table.
        /// </summary>
        public static bool CheckDelete(string Id, string CustomerColumn)
        {
            string table = "Customer";
            if (CustomerColumn == "XSJD" || CustomerColumn == "LXLX")
            {
                table = "Customer_LXJL";
            }
            else if (CustomerColumn == "JNRLX")
            {
                table = "CustomerJNR";
            }
            bool result = false;
            string sql = string.Format("select top 1 Id from {0} where {1}='{2}'", table, CustomerColumn, SqlStr(Id));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                result = true;
            }
            dr.Close();
            dr.Dispose();
            return result;
        }
        #endregion

        #region 查询
        /// <summary>
        /// Returns "" when no entry has this name and type. When several match, top 1 without an
        /// order by returns any one of them.
        /// </summary>
        public static string GetId(string FLName, string FLType)
        {
            string Id = "";
            string sql = string.Format("select top 1 Id from FL where FLName='{0}' and FLType='{1}'", SqlStr(FLName), SqlStr(FLType));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                Id = dr["Id"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return Id;
        }

        /// <summary>
        /// Each empty argument drops its filter, and where 1=1 lets every filter start with and.
        /// For example, ("2", "", "") returns all rows of type 2 in ascending Id order. A null
        /// argument is not "", so it adds a filter comparing against ''.
        /// </summary>
        public static List<FLEntity> Get(string FLType, string Id, string FLName)
        {
            List<FLEntity> list = new List<FLEntity>();
            string sql = "select * from FL where 1=1";
            if (FLType != "")
            {
                sql = sql + " and FLType='" + SqlStr(FLType) + "'";
            }
            if (Id != "")
            {
                sql = sql + " and Id='" + SqlStr(Id) + "'";
            }
            if (FLName != "")
            {
                sql = sql + " and FLName='" + SqlStr(FLName) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by Id");
            while (dr.Read())
            {
                list.Add(new FLEntity { Id = dr["Id"].ToString(), FLName = dr["FLName"].ToString(), FLType = dr["FLType"].ToString() });
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
