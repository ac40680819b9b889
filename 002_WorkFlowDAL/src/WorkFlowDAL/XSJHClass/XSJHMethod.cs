/*
 * Reads and writes the XSJH table. Add, Update, Delete and CheckAdd each pass every argument
 * through SqlStr, build one SQL string and return DBHelper's result. The readers in CheckAdd,
 * GetAll and Read are closed and disposed after reading. GetAll returns the columns as stored.
 * GetList and GetGX start from ListSql, add their own condition and hand the query to Read, which
 * appends the optional filters and the ordering. ListSql looks up KHMC, LXR, KHLY, XSJD and FZR as
 * ids or a login account and returns them as names.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.XSJHClass
{
    public class XSJHMethod
    {
        #region 转义
        /// <summary>
        /// Doubles single quotes so a value stays inside its literal, e.g. a'b becomes a''b; null
        /// passes through and is written as nothing.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 新增
        /// <summary>
        /// Id and CreateDate are not in the column list, so they take whatever the table supplies;
        /// every other value is written as a quoted string, JE included.
        /// </summary>
        public static int Add(string XSJHMC, string KHMC, string LXR, string YJCJRQ, string LX, string XYB, string KHLY, string XSJD, string FZR, string KNX, string JE, string YXHD, string JDMS)
        {
            string sql = string.Format("INSERT INTO XSJH(XSJHMC, KHMC, LXR, YJCJRQ, LX, XYB, KHLY, XSJD, FZR, KNX, JE, YXHD, JDMS)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}')", SqlStr(XSJHMC), SqlStr(KHMC), SqlStr(LXR), SqlStr(YJCJRQ), SqlStr(LX), SqlStr(XYB), SqlStr(KHLY), SqlStr(XSJD), SqlStr(FZR), SqlStr(KNX), SqlStr(JE), SqlStr(YXHD), SqlStr(JDMS));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Overwrites all thirteen columns of the row whose Id equals the last argument; a value
        /// left "" blanks its column.
        /// </summary>
        public static int Update(string XSJHMC, string KHMC, string LXR, string YJCJRQ, string LX, string XYB, string KHLY, string XSJD, string FZR, string KNX, string JE, string YXHD, string JDMS, string UpdateId)
        {
            string sql = string.Format("UPDATE XSJH SET XSJHMC='{0}', KHMC='{1}', LXR='{2}', YJCJRQ='{3}', LX='{4}', XYB='{5}', KHLY='{6}', XSJD='{7}', FZR='{8}', KNX='{9}', JE='{10}', YXHD='{11}', JDMS='{12}' where Id='{13}'", SqlStr(XSJHMC), SqlStr(KHMC), SqlStr(LXR), SqlStr(YJCJRQ), SqlStr(LX), SqlStr(XYB), SqlStr(KHLY), SqlStr(XSJD), SqlStr(FZR), SqlStr(KNX), SqlStr(JE), SqlStr(YXHD), SqlStr(JDMS), SqlStr(UpdateId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from XSJH where Id='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检验是否存在
        /// <summary>
        /// True only when a row matches all thirteen values exactly. A "" argument matches only '',
        /// not a NULL column.
        /// </summary>
        public static bool CheckAdd(string XSJHMC, string KHMC, string LXR, string YJCJRQ, string LX, string XYB, string KHLY, string XSJD, string FZR, string KNX, string JE, string YXHD, string JDMS)
        {
            bool result = false;
            string sql = string.Format("select top 1 Id from XSJH where XSJHMC='{0}' and KHMC='{1}' and LXR='{2}' and YJCJRQ='{3}' and LX='{4}' and XYB='{5}' and KHLY='{6}' and XSJD='{7}' and FZR='{8}' and KNX='{9}' and JE='{10}' and YXHD='{11}' and JDMS='{12}'", SqlStr(XSJHMC), SqlStr(KHMC), SqlStr(LXR), SqlStr(YJCJRQ), SqlStr(LX), SqlStr(XYB), SqlStr(KHLY), SqlStr(XSJD), SqlStr(FZR), SqlStr(KNX), SqlStr(JE), SqlStr(YXHD), SqlStr(JDMS));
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
        /// An Id of "" returns every row, unfiltered and unordered. For any other Id a where clause
        /// is added; a null Id also gets one, giving Id='' because SqlStr returns null and
        /// concatenation writes it as nothing. GX is not read here and stays null.
        /// </summary>
        public static List<XSJHEntity> GetAll(string Id)
        {
            List<XSJHEntity> list = new List<XSJHEntity>();
            string sql = "select * from XSJH";
            if (Id != "")
            {
                sql = sql + " where Id='" + SqlStr(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                XSJHEntity en = new XSJHEntity { Id = dr["Id"].ToString(), XSJHMC = dr["XSJHMC"].ToString(), KHMC = dr["KHMC"].ToString(), LXR = dr["LXR"].ToString(), YJCJRQ = dr["YJCJRQ"].ToString(), LX = dr["LX"].ToString(), XYB = dr["XYB"].ToString(), KHLY = dr["KHLY"].ToString(), XSJD = dr["XSJD"].ToString(), FZR = dr["FZR"].ToString(), KNX = dr["KNX"].ToString(), JE = dr["JE"].ToString(), YXHD = dr["YXHD"].ToString(), JDMS = dr["JDMS"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Each subquery takes one matching row, or NULL when none matches, which the reader's
        /// ToString turns into "". The customer lookup on Customer_GX casts x.Id to nvarchar(20)
        /// because CustomerId is compared as text. The where 1=1 lets every later condition begin
        /// with " and".
        /// </summary>
        private const string ListSql = "select x.Id,x.XSJHMC,x.YJCJRQ,x.LX,x.XYB,x.KNX,x.JE,x.YXHD,x.JDMS,x.CreateDate,(select top 1 KHMC from dbo.Customer where Customer.Id=x.KHMC) as KHMC,(select top 1 XM from dbo.Customer_LXR where Customer_LXR.Id=x.LXR) as LXR,(select top 1 FLName from dbo.FL where FL.Id=x.KHLY) as KHLY,(select top 1 FLName from dbo.FL where FL.Id=x.XSJD) as XSJD,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=x.FZR) as FZR,isnull((select top 1 GXR from dbo.Customer_GX where Customer_GX.CustomerId=cast(x.Id as nvarchar(20)) and Customer_GX.Type='销售机会'),'') as GX from XSJH as x where 1=1";

        /// <summary>
        /// Each filter is applied only when not "". XSJHMC, KNX and XYB match as substrings through
        /// like. KHMC and XSJD must equal the stored id. A date range needs both ends, and between
        /// includes both.
        /// </summary>
        private static List<XSJHEntity> Read(string sql, string XSJHMC, string KHMC, string XSJD, string KNX, string YJCJRQStart, string YJCJRQEnd, string XYB, string CreateDateStart, string CreateDateEnd)
        {
            if (XSJHMC != "")
            {
                sql = sql + " and x.XSJHMC like '%" + SqlStr(XSJHMC) + "%'";
            }
            if (KHMC != "")
            {
                sql = sql + " and x.KHMC='" + SqlStr(KHMC) + "'";
            }
            if (XSJD != "")
            {
                sql = sql + " and x.XSJD='" + SqlStr(XSJD) + "'";
            }
            if (KNX != "")
            {
                sql = sql + " and x.KNX like '%" + SqlStr(KNX) + "%'";
            }
            // Only one end given means no date filter at all; e.g. a start of 2020-01-01 with an
            // empty end leaves the query unchanged.
            if (YJCJRQStart != "" && YJCJRQEnd != "")
            {
                sql = sql + " and x.YJCJRQ between '" + SqlStr(YJCJRQStart) + "' and '" + SqlStr(YJCJRQEnd) + "'";
            }
            if (XYB != "")
            {
                sql = sql + " and x.XYB like '%" + SqlStr(XYB) + "%'";
            }
            if (CreateDateStart != "" && CreateDateEnd != "")
            {
                sql = sql + " and x.CreateDate between '" + SqlStr(CreateDateStart) + "' and '" + SqlStr(CreateDateEnd) + "'";
            }
            List<XSJHEntity> list = new List<XSJHEntity>();
            // The ordering is appended after every filter, and after GetGX's closing parenthesis,
            // so the highest Id comes first.
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by x.Id desc");
            while (dr.Read())
            {
                // GX becomes "是" or "", so callers see a flag rather than the GXR value.
                XSJHEntity en = new XSJHEntity { Id = dr["Id"].ToString(), XSJHMC = dr["XSJHMC"].ToString(), KHMC = dr["KHMC"].ToString(), LXR = dr["LXR"].ToString(), YJCJRQ = dr["YJCJRQ"].ToString(), LX = dr["LX"].ToString(), XYB = dr["XYB"].ToString(), KHLY = dr["KHLY"].ToString(), XSJD = dr["XSJD"].ToString(), FZR = dr["FZR"].ToString(), KNX = dr["KNX"].ToString(), JE = dr["JE"].ToString(), YXHD = dr["YXHD"].ToString(), JDMS = dr["JDMS"].ToString(), CreateDate = dr["CreateDate"].ToString(), GX = (dr["GX"].ToString() == "") ? "" : "是" };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// A LoginAccount of "" lists every owner's records; otherwise only rows whose FZR equals
        /// that account.
        /// </summary>
        public static List<XSJHEntity> GetList(string LoginAccount, string XSJHMC, string KHMC, string XSJD, string KNX, string YJCJRQStart, string YJCJRQEnd, string XYB, string CreateDateStart, string CreateDateEnd)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                sql = sql + " and x.FZR='" + SqlStr(LoginAccount) + "'";
            }
            return Read(sql, XSJHMC, KHMC, XSJD, KNX, YJCJRQStart, YJCJRQEnd, XYB, CreateDateStart, CreateDateEnd);
        }

        /// <summary>
        /// The exists clause is opened here and left open so the optional account test lands inside
        /// it. With "u1" it becomes "…Type='销售机会' and (Customer_GX.CreateUser='u1' or
        /// Customer_GX.GXR='u1'))". The last parenthesis is the ")" passed with sql to Read, which
        /// must come before Read adds any filter.
        /// </summary>
        public static List<XSJHEntity> GetGX(string LoginAccount, string XSJHMC, string KHMC, string XSJD, string KNX, string YJCJRQStart, string YJCJRQEnd, string XYB, string CreateDateStart, string CreateDateEnd)
        {
            string sql = ListSql + " and exists(select Id from dbo.Customer_GX where Customer_GX.CustomerId=cast(x.Id as nvarchar(20)) and Customer_GX.Type='销售机会'";
            if (LoginAccount != "")
            {
                sql = sql + " and (Customer_GX.CreateUser='" + SqlStr(LoginAccount) + "' or Customer_GX.GXR='" + SqlStr(LoginAccount) + "')";
            }
            return Read(sql + ")", XSJHMC, KHMC, XSJD, KNX, YJCJRQStart, YJCJRQEnd, XYB, CreateDateStart, CreateDateEnd);
        }
        #endregion
    }
}
