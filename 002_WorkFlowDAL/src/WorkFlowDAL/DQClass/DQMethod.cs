/*
 * Reads every GJ_SF_SQ row ordered by Id into DQEntity objects holding only Id and Name, then
 * closes the reader, which also releases its connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace WorkFlowDAL.DQClass
{
    public class DQMethod
    {
        public static List<DQEntity> Get()
        {
            List<DQEntity> list = new List<DQEntity>();
            SqlDataReader reader = DBHelper.GetMultipleObject("select Id,Name from GJ_SF_SQ order by Id");
            while (reader.Read())
            {
                DQEntity dq = new DQEntity();
                dq.Id = reader["Id"].ToString();
                dq.Name = reader["Name"].ToString();
                list.Add(dq);
            }
            reader.Close();
            reader.Dispose();
            return list;
        }
    }
}
