/*
 * Stores and reads the approval steps of a workflow definition and the branch conditions on its
 * connecting lines. A condition is saved against the newest definition with a given name.
 * Update_LJXValues then copies it onto every step with the same line id, so conditions must be
 * saved before that copy runs. GetSPLC returns the steps sorted by TheOrder.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.WorkFlowViewListClass
{
    public class WorkFlowViewListMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 保存连接线的分支条件（流程按名称取最新的一条）
        public static int Add_LJXValue(string LJXId, string LJXValues, string WorkFlowViewXMLName)
        {
            // max(Id) attaches the condition to the newest definition of that name. When no name
            // matches, max yields NULL, but the aggregate still returns one row, so a row is
            // inserted with a NULL WorkFlowViewXMLId.
            string sql = string.Format("insert into WorkFlowViewList_LJXValue(LJXId,LJXValues,WorkFlowViewXMLId) select '{0}','{1}',max(Id) from WorkFlowViewXML where Name='{2}'", SqlStr(LJXId), SqlStr(LJXValues), SqlStr(WorkFlowViewXMLName));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 保存审批步骤（名称-部门Id），排序号按保存顺序
        public static int Add(string Name, string Other, string DepartmentId, string WorkFlowViewXMLId, string LJXId)
        {
            // TheOrder is the count of existing steps of this definition plus one; with three
            // steps saved, the next gets 4.
            string sql = string.Format("insert into WorkFlowViewList(Name,Other,DepartmentId,WorkFlowViewXMLId,LJXId,TheOrder) select '{0}','{1}','{2}','{3}','{4}',count(Id)+1 from WorkFlowViewList where WorkFlowViewXMLId='{3}'", SqlStr(Name), SqlStr(Other), SqlStr(DepartmentId), SqlStr(WorkFlowViewXMLId), SqlStr(LJXId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 步骤取其连接线的分支条件
        public static int Update_LJXValues(string LJXId, string WorkFlowViewXMLId)
        {
            // When one line has several condition rows, the largest value is used; when it has
            // none, the steps' LJXValues becomes NULL.
            string sql = string.Format("update WorkFlowViewList set LJXValues=(select max(LJXValues) from WorkFlowViewList_LJXValue where LJXId='{0}' and WorkFlowViewXMLId='{1}') where LJXId='{0}' and WorkFlowViewXMLId='{1}'", SqlStr(LJXId), SqlStr(WorkFlowViewXMLId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 审批流程（步骤）
        public static List<WorkFlowViewListEntity> GetSPLC(string WorkFlowViewXMLId)
        {
            List<WorkFlowViewListEntity> list = new List<WorkFlowViewListEntity>();
            string sql = string.Format("select Id,DepartmentId,Name,Other,TheOrder,LJXValues from WorkFlowViewList where WorkFlowViewXMLId='{0}' order by TheOrder", SqlStr(WorkFlowViewXMLId));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // Note the mapping: the entity's Id receives DepartmentId, and WorkFlowViewListId
                // receives the step's own Id.
                WorkFlowViewListEntity en = new WorkFlowViewListEntity { Id = dr["DepartmentId"].ToString(), WorkFlowViewListId = dr["Id"].ToString(), Name = dr["Name"].ToString(), Other = dr["Other"].ToString(), TheOrder = dr["TheOrder"].ToString(), LJXValues = dr["LJXValues"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
