/*
 * Finds a project by its code and lists the units joined to it whose project-level unit type
 * contains the requested type. Results come back as id, code and name items, ordered by unit code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public static class APIUnitInfoService
    {
        /// <summary>
        /// 根据项目编号，单位类型获取单位内容
        /// </summary>
        /// <param name="projectCode"></param>
        /// <param name="unitType">类型（施工1、安装 2、调试3）（与base_unit里的情况相对应上级施工4安装5调试6）</param>
        /// <returns></returns>
        public static List<Model.UnitInfoItem> getUnitByProjectIdUnitType(string projectCode, string unitType)
        {
            using (Model.SGGLDB db = new Model.SGGLDB(Funs.ConnString))
            {
                var project = db.Base_Project.FirstOrDefault(z => z.ProjectCode == projectCode);
                // An unknown project code returns null, while a known project with no matching
                // units returns an empty list.
                if (project != null)
                {
                    // UnitType is matched with Contains, a substring test, so a stored value that
                    // holds the requested code among other characters also matches.
                    var q = (from x in Funs.DB.Base_Unit
                             join y in Funs.DB.Project_Unit on x.UnitId equals y.UnitId
                             where y.ProjectId == project.ProjectId && y.UnitType.Contains(unitType)
                             orderby x.UnitCode
                             select new UnitInfoItem
                             {
                                 UnitId = x.UnitId,
                                 UnitCode = x.UnitCode,
                                 UnitName = x.UnitName,
                             });
                    return q.ToList();
                }
                else
                {
                    return null;
                }
            }
        }
    }
}
