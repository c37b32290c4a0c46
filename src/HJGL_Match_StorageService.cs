/*
 * Reads, inserts and updates stock rows in HJGL_Match_Storage, each of which holds an in count and
 * an out count for one component.
 */
using System.Linq;
using System.Web;
using Model;
using System.Data.OleDb;

namespace BLL
{
    public static class HJGL_Match_StorageService
    {
        /// <summary>
        /// 根据组件Id获取对象
        /// </summary>
        /// <param name="MaterialId"></param>
        /// <returns></returns>
        public static Model.HJGL_Match_Storage GetHJGL_Match_StorageByMaterialId(string MaterialId)
        {
            // Matches on MaterialId alone, across projects and with no ordering. If a component
            // has several stock rows, the query does not fix which one comes back, and it returns
            // null when there are none.
            return Funs.DB.HJGL_Match_Storage.FirstOrDefault(e => e.MaterialId == MaterialId);
        }

        /// <summary>
        /// 添加
        /// </summary>
        public static void AddHJGL_Match_Storage(Model.HJGL_Match_Storage HJGL_Match_Storage)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_Storage newItem = new Model.HJGL_Match_Storage();
            // Unlike the other services in this document, this one takes the key from the caller,
            // so StorageId has to be set beforehand.
            newItem.StorageId = HJGL_Match_Storage.StorageId;
            newItem.ProjectId = HJGL_Match_Storage.ProjectId;
            newItem.MaterialId = HJGL_Match_Storage.MaterialId;
            newItem.InCount = HJGL_Match_Storage.InCount;
            newItem.OutCount = HJGL_Match_Storage.OutCount;
            db.HJGL_Match_Storage.InsertOnSubmit(newItem);
            db.SubmitChanges();
        }
        /// <summary>
        /// 修改
        /// </summary>
        public static void UpdateHJGL_Match_Storage(Model.HJGL_Match_Storage HJGL_Match_Storage)
        {
            Model.SGGLDB db = Funs.DB;
            // Finds the row by StorageId and changes only InCount and OutCount. When no row
            // matches, nothing is saved.
            Model.HJGL_Match_Storage newItem = db.HJGL_Match_Storage.FirstOrDefault(e => e.StorageId == HJGL_Match_Storage.StorageId);
            if (newItem != null)
            {
                newItem.InCount = HJGL_Match_Storage.InCount;
                newItem.OutCount = HJGL_Match_Storage.OutCount;
                db.SubmitChanges();
            }
        }
    }
}
