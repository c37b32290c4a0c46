/*
 * Turns a '|'-separated string of unit ids into one comma-separated string of unit names. Each id
 * is looked up through Base_UnitService, and any id whose lookup returns null is skipped.
 */
using System;
using Model;


namespace BLL
{
    public class ConvertObject
    {
        /// <summary>
        /// 把多个单位的id转成单位名称
        /// </summary>
        /// <param name="units"></param>
        /// <returns></returns>
        public static string ConvertUnitNameById(object units)
        {
            string unitNames = string.Empty;
            if (units != null)
            {
                string[] unitIds = units.ToString().Split('|');
                foreach (var unitItem in unitIds)
                {
                    Base_Unit u = Base_UnitService.GetUnit(unitItem);
                    if (u != null)
                    {
                        unitNames += u.UnitName + ",";
                    }
                }
            }
            if (unitNames.Length > 0)
            {
                // Removes the trailing comma. For example, ids "a|b" that both resolve give
                // "NameA,NameB". If units is null or no id resolves, the result is an empty
                // string.
                unitNames = unitNames.Substring(0, unitNames.Length - 1);
            }
            return unitNames;
        }
    }
}
