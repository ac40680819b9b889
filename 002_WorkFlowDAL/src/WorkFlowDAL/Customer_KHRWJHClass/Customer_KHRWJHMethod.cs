/*
 * Reads and writes customer task plans in Customer_KHRWJH and the customers linked to each plan in
 * Customer_KHRWJH_KH, tied together by the Rows value rather than by Id. Every statement is built
 * as SQL text, with each value passed through Escape, and run through DBHelper. Each method that
 * gets a reader closes it once reading is done. Update removes a plan's customer rows before
 * changing the plan, so its customers have to be added again with Add1. The list queries share one
 * pattern: a base query, one optional clause per non-empty filter, then ordering by descending Id.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.Customer_KHRWJHClass
{
    public class Customer_KHRWJHMethod
    {
        /// <summary>
        /// Doubles each single quote so the value stays inside a '...' literal in the built SQL;
        /// null comes back as null, which string.Format and concatenation both turn into nothing,
        /// giving '' in the query.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        public static int GetID()
        {
            int ID = 1;

            try
            {
                // Asks the stored procedure for the next value, passing the table name and the
                // Rows column name; the first value of its result is converted to int.
                string strSql = "exec SP_GetNextID_Customer_KHRWJH 'Customer_KHRWJH','Rows' ";
                ID = Convert.ToInt32(DBHelper.GetFirstLineValue(strSql));
            }
            catch
            {
                // Any failure, including a result that is not a number, falls back to 1, so the
                // same 1 comes back for a real first value and for an error.
                ID = 1;
            }


            return ID;
        }

        /// <summary>
        /// 新增任务计划信息
        /// </summary>
        public static int Add(string ZT, string NR, string FZR, string CreateUser, string Rows)
        {
            // Rows is stored as text and is the value that links this plan to its customer rows
            // and to Customer_GX shares; the return is whatever DBHelper.GetAnObject reports.
            string sql = "INSERT INTO Customer_KHRWJH(ZT, NR, FZR, CreateUser,Rows)VALUES('{0}','{1}','{2}','{3}','{4}')";
            sql = string.Format(sql, Escape(ZT), Escape(NR), Escape(FZR), Escape(CreateUser), Escape(Rows));

            return DBHelper.GetAnObject(sql);
        }

        /// <summary>
        /// 删除任务计划信息
        /// </summary>
        public static int Delete(string Rows)
        {
            // Two deletes run in one batch: the plan row and every customer row with the same
            // Rows; Rows is escaped twice because it fills both placeholders.
            string sql = string.Format(" delete from Customer_KHRWJH where Rows='{0}'  delete from Customer_KHRWJH_KH where Rows='{1}'  ", Escape(Rows), Escape(Rows));
            return DBHelper.GetAnObject(sql);
        }


        /// <summary>
        /// 编辑任务计划信息
        /// </summary>
        public static int Update(string ZT, string NR, string FZR, string Rows)
        {
            string sql = "update Customer_KHRWJH set ZT='{0}',NR='{1}',FZR='{2}' where Rows='{3}'";
            sql = string.Format(sql, Escape(ZT), Escape(NR), Escape(FZR), Escape(Rows));

            // The plan's customer rows are deleted first, as a separate call, and stay deleted
            // even if the update below then matches no plan.
            DBHelper.GetAnObject(string.Format("delete from Customer_KHRWJH_KH where Rows='{0}'", Escape(Rows)));

            return DBHelper.GetAnObject(sql);
        }

        /// <summary>
        /// 新增任务计划客户信息
        /// </summary>
        public static int Add1(string KH, string Statues, string Rows)
        {
            // Statues is stored exactly as given; CheckAdd later counts rows whose Statues differs
            // from '未处理'.
            string sql = string.Format("INSERT INTO Customer_KHRWJH_KH(KH, Statues,Rows)VALUES('{0}','{1}','{2}')", Escape(KH), Escape(Statues), Escape(Rows));
            return DBHelper.GetAnObject(sql);
        }

        public static bool CheckAdd(string Rows)
        {
            bool b = false;
            // CheckAdd returns true only when this count is 0, meaning no customer row of the plan
            // has a status other than '未处理'; a plan with no customer rows also gives true, and a
            // reader with no row leaves b false.
            string sql = string.Format("select count(*) as TJ from  Customer_KHRWJH_KH where Rows='{0}' and Statues<>'未处理'", Escape(Rows));
            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            if (dr.Read())
            {
                if (dr["TJ"].ToString() == "0")
                {
                    b = true;
                }
                else
                {
                    b = false;
                }
            }
            dr.Close();
            dr.Dispose();
            return b;
        }

        /// <summary>
        /// 根据任务计划获取信息
        /// </summary>
        public static List<Customer_KHRWJHEntity> GetAll(string Rows)
        {
            List<Customer_KHRWJHEntity> list = new List<Customer_KHRWJHEntity>();
            // "where 1=1" lets every optional filter start with "and"; an empty Rows adds no
            // filter, so all plans are selected.
            string sql = "select * from Customer_KHRWJH where 1=1";
            if (Rows != "")
            {
                sql = sql + "  and Rows='" + Escape(Rows) + "'";
            }

            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            // The reader is advanced once with if, so at most one entity is returned, from the
            // first row, carrying only ZT, FZR and NR.
            if (dr.Read())
            {
                Customer_KHRWJHEntity entity = new Customer_KHRWJHEntity()
                {
                    ZT = (dr["ZT"].ToString()),
                    FZR = (dr["FZR"].ToString()),
                    NR = (dr["NR"].ToString()),
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();


            return list;
        }

        public static List<Customer_KHRWJHEntity> GetListZRW_ZY(string LoginAccount, string ZT, string BH, string FZR, string CJSJStart, string CJSJEnd, string Statues)
        {
            List<Customer_KHRWJHEntity> list = new List<Customer_KHRWJHEntity>();

            // Yields one row per plan–customer pair from Customer_KHRWJH_KH_ZY, joined to Customer
            // for the name KHMC and to UserInfo on the customer's FZR; FZR and CreateUser come
            // back as user names from UserInfo, not as accounts.
            string sql = "select ck.NR, ckk.KH as KHId,ckk.statues, ckk.Id as CKKId, Customer.KHMC, ck.Id,ck.Rows,ck.ZT,(select u.Name from dbo.UserInfo as u where ck.FZR=u.LoginAccount ) as FZR, (select u.Name from dbo.UserInfo as u where ck.CreateUser=u.LoginAccount ) as CreateUser,ck.CreateDate   from Customer_KHRWJH as ck,Customer_KHRWJH_KH_ZY as ckk,dbo.UserInfo,dbo.Customer where   1=1 and ckk.Rows=ck.Rows  and ckk.KH=Customer.Id and UserInfo.LoginAccount=Customer.FZR  ";
            if (LoginAccount != "")
            {
                // LoginAccount filters on the ZYTo column of the pair table.
                sql = sql + "  and  ckk.ZYTo='" + Escape(LoginAccount) + "'";
            }

            if (Statues != "")
            {
                sql = sql + "  and  ckk.Statues='" + Escape(Statues) + "'";
            }

            if (ZT != "")
            {
                // ZT and BH match anywhere in the value: for BH "12", a Rows of "A120" matches.
                // Escape leaves % and _ as they are, so they keep their like meaning.
                sql = sql + "  and ck.ZT like '%" + Escape(ZT) + "%'";
            }

            if (BH != "")
            {
                sql = sql + "  and ck.Rows like '%" + Escape(BH) + "%'";
            }

            // Only FZR is tested with IsNullOrEmpty; the other filters compare to "", so a null ZT
            // still adds a clause, and Escape(null) concatenates as nothing, giving like '%%',
            // which matches every non-null ZT.
            if (!string.IsNullOrEmpty(FZR))
            {
                sql = sql + "  and ck.FZR='" + Escape(FZR) + "'";
            }

            // The date range applies only when both ends are non-empty; a start or end alone is
            // ignored, and between includes both ends.
            if (CJSJStart != "" && CJSJEnd != "")
            {
                sql += "  and ck.CreateDate between '" + Escape(CJSJStart) + "' and '" + Escape(CJSJEnd) + "'";
            }
            sql += "  order by Id desc";

            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_KHRWJHEntity entity = new Customer_KHRWJHEntity()
                {
                    NR = dr["NR"].ToString(),
                    KHId = dr["KHId"].ToString(),
                    Statues = dr["statues"].ToString(),
                    CKKId = dr["CKKId"].ToString(),
                    KH = dr["KHMC"].ToString(),
                    Rows = (dr["Rows"].ToString()),
                    ZT = (dr["ZT"].ToString()),
                    FZR = (dr["FZR"].ToString()),
                    CreateDate = (dr["CreateDate"].ToString()),
                    CreateUser = (dr["CreateUser"].ToString()),
                    Id = (dr["Id"].ToString())
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }

        /// <summary>
        /// 获取任务分配信息
        /// </summary>
        public static List<Customer_KHRWJHEntity> GetListZRW(string LoginAccount, string ZT, string BH, string FZR, string CJSJStart, string CJSJEnd, string Statues)
        {
            List<Customer_KHRWJHEntity> list = new List<Customer_KHRWJHEntity>();

            // Same columns and entity mapping as GetListZRW_ZY, but the pairs come from
            // Customer_KHRWJH_KH.
            string sql = "select ck.NR, ckk.KH as KHId,ckk.statues, ckk.Id as CKKId, Customer.KHMC, ck.Id,ck.Rows,ck.ZT,(select u.Name from dbo.UserInfo as u where ck.FZR=u.LoginAccount ) as FZR, (select u.Name from dbo.UserInfo as u where ck.CreateUser=u.LoginAccount ) as CreateUser,ck.CreateDate   from Customer_KHRWJH as ck,Customer_KHRWJH_KH as ckk,dbo.UserInfo,dbo.Customer where   1=1 and ckk.Rows=ck.Rows  and ckk.KH=Customer.Id and UserInfo.LoginAccount=Customer.FZR  ";
            if (LoginAccount != "")
            {
                // UserInfo is joined on Customer.FZR, so this keeps pairs whose customer belongs
                // to the given account, not plans that account created.
                sql = sql + "  and  UserInfo.LoginAccount='" + Escape(LoginAccount) + "'";
            }

            if (Statues != "")
            {
                sql = sql + "  and  ckk.Statues='" + Escape(Statues) + "'";
            }

            if (ZT != "")
            {
                sql = sql + "  and ck.ZT like '%" + Escape(ZT) + "%'";
            }

            if (BH != "")
            {
                sql = sql + "  and ck.Rows like '%" + Escape(BH) + "%'";
            }

            if (!string.IsNullOrEmpty(FZR))
            {
                sql = sql + "  and ck.FZR='" + Escape(FZR) + "'";
            }

            if (CJSJStart != "" && CJSJEnd != "")
            {
                sql += "  and ck.CreateDate between '" + Escape(CJSJStart) + "' and '" + Escape(CJSJEnd) + "'";
            }
            sql += "  order by Id desc";

            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_KHRWJHEntity entity = new Customer_KHRWJHEntity()
                {
                    NR = dr["NR"].ToString(),
                    KHId = dr["KHId"].ToString(),
                    Statues = dr["statues"].ToString(),
                    CKKId = dr["CKKId"].ToString(),
                    KH = dr["KHMC"].ToString(),
                    Rows = (dr["Rows"].ToString()),
                    ZT = (dr["ZT"].ToString()),
                    FZR = (dr["FZR"].ToString()),
                    CreateDate = (dr["CreateDate"].ToString()),
                    CreateUser = (dr["CreateUser"].ToString()),
                    Id = (dr["Id"].ToString())
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();

            return list;
        }

        /// <summary>
        /// 获取任务计划信息
        /// </summary>
        public static List<Customer_KHRWJHEntity> GetList(string LoginAccount, string ZT, string BH, string FZR, string CJSJStart, string CJSJEnd)
        {
            List<Customer_KHRWJHEntity> list = new List<Customer_KHRWJHEntity>();

            // One row per plan with no customer detail; the GX subquery takes a GXR from any
            // Customer_GX row whose CustomerId equals the plan's Rows with Type '客户任务计划', and
            // isnull turns no match into ''.
            string sql = "select  ck.Id,ck.Rows,ck.ZT,(select u.Name from dbo.UserInfo as u where ck.FZR=u.LoginAccount ) as FZR,(select u.Name from dbo.UserInfo as u where ck.CreateUser=u.LoginAccount ) as CreateUser,ck.CreateDate,isnull((select top 1 GXR from dbo.Customer_GX where ck.Rows=Customer_GX.CustomerId  and Customer_GX.Type='客户任务计划'),'')as GX  from Customer_KHRWJH as ck where   1=1";
            if (LoginAccount != "")
            {
                // Here LoginAccount restricts to plans created by that account.
                sql = sql + "  and ck.CreateUser='" + Escape(LoginAccount) + "'";
            }
            if (ZT != "")
            {
                sql = sql + "  and ck.ZT like '%" + Escape(ZT) + "%'";
            }

            if (BH != "")
            {
                sql = sql + "  and ck.Rows like '%" + Escape(BH) + "%'";
            }

            if (!string.IsNullOrEmpty(FZR))
            {
                sql = sql + "  and ck.FZR='" + Escape(FZR) + "'";
            }

            if (CJSJStart != "" && CJSJEnd != "")
            {
                sql += "  and ck.CreateDate between '" + Escape(CJSJStart) + "' and '" + Escape(CJSJEnd) + "'";
            }
            sql += "  order by Id desc";

            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_KHRWJHEntity entity = new Customer_KHRWJHEntity()
                {
                    GX=dr["GX"].ToString()==""?"":"是",
                    Rows = (dr["Rows"].ToString()),
                    ZT = (dr["ZT"].ToString()),
                    FZR = (dr["FZR"].ToString()),
                    CreateDate = (dr["CreateDate"].ToString()),
                    CreateUser = (dr["CreateUser"].ToString()),
                    Id = (dr["Id"].ToString())
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();


            return list;
        }

        /// <summary>
        /// 获取共享客户信息
        /// </summary>
        public static List<Customer_KHRWJHEntity> GetGX(string LoginAccount, string ZT, string BH, string FZR, string CJSJStart, string CJSJEnd)
        {
            List<Customer_KHRWJHEntity> list = new List<Customer_KHRWJHEntity>();

            // Joining Customer_GX directly keeps only shared plans, and a plan shared with several
            // accounts appears once per share when LoginAccount is empty.
            string sql = "select  ck.Id,ck.Rows,ck.ZT,(select u.Name from dbo.UserInfo as u where ck.FZR=u.LoginAccount ) as FZR,(select u.Name from dbo.UserInfo as u where ck.CreateUser=u.LoginAccount ) as CreateUser,ck.CreateDate  from Customer_KHRWJH as ck,Customer_GX as cg  where cg.CustomerId=ck.Rows and cg.Type='客户任务计划'";
            if (LoginAccount != "")
            {
                // LoginAccount restricts to plans shared with that account.
                sql = sql + "  and cg.GXR='" + Escape(LoginAccount) + "'";
            }

            if (ZT != "")
            {
                sql = sql + "  and ck.ZT like '%" + Escape(ZT) + "%'";
            }

            if (BH != "")
            {
                sql = sql + "  and ck.Rows like '%" + Escape(BH) + "%'";
            }

            if (!string.IsNullOrEmpty(FZR))
            {
                sql = sql + "  and ck.FZR='" + Escape(FZR) + "'";
            }

            if (CJSJStart != "" && CJSJEnd != "")
            {
                sql += "  and ck.CreateDate between '" + Escape(CJSJStart) + "' and '" + Escape(CJSJEnd) + "'";
            }
            sql += "  order by Id desc";

            SqlDataReader dr = DBHelper.GetMultipleObject(sql);
            while (dr.Read())
            {
                Customer_KHRWJHEntity entity = new Customer_KHRWJHEntity()
                {
                    Rows = (dr["Rows"].ToString()),
                    ZT = (dr["ZT"].ToString()),
                    FZR = (dr["FZR"].ToString()),
                    CreateDate = (dr["CreateDate"].ToString()),
                    CreateUser = (dr["CreateUser"].ToString()),
                    Id = (dr["Id"].ToString())
                };
                list.Add(entity);
            }
            dr.Close();
            dr.Dispose();


            return list;
        }
    }
}
