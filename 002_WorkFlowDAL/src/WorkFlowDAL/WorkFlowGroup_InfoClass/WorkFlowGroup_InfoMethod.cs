/*
 * Maintains WorkFlowGroup_Info, a link table in which each row pairs a WorkFlowGroupId with a
 * WorkFlowViewXMLId. Get and Get1 join it to WorkFlowViewXML to list the workflows of a group. Add
 * inserts a link, and the other write methods move, relink or remove link rows selected by
 * WorkFlowViewXMLId. Writes return the int from DBHelper.GetAnObject unchanged, and readers from
 * DBHelper.GetMultipleObject are closed after reading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
namespace WorkFlowDAL.WorkFlowGroup_InfoClass
{
   public class WorkFlowGroup_InfoMethod
    {
       #region 转义
       private static string SqlValue(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
       #endregion

       #region 查询
       /// <summary>
       /// Fills only Id and WorkFlowViewXML_Name; a group with no links gives an empty list.
       /// </summary>
       public static List<WorkFlowGroup_InfoEntity> Get(string WorkFlowGroupId)
       {
           List<WorkFlowGroup_InfoEntity> list = new List<WorkFlowGroup_InfoEntity>();
           string sql = string.Format("select WorkFlowViewXML.Name,WorkFlowViewXML.Id  from WorkFlowGroup_Info,WorkFlowViewXML where WorkFlowViewXML.Id=WorkFlowGroup_Info.WorkFlowViewXMLId and WorkFlowGroup_Info.WorkFlowGroupId='{0}'", SqlValue(WorkFlowGroupId));
           SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               WorkFlowGroup_InfoEntity en = new WorkFlowGroup_InfoEntity { Id = dr["Id"].ToString(),WorkFlowViewXML_Name=dr["Name"].ToString()};
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       /// <summary>
       /// Uses the same join as Get but also reads MS and puts the workflow name in Name instead of
       /// WorkFlowViewXML_Name, so callers must read the property that matches the method they
       /// used.
       /// </summary>
       public static List<WorkFlowGroup_InfoEntity> Get1(string WorkFlowGroupId)
       {
           List<WorkFlowGroup_InfoEntity> list = new List<WorkFlowGroup_InfoEntity>();
           string sql = string.Format("select WorkFlowViewXML.MS,WorkFlowViewXML.Name,WorkFlowViewXML.Id  from WorkFlowGroup_Info,WorkFlowViewXML where WorkFlowViewXML.Id=WorkFlowGroup_Info.WorkFlowViewXMLId and WorkFlowGroup_Info.WorkFlowGroupId='{0}'", SqlValue(WorkFlowGroupId));
           SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               WorkFlowGroup_InfoEntity en = new WorkFlowGroup_InfoEntity { MS=dr["MS"].ToString(),Id = dr["Id"].ToString(),Name = dr["Name"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
      
       #endregion
      #region 新增
       public static int Add(string WorkFlowGroupId,string WorkFlowViewXMLId)
       {
           string sql = string.Format("insert into WorkFlowGroup_Info( WorkFlowGroupId,WorkFlowViewXMLId)values('{0}','{1}')",SqlValue(WorkFlowGroupId),SqlValue(WorkFlowViewXMLId));
           return DBHelper.GetAnObject(sql);
       }
       #endregion
       #region 修改
       /// <summary>
       /// Moves every link row of the given workflow to WorkFlowGroupId; the workflow id only
       /// selects rows and is not changed.
       /// </summary>
       public static int Update(string WorkFlowGroupId, string WorkFlowViewXMLId)
       {
           string sql = string.Format("update WorkFlowGroup_Info set WorkFlowGroupId='{0}' where  WorkFlowViewXMLId='{1}'", SqlValue(WorkFlowGroupId), SqlValue(WorkFlowViewXMLId));
           return DBHelper.GetAnObject(sql);
       }
       #endregion
       #region 修改
       /// <summary>
       /// The first parameter is the current id and the second its replacement, though the format
       /// arguments list the replacement first to fill the set clause; e.g. (3, 8) changes every
       /// link with 3 to 8.
       /// </summary>
       public static int UpdateWorkFlowViewXMLId(string WorkFlowViewXMLId, string New_WorkFlowViewXMLId)
       {
           string sql = string.Format("update WorkFlowGroup_Info set WorkFlowViewXMLId='{0}' where  WorkFlowViewXMLId='{1}'", SqlValue(New_WorkFlowViewXMLId), SqlValue(WorkFlowViewXMLId));
           return DBHelper.GetAnObject(sql);
       }
       #endregion
       #region 检验ID
       /// <summary>
       /// True when at least one link row uses this workflow id.
       /// </summary>
       public static bool CheckWorkFlowViewXMLId(string WorkFlowViewXMLId)
       {
           bool result = false;
           string sql = string.Format("select top 1 id from WorkFlowGroup_Info where WorkFlowViewXMLId='{0}'",SqlValue(WorkFlowViewXMLId));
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
       #region 删除
       /// <summary>
       /// Removes every link row for the workflow, in all groups.
       /// </summary>
       public static int Delete(string WorkFlowViewXMLId)
       { 
           string sql=string.Format("delete from WorkFlowGroup_Info where WorkFlowViewXMLId='{0}'",SqlValue(WorkFlowViewXMLId));
           return DBHelper.GetAnObject(sql);
       }
       #endregion
    }
}
