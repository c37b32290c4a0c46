/*
 * Stores repair records for inspection results, keyed by a RepairItemRecordId that the caller
 * supplies. Creating and completing a record are separate steps. AddCH_RepairItemRecord copies the
 * identifying and defect fields of a new record, and UpdateCH_RepairItemRecord later fills in the
 * welding and confirmation fields on a stored one. Only the sign and receive fields are written by
 * both methods. Lookups return null when nothing matches, and update and delete do nothing for an
 * unknown id.
 */
namespace BLL
{
    using System.Data.SqlClient;
    using System.Linq;
    using System.Web;
    using Model;
    using System.Data.OleDb;


    /// <summary>
    /// The class is not declared static, but every member is static and no instance state is used.
    /// </summary>
    public class HJGL_CH_RepairItemRecordService
    {
        /// <summary>
        /// 根据施工记录主键查询记录
        /// </summary>
        /// <param name="repairItemRecordId">施工记录主键</param>
        /// <returns>施工记录</returns>
        public static Model.HJGL_CH_RepairItemRecord GetRepairItemRecordById(string repairItemRecordId) //HJGL_CH_RepairItemRecord   RepairItemRecordId
        {
            return Funs.DB.HJGL_CH_RepairItemRecord.FirstOrDefault(e => e.RepairItemRecordId == repairItemRecordId);

        }

        /// <summary>
        /// 根据委托明细Id和片号查询记录
        /// </summary>
        /// <param name="cH_RepairItemId">委托明细Id</param>
        /// <param name="filmNum">片号</param>
        /// <returns>施工记录</returns>
        public static Model.HJGL_CH_RepairItemRecord GetRepairItemRecordByCH_RepairItemIdAndFilmNum(string cH_RepairItemId, string filmNum)
        {
            // The first parameter is compared against TrustItemID. If several records share both
            // values, FirstOrDefault returns one of them with no ordering applied.
            return Funs.DB.HJGL_CH_RepairItemRecord.FirstOrDefault(e => e.TrustItemID == cH_RepairItemId && e.FilmNum == filmNum);
        }

        /// <summary>
        /// 添加施工记录
        /// </summary>
        /// <param name="repairItem">施工记录实体</param>
        public static void AddCH_RepairItemRecord(Model.HJGL_CH_RepairItemRecord repairItem)
        {
            Model.SGGLDB db = Funs.DB;
            // Fields are copied onto a fresh entity, so the caller's object is never inserted
            // itself. IsWeld, both welders, WeldDate, ConstructionPerson, ConfirmDate and
            // TrustRemark are not copied and start at their defaults until an update fills them.
            Model.HJGL_CH_RepairItemRecord newCH_RepairItemRecord = new HJGL_CH_RepairItemRecord();
            newCH_RepairItemRecord.RepairItemRecordId = repairItem.RepairItemRecordId;
            newCH_RepairItemRecord.ProjectId = repairItem.ProjectId;
            newCH_RepairItemRecord.ISO_ID = repairItem.ISO_ID;
            newCH_RepairItemRecord.JOT_ID = repairItem.JOT_ID;
            newCH_RepairItemRecord.FilmNum = repairItem.FilmNum;
            newCH_RepairItemRecord.DefectNature = repairItem.DefectNature;
            newCH_RepairItemRecord.TrustItemID = repairItem.TrustItemID;
            newCH_RepairItemRecord.BatchId = repairItem.BatchId;
            newCH_RepairItemRecord.RepairMark = repairItem.RepairMark;
            newCH_RepairItemRecord.FeedbackDate = repairItem.FeedbackDate;
            newCH_RepairItemRecord.NDT_ID = repairItem.NDT_ID;
            newCH_RepairItemRecord.SignMan = repairItem.SignMan;
            newCH_RepairItemRecord.SignDate = repairItem.SignDate;
            newCH_RepairItemRecord.ReceiveMan = repairItem.ReceiveMan;
            newCH_RepairItemRecord.ReceiveDate = repairItem.ReceiveDate;
            db.HJGL_CH_RepairItemRecord.InsertOnSubmit(newCH_RepairItemRecord);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改施工记录
        /// </summary>
        /// <param name="repairItem">施工记录实体</param>
        public static void UpdateCH_RepairItemRecord(Model.HJGL_CH_RepairItemRecord repairItem)
        {
            Model.SGGLDB db = Funs.DB;
            // The record is looked up and saved through one local context. The identifying fields
            // (project, drawing, joint, film number, defect, trust item, batch, repair mark,
            // feedback date and NDT_ID) are left untouched, so only the completion, sign and
            // receive fields change.
            Model.HJGL_CH_RepairItemRecord newCH_RepairItemRecord = db.HJGL_CH_RepairItemRecord.FirstOrDefault(e => e.RepairItemRecordId == repairItem.RepairItemRecordId);
            if (newCH_RepairItemRecord != null)
            {
                newCH_RepairItemRecord.IsWeld = repairItem.IsWeld;
                newCH_RepairItemRecord.JOT_CellWelder = repairItem.JOT_CellWelder;
                newCH_RepairItemRecord.JOT_FloorWelder = repairItem.JOT_FloorWelder;
                newCH_RepairItemRecord.WeldDate = repairItem.WeldDate;
                newCH_RepairItemRecord.ConstructionPerson = repairItem.ConstructionPerson;
                newCH_RepairItemRecord.ConfirmDate = repairItem.ConfirmDate;
                newCH_RepairItemRecord.SignMan = repairItem.SignMan;
                newCH_RepairItemRecord.SignDate = repairItem.SignDate;
                newCH_RepairItemRecord.ReceiveMan = repairItem.ReceiveMan;
                newCH_RepairItemRecord.ReceiveDate = repairItem.ReceiveDate;
                newCH_RepairItemRecord.TrustRemark = repairItem.TrustRemark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据施工记录Id删除一条施工记录
        /// </summary>
        /// <param name="repairItemRecordId">施工记录Id</param>
        public static void DeleteRepairItemRecordById(string repairItemRecordId)
        {
            Model.SGGLDB db = Funs.DB;
            // At most one row is deleted, found by primary key; an unknown id is ignored.
            Model.HJGL_CH_RepairItemRecord CH_RepairItemRecord = db.HJGL_CH_RepairItemRecord.FirstOrDefault(e => e.RepairItemRecordId == repairItemRecordId);
            if (CH_RepairItemRecord != null)
            {
                db.HJGL_CH_RepairItemRecord.DeleteOnSubmit(CH_RepairItemRecord);
                db.SubmitChanges();
            }
        }
    }
}
