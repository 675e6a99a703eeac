/*
 * Builds short random codes from the 62 ASCII letters and digits, drawing from one shared Random.
 */
using System;
using System.Linq;

namespace BaiDuYunShare.Helper
{
    public class Rand
    {
        private static readonly Random random = new Random();
        private const string chars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

        //4位字母数字随机码
        public static string GetCode()
        {
            // Random is not thread-safe, so concurrent callers take turns on this lock rather than
            // risk corrupting its state.
            lock (random)
            {
                return new string(Enumerable.Range(0, 4).Select(i => chars[random.Next(chars.Length)]).ToArray());
            }
        }
    }
}
