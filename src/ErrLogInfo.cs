/*
 * Error log: appends a stamped entry to ErrLog.txt under the site root.
 */
using System;
using System.IO;

namespace BLL
{
    public static class ErrLogInfo
    {
        private static readonly object fileLock = new object();

        public static void WriteLog(string message)
        {
            lock (fileLock)
            {
                File.AppendAllText(Path.Combine(Funs.RootPath, "ErrLog.txt"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + message + Environment.NewLine);
            }
        }

        public static void WriteLog(Exception ex)
        {
            WriteLog(ex.ToString());
        }
    }
}
