/*
 * Manages UserInfo accounts and looks up users for selection lists and workflow steps. Each method
 * formats or concatenates a SQL string and runs it through DBHelper; string arguments are escaped
 * by SqlStr, except where noted. Readers from GetMultipleObject are closed and disposed by the
 * method, and writes go through GetAnObject. The search methods add one AND clause per non-empty
 * filter, so an empty string means no filter on that column. CheckUser compares a lowercase MD5
 * hex digest of the typed password with the stored PSW, and Reset writes a fixed value into that
 * column.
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
using COADAL.Common;

namespace WorkFlowDAL.UserInfoClass
{
    public class UserInfoMethod
    {
        /// <summary>
        /// Doubles single quotes, e.g. a'b becomes a''b, so the value stays inside its quoted
        /// literal. Null stays null, and both string.Format and concatenation write it as nothing.
        /// </summary>
        private static string SqlStr(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Inserts a user only when no row already has the same LoginAccount, Name, DepartmentId
        /// and Postion together. A row that differs in any one of the four does not block the
        /// insert.
        /// </summary>
        public static int Add(string LoginAccount, string Name, string DepartmentId, string Postion)
        {
            string checkSql = "select top 1 Id from UserInfo where LoginAccount='{0}' and Name='{1}' and DepartmentId='{2}' and Postion='{3}'";
            string sql = string.Format(checkSql, SqlStr(LoginAccount), SqlStr(Name), SqlStr(DepartmentId), SqlStr(Postion));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            // With no identical row, sql is replaced by the insert; otherwise it still holds the
            // check query when it is passed to GetAnObject below.
            if (!dr.Read())
            {
                string insertSql = "insert into UserInfo(LoginAccount, Name, DepartmentId,Postion)values('{0}','{1}','{2}','{3}')";
                sql = string.Format(insertSql, SqlStr(LoginAccount), SqlStr(Name), SqlStr(DepartmentId), SqlStr(Postion));
            }


            dr.Close();
            dr.Dispose();
            return DBHelper.GetAnObject(sql);
        }

        /// <summary>
        /// The Number argument is matched against LoginAccount, which is where GetEmployeeToUser
        /// puts Employee.Number.
        /// </summary>
        public static int Delete(string Number)
        {
            string sql = string.Format("delete from  UserInfo  where LoginAccount='{0}'", SqlStr(Number));
            return DBHelper.GetAnObject(sql);
        }


        /// <summary>
        /// Sets PSW to a fixed literal in the same 32-character lowercase hex form that CheckUser
        /// compares against.
        /// </summary>
        public static int Reset(string Number)
        {
            string sql = string.Format("update UserInfo set PSW='698d51a19d8a121ce581499d7b701668' where LoginAccount='{0}'", SqlStr(Number));
            return DBHelper.GetAnObject(sql);
        }


        /// <summary>
        /// Lists employees with their department and position names, newest Employee.Id first.
        /// State comes from the first UserInfo row whose LoginAccount equals the employee number,
        /// and it is empty when the employee has no account.
        /// </summary>
        public static List<UserInfoEntity> GetEmployeeToUser(string XM, string BM, string ZW, string Number)
        {

            List<UserInfoEntity> list = new List<UserInfoEntity>();
            string sql = "sELECT    Number, XM, XB,Department.Id as DepartmentId,Department.Name as DepartmentName,Postion.Id as PostionId ,Postion.Name as PostionName,(select top 1 state from UserInfo where LoginAccount=Employee.Number) as state FROM Employee,dbo.Department,dbo.Postion where Employee.BM=Department.Id and Employee.ZW=Postion.Id";
            // Only the exact empty string skips a filter. A null argument passes this check and
            // concatenates as nothing, so a null XM gives like '%%' and a null BM compares against
            // ''.
            if (XM != "")
            {
                sql = sql + "  and Employee.XM like '%" + SqlStr(XM) + "%'";
            }
            if (BM != "")
            {
                sql = sql + "  and Employee.BM='" + SqlStr(BM) + "'";
            }
            if (ZW != "")
            {
                sql = sql + "  and Employee.ZW='" + SqlStr(ZW) + "'";
            }
            if (Number != "")
            {
                sql = sql + "  and Employee.Number='" + SqlStr(Number) + "'";
            }
            sql = sql + "  order by Employee.Id desc";
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                // The query aliases the column as lowercase state. The reader's name lookup falls
                // back to a case-insensitive match, so "State" still finds it.
                UserInfoEntity entity = new UserInfoEntity
                {
                    LoginAccount = dr["Number"].ToString(),
                    Name = dr["XM"].ToString(),
                    XB = dr["XB"].ToString(),
                    BM = dr["DepartmentId"].ToString(),
                    ZW = dr["PostionId"].ToString(),
                    DepartmentName = dr["DepartmentName"].ToString(),
                    PostionName = dr["PostionName"].ToString(),
                    State = dr["State"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Returns the users recorded against a workflow order with States = 1, matching the log's
        /// SPUserId to UserInfo.LoginAccount. Of the select * columns, only LoginAccount and Name
        /// are read.
        /// </summary>
        public static List<UserInfoEntity> GetTH_User(string User_WorkFlow_Order_ID)
        {
            List<UserInfoEntity> list = new List<UserInfoEntity>();
            string sql = string.Format("select * from dbo.User_WorkFlow_View_Log,dbo.UserInfo where User_WorkFlow_View_Log.SPUserId=UserInfo.LoginAccount  and User_WorkFlow_View_Log.User_WorkFlow_Order_ID='{0}' and User_WorkFlow_View_Log.States=1 ", SqlStr(User_WorkFlow_Order_ID));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                UserInfoEntity entity = new UserInfoEntity
             {
                 LoginAccount = dr["LoginAccount"].ToString(),
                 Name = dr["Name"].ToString()
             };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }



        /// <summary>
        /// Lists active users (state '是') with their department and position names. UserName goes
        /// through CommonMather.SafetyStr rather than SqlStr before it is placed inside the LIKE
        /// pattern.
        /// </summary>
        public static List<UserInfoEntity> Get(string DepartmentId, string UserName)
        {
            List<UserInfoEntity> list = new List<UserInfoEntity>();
            string sql = "select Department.Name as DepartmentName,UserInfo.Name,UserInfo.Id,UserInfo.LoginAccount,Postion.Name as PostionName from dbo.Department ,dbo.UserInfo,Postion where Postion.Id=UserInfo.Postion and  dbo.UserInfo.DepartmentId=Department.id and UserInfo.state='是'";
            if (DepartmentId != "")
            {
                sql = sql + "  and Department.id='" + SqlStr(DepartmentId) + "'";
            }
            if (UserName != "")
            {
                sql = sql + "  and UserInfo.Name like '%" + CommonMather.SafetyStr(UserName) + "%'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                UserInfoEntity entity = new UserInfoEntity
                {
                    PostionName = dr["PostionName"].ToString(),
                    LoginAccount = dr["LoginAccount"].ToString(),
                    DepartmentName = dr["DepartmentName"].ToString(),
                    Id = dr["Id"].ToString(),
                    Name = dr["Name"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Runs the same active-user search as Get, filtered by name substring, department and
        /// position, and leaves out the given LoginAccount. An empty LoginAccount excludes nobody.
        /// </summary>
        public static List<UserInfoEntity> GetNotMe(string LoginAccount, string XM, string DepartmentId, string Postion)
        {
            List<UserInfoEntity> list = new List<UserInfoEntity>();
            string sql = "select Department.Name as DepartmentName,UserInfo.Name,UserInfo.Id,UserInfo.LoginAccount,Postion.Name as PostionName from dbo.Department ,dbo.UserInfo,Postion where Postion.Id=UserInfo.Postion and  dbo.UserInfo.DepartmentId=Department.id and UserInfo.state='是'";
            if (XM != "")
            {
                sql = sql + "  and UserInfo.Name like '%" + SqlStr(XM) + "%'";
            }
            if (DepartmentId != "")
            {
                sql = sql + "  and UserInfo.DepartmentId='" + SqlStr(DepartmentId) + "'";
            }
            if (Postion != "")
            {
                sql = sql + "  and UserInfo.Postion='" + SqlStr(Postion) + "'";
            }
            if (LoginAccount != "")
            {
                sql = sql + "  and UserInfo.LoginAccount <> '" + SqlStr(LoginAccount) + "'";
            }
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                UserInfoEntity entity = new UserInfoEntity
                {
                    PostionName = dr["PostionName"].ToString(),
                    LoginAccount = dr["LoginAccount"].ToString(),
                    DepartmentName = dr["DepartmentName"].ToString(),
                    Id = dr["Id"].ToString(),
                    Name = dr["Name"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }



        /// <summary>
        /// Lists the active users of one department that have a WorkFlowQZGroup row for the given
        /// view, returning that row's Id and BQ with each user. The arguments fill the placeholders
        /// in the opposite order from the parameter list: WorkFlowViewXMLId fills {0} and
        /// DepartmentId fills {1}.
        /// </summary>
        public static List<UserInfoEntity> Get_WorkFlowQZGroup(string DepartmentId, string WorkFlowViewXMLId)
        {
            List<UserInfoEntity> list = new List<UserInfoEntity>();
            string sql = string.Format("select  Department.Name as DepartmentName,UserInfo.Name,UserInfo.Id,WorkFlowQZGroup.BQ,WorkFlowQZGroup.Id as WorkFlowQZGroupId   from dbo.Department ,dbo.WorkFlowQZGroup,dbo.UserInfo where  WorkFlowQZGroup.WorkFlowViewXMLId='{0}' and WorkFlowQZGroup.UserId=UserInfo.Id and Department.id  ='{1}' and UserInfo.Departmentid=Department.id and UserInfo.state='是'", SqlStr(WorkFlowViewXMLId), SqlStr(DepartmentId));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                UserInfoEntity entity = new UserInfoEntity
                {
                    WorkFlowQZGroupId = dr["WorkFlowQZGroupId"].ToString(),
                    BQ = dr["BQ"].ToString(),
                    DepartmentName = dr["DepartmentName"].ToString(),
                    Id = dr["Id"].ToString(),
                    Name = dr["Name"].ToString()
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();
            return list;
        }

        /// <summary>
        /// Returns true when a row has this LoginAccount and a PSW equal to the password's MD5
        /// digest in lowercase hex. HashPasswordForStoringInConfigFile yields uppercase hex, so
        /// ToLower aligns the two forms.
        /// </summary>
        public static bool CheckUser(string LoginAccount, string PSW)
        {
            bool isT = false;
            string sql = string.Format("select top 1 Id from UserInfo where LoginAccount='{0}' and PSW='{1}'", SqlStr(LoginAccount), FormsAuthentication.HashPasswordForStoringInConfigFile(PSW, "MD5").ToLower());
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                isT = true;
            }
            dr.Close();
            dr.Dispose();

            return isT;
        }

        /// <summary>
        /// Returns the LoginAccount of the first user whose Name matches exactly, or an empty
        /// string if none matches. With duplicate names, the row picked is up to the database,
        /// since the query has no ORDER BY.
        /// </summary>
        public static string GetLoginAccount(string Name)
        {
            string LoginAccount = "";
            string sql = string.Format("select LoginAccount from UserInfo where Name='{0}' ", SqlStr(Name));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                LoginAccount = dr["LoginAccount"].ToString();
            }
            dr.Close();
            dr.Dispose();

            return LoginAccount;
        }
    }
}
