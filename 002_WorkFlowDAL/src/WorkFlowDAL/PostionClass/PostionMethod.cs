/*
 * Maintains the Postion table of names. Add and Update write through DBHelper.GetAnObject, while
 * Check and Get read through DBHelper.GetMultipleObject and close the reader. Check looks for
 * Employee rows whose ZW holds the given Id, the same link EmployeeMethod.Get joins on.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.PostionClass
{
    public class PostionMethod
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
            string sql = string.Format("insert into Postion(Name)values('{0}')", SqlStr(Name));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// The arguments come Name first and Id second, the reverse of Get.
        /// </summary>
        public static int Update(string Name, string Id)
        {
            string sql = string.Format("update Postion set Name='{0}' where Id='{1}'", SqlStr(Name), SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检查是否被员工引用
        /// <summary>
        /// True when any employee's ZW equals this Id.
        /// </summary>
        public static bool Check(string Id)
        {
            bool isT = false;
            string sql = string.Format("select top 1 Id from Employee where ZW='{0}'", SqlStr(Id));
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
        /// An empty Name or Id drops that filter, so Get("", "") lists every position with the
        /// highest Id first. Name is an exact match, not a like.
        /// </summary>
        public static List<PostionEntity> Get(string Name, string Id)
        {
            List<PostionEntity> list = new List<PostionEntity>();
            string sql = "select Id,Name from Postion where 1=1";
            if (Name != "")
            {
                sql = sql + "  and Name='" + SqlStr(Name) + "'";
            }
            if (Id != "")
            {
                sql = sql + "  and Id='" + SqlStr(Id) + "'";
            }
            sql += "  order by Id desc";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                PostionEntity en = new PostionEntity { Id = dr["Id"].ToString(), Name = dr["Name"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
