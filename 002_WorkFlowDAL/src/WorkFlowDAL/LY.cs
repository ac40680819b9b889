/*
 * Stores one message text in the Info column of the LY table after doubling its quotes, and
 * returns whatever int DBHelper.GetAnObject gives for that insert.
 */
namespace WorkFlowDAL
{
    public class LY
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 留言
        public static int Add(string Info)
        {
            string sql = string.Format("insert into LY(Info)values('{0}')", SqlStr(Info));
            return DBHelper.GetAnObject(sql);
        }
        #endregion
    }
}
