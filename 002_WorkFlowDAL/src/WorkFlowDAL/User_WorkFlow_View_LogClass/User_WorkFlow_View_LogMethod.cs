/*
 * Tracks the signing steps of workflow orders in User_WorkFlow_View_Log and reads the
 * User_WorkFlow_UserGT messages. GetSPInfo works out a flow's signers, and
 * Add_User_WorkFlow_View_Log writes one log row from such values. Check_SP then shows an account
 * only the orders whose lowest unsigned step is theirs. The three GT methods share the GTWhere
 * filter, so the count, the list and the update select rows the same way. All SQL is built as text
 * with values escaped by SqlStr, and readers are closed before returning.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.User_WorkFlow_View_LogClass
{
    public class User_WorkFlow_View_LogMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 发起：流程的签字人（步骤按排序号，签字人为该流程中与步骤同部门的人员）
        /// <summary>
        /// A user signs a step when they are in the flow's WorkFlowQZGroup and their DepartmentId
        /// equals the step's DepartmentId. Steps with no LJXValues always count, and other steps
        /// count only on an exact match: with "A", steps holding null, '' or 'A' are used and 'B'
        /// is skipped. distinct removes repeats from the joins, and rows come back by TheOrder.
        /// </summary>
        public static List<User_WorkFlow_View_LogEntity> GetSPInfo(string WorkFlowViewXMLId, string LJXValues)
        {
            List<User_WorkFlow_View_LogEntity> list = new List<User_WorkFlow_View_LogEntity>();
            string sql = string.Format("select distinct l.Other,l.TheOrder,q.WorkFlowViewXMLId,u.LoginAccount,q.BQ from WorkFlowViewList as l,WorkFlowQZGroup as q,UserInfo as u where l.WorkFlowViewXMLId='{0}' and q.WorkFlowViewXMLId=l.WorkFlowViewXMLId and q.UserId=u.Id and u.DepartmentId=l.DepartmentId and isnull(l.LJXValues,'') in('','{1}') order by l.TheOrder", SqlStr(WorkFlowViewXMLId), SqlStr(LJXValues));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                User_WorkFlow_View_LogEntity en = new User_WorkFlow_View_LogEntity { Other1 = dr["Other"].ToString(), TheOrder1 = dr["TheOrder"].ToString(), WorkFlowViewXMLId1 = dr["WorkFlowViewXMLId"].ToString(), LoginAccount1 = dr["LoginAccount"].ToString(), BQ = dr["BQ"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// LoginAccount is stored in the SPUserId column, which is what Check_SP matches the
        /// account against.
        /// </summary>
        public static int Add_User_WorkFlow_View_Log(string User_WorkFlow_Order_ID, string Other, string TheOrder, string WorkFlowViewXMLId, string LoginAccount, string BQ)
        {
            string sql = string.Format("insert into User_WorkFlow_View_Log(User_WorkFlow_Order_ID,Other,TheOrder,WorkFlowViewXMLId,SPUserId,BQ)values('{0}','{1}','{2}','{3}','{4}','{5}')", SqlStr(User_WorkFlow_Order_ID), SqlStr(Other), SqlStr(TheOrder), SqlStr(WorkFlowViewXMLId), SqlStr(LoginAccount), SqlStr(BQ));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检查
        /// <summary>
        /// True as soon as any log row exists for this order.
        /// </summary>
        public static bool CheckUser_WorkFlow_Order_ID(string User_WorkFlow_Order_ID)
        {
            return Exists(string.Format("select top 1 Id from User_WorkFlow_View_Log where User_WorkFlow_Order_ID='{0}'", SqlStr(User_WorkFlow_Order_ID)));
        }

        /// <summary>
        /// True when any log row for this flow definition still has States=0.
        /// </summary>
        public static bool CheckStates(string WorkFlowViewXMLId)
        {
            return Exists(string.Format("select top 1 Id from User_WorkFlow_View_Log where WorkFlowViewXMLId='{0}' and States=0", SqlStr(WorkFlowViewXMLId)));
        }

        /// <summary>
        /// Only the first Read matters, so the answer is whether the query found any row.
        /// </summary>
        private static bool Exists(string sql)
        {
            bool isT = false;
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

        #region 待办：当前步骤（未签的最小排序号）中该账号未签的流程
        /// <summary>
        /// Lists orders where this account has a States=0 log row at the order's current step,
        /// which is the smallest TheOrder among that order's States=0 rows. For example, with steps
        /// 1 (States 1), 2 (0) and 3 (0), only the step-2 signer sees the order; the step-3 signer
        /// sees it once no step-2 row has States=0. An empty User_WorkFlow_Order_ID lists all such
        /// orders, and results are sorted by log Id, highest first.
        /// </summary>
        public static List<User_WorkFlow_View_LogEntity> Check_SP(string LoginAccount, string User_WorkFlow_Order_ID)
        {
            string sql = string.Format("select v.User_WorkFlow_Order_ID,v.TitleInfo,v.CreateDate,v.Notes,v.FileUploadInfo,(select Name from WorkFlowViewXML where Id=v.WorkFlowViewXMLId) as WorkFlowViewXMLName,u.Name as UserInfoName from User_WorkFlow_View_Log as l,User_WorkFlow_View as v,UserInfo as u where l.User_WorkFlow_Order_ID=v.User_WorkFlow_Order_ID and v.UserId=u.LoginAccount and l.SPUserId='{0}' and l.States=0 and l.TheOrder=(select min(TheOrder) from User_WorkFlow_View_Log where User_WorkFlow_Order_ID=l.User_WorkFlow_Order_ID and States=0)", SqlStr(LoginAccount));
            if (User_WorkFlow_Order_ID != "")
            {
                sql = sql + "  and l.User_WorkFlow_Order_ID='" + SqlStr(User_WorkFlow_Order_ID) + "'";
            }
            sql += "  order by l.Id desc";
            return GetView(sql);
        }

        /// <summary>
        /// Reads the order straight from User_WorkFlow_View with no log conditions, so it is
        /// returned whatever its signing state. An unknown id gives an empty list.
        /// </summary>
        public static List<User_WorkFlow_View_LogEntity> Check_SP_yes(string LoginAccount, string User_WorkFlow_Order_ID)
        {
            string sql = string.Format("select v.User_WorkFlow_Order_ID,v.TitleInfo,v.CreateDate,v.Notes,v.FileUploadInfo,(select Name from WorkFlowViewXML where Id=v.WorkFlowViewXMLId) as WorkFlowViewXMLName,u.Name as UserInfoName from User_WorkFlow_View as v,UserInfo as u where v.UserId=u.LoginAccount and v.User_WorkFlow_Order_ID='{0}'", SqlStr(User_WorkFlow_Order_ID));
            return GetView(sql);
        }

        /// <summary>
        /// Expects the columns both callers select, including the WorkFlowViewXMLName and
        /// UserInfoName aliases. CreateDate is parsed and rewritten as yyyy-MM-dd HH:mm:ss. A NULL
        /// date reads as "", which DateTime.Parse rejects with a FormatException.
        /// </summary>
        private static List<User_WorkFlow_View_LogEntity> GetView(string sql)
        {
            List<User_WorkFlow_View_LogEntity> list = new List<User_WorkFlow_View_LogEntity>();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                User_WorkFlow_View_LogEntity en = new User_WorkFlow_View_LogEntity { User_WorkFlow_Order_ID = dr["User_WorkFlow_Order_ID"].ToString(), User_WorkFlow_View_TitleInfo = dr["TitleInfo"].ToString(), User_WorkFlow_View_CreateDate = DateTime.Parse(dr["CreateDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"), Notes = dr["Notes"].ToString(), FileUploadInfo = dr["FileUploadInfo"].ToString(), WorkFlowViewXMLName = dr["WorkFlowViewXMLName"].ToString(), UserInfoName = dr["UserInfoName"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion

        #region 沟通信息（发给该账号的，或发给“发起人”而该账号是发起人的，未读）
        /// <summary>
        /// Both {0} slots take the same escaped account. A row matches when States=0 and it is
        /// either addressed to the account, or addressed to the literal UserId 发起人 on an order
        /// whose User_WorkFlow_View row has this account as UserId.
        /// </summary>
        private const string GTWhere = " where States=0 and (UserId='{0}' or (UserId='发起人' and User_WorkFlow_Order_ID in(select User_WorkFlow_Order_ID from User_WorkFlow_View where UserId='{0}')))";

        /// <summary>
        /// count(*) returns one row even when nothing matches, so the result is the database's
        /// count as text, e.g. "0" or "3".
        /// </summary>
        public static string GetGTCount(string LoginAccount)
        {
            string count = "0";
            SqlDataReader dr = DBHelper.GetMultipleObject(string.Format("select count(*) as TJ from User_WorkFlow_UserGT" + GTWhere, SqlStr(LoginAccount)));
            if (dr.Read())
            {
                count = dr["TJ"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return count;
        }

        /// <summary>
        /// Selects the same rows as GetGTCount, with the highest Id first. Sender name and title
        /// come from subqueries, so a missing UserInfo or view row gives an empty string instead of
        /// dropping the message.
        /// </summary>
        public static List<User_WorkFlow_View_LogEntity> GetGTCountInfo(string LoginAccount)
        {
            List<User_WorkFlow_View_LogEntity> list = new List<User_WorkFlow_View_LogEntity>();
            string sql = string.Format("select User_WorkFlow_Order_ID,Notes,CreateDate,(select Name from UserInfo where LoginAccount=CreateUserId) as UserInfoName,(select TitleInfo from User_WorkFlow_View where User_WorkFlow_View.User_WorkFlow_Order_ID=User_WorkFlow_UserGT.User_WorkFlow_Order_ID) as TitleInfo from User_WorkFlow_UserGT" + GTWhere + " order by Id desc", SqlStr(LoginAccount));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                User_WorkFlow_View_LogEntity en = new User_WorkFlow_View_LogEntity { User_WorkFlow_Order_ID = dr["User_WorkFlow_Order_ID"].ToString(), User_WorkFlow_View_TitleInfo = dr["TitleInfo"].ToString(), Notes = dr["Notes"].ToString(), CreateDate = DateTime.Parse(dr["CreateDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"), UserInfoName = dr["UserInfoName"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Sets States=1 on every row the filter matches, so GetGTCount for this account then reads
        /// 0 until new unread rows arrive. Reading with GetGTCountInfo alone marks nothing.
        /// </summary>
        public static int UpdateGT(string LoginAccount)
        {
            return DBHelper.GetAnObject(string.Format("update User_WorkFlow_UserGT set States=1" + GTWhere, SqlStr(LoginAccount)));
        }
        #endregion
    }
}
