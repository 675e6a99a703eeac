/*
 * Holds an error number, a result string, cookies and an error message together.
 */
namespace BaiDuYunShare.Model
{
    public class ResultInfo
    {
        public int _errno { get; set; }
        public string result { get; set; }
        public string cookies { get; set; }
        public string errmsg { get; set; }
    }
}
