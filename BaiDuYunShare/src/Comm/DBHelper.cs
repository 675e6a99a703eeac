/*
 * Stores and removes share records in a password-protected SQLite file that sits beside the
 * executable. BatchImport and BatchDel open one connection and transaction, then run Add or Del
 * for each record through the private transaction-bound ExecuteNonQuery, so a batch is kept whole
 * or rolled back whole. The public ExecuteNonQuery, ExecuteReader and ExecuteScalar each build a
 * fresh connection, which PrepareCommand opens before use. CompressDB runs VACUUM on its own
 * connection.
 */
using BaiDuYunShare.Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;

namespace BaiDuYunShare.Comm
{
    public class DBHelper
    {
        /// <summary>
        /// Static initializers run in textual order, so dbPath must stay above connectionString,
        /// which formats it in. The type initializer also calls Program.shareCore.GetDBKey(), so
        /// that must work before DBHelper is first touched.
        /// </summary>
        private static readonly string dbPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "share.db");

        // 使用 Password 强制加密锁定DB 
        private static string connectionString = string.Format("Data Source={1};Version=3;Password={0};", Program.shareCore.GetDBKey(), dbPath);

        /// <summary>
        /// Returns true only after commit; it never returns false. For example, if the second of
        /// three inserts throws, the first insert is rolled back too and the exception reaches the
        /// caller.
        /// </summary>
        public static bool BatchImport(List<ShareInfo> shares)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var tran = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var info in shares)
                        {
                            // The bool from Add is ignored, so only an exception stops the batch.
                            Add(info, tran);
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception e)
                    {
                        tran.Rollback();
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Deletes by shareId. A record whose shareId matches no row deletes nothing, but the batch
        /// still commits.
        /// </summary>
        public static bool BatchDel(List<ShareInfo> shares)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var tran = connection.BeginTransaction())
                {
                    try
                    {
                        foreach (var info in shares)
                        {
                            Del(info, tran);
                        }
                        tran.Commit();
                        return true;
                    }
                    catch (Exception e)
                    {
                        tran.Rollback();
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the affected row count. The connection is opened by PrepareCommand and disposed
        /// when the using block ends.
        /// </summary>
        public static int ExecuteNonQuery(string cmdText, List<SQLiteParameter> commandParameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                PrepareCommand(cmd, connection, null, cmdText, commandParameters);
                int val = cmd.ExecuteNonQuery();
                cmd.Parameters.Clear();
                return val;
            }
        }

        public static SQLiteDataReader ExecuteReader(string cmdText, List<SQLiteParameter> commandParameters)
        {
            // The connection is not disposed here because the returned reader still reads through
            // it; closing the reader closes it.
            SQLiteConnection connection = new SQLiteConnection(connectionString);
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                PrepareCommand(cmd, connection, null, cmdText, commandParameters);
                // The caller must dispose the reader, or the connection stays open.
                SQLiteDataReader rdr = cmd.ExecuteReader(CommandBehavior.CloseConnection);
                cmd.Parameters.Clear();
                return rdr;
            }
        }

        /// <summary>
        /// Returns the first column of the first row, or null when the query yields no rows.
        /// </summary>
        public static object ExecuteScalar(string cmdText, List<SQLiteParameter> commandParameters)
        {
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand cmd = new SQLiteCommand())
            {
                PrepareCommand(cmd, connection, null, cmdText, commandParameters);
                object val = cmd.ExecuteScalar();
                cmd.Parameters.Clear();
                return val;
            }
        }

        /// <summary>
        /// 数据库重置压缩
        /// </summary>
        public static void CompressDB()
        {
            // VACUUM cannot run inside a transaction, so it gets its own connection with none.
            using (SQLiteConnection connection = new SQLiteConnection(connectionString))
            using (SQLiteCommand cmd = new SQLiteCommand("VACUUM", connection))
            {
                try
                {
                    connection.Open();
                    cmd.ExecuteNonQuery();
                    return;
                }
                catch (Exception e)
                {
                    connection.Close();
                    throw e;
                }
            }
        }

        private static bool Add(ShareInfo info, SQLiteTransaction tran)
        {
            // shareId is not written here, but Del matches rows by it.
            var cmdText = "insert into shareinfo(fs_id,path,server_filename,size,userName,isShare) values(@fs_id,@path,@server_filename,@size,@userName,@isShare)";
            var pars = new List<SQLiteParameter>();
            pars.Add(new SQLiteParameter("@fs_id", info.fs_id));
            pars.Add(new SQLiteParameter("@path", info.path));
            pars.Add(new SQLiteParameter("@server_filename", info.server_filename));
            pars.Add(new SQLiteParameter("@size", info.size));
            pars.Add(new SQLiteParameter("@userName", info.userName));
            pars.Add(new SQLiteParameter("@isShare", info.isShare));

            // True when at least one row was inserted.
            return ExecuteNonQuery(tran, cmdText, pars) > 0;
        }

        private static bool Del(ShareInfo info, SQLiteTransaction tran)
        {
            var cmdText = "delete from shareinfo where shareId=@shareId";
            var pars = new List<SQLiteParameter>();
            pars.Add(new SQLiteParameter("@shareId", info.shareId));
            return ExecuteNonQuery(tran, cmdText, pars) > 0;
        }

        /// <summary>
        /// Runs on the transaction's own connection so that the command joins the batch. It neither
        /// opens nor closes that connection, because the caller's using block owns it.
        /// </summary>
        private static int ExecuteNonQuery(SQLiteTransaction trans, string cmdText, List<SQLiteParameter> commandParameters)
        {
            SQLiteCommand cmd = new SQLiteCommand();
            PrepareCommand(cmd, trans.Connection, trans, cmdText, commandParameters);
            int val = cmd.ExecuteNonQuery();
            cmd.Parameters.Clear();
            return val;
        }

        /// <summary>
        /// Opens the connection only when it is not already open, so an open transaction connection
        /// is reused as is. A null transaction leaves the command standalone, and a null or empty
        /// parameter list adds no parameters.
        /// </summary>
        private static void PrepareCommand(SQLiteCommand cmd, SQLiteConnection conn, SQLiteTransaction trans, string cmdText, List<SQLiteParameter> cmdParms)
        {
            if (conn.State != ConnectionState.Open)
            {
                conn.Open();
            }
            cmd.Connection = conn;
            cmd.CommandText = cmdText;
            if (trans != null)
            {
                cmd.Transaction = trans;
            }
            if (cmdParms != null && cmdParms.Count > 0)
            {
                foreach (SQLiteParameter parm in cmdParms)
                {
                    cmd.Parameters.Add(parm);
                }
            }
        }
    }
}
