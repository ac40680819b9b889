/*
 * Central ADO.NET helper: every call opens a new connection from the "WorkFlow" connection string,
 * then either streams rows back, returns one value, or returns a row count. Also converts strings
 * to and from an unpadded, URL-safe Base64 form.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Text;

public static class DBHelper
{
    #region 连接
    public static SqlConnection GetConnection()
    {
        return new SqlConnection(ConfigurationManager.ConnectionStrings["WorkFlow"].ConnectionString);
    }
    #endregion

    #region 查询
    /// <summary>
    /// The returned reader owns the open connection through CloseConnection, so callers must close
    /// it to release that connection. If ExecuteReader throws, the connection is closed here and
    /// the exception is rethrown.
    /// </summary>
    public static SqlDataReader GetMultipleObject(string sql)
    {
        SqlConnection con = GetConnection();
        SqlCommand cmd = new SqlCommand(sql, con);
        con.Open();
        try
        {
            return cmd.ExecuteReader(CommandBehavior.CloseConnection);
        }
        catch
        {
            con.Close();
            throw;
        }
    }

    /// <summary>
    /// Returns the first column of the first row, or null when there are no rows.
    /// </summary>
    public static object GetFirstLineValue(string sql)
    {
        using (SqlConnection con = GetConnection())
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            con.Open();
            return cmd.ExecuteScalar();
        }
    }
    #endregion

    #region 增删改
    /// <summary>
    /// Returns ExecuteNonQuery's affected-row count.
    /// </summary>
    public static int GetAnObject(string sql)
    {
        using (SqlConnection con = GetConnection())
        {
            SqlCommand cmd = new SqlCommand(sql, con);
            con.Open();
            return cmd.ExecuteNonQuery();
        }
    }
    #endregion

    #region 账号编码
    public static string SecurityEncodeBase64(string value)
    {
        // Example: "a" encodes to "YQ==", and the padding is trimmed to give "YQ". '+' and '/'
        // become '-' and '_'.
        return Convert.ToBase64String(Encoding.UTF8.GetBytes(value)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
    }

    public static string SecurityDecodeBase64(string value)
    {
        string s = value.Replace('-', '+').Replace('_', '/');
        // Restores padding up to a multiple of four: length 2 gets "==", length 3 gets "=", and
        // length 4 gets none.
        return Encoding.UTF8.GetString(Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '=')));
    }
    #endregion
}
