/*
 * Stores and queries rows of the CustomerJNR table through SQL text built here and run by
 * DBHelper. Add, Update and Delete send one statement each to DBHelper.GetAnObject and return its
 * int as is. Check, GetJNRTX, GetAll, GetList and GetGX read a SqlDataReader from
 * DBHelper.GetMultipleObject, fill CustomerJNREntity objects or a flag from it, and close it
 * afterwards. Every value goes through SqlValue before it is put between quotes. GetJNRTX, GetList
 * and GetGX swap id columns for display names from UserInfo, Customer, Customer_LXR and FL.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace WorkFlowDAL.CustomerJNRClass
{
   public  class CustomerJNRMethod
    {
        #region 转义
       /// <summary>
       /// Doubles single quotes so a value such as a'b is written as a''b and stays one literal;
       /// null passes through as null.
       /// </summary>
       private static string SqlValue(string value)
       {
           return value == null ? null : value.Replace("'", "''");
       }
        #endregion

        #region 新增
       public static int Add(string ZT, string FZR, string KH, string LXR, string JNRLX, string RLLX, string JNR, string BZ,string TXRQ)
       {
           // The nine placeholders follow the column list order, so a new column must be added to
           // both lists at the same position.
           string sql = string.Format("INSERT INTO CustomerJNR (ZT, FZR, KH, LXR, JNRLX, RLLX, JNR, BZ,TXRQ)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}')", SqlValue(ZT), SqlValue(FZR), SqlValue(KH), SqlValue(LXR), SqlValue(JNRLX), SqlValue(RLLX), SqlValue(JNR), SqlValue(BZ), SqlValue(TXRQ));
           return DBHelper.GetAnObject(sql);
       }
        #endregion

        #region 修改
       public static int Update(string ZT, string FZR, string KH, string LXR, string JNRLX, string RLLX, string JNR, string BZ, string TXRQ,string Id)
       {
           // Placeholders are numbered out of order: argument 8 is Id for the where clause and
           // argument 9 is TXRQ. A new argument therefore needs index 10 rather than a shift of
           // the existing ones.
           string sql = string.Format("UPDATE    CustomerJNR SET ZT ='{0}', FZR ='{1}', KH ='{2}', LXR ='{3}', JNRLX ='{4}', RLLX ='{5}', JNR ='{6}', BZ ='{7}',TXRQ='{9}' where id='{8}'", SqlValue(ZT), SqlValue(FZR), SqlValue(KH), SqlValue(LXR), SqlValue(JNRLX), SqlValue(RLLX), SqlValue(JNR), SqlValue(BZ), SqlValue(Id), SqlValue(TXRQ));
           return DBHelper.GetAnObject(sql);
       }
        #endregion

        #region 删除 
       public static int Delete(string Id)
       {
           string sql = string.Format("delete from CustomerJNR where Id='{0}'",SqlValue(Id));
           return DBHelper.GetAnObject(sql);
       }
        #endregion

       #region 检验是否存在
       /// <summary>
       /// Returns true when a row already exists with all nine values equal. Every column is
       /// compared with =, so a stored NULL never matches, even when the argument is an empty
       /// string or null (null is formatted as '').
       /// </summary>
       public static bool Check(string ZT, string FZR, string KH, string LXR, string JNRLX, string RLLX, string JNR, string BZ,string TXRQ)
       {
           bool result = false;
           string sql = string.Format("select top 1 Id from CustomerJNR where ZT='{0}' and  FZR='{1}' and   KH='{2}' and   LXR='{3}' and   JNRLX='{4}' and   RLLX='{5}' and   JNR='{6}' and   BZ='{7}' and  TXRQ='{8}'", SqlValue(ZT), SqlValue(FZR), SqlValue(KH), SqlValue(LXR), SqlValue(JNRLX), SqlValue(RLLX), SqlValue(JNR), SqlValue(BZ), SqlValue(TXRQ));
           System.Data.SqlClient.SqlDataReader dr=DBHelper.GetMultipleObject(sql);
           if (dr.Read())
           {
               result=true;
           }
           dr.Close();
           dr.Dispose();
           return result;

       }
        #endregion

       #region 查询
       /// <summary>
       /// Lists one user's entries for a single date: FZR must equal LoginAccount, and TXRQ must
       /// equal Date as the database compares them. Each lookup subquery uses top 1, so a missing
       /// match yields NULL and then "" after ToString, never an error. The raw KH and LXR ids are
       /// kept as KHId and LXRId next to their names.
       /// </summary>
       public static List<CustomerJNREntity> GetJNRTX(string Date, string LoginAccount)
       {
           List<CustomerJNREntity> list = new List<CustomerJNREntity>();   
           string sql = "select c.Id,c.ZT,(select top 1 name from dbo.UserInfo as u where c.fzr=u.loginaccount)as FZR, (select top 1 KHMC from dbo.Customer as cu where cu.id=c.KH)as KH, (select top 1 XM from dbo.Customer_LXR as cl where cl.id=c.LXR)as LXR, (select top 1 FLName from dbo.FL  where FL.id=c.JNRLX)as JNRLX,c.JNR,c.TXRQ,c.bz,c.LXR as LXRId,c.KH as KHId  from CustomerJNR as c where c.FZR='" + SqlValue(LoginAccount) + "'  and c.TXRQ='" + SqlValue(Date) + "'";
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               CustomerJNREntity en = new CustomerJNREntity { Id = dr["Id"].ToString(), KHId=dr["KHId"].ToString(),LXRId=dr["LXRId"].ToString(),JNR = dr["JNR"].ToString(), BZ = dr["BZ"].ToString(), ZT = dr["ZT"].ToString(), FZR = dr["FZR"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), JNRLX = dr["JNRLX"].ToString(), TXRQ = dr["TXRQ"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       /// <summary>
       /// An empty Id returns every row, with no ordering; otherwise only the rows with that Id.
       /// Columns come back raw, so FZR, KH, LXR and JNRLX hold ids, not names.
       /// </summary>
       public static List<CustomerJNREntity> GetAll(string Id)
       {
           List<CustomerJNREntity> list = new List<CustomerJNREntity>();
           string sql = "select * from CustomerJNR";
           if (Id != "")
           {
               sql = sql + " where Id='" + SqlValue(Id) + "'";
           }
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               CustomerJNREntity en = new CustomerJNREntity { BZ = dr["BZ"].ToString(), Id = dr["Id"].ToString(), ZT = dr["ZT"].ToString(), FZR = dr["FZR"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), JNRLX = dr["JNRLX"].ToString(), RLLX = dr["RLLX"].ToString(), JNR = dr["JNR"].ToString(), TXRQ = dr["TXRQ"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       public static List<CustomerJNREntity> GetList(string LoginAccount,string BY,string JR,string BZ,string MR, string ZT, string FZR, string KH, string LXR, string JNRLX, string RLLX, string JNR, string XCTXStart, string XCTXEnd)
       {
           List<CustomerJNREntity> list = new List<CustomerJNREntity>();   
           // UserInfo is joined by cj.FZR=u.LoginAccount in the where clause, so an entry whose
           // FZR matches no user account is left out. GX is the GXR of a Customer_GX row for this
           // entry with Type '纪念日', or '' when there is none.
           string sql = "select cj.Id,cj.ZT,u.Name as FZR,(select Customer.KHMC from dbo.Customer where Customer.Id=cj.KH) as KH, (select Customer_LXR.XM from dbo.Customer_LXR where Customer_LXR.Id=cj.LXR)as LXR, (select FL.FLName from dbo.FL where FL.Id=cj.JNRLX) as JNRLX,cj.RLLX,cj.JNR,cj.TXRQ,isnull((select top 1 GXR from dbo.Customer_GX where cj.id=Customer_GX.CustomerId  and Customer_GX.Type='纪念日'),'')as GX from CustomerJNR as cj,UserInfo as u  where cj.FZR=u.LoginAccount";
           if (LoginAccount != "")
           {
               sql = sql + " and cj.FZR='" + SqlValue(LoginAccount) + "'";
           }
           // The range applies only when both ends are given, and between keeps TXRQ values equal
           // to either end as well as those in between.
           if (XCTXStart != "" && XCTXEnd != "")
           {
               sql = sql + " and cj.TXRQ between '" + SqlValue(XCTXStart) + "'  and '" + SqlValue(XCTXEnd) + "'";
           }
           if (JNR != "")
           {
               sql = sql + " and cj.JNR='" + SqlValue(JNR) + "'";
           }
           if (RLLX != "")
           {
               sql = sql + " and cj.RLLX='" + SqlValue(RLLX) + "'";
           }
           if (JNRLX != "")
           {
               sql = sql + " and cj.JNRLX='" + SqlValue(JNRLX) + "'";
           }
           if (LXR != "")
           {
               sql = sql + " and cj.LXR='" + SqlValue(LXR) + "'";
           }
           // ZT is the only substring match: a value x becomes like '%x%'. A % or _ inside x still
           // acts as a wildcard, since SqlValue only doubles quotes.
           if (ZT != "")
           {
               sql = sql + "  and cj.ZT like '%" + SqlValue(ZT) + "%'";
           }
           if (KH != "")
           {
               sql = sql + " and cj.KH='" + SqlValue(KH) + "'";
           }
           // LoginAccount and FZR both filter cj.FZR, so when both are given with different values
           // no row can match.
           if (FZR != "")
           {
               sql = sql + " and cj.FZR='" + SqlValue(FZR) + "'";
           }
           // BY, JR, BZ and MR are flags: any non-empty value adds a date test against the
           // server's current date, and their text is ignored. datediff counts boundaries crossed,
           // so =0 means the same calendar month (and year), the same day, or the same week. For
           // MR it means TXRQ falls on tomorrow, because getdate()+1 adds one day. Flags combine
           // with and, e.g. JR together with MR matches nothing.
           if (BY != "")
           {
               sql += "  and  datediff(month,cj.TXRQ,getdate())=0 ";
           }
           if (JR != "")
           {
               sql += "  and  datediff(day,cj.TXRQ,getdate())=0 ";
           }
           if (BZ != "")
           {
               sql += "  and  datediff(week,cj.TXRQ,getdate())=0 ";
           }
           if (MR != "")
           {
               sql += "  and  datediff(day,cj.TXRQ,getdate()+1)=0 ";
           }
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               // The GXR name itself is dropped: GX becomes '是' when such a row was found and ""
               // otherwise.
               CustomerJNREntity en = new CustomerJNREntity { GX=(dr["GX"].ToString()=="")?"":"是", Id = dr["Id"].ToString(), ZT = dr["ZT"].ToString(), FZR = dr["FZR"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), JNRLX = dr["JNRLX"].ToString(), RLLX = dr["RLLX"].ToString(), JNR = dr["JNR"].ToString(), TXRQ = dr["TXRQ"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       public static List<CustomerJNREntity> GetGX(string LoginAccount, string BY, string JR, string BZ, string MR, string ZT, string FZR, string KH, string LXR, string JNRLX, string RLLX, string JNR, string XCTXStart, string XCTXEnd)
       {
           List<CustomerJNREntity> list = new List<CustomerJNREntity>();
           // Unlike GetList, Customer_GX is joined directly with Type '纪念日', so only entries with
           // at least one such row are returned. distinct collapses the duplicate rows that
           // several matching Customer_GX rows would produce.
           string sql = "select distinct cj.Id,cj.ZT,u.Name as FZR,(select Customer.KHMC from dbo.Customer where Customer.Id=cj.KH) as KH, (select Customer_LXR.XM from dbo.Customer_LXR where Customer_LXR.Id=cj.LXR)as LXR, (select FL.FLName from dbo.FL where FL.Id=cj.JNRLX) as JNRLX,cj.RLLX,cj.JNR,cj.TXRQ, isnull((select top 1 GXR from dbo.Customer_GX where cj.id=Customer_GX.CustomerId),'')as GX  from CustomerJNR as cj,UserInfo as u ,Customer_GX as cg  where cj.FZR=u.LoginAccount   and cg.CustomerId=cj.id and cg.Type='纪念日'";
           if (LoginAccount != "")
           {
               // LoginAccount matches either the entry's FZR or a joined Customer_GX GXR, so a
               // user also sees entries where they are listed in Customer_GX.
               sql = sql + " and (cj.FZR='" + SqlValue(LoginAccount) + "' or cg.GXR='" + SqlValue(LoginAccount) + "')";
           }
           if (XCTXStart != "" && XCTXEnd != "")
           {
               sql = sql + " and cj.TXRQ between '" + SqlValue(XCTXStart) + "'  and '" + SqlValue(XCTXEnd) + "'";
           }
           if (JNR != "")
           {
               sql = sql + " and cj.JNR='" + SqlValue(JNR) + "'";
           }
           if (RLLX != "")
           {
               sql = sql + " and cj.RLLX='" + SqlValue(RLLX) + "'";
           }
           if (JNRLX != "")
           {
               sql = sql + " and cj.JNRLX='" + SqlValue(JNRLX) + "'";
           }
           if (LXR != "")
           {
               sql = sql + " and cj.LXR='" + SqlValue(LXR) + "'";
           }
           if (ZT != "")
           {
               sql = sql + "  and cj.ZT like '%" + SqlValue(ZT) + "%'";
           }
           if (KH != "")
           {
               sql = sql + " and cj.KH='" + SqlValue(KH) + "'";
           }
           if (FZR != "")
           {
               sql = sql + " and cj.FZR='" + SqlValue(FZR) + "'";
           }
           if (BY != "")
           {
               sql += "  and  datediff(month,cj.TXRQ,getdate())=0 ";
           }
           if (JR != "")
           {
               sql += "  and  datediff(day,cj.TXRQ,getdate())=0 ";
           }
           if (BZ != "")
           {
               sql += "  and  datediff(week,cj.TXRQ,getdate())=0 ";
           }
           if (MR != "")
           {
               sql += "  and  datediff(day,cj.TXRQ,getdate()+1)=0 ";
           }
           System.Data.SqlClient.SqlDataReader dr = DBHelper.GetMultipleObject(sql);
           while (dr.Read())
           {
               CustomerJNREntity en = new CustomerJNREntity { GX = (dr["GX"].ToString() == "") ? "" : "是", Id = dr["Id"].ToString(), ZT = dr["ZT"].ToString(), FZR = dr["FZR"].ToString(), KH = dr["KH"].ToString(), LXR = dr["LXR"].ToString(), JNRLX = dr["JNRLX"].ToString(), RLLX = dr["RLLX"].ToString(), JNR = dr["JNR"].ToString(), TXRQ = dr["TXRQ"].ToString() };
               list.Add(en);
           }
           dr.Close();
           dr.Dispose();
           return list;
       }
       #endregion
    }
}
