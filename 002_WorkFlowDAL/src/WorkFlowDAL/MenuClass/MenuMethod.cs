/*
 * Loads the whole Menu table into MenuEntity objects, one per row, through
 * DBHelper.GetMultipleObject, closing the reader once all rows are read.
 */
using System.Collections.Generic;
using System.Linq;

namespace WorkFlowDAL.MenuClass
{
   public  class MenuMethod
    {
        #region 查询
       public static List<MenuEntity> Get()
       {
           List<MenuEntity> list = new List<MenuEntity>();
           // There is no where or order by clause, so every row comes back in the order the
           // database chooses.
           string sql = "select * from Menu";
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               MenuEntity en = new MenuEntity {IconInfo=dr["IconInfo"].ToString(),WindowId=dr["WindowId"].ToString(), Id = dr["Id"].ToString(), MenuName = dr["MenuName"].ToString(), MenuPath = dr["MenuPath"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
        #endregion
    }
}
