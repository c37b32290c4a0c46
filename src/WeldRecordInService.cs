/*
 * Reads and writes weld records in the WeldRecordIn table, keyed by WeldRecordInId, through the
 * SGGLDB context from Funs.DB. Adding copies each field of the passed record into a fresh entity,
 * including the key the caller chose. Updating copies the same fields, except the key, onto the
 * row found by that key. A record can also be found by welder, which returns only one of possibly
 * several rows.
 */
using System.Linq;
using Model;
using System.Security.Cryptography;

namespace BLL
{
    public static class WeldRecordInService
    {

        /// <summary>
        /// 根据主键获取实体对象
        /// </summary>
        /// <param name="WeldRecordInId"></param>
        /// <returns></returns>
        public static Model.WeldRecordIn GetWeldRecorById(string WeldRecordInId)
        {
            return Funs.DB.WeldRecordIn.FirstOrDefault(e => e.WeldRecordInId == WeldRecordInId);
        }

        public static Model.WeldRecordIn GetWeldRecorByWelderId(string WelderId)
        {
            // A welder can have many records; FirstOrDefault returns one of them with no ordering
            // applied, or null when the welder has none.
            return Funs.DB.WeldRecordIn.FirstOrDefault(e => e.WelderId == WelderId);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="WeldRecor"></param>
        public static void AddWeldRecor(Model.WeldRecordIn WeldRecor)
        {
            // A new entity is built instead of inserting the argument, so the caller's object is
            // not attached to the context; the caller must supply WeldRecordInId itself.
            Model.WeldRecordIn newWeldRecordIn = new Model.WeldRecordIn
            {
                WeldRecordInId = WeldRecor.WeldRecordInId,
                WelderId = WeldRecor.WelderId,
                WeldMothed = WeldRecor.WeldMothed,
                QualifiedProjectCode = WeldRecor.QualifiedProjectCode,
                WeldingDate = WeldRecor.WeldingDate,
                ProjectCode = WeldRecor.ProjectCode,
                WeldJoint = WeldRecor.WeldJoint,
            };

            Funs.DB.WeldRecordIn.InsertOnSubmit(newWeldRecordIn);
            Funs.DB.SubmitChanges();
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="WeldRecor"></param>
        public static void UpdateWeldRecor(Model.WeldRecordIn WeldRecor)
        {
            // A key with no stored record makes the update a no-op.
            Model.WeldRecordIn newWeldRecordIn = Funs.DB.WeldRecordIn.FirstOrDefault(e => e.WeldRecordInId == WeldRecor.WeldRecordInId);
            if (newWeldRecordIn != null)
            {
                newWeldRecordIn.WelderId = WeldRecor.WelderId;
                newWeldRecordIn.WeldMothed = WeldRecor.WeldMothed;
                newWeldRecordIn.QualifiedProjectCode = WeldRecor.QualifiedProjectCode;
                newWeldRecordIn.WeldingDate = WeldRecor.WeldingDate;
                newWeldRecordIn.ProjectCode = WeldRecor.ProjectCode;
                newWeldRecordIn.WeldJoint = WeldRecor.WeldJoint;
                Funs.DB.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="WeldRecordInId"></param>
        public static void DeleteWeldRecorById(string WeldRecordInId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.WeldRecordIn newWeldRecordIn = db.WeldRecordIn.FirstOrDefault(e => e.WeldRecordInId == WeldRecordInId);
            if (newWeldRecordIn != null)
            {
                db.WeldRecordIn.DeleteOnSubmit(newWeldRecordIn);
                db.SubmitChanges();
            }
        }
    }
}
