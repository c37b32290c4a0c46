/*
 * Maps rows of dbo.HJGL_Sys_DataInTemp, whose rows carry thirty-five numbered text values plus
 * ToopValue, tagged with project, user, time, row number and Type. All values are strings, so the
 * reader of a row converts them and decides what each numbered column holds.
 */
using System;
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_Sys_DataInTemp")]
    public class HJGL_Sys_DataInTemp
    {
        /// <summary>
        /// String key not generated by the database, so each row needs a TempId set before insert.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string TempId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UserId { get; set; }

        [Column]
        public DateTime? Time { get; set; }

        /// <summary>
        /// int?, so a row can have no RowNo; ordering by it puts NULL rows first in SQL Server
        /// ascending order.
        /// </summary>
        [Column]
        public int? RowNo { get; set; }

        /// <summary>
        /// Free text; nothing in this class limits which Type values appear.
        /// </summary>
        [Column]
        public string Type { get; set; }

        /// <summary>
        /// Value1 to Value35 are all mapped the same way, as nullable strings with the column named
        /// after the property.
        /// </summary>
        [Column]
        public string Value1 { get; set; }

        [Column]
        public string Value2 { get; set; }

        [Column]
        public string Value3 { get; set; }

        [Column]
        public string Value4 { get; set; }

        [Column]
        public string Value5 { get; set; }

        [Column]
        public string Value6 { get; set; }

        [Column]
        public string Value7 { get; set; }

        [Column]
        public string Value8 { get; set; }

        [Column]
        public string Value9 { get; set; }

        [Column]
        public string Value10 { get; set; }

        [Column]
        public string Value11 { get; set; }

        [Column]
        public string Value12 { get; set; }

        [Column]
        public string Value13 { get; set; }

        [Column]
        public string Value14 { get; set; }

        [Column]
        public string Value15 { get; set; }

        [Column]
        public string Value16 { get; set; }

        [Column]
        public string Value17 { get; set; }

        [Column]
        public string Value18 { get; set; }

        [Column]
        public string Value19 { get; set; }

        [Column]
        public string Value20 { get; set; }

        [Column]
        public string Value21 { get; set; }

        [Column]
        public string Value22 { get; set; }

        [Column]
        public string Value23 { get; set; }

        [Column]
        public string Value24 { get; set; }

        [Column]
        public string Value25 { get; set; }

        [Column]
        public string Value26 { get; set; }

        [Column]
        public string Value27 { get; set; }

        [Column]
        public string Value28 { get; set; }

        [Column]
        public string Value29 { get; set; }

        [Column]
        public string Value30 { get; set; }

        [Column]
        public string Value31 { get; set; }

        [Column]
        public string Value32 { get; set; }

        [Column]
        public string Value33 { get; set; }

        [Column]
        public string Value34 { get; set; }

        [Column]
        public string Value35 { get; set; }

        /// <summary>
        /// Not part of the numbered run, so code looping over Value1 to Value35 by name skips it.
        /// </summary>
        [Column]
        public string ToopValue { get; set; }
    }
}
