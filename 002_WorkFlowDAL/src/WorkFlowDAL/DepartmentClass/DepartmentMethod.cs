/*
 * Manages Department rows: insert and rename by Id, check whether any Employee row refers to a
 * department, and list departments with optional exact filters. SQL is built from quote-escaped
 * strings and run through DBHelper, and every reader is closed after use, which also closes its
 * connection.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.DepartmentClass
{
    public class DepartmentMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 增加
        public static int Add(string Name)
        {
            string sql = string.Format("insert into Department(Name)values('{0}')", SqlStr(Name));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        public static int Update(string Name, string Id)
        {
            string sql = string.Format("update Department set Name='{0}' where Id='{1}'", SqlStr(Name), SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检查是否被员工引用
        /// <summary>
        /// Returns true when at least one Employee row has BM equal to this department Id, and
        /// false when none does.
        /// </summary>
        public static bool Check(string Id)
        {
            bool isT = false;
            string sql = string.Format("select top 1 Id from Employee where BM='{0}'", SqlStr(Id));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                isT = true;
            }
            dr.Close();
            dr.Dispose();
            return isT;
        }
        #endregion

        #region 查询
        /// <summary>
        /// An empty Name or Id skips that filter, so passing two empty strings lists every
        /// department.
        /// </summary>
        public static List<DepartmentEntity> Get(string Name, string Id)
        {
            List<DepartmentEntity> list = new List<DepartmentEntity>();
            string sql = "select Id,Name from Department where 1=1";
            if (Name != "")
            {
                sql = sql + "  and Name='" + SqlStr(Name) + "'";
            }
            if (Id != "")
            {
                sql = sql + "  and Id='" + SqlStr(Id) + "'";
            }
            // Newest Ids come first in the result.
            sql += "  order by Id desc";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                DepartmentEntity en = new DepartmentEntity { Id = dr["Id"].ToString(), Name = dr["Name"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
