using BaiDuYunShare.Comm;
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace BaiDuYunShare.Core
{
    /// <summary>
    /// Addresses, the database password and the licence's machine number and code decryption.
    /// A registration code decrypts to "机器码|有效期", the expiry date (yyyyMMdd) written with dateChars in place of digits.
    /// </summary>
    public class BaiDuYunShareCore
    {
        private const string regKey = "BaiDuYunShare.RegKey.2019";
        private const string dbKey = "BaiDuYunShare.DBKey.2019";
        private const string dateChars = "KQZJWHXMRV";

        //文件列表地址：{0} 页码，{1} 每页条数，{2} 目录，{3} 排序，{4} 是否降序
        public string GetListUrl()
        {
            return Utils.GetAppConfig("PanUrl") + "/api/list?dir={2}&order={3}&desc={4}&page={0}&num={1}&web=1&channel=chunlei&clienttype=0&app_id=250528";
        }

        public string GetDBKey()
        {
            return dbKey;
        }

        //本机机器码
        public string GetNumber()
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "|" + Environment.ProcessorCount));
                return BitConverter.ToString(hash, 0, 8).Replace("-", "");
            }
        }

        //解密注册码，无法解密时返回空
        public string Decrypt(string code)
        {
            try
            {
                using (Aes aes = Aes.Create())
                using (SHA256 sha = SHA256.Create())
                {
                    aes.Key = sha.ComputeHash(Encoding.UTF8.GetBytes(regKey));
                    aes.IV = aes.Key.Take(16).ToArray();
                    byte[] data = Convert.FromBase64String(code);
                    return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
                }
            }
            catch
            {
                return string.Empty;
            }
        }

        //还原有效期中被替换的数字
        public string UnReplaceDate(string text)
        {
            return new string(text.Select(c => dateChars.IndexOf(c) < 0 ? c : (char)('0' + dateChars.IndexOf(c))).ToArray());
        }
    }
}
