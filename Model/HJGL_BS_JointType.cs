/*
 * LINQ to SQL entity for dbo.HJGL_BS_JointType, keyed by the string JOTY_ID. Code, name, group,
 * remark and ProjectSoft are plain string columns, read and written as text.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_JointType")]
    public class HJGL_BS_JointType
    {
        [Column(IsPrimaryKey = true)]
        public string JOTY_ID { get; set; }

        [Column]
        public string JOTY_Code { get; set; }

        [Column]
        public string JOTY_Name { get; set; }

        [Column]
        public string JOTY_Group { get; set; }

        [Column]
        public string JOTY_Remark { get; set; }

        [Column]
        public string ProjectSoft { get; set; }
    }
}
