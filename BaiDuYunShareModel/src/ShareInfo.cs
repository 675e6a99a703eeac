/*
 * Describes one file or directory entry, together with the state and details of its share, and can
 * copy itself.
 */
using System;

namespace BaiDuYunShare.Model
{
    public class ShareInfo
    {
        public int shareId { get; set; }
        public long fs_id { get; set; }
        public long size { get; set; }
        public string path { get; set; }
        public string path_upper { get; set; }
        public string server_filename { get; set; }
        public int isShare { get; set; }
        public DateTime shareTime { get; set; }
        public string shareUrl { get; set; }
        public string sharePwd { get; set; }
        public string userName { get; set; }
        public int isdir { get; set; }

        /// <summary>
        /// Returns object, so callers have to cast the result back to ShareInfo.
        /// </summary>
        public object Clone()
        {
            // MemberwiseClone copies every field, and the string properties of both copies then
            // refer to the same instances.
            return this.MemberwiseClone();//浅复制
        }
    }
}
