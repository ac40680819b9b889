/*
 * Reads and writes Employee rows by building SQL text from string arguments, with each value
 * passed through SqlStr before it is placed inside single quotes. Add, Update and Delete hand
 * their statement to DBHelper.GetAnObject and return its int. The check methods and Get read
 * through DBHelper.GetMultipleObject and close the reader themselves. The three checks share
 * Exists, which only reports whether a first row came back. Get joins Department and Postion, so
 * each entity carries both the stored BM and ZW values and their names.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.EmployeeClass
{
    public class EmployeeMethod
    {
        #region 转义
        /// <summary>
        /// Doubles every single quote so the value stays inside its quoted SQL literal, e.g. O'Neil
        /// becomes O''Neil. Null passes through as null, and string.Format or concatenation then
        /// writes it as an empty string.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 增加（工号即员工编号）
        /// <summary>
        /// The arguments follow the column order from XM through SBBZ. Keep the two in step when
        /// adding a field, because the placeholders are positional.
        /// </summary>
        public static int Add(string XM, string GH, string BM, string ZW, string SFZH, string CSRQ, string NL, string XB, string JG, string MZ, string LXDH, string XL, string BYYX, string JJLXD, string JJLXDH, string BZ, string ZP, string FJ, string SYQHTBH, string SYQHTQD, string SYQQSRQ, string SYQJSRQ, string LDHTBH, string LDHTQD, string LDRZRQ, string LDHTYXQ, string LDSFZZ, string LDLZRQ, string SBQJRQ, string SBBZ)
        {
            // Number takes placeholder {1}, the GH argument, so the new row's Number is a copy of
            // GH; e.g. GH "E001" stores "E001" in both Number and GH.
            string sql = string.Format("insert into Employee(Number,XM,GH,BM,ZW,SFZH,CSRQ,NL,XB,JG,MZ,LXDH,XL,BYYX,JJLXD,JJLXDH,BZ,ZP,FJ,SYQHTBH,SYQHTQD,SYQQSRQ,SYQJSRQ,LDHTBH,LDHTQD,LDRZRQ,LDHTYXQ,LDSFZZ,LDLZRQ,SBQJRQ,SBBZ)values('{1}','{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}','{25}','{26}','{27}','{28}','{29}')", SqlStr(XM), SqlStr(GH), SqlStr(BM), SqlStr(ZW), SqlStr(SFZH), SqlStr(CSRQ), SqlStr(NL), SqlStr(XB), SqlStr(JG), SqlStr(MZ), SqlStr(LXDH), SqlStr(XL), SqlStr(BYYX), SqlStr(JJLXD), SqlStr(JJLXDH), SqlStr(BZ), SqlStr(ZP), SqlStr(FJ), SqlStr(SYQHTBH), SqlStr(SYQHTQD), SqlStr(SYQQSRQ), SqlStr(SYQJSRQ), SqlStr(LDHTBH), SqlStr(LDHTQD), SqlStr(LDRZRQ), SqlStr(LDHTYXQ), SqlStr(LDSFZZ), SqlStr(LDLZRQ), SqlStr(SBQJRQ), SqlStr(SBBZ));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 修改
        /// <summary>
        /// Rewrites all 30 fields of the row whose Number matches {30}. Number is not in the SET
        /// list, so it keeps the value Add copied from GH even when GH is changed here.
        /// </summary>
        public static int Update(string XM, string GH, string BM, string ZW, string SFZH, string CSRQ, string NL, string XB, string JG, string MZ, string LXDH, string XL, string BYYX, string JJLXD, string JJLXDH, string BZ, string ZP, string FJ, string SYQHTBH, string SYQHTQD, string SYQQSRQ, string SYQJSRQ, string LDHTBH, string LDHTQD, string LDRZRQ, string LDHTYXQ, string LDSFZZ, string LDLZRQ, string SBQJRQ, string SBBZ, string Number)
        {
            string sql = string.Format("update Employee set XM='{0}',GH='{1}',BM='{2}',ZW='{3}',SFZH='{4}',CSRQ='{5}',NL='{6}',XB='{7}',JG='{8}',MZ='{9}',LXDH='{10}',XL='{11}',BYYX='{12}',JJLXD='{13}',JJLXDH='{14}',BZ='{15}',ZP='{16}',FJ='{17}',SYQHTBH='{18}',SYQHTQD='{19}',SYQQSRQ='{20}',SYQJSRQ='{21}',LDHTBH='{22}',LDHTQD='{23}',LDRZRQ='{24}',LDHTYXQ='{25}',LDSFZZ='{26}',LDLZRQ='{27}',SBQJRQ='{28}',SBBZ='{29}' where Number='{30}'", SqlStr(XM), SqlStr(GH), SqlStr(BM), SqlStr(ZW), SqlStr(SFZH), SqlStr(CSRQ), SqlStr(NL), SqlStr(XB), SqlStr(JG), SqlStr(MZ), SqlStr(LXDH), SqlStr(XL), SqlStr(BYYX), SqlStr(JJLXD), SqlStr(JJLXDH), SqlStr(BZ), SqlStr(ZP), SqlStr(FJ), SqlStr(SYQHTBH), SqlStr(SYQHTQD), SqlStr(SYQQSRQ), SqlStr(SYQJSRQ), SqlStr(LDHTBH), SqlStr(LDHTQD), SqlStr(LDRZRQ), SqlStr(LDHTYXQ), SqlStr(LDSFZZ), SqlStr(LDLZRQ), SqlStr(SBQJRQ), SqlStr(SBBZ), SqlStr(Number));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 删除
        /// <summary>
        /// Rows are matched by Number, not by the Id column that Get orders by.
        /// </summary>
        public static int Delete(string Number)
        {
            string sql = string.Format("delete from Employee where Number='{0}'", SqlStr(Number));
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 检查
        /// <summary>
        /// Returns true only when one row equals every one of the 30 values, so it detects a full
        /// duplicate; a row differing in any single field is not found. A column stored as NULL
        /// never matches, because each test is an equality against a quoted string.
        /// </summary>
        public static bool CheckEmployeeInfo(string XM, string GH, string BM, string ZW, string SFZH, string CSRQ, string NL, string XB, string JG, string MZ, string LXDH, string XL, string BYYX, string JJLXD, string JJLXDH, string BZ, string ZP, string FJ, string SYQHTBH, string SYQHTQD, string SYQQSRQ, string SYQJSRQ, string LDHTBH, string LDHTQD, string LDRZRQ, string LDHTYXQ, string LDSFZZ, string LDLZRQ, string SBQJRQ, string SBBZ)
        {
            return Exists(string.Format("select top 1 Id from Employee where XM='{0}' and GH='{1}' and BM='{2}' and ZW='{3}' and SFZH='{4}' and CSRQ='{5}' and NL='{6}' and XB='{7}' and JG='{8}' and MZ='{9}' and LXDH='{10}' and XL='{11}' and BYYX='{12}' and JJLXD='{13}' and JJLXDH='{14}' and BZ='{15}' and ZP='{16}' and FJ='{17}' and SYQHTBH='{18}' and SYQHTQD='{19}' and SYQQSRQ='{20}' and SYQJSRQ='{21}' and LDHTBH='{22}' and LDHTQD='{23}' and LDRZRQ='{24}' and LDHTYXQ='{25}' and LDSFZZ='{26}' and LDLZRQ='{27}' and SBQJRQ='{28}' and SBBZ='{29}'", SqlStr(XM), SqlStr(GH), SqlStr(BM), SqlStr(ZW), SqlStr(SFZH), SqlStr(CSRQ), SqlStr(NL), SqlStr(XB), SqlStr(JG), SqlStr(MZ), SqlStr(LXDH), SqlStr(XL), SqlStr(BYYX), SqlStr(JJLXD), SqlStr(JJLXDH), SqlStr(BZ), SqlStr(ZP), SqlStr(FJ), SqlStr(SYQHTBH), SqlStr(SYQHTQD), SqlStr(SYQQSRQ), SqlStr(SYQJSRQ), SqlStr(LDHTBH), SqlStr(LDHTQD), SqlStr(LDRZRQ), SqlStr(LDHTYXQ), SqlStr(LDSFZZ), SqlStr(LDLZRQ), SqlStr(SBQJRQ), SqlStr(SBBZ)));
        }

        /// <summary>
        /// Compares the Number argument with UserInfo.LoginAccount.
        /// </summary>
        public static bool CheckUser(string Number)
        {
            return Exists(string.Format("select top 1 Id from UserInfo where LoginAccount='{0}'", SqlStr(Number)));
        }

        /// <summary>
        /// True when the UserInfo row with this LoginAccount is referenced by at least one
        /// WorkFlowQZGroup row through UserId = UserInfo.Id.
        /// </summary>
        public static bool CheckUserOne(string Number)
        {
            return Exists(string.Format("select top 1 WorkFlowQZGroup.Id from WorkFlowQZGroup,UserInfo where WorkFlowQZGroup.UserId=UserInfo.Id and UserInfo.LoginAccount='{0}'", SqlStr(Number)));
        }

        /// <summary>
        /// Only the first Read is checked, so the result is whether the query returned any row at
        /// all.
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

        #region 查询
        /// <summary>
        /// Number, SFZZ and XM are skipped only when exactly empty, while BM and ZW are skipped
        /// when null as well.
        /// </summary>
        public static List<EmployeeEntity> Get(string Number, string SFZZ, string XM, string BM, string ZW)
        {
            List<EmployeeEntity> list = new List<EmployeeEntity>();
            // These are inner joins, so an employee whose BM has no Department row or whose ZW has
            // no Postion row never appears, even with no filters.
            string sql = "select Employee.*,Department.Name as BMName,Postion.Name as ZWName from Employee,Department,Postion where Employee.BM=Department.Id and Employee.ZW=Postion.Id";
            if (Number != "")
            {
                sql = sql + "  and Employee.Number='" + SqlStr(Number) + "'";
            }
            if (SFZZ != "")
            {
                sql = sql + "  and Employee.LDSFZZ='" + SqlStr(SFZZ) + "'";
            }
            if (XM != "")
            {
                // XM is a contains match: "Li" becomes like '%Li%'. SqlStr leaves % and _ as they
                // are, so those characters in XM act as wildcards.
                sql = sql + "  and Employee.XM like '%" + SqlStr(XM) + "%'";
            }
            if (!string.IsNullOrEmpty(BM))
            {
                sql = sql + "  and Employee.BM='" + SqlStr(BM) + "'";
            }
            if (!string.IsNullOrEmpty(ZW))
            {
                sql = sql + "  and Employee.ZW='" + SqlStr(ZW) + "'";
            }
            sql += "  order by Employee.Id desc";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // Every column is read by name and turned into text with ToString, so a NULL
                // becomes an empty string. BMName and ZWName come from the aliases in the select
                // list and must keep those names.
                EmployeeEntity en = new EmployeeEntity { Id = dr["Id"].ToString(), Number = dr["Number"].ToString(), XM = dr["XM"].ToString(), GH = dr["GH"].ToString(), BMName = dr["BMName"].ToString(), BM = dr["BM"].ToString(), ZWName = dr["ZWName"].ToString(), ZW = dr["ZW"].ToString(), SFZH = dr["SFZH"].ToString(), CSRQ = dr["CSRQ"].ToString(), NL = dr["NL"].ToString(), XB = dr["XB"].ToString(), JG = dr["JG"].ToString(), MZ = dr["MZ"].ToString(), LXDH = dr["LXDH"].ToString(), XL = dr["XL"].ToString(), BYYX = dr["BYYX"].ToString(), JJLXD = dr["JJLXD"].ToString(), JJLXDH = dr["JJLXDH"].ToString(), BZ = dr["BZ"].ToString(), ZP = dr["ZP"].ToString(), FJ = dr["FJ"].ToString(), SYQHTBH = dr["SYQHTBH"].ToString(), SYQHTQD = dr["SYQHTQD"].ToString(), SYQQSRQ = dr["SYQQSRQ"].ToString(), SYQJSRQ = dr["SYQJSRQ"].ToString(), LDHTBH = dr["LDHTBH"].ToString(), LDHTQD = dr["LDHTQD"].ToString(), LDRZRQ = dr["LDRZRQ"].ToString(), LDHTYXQ = dr["LDHTYXQ"].ToString(), LDSFZZ = dr["LDSFZZ"].ToString(), LDLZRQ = dr["LDLZRQ"].ToString(), SBQJRQ = dr["SBQJRQ"].ToString(), SBBZ = dr["SBBZ"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
