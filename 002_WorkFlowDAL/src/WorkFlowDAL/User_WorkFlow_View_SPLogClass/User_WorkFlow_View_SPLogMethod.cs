/*
 * Data access for the approval log of a workflow order. It records an approval and moves the
 * signers forward in User_WorkFlow_View_Log, closes an order, and answers yes/no and date lookups.
 * Each statement is a formatted string whose arguments first pass through SqlStr, and DBHelper
 * runs it. All lookups share GetValue, which reads the first column of the first row and returns
 * "" when there is none. The Check methods therefore test for a non-empty result.
 */
using System.Data.SqlClient;

namespace WorkFlowDAL.User_WorkFlow_View_SPLogClass
{
    public class User_WorkFlow_View_SPLogMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            // Doubles every single quote so the value fits inside a '...' literal, for example
            // O'Neil becomes O''Neil. A null stays null, and string.Format writes a null argument
            // as an empty string.
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 同意：记审批日志，签掉该账号在当前步骤的签字；备签人签了或正签人都签完的步骤，其余未签的不再等待（States=2）
        public static int Add(string SpNote, string UserId, string UpLoadFiles, string User_WorkFlow_Order_ID, string HS)
        {
            // One batch of three statements. First it inserts the log row. Then it signs this
            // user's pending row (States 0 to 1), but only at the lowest TheOrder still pending.
            // Then it sets States to 2 on the remaining pending rows of any step where a backup
            // signer (BQ='是') has signed or no regular signer is pending. Example: a step has
            // regular signers A and B and backup C. After A signs, B is still awaited. After B
            // signs, C is set to 2.
            string sql = string.Format("insert into User_WorkFlow_View_SPLog(SpNote,UserId,UpLoadFiles,User_WorkFlow_Order_ID,HS)values('{0}','{1}','{2}','{3}','{4}')"
                + "  update User_WorkFlow_View_Log set States=1 where User_WorkFlow_Order_ID='{3}' and SPUserId='{1}' and States=0 and TheOrder=(select min(TheOrder) from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{3}' and States=0)"
                + "  update User_WorkFlow_View_Log set States=2 where User_WorkFlow_Order_ID='{3}' and States=0 and TheOrder in(select a.TheOrder from User_WorkFlow_View_Log as a where a.User_WorkFlow_Order_ID='{3}' and a.States=1 and (a.BQ='是' or a.TheOrder not in(select b.TheOrder from User_WorkFlow_View_Log as b where b.User_WorkFlow_Order_ID='{3}' and b.States=0 and b.BQ<>'是')))",
                SqlStr(SpNote), SqlStr(UserId), SqlStr(UpLoadFiles), SqlStr(User_WorkFlow_Order_ID), SqlStr(HS));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 结束流程
        public static int UpdateState(string UserId, string User_WorkFlow_Order_ID, string State)
        {
            string sql = string.Format("update User_WorkFlow_View set State='{0}' where User_WorkFlow_Order_ID='{1}'", SqlStr(State), SqlStr(User_WorkFlow_Order_ID));
            // An empty UserId closes the order whoever owns it; otherwise the row must also belong
            // to that user.
            if (UserId != "")
            {
                sql = sql + "  and UserId='" + SqlStr(UserId) + "'";
            }
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 是否已有人审批
        public static bool Check(string User_WorkFlow_Order_ID)
        {
            return GetValue(string.Format("select top 1 Id from User_WorkFlow_View_SPLog where User_WorkFlow_Order_ID='{0}'", SqlStr(User_WorkFlow_Order_ID))) != "";
        }
        #endregion

        #region 是否已发起（有签字人）
        public static bool Check_User_WorkFlow_View_LogInfo(string User_WorkFlow_Order_ID)
        {
            return GetValue(string.Format("select top 1 Id from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{0}'", SqlStr(User_WorkFlow_Order_ID))) != "";
        }
        #endregion

        #region 是否还有未签的
        public static bool Check_User_WorkFlow_View_LogStatues(string User_WorkFlow_Order_ID)
        {
            return GetValue(string.Format("select top 1 Id from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{0}' and States=0", SqlStr(User_WorkFlow_Order_ID))) != "";
        }
        #endregion

        #region 耗时的开始时间：发起时间
        public static string GetDate(string User_WorkFlow_Order_ID)
        {
            // The oldest log row by Id gives the launch time, or "" when no signers were set.
            return GetValue(string.Format("select top 1 CreateDate from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{0}' order by Id", SqlStr(User_WorkFlow_Order_ID)));
        }
        #endregion

        #region 耗时的开始时间：上一次审批时间
        public static string GetDate1(string User_WorkFlow_Order_ID, string UserId)
        {
            // Picks the newest approval of the order by highest Id; the result is "" before the
            // first approval.
            return GetValue(string.Format("select top 1 SpDate from User_WorkFlow_View_SPLog where User_WorkFlow_Order_ID='{0}' order by Id desc", SqlStr(User_WorkFlow_Order_ID)));
        }
        #endregion

        #region 取第一个值
        private static string GetValue(string sql)
        {
            string value = "";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            // Only the first row is read. A DBNull value converts to "", the same as a missing
            // row.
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
