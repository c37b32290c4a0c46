/*
 * Maps dbo.HJGL_BS_Equipment with LINQ to SQL, one piece of equipment per EquipmentId, with code,
 * name and fields such as FocalSize, FilmModel, IntensifyingWay and LineEnergy. All are strings,
 * so any numeric use must parse them.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_BS_Equipment")]
    public class HJGL_BS_Equipment
    {
        [Column(IsPrimaryKey = true)]
        public string EquipmentId { get; set; }

        [Column]
        public string EquipmentCode { get; set; }

        [Column]
        public string EquipmentName { get; set; }

        [Column]
        public string FocalSize { get; set; }

        [Column]
        public string FilmModel { get; set; }

        [Column]
        public string IntensifyingWay { get; set; }

        [Column]
        public string LineEnergy { get; set; }

        [Column]
        public string Remarks { get; set; }
    }
}
