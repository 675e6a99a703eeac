/*
 * Declares three enumerations; DESCTYPE and TIMETYPE give their members explicit integer values.
 */
namespace BaiDuYunShare.Model
{
    public enum ORDERTYPE
    {
        文件名,//name
        时间,//time
    }

    public enum DESCTYPE
    {
        升序 = 0,
        降序 = 1
    }

    public enum TIMETYPE
    {
        /// <summary>
        /// The values are explicit, so casting to int gives 0, 7 and 1, not the declaration
        /// positions 0, 1 and 2.
        /// </summary>
        永久有效 = 0,
        七天 = 7,
        一天 = 1
    }
}
