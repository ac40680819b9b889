/*
 * Lists, for one flow id, the distinct non-empty LJXValues of WorkFlowViewList_LJXValue, each
 * paired with the Name of the WorkFlowViewXML row it joins. The reader is read to the end, then
 * closed and disposed before the list is returned, and an unknown id gives an empty list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.WorkFlowViewList_LJXValueClass
{
    public class WorkFlowViewList_LJXValueMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 流程的分支条件（User_WorkFlow_Order_ID 带流程名称）
        public static List<WorkFlowViewList_LJXValueEntity> Get(string WorkFlowViewXMLId)
        {
            List<WorkFlowViewList_LJXValueEntity> list = new List<WorkFlowViewList_LJXValueEntity>();
            // LJXValues<>'' drops empty strings, and NULL values too, because a comparison with
            // NULL is never true.
            string sql = string.Format("select distinct WorkFlowViewList_LJXValue.LJXValues,WorkFlowViewXML.Name from WorkFlowViewList_LJXValue,WorkFlowViewXML where WorkFlowViewXML.Id=WorkFlowViewList_LJXValue.WorkFlowViewXMLId and WorkFlowViewList_LJXValue.WorkFlowViewXMLId='{0}' and WorkFlowViewList_LJXValue.LJXValues<>''", SqlStr(WorkFlowViewXMLId));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // The flow Name is stored in User_WorkFlow_Order_ID. Distinct applies to the pair,
                // but the flow is fixed, so each LJXValues value appears once.
                WorkFlowViewList_LJXValueEntity en = new WorkFlowViewList_LJXValueEntity { LJXValues = dr["LJXValues"].ToString(), User_WorkFlow_Order_ID = dr["Name"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
