namespace BaiDuYunShare
{
    /// <summary>
    /// Holds registration and trial flags; each defaults to false until set.
    /// </summary>
    public class UserInfo
    {
        public UserInfo() { }

        /// <summary>
        /// 软件是否已经注册
        /// </summary>
        public bool IsReg { get; set; }

        /// <summary>
        /// 是否注册超时
        /// </summary>
        public bool IsTimeOut { get; set; }

        /// <summary>
        /// 日期时间是否匹配
        /// </summary>
        public bool IsDateTimeMatch { get; set; }

        /// <summary>
        /// 试用版
        /// </summary>
        public bool IsTrial { get; set; }
    }
}
