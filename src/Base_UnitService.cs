/*
 * Looks up, lists, checks, adds, updates and deletes Base_Unit rows through the LINQ to SQL
 * context that Funs.DB returns, writing each change with an immediate SubmitChanges. The
 * project-scoped lists inner-join Project_Unit, so only units linked to a project show up.
 * GetUnitList shapes that join into "code-name" list items. The two duplicate checks skip the
 * unit's own id, so an edit that keeps its code or name is not flagged. ConvertUnitTypeStr turns a
 * comma-separated type string into display text using DropListService.UnitTypeSearchList.
 */
using System.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    /// <summary>
    /// 建设单位名称
    /// </summary>
    public static class Base_UnitService
    {
        /// <summary>
        /// Returns null when no row has this id, so callers must check before using the result.
        /// </summary>
        public static Model.Base_Unit GetUnit(string unitId)
        {
            return Funs.DB.Base_Unit.FirstOrDefault(x => x.UnitId == unitId);
        }

        /// <summary>
        /// 根据单位Id获取单位名称
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static string GetUnitNameByUnitId(string unitId)
        {
            // Starts as an empty string, so a missing unit yields "" rather than null.
            string unitName = string.Empty;
            Model.Base_Unit company = Funs.DB.Base_Unit.FirstOrDefault(x => x.UnitId == unitId);
            if (company != null)
            {
                unitName = company.UnitName;
            }

            return unitName;
        }

        /// <summary>
        /// 是否是分包单位列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Unit> GetSubUnitList()
        {
            // Reads through the static db field, which hands out the request's context (Funs.DB).
            return db.Base_Unit.Where(x => x.IsSubUnit == true).ToList();
        }

        /// <summary>
        /// 根据项目ID获取分包商单位
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.Base_Unit> GetSubUnits(string projectId)
        {
            // The inner join drops units not linked to the project, and returns a unit once for
            // each matching Project_Unit row.
            var q = (from x in Funs.DB.Base_Unit
                     join y in Funs.DB.Project_Unit on x.UnitId equals y.UnitId
                     where y.ProjectId == projectId && x.IsSubUnit == true
                     orderby x.UnitCode
                     select x).ToList();

            return q;
        }

        /// <summary>
        /// 判断单位编码是否重复
        /// </summary>
        /// <param name="unitCode"></param>
        /// <returns></returns>
        public static bool IsExistUnitCode(string unitId, string unitCode)
        {
            bool isExist = false;
            // Leaving out the row with unitId lets an edit keep its own code. When adding, pass an
            // id not yet stored so that every row is compared.
            var q = Funs.DB.Base_Unit.Where(x => x.UnitCode == unitCode && x.UnitId != unitId);
            // Count() runs as a COUNT query in the database, and any match at all makes the result
            // true.
            if (q.Count() > 0)
            {
                isExist = true;
            }

            return isExist;
        }

        /// <summary>
        /// 判断单位名称是否重复
        /// </summary>
        /// <param name="unitName"></param>
        /// <returns></returns>
        public static bool IsExistUnitName(string unitId, string unitName)
        {
            bool isExist = false;
            // Uses the same own-id exclusion as IsExistUnitCode, here applied to the name.
            var q = Funs.DB.Base_Unit.Where(x => x.UnitName == unitName && x.UnitId != unitId);
            if (q.Count() > 0)
            {
                isExist = true;
            }

            return isExist;
        }

        /// <summary>
        /// 当前单位类型是否已是主单位
        /// </summary>
        /// <returns></returns>
        public static bool IsExitMain()
        {
            // Takes no unit id, so it also returns true when the only main unit is the one being
            // edited.
            var q = Funs.DB.Base_Unit.Where(x => x.IsMain == true);
            if (q.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// 添加建设单位
        /// </summary>
        /// <param name="newUnit"></param>
        public static void AddUnit(Model.Base_Unit newUnit)
        {
            // Nothing here checks for duplicate codes or names, so callers run IsExistUnitCode and
            // IsExistUnitName first.
            Model.SGGLDB db = Funs.DB;
            db.Base_Unit.InsertOnSubmit(newUnit);
            db.SubmitChanges();
        }

        /// <summary>
        /// 更新建设单位
        /// </summary>
        /// <param name="unit"></param>
        public static void updateUnit(Model.Base_Unit unit)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies only the listed fields. Other columns, such as IsSubUnit, keep their stored
            // values.
            Model.Base_Unit newUnit = db.Base_Unit.FirstOrDefault(e => e.UnitId == unit.UnitId);
            // An id with no stored row makes the call a silent no-op.
            if (newUnit != null)
            {
                newUnit.UnitCode = unit.UnitCode;
                newUnit.UnitName = unit.UnitName;
                newUnit.Corporate = unit.Corporate;
                newUnit.Address = unit.Address;
                newUnit.Telephone = unit.Telephone;
                newUnit.Fax = unit.Fax;
                newUnit.ProjectRange = unit.ProjectRange;
                newUnit.IsMain = unit.IsMain;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据单位id删除单位
        /// </summary>
        /// <param name="unitId"></param>
        public static void DeleteUnitByUnitId(string unitId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Base_Unit unit = db.Base_Unit.FirstOrDefault(e => e.UnitId == unitId);
            // Removes only the Base_Unit row. Project_Unit rows that point at it are not touched
            // here.
            if (unit != null)
            {
                db.Base_Unit.DeleteOnSubmit(unit);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 获取单位列队
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Unit> GetAllUnitList()
        {
            // Returns the whole table in no set order.
            var q = from x in Funs.DB.Base_Unit select x;
            return q.ToList();
        }

        /// <summary>
        /// 根据项目ID获取单位编号、名称
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Unit> GetUnitCodeByProjectIdList(string projectId)
        {
            // Uses the static db field, the request's context, like the sibling queries.
            var q = (from x in db.Base_Unit
                     join y in db.Project_Unit on x.UnitId equals y.UnitId
                     where y.ProjectId == projectId
                     orderby x.UnitCode
                     select x).ToList();
            return q;
        }

        /// <summary>
        /// 根据项目ID和单位类型获取单位列队
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Unit> GetUnitsByProjectUnitType(string projectId, string unitType)
        {
            // Contains becomes a substring match in SQL, so unitType "1" matches a stored "1,3"
            // and also a stored "12".
            var q = (from x in Funs.DB.Base_Unit
                     join y in Funs.DB.Project_Unit on x.UnitId equals y.UnitId
                     where y.ProjectId == projectId && y.UnitType.Contains(unitType)
                     orderby x.UnitCode
                     select x).ToList();

            return q;
        }

        /// <summary>
        /// 根据项目ID和单位ID获取单位列队
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Unit> GetUnitListByUnitId(string projectId, string unitId)
        {
            // Filtering on both project and unit leaves at most that one unit, repeated once per
            // matching link row.
            var q = (from x in Funs.DB.Base_Unit
                     join y in Funs.DB.Project_Unit on x.UnitId equals y.UnitId
                     where y.ProjectId == projectId && y.UnitId == unitId
                     orderby x.UnitCode
                     select x).ToList();

            return q;
        }

        /// <summary>
        /// 获取建设单位列队
        /// </summary>
        /// <returns></returns>
        public static ListItem[] GetUnitList()
        {
            // Distinct collapses repeats of a unit linked to several projects. Units with no
            // project link are left out.
            var list = (from x in Funs.DB.Base_Unit join y in Funs.DB.Project_Unit on x.UnitId equals y.UnitId orderby x.UnitCode select x).Distinct().ToList();
            ListItem[] lit = new ListItem[list.Count()];
            for (int i = 0; i < list.Count(); i++)
            {
                // The text is code, a dash, then name, so code "01" and name "A" show as "01-A".
                // The value is the UnitId.
                lit[i] = new ListItem(list[i].UnitCode + "-" + list[i].UnitName, list[i].UnitId.ToString());
            }
            return lit;
        }

        /// <summary>
        /// 处理单位类型字符串
        /// </summary>
        /// <returns></returns>
        public static string ConvertUnitTypeStr(object unitType)
        {
            // Null or empty input returns "".
            string unitTypeStr = string.Empty;
            if (unitType != null)
            {
                if (unitType.ToString() != "")
                {

                    // Each comma-separated piece is matched against the Value of the type list.
                    // Pieces with no match are skipped.
                    string[] unitTypes = unitType.ToString().Split(',');
                    foreach (string type in unitTypes)
                    {
                        var getUnitType = DropListService.UnitTypeSearchList().FirstOrDefault(x => x.Value == type);
                        if (getUnitType != null)
                        {
                            unitTypeStr += getUnitType.Text + ",";
                        }
                    }
                    if (!string.IsNullOrEmpty(unitTypeStr))
                    {
                        // Removes the trailing comma: values "a,b" with texts X and Y build "X,Y,"
                        // and end as "X,Y".
                        unitTypeStr = unitTypeStr.Substring(0, unitTypeStr.LastIndexOf(","));
                    }
                }
            }

            return unitTypeStr;
        }

        /// <summary>
        /// Returns Funs.DB on every read rather than holding a context of its own.
        /// </summary>
        public static SGGLDB db { get { return Funs.DB; } }
    }
}
