/*
 * Shared helpers that build SQL text by string formatting and run it through DBHelper.
 */
namespace COADAL.Common
{
    public static class CommonMather
    {
        #region 安全字符
        /// <summary>
        /// Null becomes "". Otherwise the value is trimmed and every single quote is removed rather
        /// than doubled: " a'b " gives "ab".
        /// </summary>
        public static string SafetyStr(this string value)
        {
            return value == null ? "" : value.Trim().Replace("'", "");
        }
        #endregion

        #region 删除
        public static int DeleteIn1(string TableName, string ColumnName, string Ids)
        {
            string sql = string.Format("delete from {0} where {1} in({2})", TableName, ColumnName, Ids);
            return DBHelper.GetAnObject(sql);
        }
        #endregion

        #region 最新ID
        public static string GetId(string TableName)
        {
            string Id = "";
            // Returns the Id of the row that sorts highest by Id, or "" when the table has no
            // rows.
            string sql = string.Format("select top 1 Id from {0} order by Id desc", TableName);
            System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                Id = dr["Id"].ToString();
            }
            dr.Close();
            dr.Dispose();
            return Id;
        }
        #endregion
    }
}
