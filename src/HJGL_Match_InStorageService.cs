/*
 * Creates, reads, updates and deletes material in-storage records (HJGL_Match_InStorage),
 * committing each change with its own SubmitChanges. The State stored here decides, in
 * HJGL_Match_InStorageItemService.DelInStorageItemByInStorageId, whether deleting a record's items
 * gives their counts back to stock, so that call needs the record to still exist and has to come
 * before DeleteHJGL_Match_InStorage.
 */
using System.Linq;
using System.Web;
using System.Data.SqlClient;

namespace BLL
{
    public class HJGL_Match_InStorageService
    {
        /// <summary>
        /// 根据入库ID得到材料入库单对象
        /// </summary>
        /// <param name="InStorageId">入库单Id</param>
        /// <returns>返回 入库单对象</returns>
        public static Model.HJGL_Match_InStorage GetHJGL_Match_InStorageByInStorageId(string InStorageId)
        {
            return Funs.DB.HJGL_Match_InStorage.FirstOrDefault(e => e.InStorageId == InStorageId);
        }

        /// <summary>
        /// 添加材料入库单
        /// </summary>
        /// <param name="inStorage"></param>
        public static void AddHJGL_Match_InStorage(Model.HJGL_Match_InStorage inStorage)
        {
            Model.SGGLDB db = Funs.DB;
            // InStorageId must be set by the caller; only the listed fields are copied into the
            // new row.
            Model.HJGL_Match_InStorage newHJGL_Match_InStorage = new Model.HJGL_Match_InStorage
            {
                InStorageId = inStorage.InStorageId,
                InStorageCode = inStorage.InStorageCode,
                ProjectId = inStorage.ProjectId,
                UnitId = inStorage.UnitId,
                InTime = inStorage.InTime,
                CompileMan = inStorage.CompileMan,
                State = inStorage.State
            };

            db.HJGL_Match_InStorage.InsertOnSubmit(newHJGL_Match_InStorage);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改材料入库单
        /// </summary>
        /// <param name="inStorage"></param>
        public static void UpdateHJGL_Match_InStorage(Model.HJGL_Match_InStorage inStorage)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_InStorage newInStorage = db.HJGL_Match_InStorage.FirstOrDefault(e => e.InStorageId == inStorage.InStorageId);
            // A missing record is ignored; changing State here does not move any stock counts.
            if (newInStorage != null)
            {
                newInStorage.InStorageCode = inStorage.InStorageCode;
                newInStorage.ProjectId = inStorage.ProjectId;
                newInStorage.UnitId = inStorage.UnitId;
                newInStorage.InTime = inStorage.InTime;
                newInStorage.CompileMan = inStorage.CompileMan;
                newInStorage.State = inStorage.State;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除材料入库单
        /// </summary>
        /// <param name="InStorageId"></param>
        public static void DeleteHJGL_Match_InStorage(string InStorageId)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the record row is deleted; its item rows are removed through the item service.
            Model.HJGL_Match_InStorage newInStorage = db.HJGL_Match_InStorage.FirstOrDefault(e => e.InStorageId == InStorageId);
            if (newInStorage != null)
            {
                db.HJGL_Match_InStorage.DeleteOnSubmit(newInStorage);
                db.SubmitChanges();
            }
        }
    }
}
