/*
 * Records notes in User_WorkFlow_UserGT and reads two histories for a workflow order, both newest
 * Id first, as lists of SPIsNoEntity. Every value from the caller is escaped by SqlStr and
 * embedded in quoted SQL text run through DBHelper. Each reader is closed and disposed after its
 * loop, before the list is returned.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.SPIsNoClass
{
	public class SPIsNoMethod
	{
        /// <summary>
        /// Doubles single quotes so the value stays inside its quoted literal, so a'b becomes a''b.
        /// Null stays null and is formatted as ''.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static int Add(string UserId, string Notes, string CreateUserId, string User_WorkFlow_Order_ID)
        {
            string sql = "INSERT INTO User_WorkFlow_UserGT(UserId, Notes, CreateUserId, User_WorkFlow_Order_ID) VALUES('{0}','{1}','{2}','{3}')";
            sql = string.Format(sql, SqlStr(UserId), SqlStr(Notes), SqlStr(CreateUserId), SqlStr(User_WorkFlow_Order_ID));
            return DBHelper.GetAnObject(sql);
        }


        public static List<SPIsNoEntity> GetGTInfo(string User_WorkFlow_Order_ID)
        {
            List<SPIsNoEntity> list = new List<SPIsNoEntity>();
            // The inner join keeps only rows whose UserId matches a UserInfo LoginAccount. The
            // scalar subquery must find at most one user per CreateUserId, and when it finds none
            // the column is NULL.
            string sql = string.Format("select UserInfo.Name, User_WorkFlow_UserGT.Notes,User_WorkFlow_UserGT.CreateDate, (select Name from UserInfo where LoginAccount=CreateUserId) as CreateUserName  from  dbo.User_WorkFlow_UserGT,dbo.UserInfo  where  User_WorkFlow_UserGT.UserId= UserInfo.LoginAccount and  User_WorkFlow_UserGT.User_WorkFlow_Order_ID='{0}'  order by User_WorkFlow_UserGT.Id desc", SqlStr(User_WorkFlow_Order_ID));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            // A database NULL comes back as DBNull, whose ToString gives "", so a missing creator
            // name becomes an empty string, not null.
            while (dr.Read())
            {
                SPIsNoEntity entity = new SPIsNoEntity
                {
                     Name = dr["Name"].ToString(),
                     Notes = dr["Notes"].ToString(),
                     CreateDate= dr["CreateDate"].ToString(),
                     CreateUserName = dr["CreateUserName"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        public static List<SPIsNoEntity> GetSPInfo(string User_WorkFlow_Order_ID)
        {
            List<SPIsNoEntity> list = new List<SPIsNoEntity>();
            // All four tables are inner-joined, so a log row drops out when its user lacks a
            // matching Department or Postion row. Only rows for the given order are returned,
            // highest Id first.
            string sql = string.Format("select  User_WorkFlow_View_SPLog.HS, User_WorkFlow_View_SPLog.SpNote,User_WorkFlow_View_SPLog.SpDate,User_WorkFlow_View_SPLog.UpLoadFiles, User_WorkFlow_View_SPLog.User_WorkFlow_Order_ID,UserInfo.name as UserInfoName ,Department.Name as DepartmentName,Postion.Name as PostionName  from dbo.User_WorkFlow_View_SPLog,dbo.UserInfo,dbo.Department,dbo.Postion where UserInfo.LoginAccount=User_WorkFlow_View_SPLog.UserId  and Department.Id=UserInfo.DepartmentId and UserInfo.Postion=Postion.Id and User_WorkFlow_View_SPLog.User_WorkFlow_Order_ID='{0}'   order by User_WorkFlow_View_SPLog.Id desc", SqlStr(User_WorkFlow_Order_ID));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // Only these eight properties are filled, and any other property of SPIsNoEntity
                // keeps its default. SpDate goes through ToString, so its text follows the current
                // culture's date format.
                SPIsNoEntity entity = new SPIsNoEntity
                {
                    HS = dr["HS"].ToString(),

                    DepartmentName = dr["DepartmentName"].ToString(),
                    PostionName = dr["PostionName"].ToString(),
                    SpDate = dr["SpDate"].ToString(),
                    SpNote = dr["SpNote"].ToString(),
                    UpLoadFiles = dr["UpLoadFiles"].ToString(),
                    User_WorkFlow_Order_ID = dr["User_WorkFlow_Order_ID"].ToString(),
                    UserInfoName = dr["UserInfoName"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }
    }
}
