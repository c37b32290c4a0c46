/*
 * Maintains consumable types in Weld_WeldType, each with a name, a unit of measure and a remark:
 * lookup, add, update, delete, a unique-name test and a list sorted by name. The write methods
 * load and submit through the same db reference.
 */
using System.Collections.Generic;
using System.Linq;


namespace BLL
{
    /// <summary>
    /// 焊材类型
    /// </summary>
    public static class WeldTypeService
    {
        /// <summary>
        /// 根据焊材类型Id 获得焊材类型信息
        /// </summary>
        /// <param name="weldTypeId">焊材类型Id</param>
        /// <returns></returns>
        public static Model.Weld_WeldType GetWeldTypeById(string weldTypeId)
        {
            // Returns null when no type has this id.
            return Funs.DB.Weld_WeldType.FirstOrDefault(e => e.WeldTypeId == weldTypeId);
        }
        /// <summary>
        /// 增加焊材类型
        /// </summary>
        /// <param name="weldType">焊材类型实体</param>
        public static void AddWeldType(Model.Weld_WeldType weldType)
        {
            Model.SGGLDB db = Funs.DB;
            // The caller must supply WeldTypeId; only these four columns are copied.
            Model.Weld_WeldType newType = new Model.Weld_WeldType
            {
                WeldTypeId = weldType.WeldTypeId,
                WeldTypeName = weldType.WeldTypeName,
                WeldUnit = weldType.WeldUnit,
                Remark = weldType.Remark
            };
            db.Weld_WeldType.InsertOnSubmit(newType);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊材类型
        /// </summary>
        /// <param name="weldType">焊材类型实体</param>
        public static void UpdateWeldType(Model.Weld_WeldType weldType)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_WeldType newWeldType = db.Weld_WeldType.FirstOrDefault(e => e.WeldTypeId == weldType.WeldTypeId);
            // A missing type means nothing is updated and no error is raised.
            if (newWeldType != null)
            {
                newWeldType.WeldTypeName = weldType.WeldTypeName;
                newWeldType.WeldUnit = weldType.WeldUnit;
                newWeldType.Remark = weldType.Remark;                
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据焊材类型Id删除焊材类型信息
        /// </summary>
        /// <param name="weldTypeId">焊材类型Id</param>
        public static void DeleteWeldTypeById(string weldTypeId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_WeldType weldType = db.Weld_WeldType.FirstOrDefault(e => e.WeldTypeId == weldTypeId);
            // Deletes only the type row; Weld_WeldInfo items that point at it are neither checked
            // nor removed here.
            if (weldType != null)
            {
                db.Weld_WeldType.DeleteOnSubmit(weldType);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据名称判断是否存在
        /// </summary>
        /// <param name="name">焊材类型名称</param>
        /// <param name="id">焊材类型ID</param>
        /// <returns></returns>
        public static bool IsExitWeldTypeName(string name, string id)
        {
            // Names must be unique across all types. The type whose id equals id is skipped, so
            // saving type T1 under its current name returns false, while another type that already
            // holds the name returns true.
            Model.Weld_WeldType weldType = Funs.DB.Weld_WeldType.FirstOrDefault(x => x.WeldTypeName == name && x.WeldTypeId != id);
            if (weldType != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 获取焊材类型列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.Weld_WeldType> GetWeldTypeList()
        {
            // Returns all types sorted by WeldTypeName, or an empty list when there are none.
            return Funs.DB.Weld_WeldType.OrderBy(x => x.WeldTypeName).ToList();
        }
    }
}
