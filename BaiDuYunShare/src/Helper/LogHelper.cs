/*
 * Appends timestamped error entries to log.txt in the application base directory; one shared lock
 * stops calls from different threads interleaving their writes.
 */
using System;
using System.IO;

namespace DllLog
{
    /// <summary>
    /// Appends errors to log.txt beside the program.
    /// </summary>
    public class LogHelper
    {
        private static readonly string logPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt");
        private static readonly object lockobj = new object();

        public static void Error(string message, Exception exception)
        {
            lock (lockobj)
            {
                // Reusing {2} puts the exception text on its own line and ends the entry with a
                // newline.
                File.AppendAllText(logPath, string.Format("{0:yyyy-MM-dd HH:mm:ss} ERROR {1}{2}{3}{2}", DateTime.Now, message, Environment.NewLine, exception));
            }
        }
    }
}
