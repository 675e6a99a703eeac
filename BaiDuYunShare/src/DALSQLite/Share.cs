using BaiDuYunShare.Comm;
using BaiDuYunShare.Model;
using System;
using System.Collections.Generic;
using System.Data.SQLite;

namespace BaiDuYunShare.DALSQLite
{
    public class Share
    {
        public Share()
        {
            // A new install's share.db has no table yet.
            DBHelper.ExecuteNonQuery("create table if not exists shareinfo(shareId integer primary key autoincrement,fs_id integer,path text,server_filename text,size integer,userName text,isShare integer,shareUrl text,sharePwd text,shareTime datetime)", null);
        }

        public bool Update(ShareInfo model)
        {
            var cmdText = "update shareinfo set isShare=@isShare,shareUrl=@shareUrl,sharePwd=@sharePwd,shareTime=@shareTime where shareId=@shareId";
            var pars = new List<SQLiteParameter>();
            pars.Add(new SQLiteParameter("@isShare", model.isShare));
            pars.Add(new SQLiteParameter("@shareUrl", model.shareUrl));
            pars.Add(new SQLiteParameter("@sharePwd", model.sharePwd));
            pars.Add(new SQLiteParameter("@shareTime", model.shareTime));
            pars.Add(new SQLiteParameter("@shareId", model.shareId));
            return DBHelper.ExecuteNonQuery(cmdText, pars) > 0;
        }

        public List<ShareInfo> GetCurrentUserAllShares(string userName)
        {
            return Query("select * from shareinfo where userName=@userName", new SQLiteParameter("@userName", userName));
        }

        /// <summary>
        /// Rows not yet shared in dirPath and its subfolders: their folder path begins with dirPath and '/'.
        /// </summary>
        public List<ShareInfo> GetNotShares(string userName, string dirPath)
        {
            return Query("select * from shareinfo where userName=@userName and isShare=0 and substr(path,1,length(@path))=@path order by shareId",
                new SQLiteParameter("@userName", userName), new SQLiteParameter("@path", dirPath.TrimEnd('/') + "/"));
        }

        private static List<ShareInfo> Query(string cmdText, params SQLiteParameter[] pars)
        {
            var list = new List<ShareInfo>();
            using (SQLiteDataReader reader = DBHelper.ExecuteReader(cmdText, new List<SQLiteParameter>(pars)))
            {
                while (reader.Read())
                {
                    list.Add(new ShareInfo()
                    {
                        shareId = Convert.ToInt32(reader["shareId"]),
                        fs_id = Convert.ToInt64(reader["fs_id"]),
                        path = Convert.ToString(reader["path"]),
                        server_filename = Convert.ToString(reader["server_filename"]),
                        size = Convert.ToInt64(reader["size"]),
                        userName = Convert.ToString(reader["userName"]),
                        isShare = Convert.ToInt32(reader["isShare"]),
                        shareUrl = Convert.ToString(reader["shareUrl"]),
                        sharePwd = Convert.ToString(reader["sharePwd"]),
                        shareTime = reader["shareTime"] is DBNull ? DateTime.MinValue : Convert.ToDateTime(reader["shareTime"])
                    });
                }
            }
            return list;
        }
    }
}
