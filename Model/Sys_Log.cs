/*
 * Maps dbo.Sys_Log for LINQ to SQL, with one row per logged operation: host, IP, time, log text,
 * and the user, project and system ids.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_Log")]
    public class Sys_Log
    {
        [Column(IsPrimaryKey = true)]
        public string LogId { get; set; }

        [Column]
        public string HostName { get; set; }

        [Column]
        public string Ip { get; set; }

        /// <summary>
        /// Nullable, so a row saved without a time reads back as null here.
        /// </summary>
        [Column]
        public DateTime? OperationTime { get; set; }

        [Column]
        public string OperationLog { get; set; }

        [Column]
        public string UserId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string SystemId { get; set; }
    }
}
