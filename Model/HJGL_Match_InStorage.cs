/*
 * Maps rows of dbo.HJGL_Match_InStorage; HJGL_Match_InStorageItem carries InStorageId under the
 * same name, so items are joined to this row by that key.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Match_InStorage")]
    public class HJGL_Match_InStorage
    {
        [Column(IsPrimaryKey = true)]
        public string InStorageId { get; set; }

        [Column]
        public string InStorageCode { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public DateTime? InTime { get; set; }

        [Column]
        public string CompileMan { get; set; }

        [Column]
        public string State { get; set; }
    }
}
