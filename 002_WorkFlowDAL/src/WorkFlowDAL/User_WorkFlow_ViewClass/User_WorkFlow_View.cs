/*
 * Manages User_WorkFlow_View rows, each tied to a WorkFlowViewXML by WorkFlowViewXMLId and to a
 * UserInfo account by UserId. Add asks the stored procedure SP_GetNextID for the next number and
 * turns it into an order id. Get lists rows with their workflow and user names, GetUpdateInfo
 * loads the editable fields of one row, and Delete removes an order from User_WorkFlow_View and
 * User_WorkFlow_View_Log. Get packs the order id and workflow id into one comma-separated value,
 * which is the form Delete accepts.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WorkFlowDAL.User_WorkFlow_ViewClass
{
   public  class User_WorkFlow_ViewMethod
    {
       #region 转义
       private static string SqlValue(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
       #endregion

       #region 增加
       /// <summary>
       /// Returns 1 when DBHelper.GetAnObject reports a value above 0 and 0 otherwise. The order id
       /// is "WF000" followed by the unpadded number, e.g. 17 gives WF00017 and 1234 gives
       /// WF0001234.
       /// </summary>
       public static int Add(string WorkFlowInfo, string WorkFlowViewXMLId, string Notes, string FileUploadInfo, string State, string UserId)
       {
           int n = 0;
           string sql = "insert into User_WorkFlow_View(User_WorkFlow_Order_ID,WorkFlowInfo,WorkFlowViewXMLId,Notes,FileUploadInfo,State,UserId)values('{0}','{1}','{2}','{3}','{4}','{5}','{6}')";
             string  sql1 =  string.Format(sql, "WF000" + Get_User_WorkFlow_View_User_WorkFlow_Order_ID(), SqlValue(WorkFlowInfo), SqlValue(WorkFlowViewXMLId), SqlValue(Notes), SqlValue(FileUploadInfo), SqlValue(State), SqlValue(UserId));
           if (DBHelper.GetAnObject(sql1) > 0)
           {
               n += 1;
           }
           return n;
       }
       #endregion
       #region 自动控制订单
        #region 获取新增ID
       /// <summary>
       /// Returns the Id of the first row when sorted by id descending, or "" when the table is
       /// empty.
       /// </summary>
       public static string GetNewId()
       {
           string Id = "";
           string sql = "select top 1 Id from User_WorkFlow_View order by id desc";
           System.Data.SqlClient.SqlDataReader dr =DBHelper.GetMultipleObject(sql);
           if (dr.Read())
           {
               Id = dr["Id"].ToString();
           }
           dr.Close();
           dr.Dispose();
           return Id;
       }
        #endregion
       /// <summary>
       /// Runs SP_GetNextID for table User_WorkFlow_View and column User_WorkFlow_Order_ID, then
       /// converts the first value with Convert.ToInt32. The catch rethrows, so a failing call or a
       /// non-numeric value reaches the caller instead of the starting value 1.
       /// </summary>
       public static int Get_User_WorkFlow_View_User_WorkFlow_Order_ID()
       {
           int num = 1;
           try
           {
               string sql = "exec SP_GetNextID 'User_WorkFlow_View','User_WorkFlow_Order_ID' ";

               num = Convert.ToInt32(DBHelper.GetFirstLineValue(sql));
           }
           catch
           {
               throw;
           }
           return num;
       }
       #endregion

       #region 查询
       public static List<User_WorkFlow_ViewEntity> Get(string Statues, string UserId)
       {
           List<User_WorkFlow_ViewEntity> list = new List<User_WorkFlow_ViewEntity>();
           // The aliased columns come first so the clashing Id and Name columns of the three
           // tables can be read by distinct names. The joins drop rows whose UserId matches no
           // LoginAccount or whose WorkFlowViewXMLId matches no workflow.
           string sql = @"select  WorkFlowViewXML.Id as  WorkFlowViewXMLId ,UserInfo.Name as UserInfoName ,User_WorkFlow_View.Id as User_WorkFlow_ViewId ,WorkFlowViewXML.Name as WorkFlowViewXMLName,* from dbo.User_WorkFlow_View,dbo.WorkFlowViewXML,dbo.UserInfo where User_WorkFlow_View.WorkFlowViewXMLId=WorkFlowViewXML.Id and User_WorkFlow_View.UserId=UserInfo.LoginAccount";
           if (Statues != "")
           {
               sql +="  and User_WorkFlow_View.State='" + SqlValue(Statues) + "'";
           }
           if (UserId != "")
           {
               sql += "  and User_WorkFlow_View.UserId='" + SqlValue(UserId) + "'";
           }
           sql += "  order by WorkFlowViewXML.Id desc";
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               // User_WorkFlow_Order_ID1 keeps the raw order id, while User_WorkFlow_Order_ID gets
               // order id, comma, workflow id, e.g. WF00017,3, the form Delete splits. A NULL
               // CreateDate reads as "", which DateTime.Parse rejects with an exception.
               User_WorkFlow_ViewEntity en = new User_WorkFlow_ViewEntity { User_WorkFlow_Order_ID1 = dr["User_WorkFlow_Order_ID"].ToString(), TitleInfo = dr["TitleInfo"].ToString(), Id = dr["User_WorkFlow_ViewId"].ToString(), User_WorkFlow_Order_ID = dr["User_WorkFlow_Order_ID"].ToString() + "," + dr["WorkFlowViewXMLId"].ToString(), WorkFlowViewXMLName = dr["WorkFlowViewXMLName"].ToString(), UserName = dr["UserInfoName"].ToString(), CreateDate = DateTime.Parse(dr["CreateDate"].ToString()).ToString("yyyy-MM-dd HH:mm:ss"), State = dr["State"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       #endregion

       #region 删除 
       public static int Delete(string Id)
       {
           // Only the part before the first comma is used, for both statements; an Id without a
           // comma is used whole.
           string[] idParts = Id.Split(new char[] { ',' });
           string sql = string.Format("delete from User_WorkFlow_View where User_WorkFlow_Order_ID ='{0}'  delete from User_WorkFlow_View_Log where  User_WorkFlow_Order_ID ='{1}' ", SqlValue(idParts[0]), SqlValue(idParts[0]));
           return DBHelper.GetAnObject(sql);
       }
       #endregion
        #region 获取修改信息
       public static List<User_WorkFlow_ViewEntity> GetUpdateInfo(string Id)
       {
           List<User_WorkFlow_ViewEntity> list = new List<User_WorkFlow_ViewEntity>();
           // The list has one entry when the Id exists and is empty otherwise; only TitleInfo,
           // Notes and FileUploadInfo are filled.
           string sql = string.Format("select TitleInfo,Notes,FileUploadInfo from User_WorkFlow_View where Id='{0}'",SqlValue(Id));
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           if (dr.Read())
           {
               User_WorkFlow_ViewEntity en = new User_WorkFlow_ViewEntity {TitleInfo=dr["TitleInfo"].ToString(), Notes = dr["Notes"].ToString(),FileUploadInfo=dr["FileUploadInfo"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       #endregion
    }
}
