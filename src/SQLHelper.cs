/*
 * Keys for new rows: every table keys its rows by a GUID kept as text.
 */
using System;

namespace BLL
{
    public static class SQLHelper
    {
        /// <summary>
        /// 新主键 for a row of the given table
        /// </summary>
        public static string GetNewID(Type table)
        {
            return GetNewID();
        }

        public static string GetNewID()
        {
            return Guid.NewGuid().ToString();
        }
    }
}
