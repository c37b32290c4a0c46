/*
 * Maps the view dbo.View_Common_Project_UserList for LINQ to SQL: one project user per
 * ProjectUserId, with the project id and the user's code, name, account, unit name, unit type and
 * role name.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.View_Common_Project_UserList")]
    public class View_Common_Project_UserList
    {
        /// <summary>
        /// Marking a key lets the DataContext track rows read from the view by identity.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string ProjectUserId { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string UserCode { get; set; }

        [Column]
        public string UserName { get; set; }

        [Column]
        public string Account { get; set; }

        [Column]
        public string UnitName { get; set; }

        [Column]
        public string UnitType { get; set; }

        [Column]
        public string RoleName { get; set; }
    }
}
