/*
 * Loads the print data for one workflow order by joining User_WorkFlow_View to UserInfo, matching
 * the view's UserId to LoginAccount to get the creator's Name. The Number argument is compared
 * with User_WorkFlow_Order_ID, and every row found becomes a PrintEntity. Because the join is
 * inner, an order whose UserId has no UserInfo row yields an empty list.
 */
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.PrintWorkFlowsClass
{
    public class PrintMethod
    {
        #region 转义
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
        #endregion

        #region 打印内容
        public static List<PrintEntity> GetCenter(string Number)
        {
            List<PrintEntity> list = new List<PrintEntity>();
            string sql = string.Format("select User_WorkFlow_View.TitleInfo,User_WorkFlow_View.CreateDate,User_WorkFlow_View.Notes,User_WorkFlow_View.FileUploadInfo,UserInfo.Name from User_WorkFlow_View,UserInfo where User_WorkFlow_View.UserId=UserInfo.LoginAccount and User_WorkFlow_View.User_WorkFlow_Order_ID='{0}'", SqlStr(Number));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // CreateDate keeps the reader's default ToString form. It is not reformatted the
                // way the log lists format it.
                PrintEntity en = new PrintEntity { TitleInfo = dr["TitleInfo"].ToString(), CreateName = dr["Name"].ToString(), CreateDate = dr["CreateDate"].ToString(), Notes = dr["Notes"].ToString(), FileUploadInfo = dr["FileUploadInfo"].ToString() };
                list.Add(en);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
        #endregion
    }
}
