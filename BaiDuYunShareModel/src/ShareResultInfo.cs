/*
 * Carries an error number together with a link string and a password string.
 */
namespace BaiDuYunShare.Model
{
    public class ShareResultInfo
    {
        public int _errno { get; set; }
        public string link { get; set; }
        public string pwd { get; set; }
    }
}
