using CefSharp;
using System.Net;
using System.Threading;

namespace BaiDuYunShare.Comm
{
    /// <summary>
    /// Each visited cookie from a .baidu.com domain is copied into the shared static collection, so
    /// every visitor instance adds to the same set.
    /// </summary>
    public class CookieMonster : ICookieVisitor
    {
        /// <summary>
        /// 网站cookies
        /// </summary>
        public static CookieCollection cookies = new CookieCollection();

        /// <summary>
        /// 通知是否拿到全部cookie
        /// </summary>
        private readonly ManualResetEvent gotAllCookies = new ManualResetEvent(false);

        public bool Visit(CefSharp.Cookie cookie, int count, int total, ref bool deleteCookie)
        {
            if (cookie.Domain.Contains(".baidu.com"))
            {
                cookies.Add(new System.Net.Cookie()
                {
                    Name = cookie.Name,
                    Value = cookie.Value,
                    Path = cookie.Path,
                    HttpOnly = cookie.HttpOnly,
                    Expires = cookie.Expires == null ? System.DateTime.MaxValue : cookie.Expires.Value,
                    Domain = cookie.Domain,
                    Secure = cookie.Secure
                });
            }

            // The count is zero-based, so the last cookie arrives when count equals total minus
            // one.
            if (count == total - 1)
            {
                gotAllCookies.Set();
            }

            // Returning true keeps the visit going to the next cookie.
            return true;
        }

        public void WaitForAllCookies()
        {
            // This blocks until the last cookie has been visited, or the visit ended with none.
            gotAllCookies.WaitOne();
        }
        public void Dispose()
        {
            // The visit is over, also when there was no cookie to visit.
            gotAllCookies.Set();
        }
    }
}
