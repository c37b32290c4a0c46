/*
 * Reads and writes equipment rows in HJGL_BS_Equipment through Funs.DB, keyed by EquipmentId.
 * Adding copies the caller's fields into a new entity and inserts it. Updating and deleting first
 * load the row by ID and do nothing when it is missing. IsExitEquipmentCode lets a caller test a
 * code against the other rows before saving, and GetEquipmentList returns every row sorted by
 * EquipmentCode.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{

    /// <summary>
    /// 设备名称信息服务类
    /// </summary>
    public static class HJGL_EquipmentService
    {           

        /// <summary>
        /// 根据设备ID查询设备名称信息
        /// </summary>
        /// <param name="equipmentId">设备ID</param>
        /// <returns>设备名称信息</returns>
        public static Model.HJGL_BS_Equipment GetEquipmentById(string equipmentId)
        {
            // Returns null when no row has this ID, since FirstOrDefault does not throw when
            // nothing matches.
            return Funs.DB.HJGL_BS_Equipment.FirstOrDefault(e => e.EquipmentId == equipmentId);
        }
        
        /// <summary>
        /// 添加设备名称信息
        /// </summary>
        /// <param name="equipment">设备名称信息实体</param>
        public static void AddEquipment(Model.HJGL_BS_Equipment equipment)
        {
            // The context is read once into db so that the queued insert and the SubmitChanges
            // that commits it act on the same context.
            Model.SGGLDB db = Funs.DB;
            // A new entity is built from the passed values instead of inserting the caller's
            // object. EquipmentId is taken as given, so the caller must supply the key.
            Model.HJGL_BS_Equipment newEquipment = new Model.HJGL_BS_Equipment
            {
                EquipmentId = equipment.EquipmentId,
                EquipmentCode=equipment.EquipmentCode,
                EquipmentName = equipment.EquipmentName,
                Remarks=equipment.Remarks,
                FocalSize = equipment.FocalSize,
                FilmModel = equipment.FilmModel,
                IntensifyingWay = equipment.IntensifyingWay,
                LineEnergy = equipment.LineEnergy,
            };

            db.HJGL_BS_Equipment.InsertOnSubmit(newEquipment);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改设备名称信息
        /// </summary>
        /// <param name="equipment">设备名称信息实体</param>
        public static void UpdateEquipment(Model.HJGL_BS_Equipment equipment)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through the same context that submits, so LINQ to SQL tracks the
            // assignments below and saves them. EquipmentId itself is never changed.
            var newEquipment = db.HJGL_BS_Equipment.FirstOrDefault(e => e.EquipmentId == equipment.EquipmentId);
            if (newEquipment != null)
            {
                newEquipment.EquipmentCode = equipment.EquipmentCode;
                newEquipment.EquipmentName = equipment.EquipmentName;
                newEquipment.Remarks = equipment.Remarks;
                newEquipment.FocalSize = equipment.FocalSize;
                newEquipment.FilmModel = equipment.FilmModel;
                newEquipment.IntensifyingWay = equipment.IntensifyingWay;
                newEquipment.LineEnergy = equipment.LineEnergy;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除设备名称信息
        /// </summary>
        /// <param name="equipmentId">设备ID</param>
        public static void DeleteEquipmentById(string equipmentId)
        {
            Model.SGGLDB db = Funs.DB;
            var delEquipment = db.HJGL_BS_Equipment.FirstOrDefault(e => e.EquipmentId == equipmentId);
            if (delEquipment != null)
            {
                db.HJGL_BS_Equipment.DeleteOnSubmit(delEquipment);
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 设备编码是否存在
        /// </summary>
        /// <param name="equipmentCode">设备编码</param>
        /// <param name="id">排除的设备ID</param>
        /// <returns>存在返回true</returns>
        public static bool IsExitEquipmentCode(string equipmentCode, string id)
        {
            // Skips the row whose ID is id, so an edited record does not clash with its own code.
            // If code A1 belongs to e1, then (A1, e1) returns false and (A1, e2) returns true.
            Model.HJGL_BS_Equipment result = Funs.DB.HJGL_BS_Equipment.FirstOrDefault(x => x.EquipmentCode == equipmentCode && x.EquipmentId != id);
            if (result != null)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取设备编号信息列表
        /// </summary>
        /// <returns>按设备编码排序的设备列表</returns>
        public static List<Model.HJGL_BS_Equipment> GetEquipmentList()
        {
            // Loads the whole table in one query and returns it as a list ordered by
            // EquipmentCode.
            return Funs.DB.HJGL_BS_Equipment.OrderBy(x => x.EquipmentCode).ToList();
        }
    }
}
