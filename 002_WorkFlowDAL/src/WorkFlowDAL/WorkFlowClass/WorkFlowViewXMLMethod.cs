/*
 * Data access for workflow definitions stored in WorkFlowViewXML. It can create a definition,
 * change its status, delete it with every row keyed to it, and read lists or single values.
 * Statements are formatted strings with quote-doubled arguments run through DBHelper. Each reader
 * is closed and disposed after use. Get with an empty Id lists every definition, newest first.
 * GetViewXML1 and GetId return "" when no row matches, so GetId works as an existence test.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.WorkFlowClass
{
    public class WorkFlowViewXMLMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 增加
        public static int Add(string ViewXML, string Name, string MS)
        {
            string sql = string.Format("insert into WorkFlowViewXML(ViewXML,Name,MS)values('{0}','{1}','{2}')", SqlStr(ViewXML), SqlStr(Name), SqlStr(MS));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改状态
        public static int Update_Statues(string Id, string StatuesInfo)
        {
            string sql = string.Format("update WorkFlowViewXML set StatuesInfo='{0}' where Id='{1}'", SqlStr(StatuesInfo), SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除流程及其步骤、分支、分类、签字人、模版
        public static int DeleteWorkFlowInfo(string Id)
        {
            // Seven deletes run in one batch, removing the definition and the rows of six other
            // tables that carry the same WorkFlowViewXMLId.
            string sql = string.Format("delete from WorkFlowViewXML where Id='{0}'  delete from WorkFlowViewList where WorkFlowViewXMLId='{0}'  delete from WorkFlowViewList_LJXValue where WorkFlowViewXMLId='{0}'  delete from WorkFlowGroup_Info where WorkFlowViewXMLId='{0}'  delete from WorkFlowQZGroup where WorkFlowViewXMLId='{0}'  delete from Doc where WorkFlowViewXMLId='{0}'  delete from WorkFlow_TheFrom where WorkFlowViewXMLId='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 查询
        public static List<WorkFlowViewXMLEntity> Get(string Id)
        {
            List<WorkFlowViewXMLEntity> list = new List<WorkFlowViewXMLEntity>();
            // TheFrom is computed rather than stored: it is '已设置' when any Doc row references the
            // definition and '未设置' otherwise. "where 1=1" lets the optional Id filter be appended
            // with "and".
            string sql = "select Id,Name,MS,StatuesInfo,(case when exists(select DocID from Doc where Doc.WorkFlowViewXMLId=WorkFlowViewXML.Id) then '已设置' else '未设置' end) as TheFrom from WorkFlowViewXML where 1=1";
            if (Id != "")
            {
                sql = sql + "  and Id='" + SqlStr(Id) + "'";
            }
            // Sorting by highest Id puts the newest definition first.
            sql += "  order by Id desc";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                WorkFlowViewXMLEntity en = new WorkFlowViewXMLEntity { Id = dr["Id"].ToString(), Name = dr["Name"].ToString(), MS = dr["MS"].ToString(), StatuesInfo = dr["StatuesInfo"].ToString(), TheFrom = dr["TheFrom"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Same lookup by Id, but it returns ViewXML in place of status and the template flag. It
        /// gives one item per matching row and an empty list when none match.
        /// </summary>
        public static List<WorkFlowViewXMLEntity> GetViewXML(string Id)
        {
            List<WorkFlowViewXMLEntity> list = new List<WorkFlowViewXMLEntity>();
            string sql = string.Format("select Id,ViewXML,Name,MS from WorkFlowViewXML where Id='{0}'", SqlStr(Id));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                WorkFlowViewXMLEntity en = new WorkFlowViewXMLEntity { Id = dr["Id"].ToString(), ViewXML = dr["ViewXML"].ToString(), Name = dr["Name"].ToString(), MS = dr["MS"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static string GetViewXML1(string Id)
        {
            return GetValue(string.Format("select ViewXML from WorkFlowViewXML where Id='{0}'", SqlStr(Id)));
        }

        /// <summary>
        /// Returns the id itself when such a row exists and "" otherwise.
        /// </summary>
        public static string GetId(string Id)
        {
            return GetValue(string.Format("select Id from WorkFlowViewXML where Id='{0}'", SqlStr(Id)));
        }

        private static string GetValue(string sql)
        {
            string value = "";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            // Reads only the first row, and DBNull turns into "".
            if (dr.Read())
            {
                value = dr[0].ToString();
            }
            dr.Close();
            dr.Dispose();
            return value;
        }
        #endregion
    }
}
