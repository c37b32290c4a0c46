/*
 * Shared helpers of the business layer: the data context of the current unit of work (one per
 * HTTP request where there is one, else one per thread), the connection string and site root, and
 * the lenient text-to-value conversions that the services use on form input.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;

namespace BLL
{
    public static class Funs
    {
        [ThreadStatic]
        private static Model.SGGLDB threadDB;

        private static string rootPath;

        /// <summary>
        /// 数据库连接字符串 (connectionStrings entry "SGGLDB")
        /// </summary>
        public static string ConnString
        {
            get { return ConfigurationManager.ConnectionStrings["SGGLDB"].ConnectionString; }
        }

        /// <summary>
        /// 网站根目录 (the host may set it; by default the application's own folder)
        /// </summary>
        public static string RootPath
        {
            get { return rootPath ?? HttpRuntime.AppDomainAppPath ?? AppDomain.CurrentDomain.BaseDirectory; }
            set { rootPath = value; }
        }

        /// <summary>
        /// 当前数据上下文: the same context for the whole request, or thread when there is no request
        /// </summary>
        public static Model.SGGLDB DB
        {
            get
            {
                HttpContext context = HttpContext.Current;
                if (context == null)
                {
                    return threadDB ?? (threadDB = new Model.SGGLDB(ConnString));
                }
                Model.SGGLDB db = context.Items["SGGLDB"] as Model.SGGLDB;
                if (db == null)
                {
                    db = new Model.SGGLDB(ConnString);
                    context.Items["SGGLDB"] = db;
                }
                return db;
            }
        }

        public static int? GetNewInt(string value)
        {
            int result;
            if (int.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }

        public static int GetNewIntOrZero(string value)
        {
            return GetNewInt(value) ?? 0;
        }

        public static decimal? GetNewDecimal(string value)
        {
            decimal result;
            if (decimal.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }

        public static DateTime? GetNewDateTime(string value)
        {
            DateTime result;
            if (DateTime.TryParse(value, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// 按分隔符拆分字符串 (empty parts left out)
        /// </summary>
        public static List<string> GetStrListByStr(string str, char split)
        {
            List<string> list = new List<string>();
            if (!string.IsNullOrEmpty(str))
            {
                foreach (string item in str.Split(split))
                {
                    if (!string.IsNullOrEmpty(item))
                    {
                        list.Add(item);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 下拉框第一项 "请选择"
        /// </summary>
        public static void FineUIPleaseSelect(FineUIPro.DropDownList dropName)
        {
            dropName.Items.Insert(0, new FineUIPro.ListItem("- 请选择 -", Const._Null));
        }
    }
}
