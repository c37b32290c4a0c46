/*
 * Reads, inserts, updates and deletes weld repair record cards in the
 * HJGL_WeldingProcedure_WeldRepairCard table through the LINQ to SQL context returned by Funs.DB,
 * plus one read from the HJGL_View_WeldRepairCard view. Cards are keyed by WeldRepairCardId: the
 * key lookups, the update and the delete each fetch one row with FirstOrDefault on that key, and
 * one more lookup matches on JOT_ID instead. Each write method calls SubmitChanges itself, so
 * callers need no separate save step. Missing rows are handled quietly: reads return null, while
 * update and delete do nothing.
 */
using System.Linq;
using Model;
namespace BLL
{
    /// <summary>
    /// 焊接修复卡
    /// </summary>
    public static class HJGL_WeldRepairCardService
    {
        /// <summary>
        /// 根据Id获取焊接修复记录卡信息
        /// </summary>
        /// <param name="weldRepairCardId"></param>
        /// <returns></returns>
        public static Model.HJGL_WeldingProcedure_WeldRepairCard GetWeldRepairCardById(string weldRepairCardId)
        {
            // FirstOrDefault yields null when no card has this id, so callers must check the
            // result before using it. When rows match, only the first is returned.
            return Funs.DB.HJGL_WeldingProcedure_WeldRepairCard.FirstOrDefault(e => e.WeldRepairCardId == weldRepairCardId);
        }

        /// <summary>
        /// 根据Id获取焊接修复记录卡视图信息
        /// </summary>
        /// <param name="weldRepairCardId"></param>
        /// <returns></returns>
        public static Model.HJGL_View_WeldRepairCard GetWeldRepairCardViewById(string weldRepairCardId)
        {
            // Same key lookup, but against the view rather than the table, so the result has the
            // view's column set instead of the table entity's. Null comes back when the view has
            // no row for the id.
            return Funs.DB.HJGL_View_WeldRepairCard.FirstOrDefault(e => e.WeldRepairCardId == weldRepairCardId);
        }

        /// <summary>
        /// 添加焊接修复记录卡
        /// </summary>
        /// <param name="weldRepairCard"></param>
        public static void AddWeldRepairCard(Model.HJGL_WeldingProcedure_WeldRepairCard weldRepairCard)
        {
            // The context is kept in a local so that the insert and the SubmitChanges below run on
            // the same instance. The pending insert is tracked only by the context it was queued
            // on, so saving through another context would not write it.
            Model.SGGLDB db = Funs.DB;
            // Builds a fresh entity and copies the columns from the argument instead of inserting
            // the argument itself, so the caller's object is never attached to this context.
            // WeldRepairCardId is copied, not generated, so the caller must fill it in before
            // calling. A column is saved only if it is listed here, and for later edits it must
            // also be listed in UpdateWeldRepairCard.
            Model.HJGL_WeldingProcedure_WeldRepairCard newWeldRepairCard = new HJGL_WeldingProcedure_WeldRepairCard
            {
                WeldRepairCardId =weldRepairCard.WeldRepairCardId,
                ProjectId = weldRepairCard.ProjectId,
                WeldRepairCardCode = weldRepairCard.WeldRepairCardCode,
                JOT_ID=weldRepairCard.JOT_ID,
                CHT_RepairLocation = weldRepairCard.CHT_RepairLocation,
                RepairPart = weldRepairCard.RepairPart,
                RepairLength = weldRepairCard.RepairLength,
                WeldingProcedureCode = weldRepairCard.WeldingProcedureCode,
                RepairNum = weldRepairCard.RepairNum,
                Grade1 = weldRepairCard.Grade1,
                Specifications1 = weldRepairCard.Specifications1,
                BakingSpecifications1 = weldRepairCard.BakingSpecifications1,
                Time1 = weldRepairCard.Time1,
                Dosage1 = weldRepairCard.Dosage1,
                Grade2 = weldRepairCard.Grade2,
                Specifications2 = weldRepairCard.Specifications2,
                BakingSpecifications2 = weldRepairCard.BakingSpecifications2,
                Time2 = weldRepairCard.Time2,
                Dosage2 = weldRepairCard.Dosage2,
                Grade3 = weldRepairCard.Grade3,
                Specifications3 = weldRepairCard.Specifications3,
                BakingSpecifications3 = weldRepairCard.BakingSpecifications3,
                Time3 = weldRepairCard.Time3,
                Dosage3 = weldRepairCard.Dosage3,
                Grade4 = weldRepairCard.Grade4,
                Specifications4 = weldRepairCard.Specifications4,
                BakingSpecifications4 = weldRepairCard.BakingSpecifications4,
                Time4 = weldRepairCard.Time4,
                Dosage4 = weldRepairCard.Dosage4,
                RepairStep1 = weldRepairCard.RepairStep1,
                RepairStep2 = weldRepairCard.RepairStep2,
                RepairStep3 = weldRepairCard.RepairStep3,
                RepairStep4 = weldRepairCard.RepairStep4,
                RepairStep5 = weldRepairCard.RepairStep5,
                Layer1 = weldRepairCard.Layer1,
                WeldMethod1 = weldRepairCard.WeldMethod1,
                PowerPolarity1 = weldRepairCard.PowerPolarity1,
                WeldGrade1 = weldRepairCard.WeldGrade1,
                Dia1 = weldRepairCard.Dia1,
                PreTemp1 = weldRepairCard.PreTemp1,
                LayerTemp1 = weldRepairCard.LayerTemp1,
                Current1 = weldRepairCard.Current1,
                Voltage1 = weldRepairCard.Voltage1,
                Speed1 = weldRepairCard.Speed1,
                AfterTemp1 = weldRepairCard.AfterTemp1,
                Layer2 = weldRepairCard.Layer2,
                WeldMethod2 = weldRepairCard.WeldMethod2,
                PowerPolarity2 = weldRepairCard.PowerPolarity2,
                WeldGrade2 = weldRepairCard.WeldGrade2,
                Dia2 = weldRepairCard.Dia2,
                PreTemp2 = weldRepairCard.PreTemp2,
                LayerTemp2 = weldRepairCard.LayerTemp2,
                Current2 = weldRepairCard.Current2,
                Voltage2 = weldRepairCard.Voltage2,
                Speed2 = weldRepairCard.Speed2,
                AfterTemp2 = weldRepairCard.AfterTemp2,
                Layer3 = weldRepairCard.Layer3,
                WeldMethod3 = weldRepairCard.WeldMethod3,
                PowerPolarity3 = weldRepairCard.PowerPolarity3,
                WeldGrade3 = weldRepairCard.WeldGrade3,
                Dia3 = weldRepairCard.Dia3,
                PreTemp3 = weldRepairCard.PreTemp3,
                LayerTemp3 = weldRepairCard.LayerTemp3,
                Current3 = weldRepairCard.Current3,
                Voltage3 = weldRepairCard.Voltage3,
                Speed3 = weldRepairCard.Speed3,
                AfterTemp3 = weldRepairCard.AfterTemp3,
                Layer4 = weldRepairCard.Layer4,
                WeldMethod4 = weldRepairCard.WeldMethod4,
                PowerPolarity4 = weldRepairCard.PowerPolarity4,
                WeldGrade4 = weldRepairCard.WeldGrade4,
                Dia4 = weldRepairCard.Dia4,
                PreTemp4 = weldRepairCard.PreTemp4,
                LayerTemp4 = weldRepairCard.LayerTemp4,
                Current4 = weldRepairCard.Current4,
                Voltage4 = weldRepairCard.Voltage4,
                Speed4 = weldRepairCard.Speed4,
                AfterTemp4 = weldRepairCard.AfterTemp4,
                Layer5 = weldRepairCard.Layer5,
                WeldMethod5 = weldRepairCard.WeldMethod5,
                PowerPolarity5 = weldRepairCard.PowerPolarity5,
                WeldGrade5 = weldRepairCard.WeldGrade5,
                Dia5 = weldRepairCard.Dia5,
                PreTemp5 = weldRepairCard.PreTemp5,
                LayerTemp5 = weldRepairCard.LayerTemp5,
                Current5 = weldRepairCard.Current5,
                Voltage5 = weldRepairCard.Voltage5,
                Speed5 = weldRepairCard.Speed5,
                AfterTemp5 = weldRepairCard.AfterTemp5,
                Layer6 = weldRepairCard.Layer6,
                WeldMethod6 = weldRepairCard.WeldMethod6,
                PowerPolarity6 = weldRepairCard.PowerPolarity6,
                WeldGrade6 = weldRepairCard.WeldGrade6,
                Dia6 = weldRepairCard.Dia6,
                PreTemp6 = weldRepairCard.PreTemp6,
                LayerTemp6 = weldRepairCard.LayerTemp6,
                Current6 = weldRepairCard.Current6,
                Voltage6 = weldRepairCard.Voltage6,
                Speed6 = weldRepairCard.Speed6,
                AfterTemp6 = weldRepairCard.AfterTemp6,
                CompileMan = weldRepairCard.CompileMan,
                CompileDate = weldRepairCard.CompileDate,
                ExamineMan = weldRepairCard.ExamineMan,
                ExamineDate = weldRepairCard.ExamineDate,
                Flag = weldRepairCard.Flag
            };
            // Only queues the row. Nothing reaches the database until the SubmitChanges on the
            // next line, which sends the INSERT and throws to the caller if the database rejects
            // the row, for example on a key that already exists.
            db.HJGL_WeldingProcedure_WeldRepairCard.InsertOnSubmit(newWeldRepairCard);
            // Commits at once, so each call to this method is its own database round trip and its
            // own unit of work.
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊接修复记录卡
        /// </summary>
        /// <param name="weldRepairCard"></param>
        public static void UpdateWeldRepairCard(Model.HJGL_WeldingProcedure_WeldRepairCard weldRepairCard)
        {
            // Loading and saving must use the same context. The assignments below are
            // change-tracked on the entity fetched from db, and only SubmitChanges on that same db
            // turns them into an UPDATE.
            Model.SGGLDB db = Funs.DB;
            // The row to change is found by the argument's WeldRepairCardId. The argument serves
            // only as a source of values and is never attached.
            Model.HJGL_WeldingProcedure_WeldRepairCard newWeldRepairCard = db.HJGL_WeldingProcedure_WeldRepairCard.FirstOrDefault(e => e.WeldRepairCardId == weldRepairCard.WeldRepairCardId);
            // An id with no stored card turns the whole method into a no-op that raises no error.
            // A caller therefore cannot tell from this method whether anything was saved.
            if (newWeldRepairCard != null)
            {
                // Columns are overwritten one by one, null values included, so a partly filled
                // argument clears every field it leaves empty. WeldRepairCardId and Flag are not
                // in this list: the key stays fixed, and the stored Flag keeps its value whatever
                // the argument holds.
                newWeldRepairCard.ProjectId = weldRepairCard.ProjectId;
                newWeldRepairCard.WeldRepairCardCode = weldRepairCard.WeldRepairCardCode;
                newWeldRepairCard.JOT_ID = weldRepairCard.JOT_ID;
                newWeldRepairCard.CHT_RepairLocation = weldRepairCard.CHT_RepairLocation;
                newWeldRepairCard.RepairPart = weldRepairCard.RepairPart;
                newWeldRepairCard.RepairLength = weldRepairCard.RepairLength;
                newWeldRepairCard.WeldingProcedureCode = weldRepairCard.WeldingProcedureCode;
                newWeldRepairCard.RepairNum = weldRepairCard.RepairNum;
                // The consumable columns come in four numbered groups of five: Grade,
                // Specifications, BakingSpecifications, Time and Dosage. Each group is copied as
                // separate scalar columns, in the same order as in AddWeldRepairCard.
                newWeldRepairCard.Grade1 = weldRepairCard.Grade1;
                newWeldRepairCard.Specifications1 = weldRepairCard.Specifications1;
                newWeldRepairCard.BakingSpecifications1 = weldRepairCard.BakingSpecifications1;
                newWeldRepairCard.Time1 = weldRepairCard.Time1;
                newWeldRepairCard.Dosage1 = weldRepairCard.Dosage1;
                newWeldRepairCard.Grade2 = weldRepairCard.Grade2;
                newWeldRepairCard.Specifications2 = weldRepairCard.Specifications2;
                newWeldRepairCard.BakingSpecifications2 = weldRepairCard.BakingSpecifications2;
                newWeldRepairCard.Time2 = weldRepairCard.Time2;
                newWeldRepairCard.Dosage2 = weldRepairCard.Dosage2;
                newWeldRepairCard.Grade3 = weldRepairCard.Grade3;
                newWeldRepairCard.Specifications3 = weldRepairCard.Specifications3;
                newWeldRepairCard.BakingSpecifications3 = weldRepairCard.BakingSpecifications3;
                newWeldRepairCard.Time3 = weldRepairCard.Time3;
                newWeldRepairCard.Dosage3 = weldRepairCard.Dosage3;
                newWeldRepairCard.Grade4 = weldRepairCard.Grade4;
                newWeldRepairCard.Specifications4 = weldRepairCard.Specifications4;
                newWeldRepairCard.BakingSpecifications4 = weldRepairCard.BakingSpecifications4;
                newWeldRepairCard.Time4 = weldRepairCard.Time4;
                newWeldRepairCard.Dosage4 = weldRepairCard.Dosage4;
                // RepairStep1 to RepairStep5 are five independent text columns. Nothing here
                // checks that they are filled in order.
                newWeldRepairCard.RepairStep1 = weldRepairCard.RepairStep1;
                newWeldRepairCard.RepairStep2 = weldRepairCard.RepairStep2;
                newWeldRepairCard.RepairStep3 = weldRepairCard.RepairStep3;
                newWeldRepairCard.RepairStep4 = weldRepairCard.RepairStep4;
                newWeldRepairCard.RepairStep5 = weldRepairCard.RepairStep5;
                // The welding parameters come in six numbered sets of eleven columns each, running
                // from Layer through AfterTemp. Set 6 is the last one that either this method or
                // AddWeldRepairCard copies.
                newWeldRepairCard.Layer1 = weldRepairCard.Layer1;
                newWeldRepairCard.WeldMethod1 = weldRepairCard.WeldMethod1;
                newWeldRepairCard.PowerPolarity1 = weldRepairCard.PowerPolarity1;
                newWeldRepairCard.WeldGrade1 = weldRepairCard.WeldGrade1;
                newWeldRepairCard.Dia1 = weldRepairCard.Dia1;
                newWeldRepairCard.PreTemp1 = weldRepairCard.PreTemp1;
                newWeldRepairCard.LayerTemp1 = weldRepairCard.LayerTemp1;
                newWeldRepairCard.Current1 = weldRepairCard.Current1;
                newWeldRepairCard.Voltage1 = weldRepairCard.Voltage1;
                newWeldRepairCard.Speed1 = weldRepairCard.Speed1;
                newWeldRepairCard.AfterTemp1 = weldRepairCard.AfterTemp1;
                newWeldRepairCard.Layer2 = weldRepairCard.Layer2;
                newWeldRepairCard.WeldMethod2 = weldRepairCard.WeldMethod2;
                newWeldRepairCard.PowerPolarity2 = weldRepairCard.PowerPolarity2;
                newWeldRepairCard.WeldGrade2 = weldRepairCard.WeldGrade2;
                newWeldRepairCard.Dia2 = weldRepairCard.Dia2;
                newWeldRepairCard.PreTemp2 = weldRepairCard.PreTemp2;
                newWeldRepairCard.LayerTemp2 = weldRepairCard.LayerTemp2;
                newWeldRepairCard.Current2 = weldRepairCard.Current2;
                newWeldRepairCard.Voltage2 = weldRepairCard.Voltage2;
                newWeldRepairCard.Speed2 = weldRepairCard.Speed2;
                newWeldRepairCard.AfterTemp2 = weldRepairCard.AfterTemp2;
                newWeldRepairCard.Layer3 = weldRepairCard.Layer3;
                newWeldRepairCard.WeldMethod3 = weldRepairCard.WeldMethod3;
                newWeldRepairCard.PowerPolarity3 = weldRepairCard.PowerPolarity3;
                newWeldRepairCard.WeldGrade3 = weldRepairCard.WeldGrade3;
                newWeldRepairCard.Dia3 = weldRepairCard.Dia3;
                newWeldRepairCard.PreTemp3 = weldRepairCard.PreTemp3;
                newWeldRepairCard.LayerTemp3 = weldRepairCard.LayerTemp3;
                newWeldRepairCard.Current3 = weldRepairCard.Current3;
                newWeldRepairCard.Voltage3 = weldRepairCard.Voltage3;
                newWeldRepairCard.Speed3 = weldRepairCard.Speed3;
                newWeldRepairCard.AfterTemp3 = weldRepairCard.AfterTemp3;
                newWeldRepairCard.Layer4 = weldRepairCard.Layer4;
                newWeldRepairCard.WeldMethod4 = weldRepairCard.WeldMethod4;
                newWeldRepairCard.PowerPolarity4 = weldRepairCard.PowerPolarity4;
                newWeldRepairCard.WeldGrade4 = weldRepairCard.WeldGrade4;
                newWeldRepairCard.Dia4 = weldRepairCard.Dia4;
                newWeldRepairCard.PreTemp4 = weldRepairCard.PreTemp4;
                newWeldRepairCard.LayerTemp4 = weldRepairCard.LayerTemp4;
                newWeldRepairCard.Current4 = weldRepairCard.Current4;
                newWeldRepairCard.Voltage4 = weldRepairCard.Voltage4;
                newWeldRepairCard.Speed4 = weldRepairCard.Speed4;
                newWeldRepairCard.AfterTemp4 = weldRepairCard.AfterTemp4;
                newWeldRepairCard.Layer5 = weldRepairCard.Layer5;
                newWeldRepairCard.WeldMethod5 = weldRepairCard.WeldMethod5;
                newWeldRepairCard.PowerPolarity5 = weldRepairCard.PowerPolarity5;
                newWeldRepairCard.WeldGrade5 = weldRepairCard.WeldGrade5;
                newWeldRepairCard.Dia5 = weldRepairCard.Dia5;
                newWeldRepairCard.PreTemp5 = weldRepairCard.PreTemp5;
                newWeldRepairCard.LayerTemp5 = weldRepairCard.LayerTemp5;
                newWeldRepairCard.Current5 = weldRepairCard.Current5;
                newWeldRepairCard.Voltage5 = weldRepairCard.Voltage5;
                newWeldRepairCard.Speed5 = weldRepairCard.Speed5;
                newWeldRepairCard.AfterTemp5 = weldRepairCard.AfterTemp5;
                newWeldRepairCard.Layer6 = weldRepairCard.Layer6;
                newWeldRepairCard.WeldMethod6 = weldRepairCard.WeldMethod6;
                newWeldRepairCard.PowerPolarity6 = weldRepairCard.PowerPolarity6;
                newWeldRepairCard.WeldGrade6 = weldRepairCard.WeldGrade6;
                newWeldRepairCard.Dia6 = weldRepairCard.Dia6;
                newWeldRepairCard.PreTemp6 = weldRepairCard.PreTemp6;
                newWeldRepairCard.LayerTemp6 = weldRepairCard.LayerTemp6;
                newWeldRepairCard.Current6 = weldRepairCard.Current6;
                newWeldRepairCard.Voltage6 = weldRepairCard.Voltage6;
                newWeldRepairCard.Speed6 = weldRepairCard.Speed6;
                newWeldRepairCard.AfterTemp6 = weldRepairCard.AfterTemp6;
                newWeldRepairCard.CompileMan = weldRepairCard.CompileMan;
                newWeldRepairCard.CompileDate = weldRepairCard.CompileDate;
                newWeldRepairCard.ExamineMan = weldRepairCard.ExamineMan;
                newWeldRepairCard.ExamineDate = weldRepairCard.ExamineDate;
                // Reached only when the row was found. LINQ to SQL writes only the members whose
                // values differ from what was loaded, so if nothing changed the update sends no
                // column changes.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据Id删除焊接修复记录卡
        /// </summary>
        /// <param name="weldRepairCardId"></param>
        public static void DeleteWeldRepairCardById(string weldRepairCardId)
        {
            // Uses one context for both the fetch and the delete, because DeleteOnSubmit only
            // accepts an entity tracked by the context it is called on.
            Model.SGGLDB db = Funs.DB;
            // The row is fetched first because the delete works on a tracked entity, not on a bare
            // key.
            Model.HJGL_WeldingProcedure_WeldRepairCard newWeldRepairCard = db.HJGL_WeldingProcedure_WeldRepairCard.FirstOrDefault(e => e.WeldRepairCardId == weldRepairCardId);
            // A missing id is skipped silently, so deleting the same card twice raises no error.
            if (newWeldRepairCard != null)
            {
                db.HJGL_WeldingProcedure_WeldRepairCard.DeleteOnSubmit(newWeldRepairCard);
                // Sends the DELETE. Any error the database raises on it, such as a constraint
                // violation, surfaces here to the caller.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Looks a card up by its JOT_ID column instead of its key. Null means no card carries that
        /// value.
        /// </summary>
        public static Model.HJGL_WeldingProcedure_WeldRepairCard GetWeldingRepairCardByJotId(string jotId)
        {
            // There is no ordering, so when several cards share one JOT_ID the database decides
            // which one comes back. Callers that need a particular card should look it up by
            // WeldRepairCardId.
            return Funs.DB.HJGL_WeldingProcedure_WeldRepairCard.FirstOrDefault(x=>x.JOT_ID==jotId);
        }
    }
}
