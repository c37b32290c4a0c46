/*
 * Maps dbo.Sys_User for LINQ to SQL: one user with log-in, unit, role, department, contact and
 * signature fields. No Association attribute links UnitId or RoleId to other tables, so any join
 * has to be written in the query.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.Sys_User")]
    public class Sys_User
    {
        /// <summary>
        /// IsDbGenerated is not set, so the caller must fill UserId before the insert, as the
        /// example does for units with SQLHelper.GetNewID.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string UserId { get; set; }

        [Column]
        public string Account { get; set; }

        [Column]
        public string UserCode { get; set; }

        [Column]
        public string Password { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public string UnitId { get; set; }

        [Column]
        public string RoleId { get; set; }

        [Column]
        public bool? IsPost { get; set; }

        [Column]
        public bool? IsHeadMan { get; set; }

        [Column]
        public string DepartId { get; set; }

        [Column]
        public string Email { get; set; }

        [Column]
        public string EmailPassword { get; set; }

        [Column]
        public string AllowLoginSystem { get; set; }

        [Column]
        public string Phone { get; set; }

        [Column]
        public string SignatureUrl { get; set; }
    }
}
