/*
 * Checks the calling program's folder before an Invoker can be built. The constructor finds the
 * calling assembly: the entry assembly outside ASP.NET, or the web application's class inside it.
 * It then requires each file in a fixed list to sit beside that assembly with a matching MD5
 * digest, and throws on any failure.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Web;

namespace BaiDuYunShare
{
    internal class Invoker
    {
        internal Invoker()
        {
            Assembly caller = GetInvokerAssembly();
            if (caller == null)
            {
                throw new Exception($"error(0x00000000): The caller is null.");
            }

            string callerName = Path.GetFileName(caller.Location).ToLower();
            // CodeBase is a file URI, so LocalPath turns it into a directory path that
            // Path.Combine can use.
            string callerDir = Path.GetDirectoryName(new Uri(caller.CodeBase).LocalPath);
            bool permitted = CheckDLLsIsLegal(callerName, callerDir);
            if (!permitted)
            {
                throw new Exception($"error(0x11111111):The caller is unauthorized.");
            }
        }

        internal Assembly GetInvokerAssembly()
        {
            if (HttpContext.Current == null || HttpContext.Current.Handler == null)
            {
                return Assembly.GetEntryAssembly();
            }

            Type type = HttpContext.Current.ApplicationInstance.GetType();
            // Runtime-compiled classes, such as the one built from global.asax, live in the ASP
            // namespace, so walking base types reaches the application's own class.
            while (type != null && type.Namespace.ToUpper() == "ASP")
            {
                type = type.BaseType;
            }

            return type == null ? null : type.Assembly;
        }

        private bool CheckDLLsIsLegal(string invokerFileName, string binDir)
        {
            Dictionary<string, string> ToBeChecks = new Dictionary<string, string>();

            ToBeChecks.Add("cefsharp.browsersubprocess.core.dll", "0EEA16D615DFC1DA712051EBA4DDAF0F");
            ToBeChecks.Add("cefsharp.core.dll", "45E481284D64FDFD84720275E0FA93C5");
            ToBeChecks.Add("cefsharp.dll", "1633011D1E52AAA2F61CFA1BF25545E7");
            ToBeChecks.Add("cefsharp.winforms.dll", "65108F86E23D39024604CF67FE2FEA67");
            ToBeChecks.Add("system.data.sqlite.dll", "1870C1BDF8050339E5AB35663D8E26E9");

            // The loop returns false at the first missing file or mismatched digest.
            foreach (KeyValuePair<string, string> checkFile in ToBeChecks)
            {
                string FilePath = Path.Combine(binDir, checkFile.Key);
                if (!File.Exists(FilePath))
                {
                    return false;
                }

                string hash = HashFile(FilePath);
                // The comparison is case-sensitive, so expected values must be uppercase to match
                // HashFile's output.
                if (hash != checkFile.Value)
                {
                    return false;
                }
            }

            return true;
        }

        internal string HashFile(string file)
        {
            if (!File.Exists(file))
            {
                // An empty result never equals a 32-character expected digest.
                return string.Empty;
            }

            using (HashAlgorithm ha = MD5.Create())
            {
                using (FileStream fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                {
                    // BitConverter gives uppercase pairs like "0A-FF", and removing the dashes
                    // yields "0AFF".
                    return BitConverter.ToString(ha.ComputeHash(fs)).Replace("-", "");
                }
            }
        }
    }
}
