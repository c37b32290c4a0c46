/*
 * Keeps welding-consumable items in Weld_WeldInfo: lookup by id, add, update and delete, a full
 * list ordered by WeldCode, a count of items per consumable type, and a duplicate test on name
 * plus specification. Writes load and submit through one local db reference, so the LINQ to SQL
 * context that tracks a row is the one that saves it.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊材服务
    /// </summary>
    public static class WeldInfoService
    {
        /// <summary>
        /// 根据焊材Id 获得焊材
        /// </summary>
        /// <param name="weldId">焊材Id</param>
        /// <returns></returns>
        public static Model.Weld_WeldInfo GetWeldInfoById(string weldId)
        {
            // Returns null when the id is unknown.
            return Funs.DB.Weld_WeldInfo.FirstOrDefault(e => e.WeldId == weldId);
        }

        /// <summary>
        /// 增加焊材
        /// </summary>
        /// <param name="weld">焊材实体</param>
        public static void AddWeldInfo(Model.Weld_WeldInfo weld)
        {
            Model.SGGLDB db = Funs.DB;
            // On insert only CreateMan is copied and ModifyMan is left unset; the caller must
            // supply WeldId.
            Model.Weld_WeldInfo newWeld = new Model.Weld_WeldInfo
            {
                WeldId = weld.WeldId,
                WeldCode = weld.WeldCode,
                WeldName = weld.WeldName,
                WeldSpec = weld.WeldSpec,
                WeldTypeId = weld.WeldTypeId,
                ConvertValue = weld.ConvertValue,
                WarnAmount = weld.WarnAmount,
                SteelType = weld.SteelType,
                CreateMan = weld.CreateMan
            };
            db.Weld_WeldInfo.InsertOnSubmit(newWeld);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改焊材
        /// </summary>
        /// <param name="weld">焊材实体</param>
        public static void UpdateWeldInfo(Model.Weld_WeldInfo weld)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_WeldInfo newWeld = db.Weld_WeldInfo.FirstOrDefault(e => e.WeldId == weld.WeldId);
            // An unknown WeldId leaves the database unchanged and raises no error.
            if (newWeld != null)
            {
                newWeld.WeldCode = weld.WeldCode;
                newWeld.WeldName = weld.WeldName;
                newWeld.WeldSpec = weld.WeldSpec;
                newWeld.WeldTypeId = weld.WeldTypeId;
                newWeld.ConvertValue = weld.ConvertValue;
                newWeld.WarnAmount = weld.WarnAmount;
                newWeld.SteelType = weld.SteelType;
                // The update writes ModifyMan but never CreateMan, so the creator recorded on
                // insert is kept.
                newWeld.ModifyMan = weld.ModifyMan;
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据焊材Id删除一个焊材信息
        /// </summary>
        /// <param name="weldId">焊材Id</param>
        public static void DeleteWeldInfoById(string weldId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_WeldInfo weld = db.Weld_WeldInfo.FirstOrDefault(e => e.WeldId == weldId);
            if (weld != null)
            {
                db.Weld_WeldInfo.DeleteOnSubmit(weld);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据焊材名称和规格判断是否重复
        /// </summary>
        /// <param name="weldName">焊材名称</param>
        /// <param name="weldSpec">焊材规格</param>
        /// <param name="weldId">焊材ID</param>
        /// <returns></returns>
        public static bool IsExitWeld(string weldName, string weldSpec, string weldId)
        {
            // Name and specification must match together. Items named N with specs 3.2 and 4.0 can
            // coexist, but a second N with 3.2 is a duplicate. The item whose id equals weldId is
            // excluded, so saving an edit does not match itself.
            Model.Weld_WeldInfo weld = Funs.DB.Weld_WeldInfo.FirstOrDefault(x => x.WeldName == weldName && x.WeldSpec == weldSpec && x.WeldId != weldId);
            if (weld != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取焊材列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.Weld_WeldInfo> GetWeldInfoList()
        {
            // Loads every item into memory, sorted by WeldCode.
            return Funs.DB.Weld_WeldInfo.OrderBy(x => x.WeldCode).ToList();
        }

        /// <summary>
        /// 根据焊材类型Id 获得对应焊材数量
        /// </summary>
        /// <param name="weldtypeId">焊材类型Id</param>
        /// <returns></returns>
        public static int GetWeldInfoByWeldTypeId(string weldtypeId)
        {
            // Returns a count, not items; Count becomes a SQL COUNT, so no rows are loaded. A
            // result of 0 means no item refers to the type.
            return Funs.DB.Weld_WeldInfo.Where(x => x.WeldTypeId == weldtypeId).Count();
        }
        /// <summary>
        /// 根据焊材名称和规格判断是否重复
        /// </summary>
        /// <param name="name"></param>
        /// <param name="spec"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitWeldNameAndSpec(string name, string spec, string id)
        {
            // Applies the same test as IsExitWeld, with the same exclusion of the record being
            // edited.
            Model.Weld_WeldInfo weld = Funs.DB.Weld_WeldInfo.FirstOrDefault(x => x.WeldName == name && x.WeldSpec == spec && x.WeldId != id);
            if (weld != null)
            {
                return true;
            }
            return false;
        }
    }
}
