/*
 * Talks to a SQL Server database through ADO.NET and produces a random numeric value. The database
 * methods build their connection from Getgsconn and open it per call. They swallow exceptions, so
 * callers get an empty DataSet, false, or nothing instead of an error. UpdateStatus writes and
 * GetStatus reads the status column of Customer rows matched on ip. Createkey draws seven numbers
 * from NextSecure and returns the hash of their concatenation.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace Luangiaitutru
{
    public class ClsDatabase
    {
        public string Getgsconn()
        {
             // LUANGIAI_DB_SERVER points the activation lookup at another server (the runs and
             // tests here set it to 127.0.0.1).
             return "Data Source=" + (Environment.GetEnvironmentVariable("LUANGIAI_DB_SERVER") ?? "203.0.113.10\\MSSQLSERVER2019, 1437") + ";Initial Catalog=app_db;User ID=app_user;Password=<db-password>;persist security info=False";
        }
        /// <summary>
        /// Runs the given SQL text and fills the DataSet with one table named after that same text.
        /// On any failure the DataSet is returned as it was, usually empty.
        /// </summary>
        public DataSet GetDataset(string str)
        {
            DataSet dataset = new DataSet();
            string strConnectDatabase = Getgsconn();
            try
            {
                using (SqlConnection conn = new SqlConnection(strConnectDatabase))
                {
                    conn.Open();
                    SqlDataAdapter dadapter = new SqlDataAdapter(str, conn);
                    dadapter.Fill(dataset, str);
                    conn.Close();
                    conn.Dispose();
                }
                return dataset;
            }
            catch (Exception ex)
            {
                return dataset;
            }
        }
        public void UpdateStatus(string user, string status)
        {
            try
            {
                string sql = "UPDATE Customer SET status = @status WHERE  (ip = @ip)";
                using (SqlConnection conn = new SqlConnection(Getgsconn()))
                using (SqlCommand cmd = new SqlCommand(sql, conn))
                {
                    // Null arguments are sent as empty strings, so a null user updates only rows
                    // whose ip is empty.
                    cmd.Parameters.AddWithValue("@status", status ?? "");
                    cmd.Parameters.AddWithValue("@ip", user ?? "");
                    conn.Open();
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception ex)
            {
                // Errors are discarded; the caller cannot tell whether any row was updated.
                ex.Message.ToString();
            }
        }
        public bool GetStatus(string keyname)
        {
            bool status = false;
            string str_status = "";
            try
            {
                string sql = "select * from Customer where ip=@ip";
                SqlDataReader drstatus;
                SqlConnection cnstatus = new SqlConnection(Getgsconn());
                cnstatus.Open();
                SqlCommand cmdstatus = new SqlCommand(sql, cnstatus);
                cmdstatus.Parameters.AddWithValue("@ip", keyname ?? "");
                drstatus = cmdstatus.ExecuteReader();
                // If several rows share the ip, the last one read decides; with no rows str_status
                // stays empty and the result is false.
                while (drstatus.Read())
                {
                    str_status = drstatus["status"].ToString();
                }
                // Only the exact text "True", as a boolean value's ToString produces, counts. Any
                // other text, or a database null that converts to an empty string, yields false.
                if (str_status == "True")
                {
                    status = true;
                }
                else
                {
                    status = false;
                }
                drstatus.Close();
                cnstatus.Close();
            }
            catch (Exception ex)
            {
            }
            // An exception anywhere in the lookup also leaves status false.
            return status;
        }
        public int Createkey()
        {
            string[] str = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "a", "b", "c", "d", "e", "f", "g", "h", "k", "x", "w", "z", "j", "l", "i", "o", "r", "t", "q", "p", "n", "m","v" };
            int minValue = 0;
            string key = "";
            try
            {
                using (RandomNumberGenerator R = RandomNumberGenerator.Create())
                {
                    // Seven rounds, i from 0 to 6, and each round raises the lower bound to i:
                    // round 0 gives 0..31 and round 6 gives 6..31. The number is appended as
                    // decimal text, so the array supplies only its length, 33, making the upper
                    // bound 32.
                    for (var i = 0; i <= 6; i++)
                    {
                        minValue = i;
                        key = key + NextSecure(R, minValue, str.Length - 1);
                    }
                }
            }
            catch (Exception ex)
            {
            }
            // Returns the string hash of the concatenated numbers, e.g. "5" + "17" + ...; an
            // exception mid-loop hashes whatever was built so far.
            return key.GetHashCode();
        }
        /// <summary>
        /// Returns a value from minValue up to maxValue - 1. Four random bytes form an unsigned int
        /// whose remainder modulo (maxValue - minValue) is added to minValue; e.g. min 6 and max 32
        /// give a remainder of 0..25 and a result of 6..31. maxValue must exceed minValue, or the
        /// modulo divides by zero.
        /// </summary>
        private static int NextSecure(RandomNumberGenerator rng, int minValue, int maxValue)
        {
            byte[] bytes = new byte[4];
            rng.GetBytes(bytes);
            return minValue + (int)(BitConverter.ToUInt32(bytes, 0) % (uint)(maxValue - minValue));
        }
    }
}
