/*
 * Reads and writes Customer_LXJL rows by building SQL text from quote-escaped strings and running
 * it through DBHelper. Writes return the affected-row count from GetAnObject. Reads take a
 * SqlDataReader from GetMultipleObject, copy each row into an LXJLEntity, and close the reader,
 * which also closes its connection. The two filtered list methods share ListSql and Read: each
 * adds its own access clause first, then Read appends the common filters and the sort.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.Customer_LXJLClass
{
    public class LXJLMethod
    {
        #region 转义
        /// <summary>
        /// Doubles single quotes, so O'Neil becomes O''Neil inside the literal; null returns null
        /// and is written as nothing.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 新增
        /// <summary>
        /// Every value, including dates, is sent as a quoted string literal and converted by the
        /// server; CreateDate is not in the column list.
        /// </summary>
        public static int Add(string KH, string LXR, string ZT, string LXLX, string LXSJ, string FZR, string XSJD, string KHZT, string XCHFRQ, string XSJH, string NR, string CreateUser)
        {
            string sql = string.Format("INSERT INTO Customer_LXJL(KH, LXR, ZT, LXLX, LXSJ, FZR, XSJD, KHZT, XCHFRQ, XSJH, NR, CreateUser)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')", SqlStr(KH), SqlStr(LXR), SqlStr(ZT), SqlStr(LXLX), SqlStr(LXSJ), SqlStr(FZR), SqlStr(XSJD), SqlStr(KHZT), SqlStr(XCHFRQ), SqlStr(XSJH), SqlStr(NR), SqlStr(CreateUser));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Overwrites all eleven editable columns of the row whose Id equals UpdateId; a count of 0
        /// means no row had that Id.
        /// </summary>
        public static int Update(string KH, string LXR, string ZT, string LXLX, string LXSJ, string FZR, string XSJD, string KHZT, string XCHFRQ, string XSJH, string NR, string UpdateId)
        {
            string sql = string.Format("UPDATE Customer_LXJL SET KH='{0}', LXR='{1}', ZT='{2}', LXLX='{3}', LXSJ='{4}', FZR='{5}', XSJD='{6}', KHZT='{7}', XCHFRQ='{8}', XSJH='{9}', NR='{10}' where Id='{11}'", SqlStr(KH), SqlStr(LXR), SqlStr(ZT), SqlStr(LXLX), SqlStr(LXSJ), SqlStr(FZR), SqlStr(XSJD), SqlStr(KHZT), SqlStr(XCHFRQ), SqlStr(XSJH), SqlStr(NR), SqlStr(UpdateId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        /// <summary>
        /// Returns the number of rows removed, 0 when the Id does not exist.
        /// </summary>
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from Customer_LXJL where Id='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检验是否存在
        /// <summary>
        /// Returns true when a row already matches all eleven values exactly; CreateUser and
        /// CreateDate are not compared, so identical content from two users counts as a duplicate.
        /// </summary>
        public static bool CheckAdd(string KH, string LXR, string ZT, string LXLX, string LXSJ, string FZR, string XSJD, string KHZT, string XCHFRQ, string XSJH, string NR)
        {
            bool result = false;
            string sql = string.Format("select top 1 Id from Customer_LXJL where KH='{0}' and LXR='{1}' and ZT='{2}' and LXLX='{3}' and LXSJ='{4}' and FZR='{5}' and XSJD='{6}' and KHZT='{7}' and XCHFRQ='{8}' and XSJH='{9}' and NR='{10}'", SqlStr(KH), SqlStr(LXR), SqlStr(ZT), SqlStr(LXLX), SqlStr(LXSJ), SqlStr(FZR), SqlStr(XSJD), SqlStr(KHZT), SqlStr(XCHFRQ), SqlStr(XSJH), SqlStr(NR));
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
        /// Copies every column, including NR, from the raw table, so KH, LXR, LXLX, XSJD, KHZT, FZR
        /// and CreateUser hold stored ids or accounts rather than display names.
        /// </summary>
        public static List<LXJLEntity> GetList(string Id)
        {
            List<LXJLEntity> list = new List<LXJLEntity>();
            string sql = "select * from Customer_LXJL";
            // Only the empty string skips the filter; a null Id still adds the clause and becomes
            // Id=''.
            if (Id != "")
            {
                sql = sql + " where Id='" + SqlStr(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                LXJLEntity en = new LXJLEntity { Id = dr["Id"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), ZT = dr["ZT"].ToString(), LXLX = dr["LXLX"].ToString(), LXSJ = dr["LXSJ"].ToString(), FZR = dr["FZR"].ToString(), XSJD = dr["XSJD"].ToString(), KHZT = dr["KHZT"].ToString(), XCHFRQ = dr["XCHFRQ"].ToString(), XSJH = dr["XSJH"].ToString(), NR = dr["NR"].ToString(), CreateUser = dr["CreateUser"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Each top 1 subquery swaps a stored id or login account for its display text, and a
        /// missing match yields NULL, which ToString turns into "". GX is the first GXR from
        /// Customer_GX rows of type 联系记录 for this record, or '' when there is none. The trailing
        /// where 1=1 lets every later filter begin with " and".
        /// </summary>
        private const string ListSql = "select lx.Id,lx.ZT,lx.LXSJ,lx.XCHFRQ,lx.XSJH,lx.CreateDate,(select top 1 KHMC from dbo.Customer where Customer.Id=lx.KH) as KH,(select top 1 XM from dbo.Customer_LXR where Customer_LXR.Id=lx.LXR) as LXR,(select top 1 FLName from dbo.FL where FL.Id=lx.LXLX) as LXLX,(select top 1 FLName from dbo.FL where FL.Id=lx.XSJD) as XSJD,(select top 1 FLName from dbo.FL where FL.Id=lx.KHZT) as KHZT,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=lx.FZR) as FZR,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=lx.CreateUser) as CreateUser,isnull((select top 1 GXR from dbo.Customer_GX where Customer_GX.CustomerId=cast(lx.Id as nvarchar(20)) and Customer_GX.Type='联系记录'),'') as GX from Customer_LXJL as lx where 1=1";

        /// <summary>
        /// Appends the shared filters to a base query that callers have already restricted, adds
        /// the sort, and maps each row, leaving NR unset because ListSql does not select it.
        /// </summary>
        private static List<LXJLEntity> Read(string sql, string week, string month, string day, string ZT, string KH, string LXR, string LXLX, string LXSJStart, string LXSJEnd, string FZR, string CreateUser, string XCHFRQStart, string XCHFRQEnd, string KHZT)
        {
            // Any non-empty value turns on a filter and its content is ignored. datediff(...)=0
            // keeps records whose LXSJ falls in the current calendar week, month or day, and
            // setting several flags ANDs them together, so week and day together mean today.
            if (week != "")
            {
                sql += " and datediff(week,lx.LXSJ,getdate())=0";
            }
            if (month != "")
            {
                sql += " and datediff(month,lx.LXSJ,getdate())=0";
            }
            if (day != "")
            {
                sql += " and datediff(day,lx.LXSJ,getdate())=0";
            }
            // Substring match on ZT; the other id filters below use exact equality.
            if (ZT != "")
            {
                sql = sql + " and lx.ZT like '%" + SqlStr(ZT) + "%'";
            }
            if (KH != "")
            {
                sql = sql + " and lx.KH='" + SqlStr(KH) + "'";
            }
            if (LXR != "")
            {
                sql = sql + " and lx.LXR='" + SqlStr(LXR) + "'";
            }
            if (LXLX != "")
            {
                sql = sql + " and lx.LXLX='" + SqlStr(LXLX) + "'";
            }
            // The range applies only when both bounds are non-empty; a single bound is ignored.
            // between includes both ends.
            if (LXSJStart != "" && LXSJEnd != "")
            {
                sql = sql + " and lx.LXSJ between '" + SqlStr(LXSJStart) + "' and '" + SqlStr(LXSJEnd) + "'";
            }
            if (FZR != "")
            {
                sql = sql + " and lx.FZR='" + SqlStr(FZR) + "'";
            }
            if (CreateUser != "")
            {
                sql = sql + " and lx.CreateUser='" + SqlStr(CreateUser) + "'";
            }
            if (XCHFRQStart != "" && XCHFRQEnd != "")
            {
                sql = sql + " and lx.XCHFRQ between '" + SqlStr(XCHFRQStart) + "' and '" + SqlStr(XCHFRQEnd) + "'";
            }
            if (KHZT != "")
            {
                // Accepts either a stored KHZT id or an FL name. For input X, a row matches when
                // KHZT is X, or when KHZT is the id of an FL row named X.
                sql = sql + " and (lx.KHZT='" + SqlStr(KHZT) + "' or exists(select Id from dbo.FL where cast(FL.Id as nvarchar(20))=lx.KHZT and FL.FLName='" + SqlStr(KHZT) + "'))";
            }
            List<LXJLEntity> list = new List<LXJLEntity>();
            // Sorting by Id descending puts the newest inserted records first.
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by lx.Id desc");
            while (dr.Read())
            {
                // GX is reduced to a flag: "是" when any sharing row supplied a GXR, otherwise "".
                LXJLEntity en = new LXJLEntity { Id = dr["Id"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), ZT = dr["ZT"].ToString(), LXLX = dr["LXLX"].ToString(), LXSJ = dr["LXSJ"].ToString(), FZR = dr["FZR"].ToString(), XSJD = dr["XSJD"].ToString(), KHZT = dr["KHZT"].ToString(), XCHFRQ = dr["XCHFRQ"].ToString(), XSJH = dr["XSJH"].ToString(), CreateUser = dr["CreateUser"].ToString(), CreateDate = dr["CreateDate"].ToString(), GX = (dr["GX"].ToString() == "") ? "" : "是" };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// When LoginAccount is given, rows are limited to those where that account is either FZR
        /// or CreateUser; an empty LoginAccount returns rows for everyone.
        /// </summary>
        public static List<LXJLEntity> GetList(string LoginAccount, string week, string month, string day, string ZT, string KH, string LXR, string LXLX, string LXSJStart, string LXSJEnd, string FZR, string CreateUser, string XCHFRQStart, string XCHFRQEnd, string KHZT)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                sql = sql + " and (lx.FZR='" + SqlStr(LoginAccount) + "' or lx.CreateUser='" + SqlStr(LoginAccount) + "')";
            }
            return Read(sql, week, month, day, ZT, KH, LXR, LXLX, LXSJStart, LXSJEnd, FZR, CreateUser, XCHFRQStart, XCHFRQEnd, KHZT);
        }

        public static List<LXJLEntity> GetGX(string LoginAccount, string week, string month, string day, string ZT, string KH, string LXR, string LXLX, string LXSJStart, string LXSJEnd, string FZR, string CreateUser, string XCHFRQStart, string XCHFRQEnd, string KHZT)
        {
            // The exists( subquery is left open so the LoginAccount condition below lands inside
            // it and tests Customer_GX columns rather than lx.
            string sql = ListSql + " and exists(select Id from dbo.Customer_GX where Customer_GX.CustomerId=cast(lx.Id as nvarchar(20)) and Customer_GX.Type='联系记录'";
            if (LoginAccount != "")
            {
                sql = sql + " and (Customer_GX.CreateUser='" + SqlStr(LoginAccount) + "' or Customer_GX.GXR='" + SqlStr(LoginAccount) + "')";
            }
            // The closing parenthesis has to be added before Read appends its " and ..." filters;
            // otherwise those filters would end up inside the exists subquery.
            return Read(sql + ")", week, month, day, ZT, KH, LXR, LXLX, LXSJStart, LXSJEnd, FZR, CreateUser, XCHFRQStart, XCHFRQEnd, KHZT);
        }
        #endregion
    }
}
