/*
 * Data access for Customer_GH rows: insert, update, delete, a full read by Id, and two filtered
 * list views. The list methods start from ListSql and add either a creator-or-executor test or a
 * Customer_GX existence test. They then pass the text to Read, which appends the search filters
 * and ordering and maps each row. Both list paths therefore return the same display columns, with
 * KH, LXR, ZXR and CreateUser resolved to names.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.Customer_GHClass
{
    public class Customer_GHMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 新增
        public static int Add(string GHZT, string GHRQ, string KH, string LXR, string ZXR, string GHLX, string GHNR, string KHFK, string MSXX, string CreateUser)
        {
            // CreateUser is set only here, so Update leaves it as first written. Id and CreateDate
            // are not in the column list.
            string sql = string.Format("INSERT INTO Customer_GH(GHZT, GHRQ, KH, LXR, ZXR, GHLX, GHNR, KHFK, MSXX, CreateUser)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}')", SqlStr(GHZT), SqlStr(GHRQ), SqlStr(KH), SqlStr(LXR), SqlStr(ZXR), SqlStr(GHLX), SqlStr(GHNR), SqlStr(KHFK), SqlStr(MSXX), SqlStr(CreateUser));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        public static int Update(string GHZT, string GHRQ, string KH, string LXR, string ZXR, string GHLX, string GHNR, string KHFK, string MSXX, string UpdateId)
        {
            // The row is matched by Id, the last argument, and every listed column is overwritten.
            string sql = string.Format("UPDATE Customer_GH SET GHZT='{0}', GHRQ='{1}', KH='{2}', LXR='{3}', ZXR='{4}', GHLX='{5}', GHNR='{6}', KHFK='{7}', MSXX='{8}' where Id='{9}'", SqlStr(GHZT), SqlStr(GHRQ), SqlStr(KH), SqlStr(LXR), SqlStr(ZXR), SqlStr(GHLX), SqlStr(GHNR), SqlStr(KHFK), SqlStr(MSXX), SqlStr(UpdateId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from Customer_GH where Id='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 查询
        public static List<Customer_GHEntity> GetAll(string Id)
        {
            List<Customer_GHEntity> list = new List<Customer_GHEntity>();
            string sql = "select * from Customer_GH";
            // An empty Id reads the whole table with stored values, not the resolved names of the
            // list views.
            if (Id != "")
            {
                sql = sql + " where Id='" + SqlStr(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_GHEntity en = new Customer_GHEntity { Id = dr["Id"].ToString(), GHZT = dr["GHZT"].ToString(), GHRQ = dr["GHRQ"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), ZXR = dr["ZXR"].ToString(), GHLX = dr["GHLX"].ToString(), GHNR = dr["GHNR"].ToString(), KHFK = dr["KHFK"].ToString(), MSXX = dr["MSXX"].ToString(), CreateUser = dr["CreateUser"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// KH becomes the customer's KHMC, LXR the contact's XM, and ZXR and CreateUser the users'
        /// Names. GX is the first GXR in Customer_GX for this row under its own Type literal, which
        /// differs from the one CustomerMethod uses, so the two kinds of Customer_GX rows stay
        /// apart. isnull turns no match into '', and where 1=1 lets every clause start with and.
        /// </summary>
        private const string ListSql = "select gh.Id,gh.GHZT,gh.GHRQ,gh.GHLX,gh.CreateDate,(select top 1 KHMC from dbo.Customer where Customer.Id=gh.KH) as KH,(select top 1 XM from dbo.Customer_LXR where Customer_LXR.Id=gh.LXR) as LXR,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=gh.ZXR) as ZXR,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=gh.CreateUser) as CreateUser,isnull((select top 1 GXR from dbo.Customer_GX where Customer_GX.CustomerId=cast(gh.Id as nvarchar(20)) and Customer_GX.Type='客户关怀'),'') as GX from Customer_GH as gh where 1=1";

        /// <summary>
        /// Expects sql to end in a WHERE condition. Any non-empty week or month keeps rows whose
        /// GHRQ falls in the current calendar week or month, whatever text is passed. For example,
        /// with month set, a GHRQ in the previous month gives datediff 1 and is dropped; giving
        /// both week and month applies both tests. GHZT matches anywhere, while KH, LXR and ZXR
        /// must be equal. Each date range needs both ends, and between is inclusive.
        /// </summary>
        private static List<Customer_GHEntity> Read(string sql, string week, string month, string GHLX, string GHZT, string KH, string LXR, string GHRQStart, string GHRQEnd, string ZXR, string CJRQStart, string CJRQEnd)
        {
            if (week != "")
            {
                sql += " and datediff(week,gh.GHRQ,getdate())=0";
            }
            if (month != "")
            {
                sql += " and datediff(month,gh.GHRQ,getdate())=0";
            }
            if (GHLX != "")
            {
                sql = sql + " and gh.GHLX='" + SqlStr(GHLX) + "'";
            }
            if (GHZT != "")
            {
                sql = sql + " and gh.GHZT like '%" + SqlStr(GHZT) + "%'";
            }
            if (KH != "")
            {
                sql = sql + " and gh.KH='" + SqlStr(KH) + "'";
            }
            if (LXR != "")
            {
                sql = sql + " and gh.LXR='" + SqlStr(LXR) + "'";
            }
            if (GHRQStart != "" && GHRQEnd != "")
            {
                sql = sql + " and gh.GHRQ between '" + SqlStr(GHRQStart) + "' and '" + SqlStr(GHRQEnd) + "'";
            }
            if (ZXR != "")
            {
                sql = sql + " and gh.ZXR='" + SqlStr(ZXR) + "'";
            }
            if (CJRQStart != "" && CJRQEnd != "")
            {
                sql = sql + " and gh.CreateDate between '" + SqlStr(CJRQStart) + "' and '" + SqlStr(CJRQEnd) + "'";
            }
            List<Customer_GHEntity> list = new List<Customer_GHEntity>();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by gh.Id desc");
            while (dr.Read())
            {
                // GX becomes the fixed marker string when a GXR was found, and "" otherwise.
                Customer_GHEntity en = new Customer_GHEntity { Id = dr["Id"].ToString(), GHZT = dr["GHZT"].ToString(), GHRQ = dr["GHRQ"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), ZXR = dr["ZXR"].ToString(), GHLX = dr["GHLX"].ToString(), CreateUser = dr["CreateUser"].ToString(), CreateDate = dr["CreateDate"].ToString(), GX = (dr["GX"].ToString() == "") ? "" : "是" };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static List<Customer_GHEntity> GetList(string LoginAccount, string week, string month, string GHLX, string GHZT, string KH, string LXR, string GHRQStart, string GHRQEnd, string ZXR, string CJRQStart, string CJRQEnd)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                // An account sees records it created or is set as ZXR on. An empty account shows
                // all records.
                sql = sql + " and (gh.CreateUser='" + SqlStr(LoginAccount) + "' or gh.ZXR='" + SqlStr(LoginAccount) + "')";
            }
            return Read(sql, week, month, GHLX, GHZT, KH, LXR, GHRQStart, GHRQEnd, ZXR, CJRQStart, CJRQEnd);
        }

        public static List<Customer_GHEntity> GetListGX(string LoginAccount, string week, string month, string GHLX, string GHZT, string KH, string LXR, string GHRQStart, string GHRQEnd, string ZXR, string CJRQStart, string CJRQEnd)
        {
            // The exists( stays open so the account test goes inside the subquery. The ")" is
            // added in the Read call, before Read appends its own filters.
            string sql = ListSql + " and exists(select Id from dbo.Customer_GX where Customer_GX.CustomerId=cast(gh.Id as nvarchar(20)) and Customer_GX.Type='客户关怀'";
            if (LoginAccount != "")
            {
                sql = sql + " and (Customer_GX.CreateUser='" + SqlStr(LoginAccount) + "' or Customer_GX.GXR='" + SqlStr(LoginAccount) + "')";
            }
            return Read(sql + ")", week, month, GHLX, GHZT, KH, LXR, GHRQStart, GHRQEnd, ZXR, CJRQStart, CJRQEnd);
        }
        #endregion
    }
}
