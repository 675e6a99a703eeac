/*
 * Groups a cookie, a file id, a token, a password, a log id and an integer period.
 */
namespace BaiDuYunShare.Model
{
    public class SharePInfo
    {
        public string cookie { get; set; }
        public long fsid { get; set; }
        public string mybdstoken { get; set; }
        public string pwd { get; set; }
        public string logid { get; set; }
        public int period { get; set; }
    }
}
