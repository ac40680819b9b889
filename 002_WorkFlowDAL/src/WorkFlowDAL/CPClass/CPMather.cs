/*
 * Data access for the CP table. Each method formats one SQL statement and runs it through
 * DBHelper; the read methods also map every returned row into a CPEntity. Every value, including
 * the ones for numeric-looking columns, is handled as a string and passed through SqlValue before
 * it goes inside a quoted literal. CheckAdd tests whether an identical row already exists, and
 * GetID supplies a CPBM number from a stored procedure.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.CPClass
{
    public class CPMather
    {
        #region 转义
        /// <summary>
        /// Doubles each single quote, because T-SQL reads '' inside a literal as one quote. Null
        /// stays null, and string.Format then renders it as an empty literal ''.
        /// </summary>
        private static string SqlValue(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 编号
        public static string GetID()
        {
            int ID = 1;
            try
            {
                // Asks SP_GetNextID for the next number for CP and CPBM, then converts the first
                // value returned to int.
                ID = Convert.ToInt32(DBHelper.GetFirstLineValue("exec SP_GetNextID 'CP','CPBM' "));
            }
            catch
            {
                // Any exception from the call or the conversion is swallowed, and the method
                // returns "1".
                ID = 1;
            }
            return ID.ToString();
        }
        #endregion

        #region 新增
        public static int Add(string CPFL, string CPMC, string CPBM, string XH, string DW, string AQKCL, string GYSMC, string ZL, string DJ, string JYCJJ, string CBJ, string MS)
        {
            // Argument order must follow the column list, so {2} is CPBM. Id and CreateDate are
            // left out of the column list.
            string sql = string.Format("INSERT INTO CP(CPFL, CPMC, CPBM, XH, DW, AQKCL, GYSMC, ZL, DJ, JYCJJ, CBJ, MS)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}')", SqlValue(CPFL), SqlValue(CPMC), SqlValue(CPBM), SqlValue(XH), SqlValue(DW), SqlValue(AQKCL), SqlValue(GYSMC), SqlValue(ZL), SqlValue(DJ), SqlValue(JYCJJ), SqlValue(CBJ), SqlValue(MS));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        public static int Update(string CPFL, string CPMC, string XH, string DW, string AQKCL, string GYSMC, string ZL, string DJ, string JYCJJ, string CBJ, string MS, string UpdateId)
        {
            // CPBM is not in the SET list, so an update never changes it. The row is matched by
            // Id, which is the last argument.
            string sql = string.Format("UPDATE CP SET CPFL='{0}', CPMC='{1}', XH='{2}', DW='{3}', AQKCL='{4}', GYSMC='{5}', ZL='{6}', DJ='{7}', JYCJJ='{8}', CBJ='{9}', MS='{10}' where Id='{11}'", SqlValue(CPFL), SqlValue(CPMC), SqlValue(XH), SqlValue(DW), SqlValue(AQKCL), SqlValue(GYSMC), SqlValue(ZL), SqlValue(DJ), SqlValue(JYCJJ), SqlValue(CBJ), SqlValue(MS), SqlValue(UpdateId));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        public static int Delete(string Id)
        {
            string sql = string.Format("delete from CP where Id='{0}'", SqlValue(Id));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检验是否存在
        public static bool CheckAdd(string CPFL, string CPMC, string CPBM, string XH, string DW, string AQKCL, string GYSMC, string ZL, string DJ, string JYCJJ, string CBJ, string MS)
        {
            bool result = false;
            // True only when some row equals all twelve values exactly. Each test is
            // column='value', so a column holding NULL never matches, and a row differing in any
            // one field counts as absent.
            string sql = string.Format("select top 1 Id from CP where CPFL='{0}' and CPMC='{1}' and CPBM='{2}' and XH='{3}' and DW='{4}' and AQKCL='{5}' and GYSMC='{6}' and ZL='{7}' and DJ='{8}' and JYCJJ='{9}' and CBJ='{10}' and MS='{11}'", SqlValue(CPFL), SqlValue(CPMC), SqlValue(CPBM), SqlValue(XH), SqlValue(DW), SqlValue(AQKCL), SqlValue(GYSMC), SqlValue(ZL), SqlValue(DJ), SqlValue(JYCJJ), SqlValue(CBJ), SqlValue(MS));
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
        public static List<CPEntity> GetAll(string Id)
        {
            List<CPEntity> list = new List<CPEntity>();
            string sql = "select * from CP";
            // An empty Id loads the whole table; any other value restricts the result to that Id.
            if (Id != "")
            {
                sql = sql + " where Id='" + SqlValue(Id) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // Values are copied as stored, so CPFL, DW and GYSMC hold the stored column values
                // here. GetList replaces these with looked-up names.
                CPEntity en = new CPEntity { Id = dr["Id"].ToString(), CPFL = dr["CPFL"].ToString(), CPMC = dr["CPMC"].ToString(), CPBM = dr["CPBM"].ToString(), XH = dr["XH"].ToString(), DW = dr["DW"].ToString(), AQKCL = dr["AQKCL"].ToString(), GYSMC = dr["GYSMC"].ToString(), ZL = dr["ZL"].ToString(), DJ = dr["DJ"].ToString(), JYCJJ = dr["JYCJJ"].ToString(), CBJ = dr["CBJ"].ToString(), MS = dr["MS"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static List<CPEntity> GetList(string CPMC, string CPBM, string CPFL, string XH, string GYSMC, string DJ, string AQKCL, string Info)
        {
            List<CPEntity> list = new List<CPEntity>();
            // The three subqueries swap the stored CPFL, DW and GYSMC values for the matching Name
            // or GYSMC from dbo.CPFL, dbo.CPDW and dbo.GYS, keeping the original names as aliases.
            // A value with no match yields NULL, which ToString turns into "". The "where 1=1"
            // lets every filter below start with " and".
            string sql = "select cp.Id,cp.CPMC,cp.CPBM,cp.XH,cp.AQKCL,cp.ZL,cp.DJ,cp.JYCJJ,cp.CBJ,cp.MS,cp.CreateDate,(select top 1 Name from dbo.CPFL where CPFL.Id=cp.CPFL) as CPFL,(select top 1 Name from dbo.CPDW where CPDW.Id=cp.DW) as DW,(select top 1 GYSMC from dbo.GYS where GYS.Id=cp.GYSMC) as GYSMC from CP as cp where 1=1";
            if (CPMC != "")
            {
                // CPMC, CPBM and XH match anywhere in the text. CPFL, GYSMC, DJ and AQKCL below
                // must equal the stored column value.
                sql = sql + " and cp.CPMC like '%" + SqlValue(CPMC) + "%'";
            }
            if (CPBM != "")
            {
                sql = sql + " and cp.CPBM like '%" + SqlValue(CPBM) + "%'";
            }
            if (CPFL != "")
            {
                sql = sql + " and cp.CPFL='" + SqlValue(CPFL) + "'";
            }
            if (XH != "")
            {
                sql = sql + " and cp.XH like '%" + SqlValue(XH) + "%'";
            }
            if (GYSMC != "")
            {
                sql = sql + " and cp.GYSMC='" + SqlValue(GYSMC) + "'";
            }
            if (DJ != "")
            {
                sql = sql + " and cp.DJ='" + SqlValue(DJ) + "'";
            }
            if (AQKCL != "")
            {
                sql = sql + " and cp.AQKCL='" + SqlValue(AQKCL) + "'";
            }
            if (Info != "")
            {
                // Info is a prefix test on CPMC and is ANDed with the CPMC filter. For example,
                // CPMC "ab" with Info "x" keeps only names that start with x and also contain ab.
                sql = sql + " and cp.CPMC like '" + SqlValue(Info) + "%'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql + " order by cp.Id desc");
            while (dr.Read())
            {
                CPEntity en = new CPEntity { Id = dr["Id"].ToString(), CPFL = dr["CPFL"].ToString(), CPMC = dr["CPMC"].ToString(), CPBM = dr["CPBM"].ToString(), XH = dr["XH"].ToString(), DW = dr["DW"].ToString(), AQKCL = dr["AQKCL"].ToString(), GYSMC = dr["GYSMC"].ToString(), ZL = dr["ZL"].ToString(), DJ = dr["DJ"].ToString(), JYCJJ = dr["JYCJJ"].ToString(), CBJ = dr["CBJ"].ToString(), MS = dr["MS"].ToString(), CreateDate = dr["CreateDate"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
