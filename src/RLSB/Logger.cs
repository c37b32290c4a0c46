/*
 * Appends a timestamped line to an hourly text file in a log folder that Server.MapPath resolves
 * against the current request path; any failure, such as a missing folder, is swallowed so logging
 * never throws.
 */
using System;
using System.Linq;
using System.Text;
using System.Web;
using System.IO;

namespace RLSB
{
    public class Logger
    {
        public static void WriteLog(HttpServerUtility Server, String str)
        {
            try
            {
                String path = Server.MapPath("log/" + DateTime.Now.ToString(@"%y-%M-%d-%Hh") + ".txt");
                FileStream fs = new FileStream(path, FileMode.Append);
                StreamWriter sw = new StreamWriter(fs, Encoding.Default);
                sw.Write(@"'" + DateTime.Now.ToString() + @"':");
                sw.WriteLine(str);
                sw.Close();
                fs.Close();
            }
            catch (Exception)
            { }
        }
    }
}
