/*
 * Keeps the form template text of each workflow definition and checks whether a Word template
 * exists. Add_TheFrom replaces rather than appends: it deletes the old template of the definition
 * and inserts the new one in the same batch. GetTheFrom returns "" when no template is stored.
 * CheckDoc is true as soon as one Doc row references the definition.
 */
using System.Data.SqlClient;

namespace WorkFlowDAL.WorkFlow_TheFromClass
{
    public class WorkFlow_TheFromMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 保存表单模版
        public static int Add_TheFrom(string WorkFlowViewXMLId, string TheFrom)
        {
            string sql = string.Format("delete from WorkFlow_TheFrom where WorkFlowViewXMLId='{0}'  insert into WorkFlow_TheFrom(WorkFlowViewXMLId,TheFrom)values('{0}','{1}')", SqlStr(WorkFlowViewXMLId), SqlStr(TheFrom));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 查询
        public static string GetTheFrom(string WorkFlowViewXMLId)
        {
            string TheFrom = "";
            string sql = string.Format("select top 1 TheFrom from WorkFlow_TheFrom where WorkFlowViewXMLId='{0}'", SqlStr(WorkFlowViewXMLId));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                TheFrom = dr["TheFrom"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return TheFrom;
        }

        #endregion

        #region 是否已有Word模版（Doc）
        public static bool CheckDoc(string WorkFlowViewXMLId)
        {
            bool isT = false;
            string sql = string.Format("select top 1 DocID from Doc where WorkFlowViewXMLId='{0}'", SqlStr(WorkFlowViewXMLId));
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
    }
}
