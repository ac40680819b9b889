/*
 * Reads and writes the CPDW table, whose rows hold an Id and a Name, by building SQL text and
 * handing it to DBHelper. Add, Update and Delete pass their statement to DBHelper.GetAnObject and
 * return its int unchanged. Check and Get take a SqlDataReader from DBHelper.GetMultipleObject,
 * read it, then close and dispose it. Check looks in the CP table for a row whose DW column equals
 * a CPDW Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WorkFlowDAL.CPDWClass
{
   public  class CPDWMathod
    {
        #region 转义
       /// <summary>
       /// Doubles each single quote so the value stays inside the quoted literal it is placed in,
       /// e.g. O'Neil becomes O''Neil; null stays null.
       /// </summary>
       private static string SqlValue(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
        #endregion

        #region 增加
       public static int Add(string Name)
       {
           string sql = string.Format("INSERT INTO CPDW  (Name)VALUES('{0}')", SqlValue(Name));
           return DBHelper.GetAnObject(sql);
       }
        #endregion

        #region 修改
       public static int Update(string Name, string Id)
       {
           string sql = string.Format("UPDATE   CPDW SET   Name ='{0}'  where Id='{1}'", SqlValue(Name), SqlValue(Id));
           return DBHelper.GetAnObject(sql);
       }
        #endregion

        #region 删除
       public static int Delete(string Id)
       {
           string sql = string.Format("delete  from CPDW  where Id='{0}'", SqlValue(Id));
           return DBHelper.GetAnObject(sql);
       }
        #endregion

        #region 检查是否被引用
       /// <summary>
       /// Returns true when at least one CP row has DW equal to Id; top 1 stops the query after the
       /// first match.
       /// </summary>
       public static bool Check(string Id)
       {
           bool result = false;
           string sql = string.Format("select top 1 Id from CP where DW='{0}'",SqlValue(Id));
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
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
       public static List<CPDWEntity> Get(string Name, string Id)
       {
           List<CPDWEntity> list = new List<CPDWEntity>();
           // The constant 1=1 lets every optional filter below start with and. An empty string
           // skips its filter, but null is not equal to "" so it still adds one, and
           // SqlValue(null) concatenates as nothing, giving Id=''.
           string sql = "select * from CPDW where 1=1";
           if (Id != "")
           {
               sql = sql + "  and Id='" + SqlValue(Id) + "'";
           }
           if (Name != "")
           {
               sql = sql + "  and Name='" + SqlValue(Name) + "'";
           }
           sql += "  order by Id desc";
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               // ToString on a DBNull column gives an empty string, so missing values arrive as
               // "".
               CPDWEntity en = new CPDWEntity{ Id = dr["Id"].ToString(), Name = dr["Name"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
        #endregion
    }
}
