/*
 * A plain holder for a unit's id, code and name; it has no Table or Column attributes.
 */
namespace Model
{
    public class UnitInfoItem
    {
        public string UnitId { get; set; }

        public string UnitCode { get; set; }

        public string UnitName { get; set; }
    }
}
