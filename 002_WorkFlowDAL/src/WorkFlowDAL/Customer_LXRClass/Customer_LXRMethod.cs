/*
 * Reads and writes Customer_LXR contact rows by building SQL text from quote-escaped strings and
 * running it through DBHelper. Write methods return the affected-row count. Read methods take a
 * SqlDataReader, map rows into Customer_LXREntity, and close the reader and its connection. The
 * list methods combine ListSql, an access clause, and Where, in that order, because Where ends
 * with the ORDER BY.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace WorkFlowDAL.Customer_LXRClass
{
    public class Customer_LXRMethod
    {
        #region 转义
        /// <summary>
        /// Doubles single quotes; null stays null and is written as nothing in the SQL.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 新增
        /// <summary>
        /// Inserts all fifteen values as quoted literals; Id and CreateDate are not supplied here.
        /// </summary>
        public static int Add(string XM, string CH, string YWM, string ZWBM, string KHMC, string BGDH, string SJ, string CZ, string Email, string KHLY, string SYLXR, string FZR, string JTDH, string QQ, string MS)
        {
            string sql = string.Format("INSERT INTO Customer_LXR(XM, CH, YWM, ZWBM, KHMC, BGDH, SJ, CZ, Email, KHLY, SYLXR, FZR, JTDH, QQ, MS)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}')", SqlStr(XM), SqlStr(CH), SqlStr(YWM), SqlStr(ZWBM), SqlStr(KHMC), SqlStr(BGDH), SqlStr(SJ), SqlStr(CZ), SqlStr(Email), SqlStr(KHLY), SqlStr(SYLXR), SqlStr(FZR), SqlStr(JTDH), SqlStr(QQ), SqlStr(MS));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Replaces all fifteen columns of the row whose Id equals UpdateId; a result of 0 means no
        /// row had that Id.
        /// </summary>
        public static int Update(string XM, string CH, string YWM, string ZWBM, string KHMC, string BGDH, string SJ, string CZ, string Email, string KHLY, string SYLXR, string FZR, string JTDH, string QQ, string MS, string UpdateId)
        {
            string sql = string.Format("UPDATE Customer_LXR SET XM='{0}', CH='{1}', YWM='{2}', ZWBM='{3}', KHMC='{4}', BGDH='{5}', SJ='{6}', CZ='{7}', Email='{8}', KHLY='{9}', SYLXR='{10}', FZR='{11}', JTDH='{12}', QQ='{13}', MS='{14}' where Id='{15}'", SqlStr(XM), SqlStr(CH), SqlStr(YWM), SqlStr(ZWBM), SqlStr(KHMC), SqlStr(BGDH), SqlStr(SJ), SqlStr(CZ), SqlStr(Email), SqlStr(KHLY), SqlStr(SYLXR), SqlStr(FZR), SqlStr(JTDH), SqlStr(QQ), SqlStr(MS), SqlStr(UpdateId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        /// <summary>
        /// Returns the number of rows deleted, 0 when the Id is unknown.
        /// </summary>
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from Customer_LXR where Id='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检验是否存在
        /// <summary>
        /// True only when a row matches all fifteen values exactly; a change to any single field
        /// makes the contact count as new.
        /// </summary>
        public static bool CheckAdd(string XM, string CH, string YWM, string ZWBM, string KHMC, string BGDH, string SJ, string CZ, string Email, string KHLY, string SYLXR, string FZR, string JTDH, string QQ, string MS)
        {
            bool result = false;
            string sql = string.Format("select top 1 Id from Customer_LXR where XM='{0}' and CH='{1}' and YWM='{2}' and ZWBM='{3}' and KHMC='{4}' and BGDH='{5}' and SJ='{6}' and CZ='{7}' and Email='{8}' and KHLY='{9}' and SYLXR='{10}' and FZR='{11}' and JTDH='{12}' and QQ='{13}' and MS='{14}'", SqlStr(XM), SqlStr(CH), SqlStr(YWM), SqlStr(ZWBM), SqlStr(KHMC), SqlStr(BGDH), SqlStr(SJ), SqlStr(CZ), SqlStr(Email), SqlStr(KHLY), SqlStr(SYLXR), SqlStr(FZR), SqlStr(JTDH), SqlStr(QQ), SqlStr(MS));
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
        /// Returns the Id of one row with this XM, or "" when none exists. With duplicate XM
        /// values, which row wins is not fixed, because the query has no ORDER BY.
        /// </summary>
        public static string GetId(string XM)
        {
            string Id = "";
            SqlDataReader dr = DBHelper.GetMultipleObject(string.Format("select top 1 Id from Customer_LXR where XM='{0}'", SqlStr(XM)));
            if (dr.Read())
            {
                Id = dr["Id"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return Id;
        }

        /// <summary>
        /// An empty Id returns every row with all stored columns; KHMC, KHLY and FZR hold raw
        /// stored values here.
        /// </summary>
        public static List<Customer_LXREntity> GetAll(string Id)
        {
            List<Customer_LXREntity> list = new List<Customer_LXREntity>();
            string sql = "select * from Customer_LXR";
            if (Id != "")
            {
                sql = sql + " where Id='" + SqlStr(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_LXREntity en = new Customer_LXREntity { Id = dr["Id"].ToString(), XM = dr["XM"].ToString(), CH = dr["CH"].ToString(), YWM = dr["YWM"].ToString(), ZWBM = dr["ZWBM"].ToString(), KHMC = dr["KHMC"].ToString(), BGDH = dr["BGDH"].ToString(), SJ = dr["SJ"].ToString(), CZ = dr["CZ"].ToString(), Email = dr["Email"].ToString(), KHLY = dr["KHLY"].ToString(), SYLXR = dr["SYLXR"].ToString(), FZR = dr["FZR"].ToString(), JTDH = dr["JTDH"].ToString(), QQ = dr["QQ"].ToString(), MS = dr["MS"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// KH takes precedence. When KH is given, LoginAccount is ignored. When both are empty,
        /// every contact is returned, newest first.
        /// </summary>
        public static List<Customer_LXREntity> GetLXR(string KH, string LoginAccount)
        {
            List<Customer_LXREntity> list = new List<Customer_LXREntity>();
            string sql = "select Id,XM,KHMC from Customer_LXR where 1=1";
            if (KH != "")
            {
                sql = sql + " and KHMC='" + SqlStr(KH) + "'";
            }
            else if (LoginAccount != "")
            {
                sql = sql + " and FZR='" + SqlStr(LoginAccount) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by Id desc");
            while (dr.Read())
            {
                list.Add(new Customer_LXREntity { Id = dr["Id"].ToString(), XM = dr["XM"].ToString(), KHMC = dr["KHMC"].ToString() });
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Replaces the KHMC, KHLY and FZR ids with display text through top 1 lookups; a missing
        /// match becomes NULL and reads as "". GX is the first GXR recorded for this contact in
        /// Customer_GX rows of type 联系人, or ''. The trailing where 1=1 lets each later clause start
        /// with " and".
        /// </summary>
        private const string ListSql = "select l.Id,l.XM,l.ZWBM,l.Email,l.BGDH,l.SJ,l.CreateDate,(select top 1 KHMC from dbo.Customer where Customer.Id=l.KHMC) as KHMC,(select top 1 FLName from dbo.FL where FL.Id=l.KHLY) as KHLY,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=l.FZR) as FZR,isnull((select top 1 GXR from dbo.Customer_GX where Customer_GX.CustomerId=cast(l.Id as nvarchar(20)) and Customer_GX.Type='联系人'),'') as GX from Customer_LXR as l where 1=1";

        /// <summary>
        /// Builds the shared filter tail, which starts with " and" and always ends with an ORDER
        /// BY. Only the empty string skips a filter.
        /// </summary>
        private static string Where(string Info, string XM, string ZWBM, string KHMC, string Email, string BGDH, string SJ, string LY, string CJSJStart, string CJSJEnd)
        {
            string sql = "";
            if (Info != "")
            {
                // Info matches the start of XM, while the XM parameter matches anywhere. For
                // example, Info "ab" adds like 'ab%' and XM "ab" adds like '%ab%', and both may
                // apply at once.
                sql = sql + " and l.XM like '" + SqlStr(Info) + "%'";
            }
            if (XM != "")
            {
                sql = sql + " and l.XM like '%" + SqlStr(XM) + "%'";
            }
            if (ZWBM != "")
            {
                sql = sql + " and l.ZWBM like '%" + SqlStr(ZWBM) + "%'";
            }
            if (KHMC != "")
            {
                sql = sql + " and l.KHMC='" + SqlStr(KHMC) + "'";
            }
            if (Email != "")
            {
                sql = sql + " and l.Email like '%" + SqlStr(Email) + "%'";
            }
            if (BGDH != "")
            {
                sql = sql + " and l.BGDH like '%" + SqlStr(BGDH) + "%'";
            }
            if (SJ != "")
            {
                sql = sql + " and l.SJ like '%" + SqlStr(SJ) + "%'";
            }
            if (LY != "")
            {
                sql = sql + " and l.KHLY='" + SqlStr(LY) + "'";
            }
            // The creation-date range applies only when both bounds are non-empty; between
            // includes both ends.
            if (CJSJStart != "" && CJSJEnd != "")
            {
                sql = sql + " and l.CreateDate between '" + SqlStr(CJSJStart) + "' and '" + SqlStr(CJSJEnd) + "'";
            }
            // The ORDER BY comes last, so nothing may be appended after this string.
            return sql + " order by l.Id desc";
        }

        /// <summary>
        /// Expects the ListSql column set; a query missing any of these columns would throw when
        /// the row is read.
        /// </summary>
        private static List<Customer_LXREntity> Read(string sql)
        {
            List<Customer_LXREntity> list = new List<Customer_LXREntity>();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_LXREntity en = new Customer_LXREntity { Id = dr["Id"].ToString(), XM = dr["XM"].ToString(), ZWBM = dr["ZWBM"].ToString(), KHMC = dr["KHMC"].ToString(), Email = dr["Email"].ToString(), BGDH = dr["BGDH"].ToString(), SJ = dr["SJ"].ToString(), KHLY = dr["KHLY"].ToString(), FZR = dr["FZR"].ToString(), CreateDate = dr["CreateDate"].ToString(), GX = (dr["GX"].ToString() == "") ? "" : "是" };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// An empty LoginAccount lists every contact; otherwise only contacts whose FZR is that
        /// account.
        /// </summary>
        public static List<Customer_LXREntity> GetList(string LoginAccount, string Info, string XM, string ZWBM, string KHMC, string Email, string BGDH, string SJ, string LY, string CJSJStart, string CJSJEnd)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                sql = sql + " and l.FZR='" + SqlStr(LoginAccount) + "'";
            }
            return Read(sql + Where(Info, XM, ZWBM, KHMC, Email, BGDH, SJ, LY, CJSJStart, CJSJEnd));
        }

        public static List<Customer_LXREntity> GetList_GX(string LoginAccount, string Info, string XM, string ZWBM, string KHMC, string Email, string BGDH, string SJ, string LY, string CJSJStart, string CJSJEnd)
        {
            // The exists( is left open so the LoginAccount test below is evaluated against
            // Customer_GX rather than the contact row.
            string sql = ListSql + " and exists(select Id from dbo.Customer_GX where Customer_GX.CustomerId=cast(l.Id as nvarchar(20)) and Customer_GX.Type='联系人'";
            if (LoginAccount != "")
            {
                sql = sql + " and (Customer_GX.CreateUser='" + SqlStr(LoginAccount) + "' or Customer_GX.GXR='" + SqlStr(LoginAccount) + "')";
            }
            // The subquery is closed before Where adds its filters, so they apply to l and not to
            // Customer_GX.
            return Read(sql + ")" + Where(Info, XM, ZWBM, KHMC, Email, BGDH, SJ, LY, CJSJStart, CJSJEnd));
        }

        /// <summary>
        /// Uses the same filters as GetList, but DataTable.Load copies every ListSql column as
        /// returned, so GX holds the raw GXR value rather than "是".
        /// </summary>
        public static DataTable GetDataTable(string LoginAccount, string Info, string XM, string ZWBM, string KHMC, string Email, string BGDH, string SJ, string LY, string CJSJStart, string CJSJEnd)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                sql = sql + " and l.FZR='" + SqlStr(LoginAccount) + "'";
            }
            DataTable dt = new DataTable();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + Where(Info, XM, ZWBM, KHMC, Email, BGDH, SJ, LY, CJSJStart, CJSJEnd));
            dt.Load(dr);
            dr.Close();
            dr.Dispose();
            return dt;
        }
        #endregion
    }
}
