/*
 * Data access for the Customer table and its list views. The write methods build SQL from the
 * shared Columns array, so Add, Update and CheckAdd depend on their 34 values arriving in that
 * array's order. List reads start from ListSql and append an owner filter or a Customer_GX
 * existence test, then the search filters and ordering from Where. The finished text goes to Read
 * or to DataTable.Load. Short lookups return only Id and KHMC through GetIdName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace WorkFlowDAL.CustomerClass
{
    public class CustomerMethod
    {
        #region 转义
        /// <summary>
        /// Same quote doubling as the other data classes. Null stays null and is later concatenated
        /// or joined as empty text, giving ''.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        /// <summary>
        /// Column order is the contract for Add, Update and CheckAdd: value i is written to
        /// Columns[i]. The 29th entry is YX, which receives the parameter named YXDZ.
        /// </summary>
        private static readonly string[] Columns = { "KHMC", "KHBH", "WZ", "SJDW", "YGRS", "KHLY", "KHJB", "KHZT", "HY", "GSXZ", "LX", "FZR", "RDKH", "RD", "RDFL", "RDSM", "WW", "SYLXR", "SJ", "DH", "QQ", "CZ", "QTDH", "Email", "GJ", "SF", "CS", "DZ", "YX", "ZFFS", "KHYH", "BZ", "YYE", "KHCP" };

        /// <summary>
        /// Builds column='value' pairs, escaping each value itself, and joins them with the
        /// separator. With "," the result is a SET list; with " and " it is an exact-match
        /// condition. The values array needs at least Columns.Length entries in the same order. For
        /// example, KHMC "a" and KHBH "b" start the result as KHMC='a',KHBH='b'.
        /// </summary>
        private static string Pairs(string[] values, string separator)
        {
            string[] pairs = new string[Columns.Length];
            for (int i = 0; i < Columns.Length; i++)
            {
                pairs[i] = Columns[i] + "='" + SqlStr(values[i]) + "'";
            }
            return string.Join(separator, pairs);
        }

        #region 新增
        public static int Add(string KHMC, string KHBH, string WZ, string SJDW, string YGRS, string KHLY, string KHJB, string KHZT, string HY, string GSXZ, string LX, string FZR, string RDKH, string RD, string RDFL, string RDSM, string WW, string SYLXR, string SJ, string DH, string QQ, string CZ, string QTDH, string Email, string GJ, string SF, string CS, string DZ, string YXDZ, string ZFFS, string KHYH, string BZ, string YYE, string KHCP)
        {
            string[] values = { KHMC, KHBH, WZ, SJDW, YGRS, KHLY, KHJB, KHZT, HY, GSXZ, LX, FZR, RDKH, RD, RDFL, RDSM, WW, SYLXR, SJ, DH, QQ, CZ, QTDH, Email, GJ, SF, CS, DZ, YXDZ, ZFFS, KHYH, BZ, YYE, KHCP };
            // Add escapes the values in place because it does not go through Pairs. The values are
            // then joined with "','" and wrapped in one more quote at each end, so each becomes
            // its own literal: {"a","b"} gives ('a','b').
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = SqlStr(values[i]);
            }
            string sql = "INSERT INTO Customer(" + string.Join(",", Columns) + ")VALUES('" + string.Join("','", values) + "')";
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        public static int Update(string KHMC, string KHBH, string WZ, string SJDW, string YGRS, string KHLY, string KHJB, string KHZT, string HY, string GSXZ, string LX, string FZR, string RDKH, string RD, string RDFL, string RDSM, string WW, string SYLXR, string SJ, string DH, string QQ, string CZ, string QTDH, string Email, string GJ, string SF, string CS, string DZ, string YXDZ, string ZFFS, string KHYH, string BZ, string YYE, string KHCP, string UpdateId)
        {
            string[] values = { KHMC, KHBH, WZ, SJDW, YGRS, KHLY, KHJB, KHZT, HY, GSXZ, LX, FZR, RDKH, RD, RDFL, RDSM, WW, SYLXR, SJ, DH, QQ, CZ, QTDH, Email, GJ, SF, CS, DZ, YXDZ, ZFFS, KHYH, BZ, YYE, KHCP };
            // Every column is overwritten, including ones passed as empty strings. The row is
            // chosen by Id.
            string sql = "UPDATE Customer SET " + Pairs(values, ",") + " where Id='" + SqlStr(UpdateId) + "'";
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from Customer where Id='{0}'", SqlStr(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检验是否存在
        /// <summary>
        /// True when the query returns at least one row.
        /// </summary>
        private static bool Exists(string sql)
        {
            bool result = false;
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                result = true;
            }
            dr.Close();
            dr.Dispose();
            return result;
        }

        public static bool CheckAdd(string KHMC, string KHBH, string WZ, string SJDW, string YGRS, string KHLY, string KHJB, string KHZT, string HY, string GSXZ, string LX, string FZR, string RDKH, string RD, string RDFL, string RDSM, string WW, string SYLXR, string SJ, string DH, string QQ, string CZ, string QTDH, string Email, string GJ, string SF, string CS, string DZ, string YXDZ, string ZFFS, string KHYH, string BZ, string YYE, string KHCP)
        {
            string[] values = { KHMC, KHBH, WZ, SJDW, YGRS, KHLY, KHJB, KHZT, HY, GSXZ, LX, FZR, RDKH, RD, RDFL, RDSM, WW, SYLXR, SJ, DH, QQ, CZ, QTDH, Email, GJ, SF, CS, DZ, YXDZ, ZFFS, KHYH, BZ, YYE, KHCP };
            // A customer counts as present only when all 34 columns equal the given values. A
            // stored NULL in any of them never matches.
            return Exists("select top 1 Id from Customer where " + Pairs(values, " and "));
        }

        public static bool CheckKHMC(string KHMC)
        {
            // CheckKHMC and CheckKHBH each test a single column for an exact match.
            return Exists(string.Format("select top 1 Id from Customer where KHMC='{0}'", SqlStr(KHMC)));
        }

        public static bool CheckKHBH(string KHBH)
        {
            return Exists(string.Format("select top 1 Id from Customer where KHBH='{0}'", SqlStr(KHBH)));
        }
        #endregion

        #region 查询
        public static string GetId(string KHMC)
        {
            string Id = "";
            // Returns "" when no customer has this KHMC. The query has no order by, so if several
            // customers share the name, which Id comes back is not fixed.
            SqlDataReader dr = DBHelper.GetMultipleObject(string.Format("select top 1 Id from Customer where KHMC='{0}'", SqlStr(KHMC)));
            if (dr.Read())
            {
                Id = dr["Id"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return Id;
        }

        public static List<CustomerEnity> GetAll(string Id)
        {
            List<CustomerEnity> list = new List<CustomerEnity>();
            string sql = "select * from Customer";
            // An empty Id reads every customer with all stored columns. The list methods below
            // return display names instead.
            if (Id != "")
            {
                sql = sql + " where Id='" + SqlStr(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                CustomerEnity en = new CustomerEnity { Id = dr["Id"].ToString(), KHMC = dr["KHMC"].ToString(), KHBH = dr["KHBH"].ToString(), WZ = dr["WZ"].ToString(), SJDW = dr["SJDW"].ToString(), YGRS = dr["YGRS"].ToString(), KHLY = dr["KHLY"].ToString(), KHJB = dr["KHJB"].ToString(), KHZT = dr["KHZT"].ToString(), HY = dr["HY"].ToString(), GSXZ = dr["GSXZ"].ToString(), LX = dr["LX"].ToString(), FZR = dr["FZR"].ToString(), RDKH = dr["RDKH"].ToString(), RD = dr["RD"].ToString(), RDFL = dr["RDFL"].ToString(), RDSM = dr["RDSM"].ToString(), WW = dr["WW"].ToString(), SYLXR = dr["SYLXR"].ToString(), SJ = dr["SJ"].ToString(), DH = dr["DH"].ToString(), QQ = dr["QQ"].ToString(), CZ = dr["CZ"].ToString(), QTDH = dr["QTDH"].ToString(), Email = dr["Email"].ToString(), GJ = dr["GJ"].ToString(), SF = dr["SF"].ToString(), CS = dr["CS"].ToString(), DZ = dr["DZ"].ToString(), YX = dr["YX"].ToString(), ZFFS = dr["ZFFS"].ToString(), KHYH = dr["KHYH"].ToString(), BZ = dr["BZ"].ToString(), YYE = dr["YYE"].ToString(), KHCP = dr["KHCP"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Appends its own order by, so sql must end in a WHERE condition and must not be ordered
        /// already. Only Id and KHMC are filled.
        /// </summary>
        private static List<CustomerEnity> GetIdName(string sql)
        {
            List<CustomerEnity> list = new List<CustomerEnity>();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by Id desc");
            while (dr.Read())
            {
                list.Add(new CustomerEnity { Id = dr["Id"].ToString(), KHMC = dr["KHMC"].ToString() });
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static List<CustomerEnity> GetCustomerInfo(string LoginAccount)
        {
            string sql = "select Id,KHMC from Customer where 1=1";
            if (LoginAccount != "")
            {
                // FZR is compared with the login account, so a non-empty account keeps only the
                // customers recorded with it. An empty account returns all customers.
                sql = sql + " and FZR='" + SqlStr(LoginAccount) + "'";
            }
            return GetIdName(sql);
        }

        public static List<CustomerEnity> GetList(string KHMC, string Id)
        {
            string sql = "select Id,KHMC from Customer where 1=1";
            if (KHMC != "")
            {
                sql = sql + " and KHMC='" + SqlStr(KHMC) + "'";
            }
            if (Id != "")
            {
                sql = sql + " and Id='" + SqlStr(Id) + "'";
            }
            return GetIdName(sql);
        }

        /// <summary>
        /// Base query for the list views. CS, KHLY, KHJB, KHZT and HY are replaced by names from
        /// GJ_SF_SQ and FL, with CS returned as City, and FZR by the user's Name. LXCS counts the
        /// customer's rows in Customer_LXJL. GX is the first GXR in Customer_GX for this customer
        /// with the fixed Type, comparing c.Id cast to nvarchar(20) with the text CustomerId;
        /// isnull turns no match into ''. The query ends in "where 1=1" so callers can add " and
        /// ..." clauses.
        /// </summary>
        private const string ListSql = "select c.Id,c.KHMC,c.KHBH,c.DH,c.Email,c.CreateDate,(select top 1 Name from dbo.GJ_SF_SQ where GJ_SF_SQ.Id=c.CS) as City,(select top 1 FLName from dbo.FL where FL.Id=c.KHLY) as KHLY,(select top 1 FLName from dbo.FL where FL.Id=c.KHJB) as KHJB,(select top 1 FLName from dbo.FL where FL.Id=c.KHZT) as KHZT,(select top 1 FLName from dbo.FL where FL.Id=c.HY) as HY,(select top 1 Name from dbo.UserInfo where UserInfo.LoginAccount=c.FZR) as FZR,(select count(*) from dbo.Customer_LXJL where Customer_LXJL.KH=c.Id) as LXCS,isnull((select top 1 GXR from dbo.Customer_GX where Customer_GX.CustomerId=cast(c.Id as nvarchar(20)) and Customer_GX.Type='客户'),'') as GX from Customer as c where 1=1";

        /// <summary>
        /// Returns the filter clauses plus the final order by, so it must be appended last. KHMC
        /// and DH match anywhere, and the reference columns must be equal. Info is a prefix test on
        /// KHMC that is ANDed with the KHMC filter.
        /// </summary>
        private static string Where(string KHMC, string DH, string City, string LX, string JB, string ZT, string HY, string CJSJStart, string CJSJEnd, string Info)
        {
            string sql = "";
            if (KHMC != "")
            {
                sql = sql + " and c.KHMC like '%" + SqlStr(KHMC) + "%'";
            }
            if (DH != "")
            {
                sql = sql + " and c.DH like '%" + SqlStr(DH) + "%'";
            }
            if (City != "")
            {
                sql = sql + " and c.CS='" + SqlStr(City) + "'";
            }
            if (LX != "")
            {
                sql = sql + " and c.KHLY='" + SqlStr(LX) + "'";
            }
            if (JB != "")
            {
                sql = sql + " and c.KHJB='" + SqlStr(JB) + "'";
            }
            if (ZT != "")
            {
                sql = sql + " and c.KHZT='" + SqlStr(ZT) + "'";
            }
            if (HY != "")
            {
                sql = sql + " and c.HY='" + SqlStr(HY) + "'";
            }
            // The creation-date range applies only when both ends are given, so a start alone is
            // ignored. The between test includes both ends.
            if (CJSJStart != "" && CJSJEnd != "")
            {
                sql = sql + " and c.CreateDate between '" + SqlStr(CJSJStart) + "' and '" + SqlStr(CJSJEnd) + "'";
            }
            if (Info != "")
            {
                sql = sql + " and c.KHMC like '" + SqlStr(Info) + "%'";
            }
            return sql + " order by c.Id desc";
        }

        private static List<CustomerEnity> Read(string sql)
        {
            List<CustomerEnity> list = new List<CustomerEnity>();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // GX becomes the fixed marker string when a GXR was found, and "" otherwise. The
                // reader must carry every ListSql column, or the indexer throws.
                CustomerEnity en = new CustomerEnity { Id = dr["Id"].ToString(), KHMC = dr["KHMC"].ToString(), KHBH = dr["KHBH"].ToString(), DH = dr["DH"].ToString(), Email = dr["Email"].ToString(), City = dr["City"].ToString(), KHLY = dr["KHLY"].ToString(), KHJB = dr["KHJB"].ToString(), KHZT = dr["KHZT"].ToString(), HY = dr["HY"].ToString(), FZR = dr["FZR"].ToString(), LXCS = dr["LXCS"].ToString(), CreateDate = dr["CreateDate"].ToString(), GX = (dr["GX"].ToString() == "") ? "" : "是" };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static List<CustomerEnity> GetList1(string LoginAccount, string KHMC, string DH, string City, string LX, string JB, string ZT, string HY, string CJSJStart, string CJSJEnd, string Info)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                sql = sql + " and c.FZR='" + SqlStr(LoginAccount) + "'";
            }
            return Read(sql + Where(KHMC, DH, City, LX, JB, ZT, HY, CJSJStart, CJSJEnd, Info));
        }

        public static List<CustomerEnity> GetList_GX(string LoginAccount, string KHMC, string DH, string City, string LX, string JB, string ZT, string HY, string CJSJStart, string CJSJEnd, string Info)
        {
            // The exists( is left open so the optional account test lands inside the subquery. The
            // closing parenthesis is added below, before Where. Only customers with a matching
            // Customer_GX row are kept; with an account given, only those whose row names it as
            // CreateUser or GXR.
            string sql = ListSql + " and exists(select Id from dbo.Customer_GX where Customer_GX.CustomerId=cast(c.Id as nvarchar(20)) and Customer_GX.Type='客户'";
            if (LoginAccount != "")
            {
                sql = sql + " and (Customer_GX.CreateUser='" + SqlStr(LoginAccount) + "' or Customer_GX.GXR='" + SqlStr(LoginAccount) + "')";
            }
            return Read(sql + ")" + Where(KHMC, DH, City, LX, JB, ZT, HY, CJSJStart, CJSJEnd, Info));
        }

        public static List<CustomerEnity> GetList2(string Id)
        {
            // Reuses the list query for one Id. There is no order by because Where is not called.
            return Read(ListSql + " and c.Id='" + SqlStr(Id) + "'");
        }

        /// <summary>
        /// Returns the same rows as GetList1 without the Info filter, loaded into a DataTable. Here
        /// GX holds the GXR text itself, not the marker that Read produces, and the column names
        /// are the ListSql aliases.
        /// </summary>
        public static DataTable GetDataTable(string LoginAccount, string KHMC, string DH, string City, string LX, string JB, string ZT, string HY, string CJSJStart, string CJSJEnd)
        {
            string sql = ListSql;
            if (LoginAccount != "")
            {
                sql = sql + " and c.FZR='" + SqlStr(LoginAccount) + "'";
            }
            DataTable dt = new DataTable();
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + Where(KHMC, DH, City, LX, JB, ZT, HY, CJSJStart, CJSJEnd, ""));
            // Load reads the reader to its end before the reader is closed.
            dt.Load(dr);
            dr.Close();
            dr.Dispose();
            return dt;
        }
        #endregion
    }
}
