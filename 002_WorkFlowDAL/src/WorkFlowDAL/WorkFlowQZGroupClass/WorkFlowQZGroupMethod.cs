/*
 * Reads and writes the WorkFlowQZGroup table, whose rows pair a WorkFlowViewXMLId and a UserId
 * with a WorkFlowViewListId, and also updates the Doc table. Each method passes every argument
 * through SqlStr, formats one SQL string and hands it to DBHelper. Statements go to GetAnObject,
 * and the method returns that int. Check reads through GetMultipleObject and closes the reader
 * itself. Add does not look for an existing row, so Check is the way to avoid a second identical
 * one.
 */
using System.Data.SqlClient;

namespace WorkFlowDAL.WorkFlowQZGroupClass
{
    public class WorkFlowQZGroupMethod
    {
        #region 转义
        /// <summary>
        /// Doubles each single quote so the value cannot end its quoted literal, e.g. O'Brien
        /// becomes O''Brien; null stays null, which string.Format writes as nothing, giving ''.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 增加签字人
        public static int Add(string WorkFlowViewXMLId, string UserId, string WorkFlowViewListId)
        {
            string sql = string.Format("insert into WorkFlowQZGroup(WorkFlowViewXMLId,UserId,WorkFlowViewListId)values('{0}','{1}','{2}')", SqlStr(WorkFlowViewXMLId), SqlStr(UserId), SqlStr(WorkFlowViewListId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检查签字人
        /// <summary>
        /// True as soon as one row matches all three ids; top 1 means only existence is read, not a
        /// count.
        /// </summary>
        public static bool Check(string WorkFlowViewXMLId, string UserId, string WorkFlowViewListId)
        {
            bool isT = false;
            string sql = string.Format("select top 1 Id from WorkFlowQZGroup where WorkFlowViewXMLId='{0}' and UserId='{1}' and WorkFlowViewListId='{2}'", SqlStr(WorkFlowViewXMLId), SqlStr(UserId), SqlStr(WorkFlowViewListId));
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

        #region 删除签字人（UserInfo.Id）
        /// <summary>
        /// Matches on flow and user only, so it removes that user's rows for every
        /// WorkFlowViewListId of the flow.
        /// </summary>
        public static int Delete(string WorkFlowViewXMLId, string UserId)
        {
            string sql = string.Format("delete from WorkFlowQZGroup where WorkFlowViewXMLId='{0}' and UserId='{1}'", SqlStr(WorkFlowViewXMLId), SqlStr(UserId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 设置备签
        public static int UpdateBQ(string WorkFlowQZGroupId, string BQ)
        {
            string sql = string.Format("update WorkFlowQZGroup set BQ='{0}' where Id='{1}'", SqlStr(BQ), SqlStr(WorkFlowQZGroupId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 流程重新保存后改到新的流程Id
        /// <summary>
        /// Moves every row of the old flow id to the new one; the Doc table is moved by the
        /// separate call below, not in the same statement or transaction.
        /// </summary>
        public static int UpdateWorkFlowViewXMLId(string WorkFlowViewXMLId, string New_WorkFlowViewXMLId)
        {
            string sql = string.Format("update WorkFlowQZGroup set WorkFlowViewXMLId='{0}' where WorkFlowViewXMLId='{1}'", SqlStr(New_WorkFlowViewXMLId), SqlStr(WorkFlowViewXMLId));
            return DBHelper.GetAnObject(sql);
        }

        public static int UpdateWorkFlowViewXMLId_Doc(string WorkFlowViewXMLId, string New_WorkFlowViewXMLId)
        {
            string sql = string.Format("update Doc set WorkFlowViewXMLId='{0}' where WorkFlowViewXMLId='{1}'", SqlStr(New_WorkFlowViewXMLId), SqlStr(WorkFlowViewXMLId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion
    }
}
