/*
 * Stores, reads, changes and removes welding process card rows through a LINQ to SQL data context
 * obtained from Funs.DB. Lookup by id returns the first matching row or null. The update and the
 * delete both start from that same lookup and do nothing at all when no row matches. Adding and
 * updating copy the same long list of columns from an entity the caller builds: general data, base
 * and filler material, groove, heat treatment, gas and current settings, six numbered layer
 * groups, and the compile, examine and approval fields. Every write ends with its own
 * SubmitChanges, so each call is a separate save.
 */
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊接作业指导书服务类
    /// </summary>
    public static class HJGL_WeldingProcessCardService
    {
        /// <summary>
        /// 根据Id获得焊接作业指导书实体
        /// </summary>
        /// <param name="weldingProcessCardId">焊接作业指导书Id</param>
        /// <returns>焊接作业指导书实体</returns>
        public static Model.HJGL_WeldingProcedure_WeldingProcessCard GetWeldingProcessCardById(string weldingProcessCardId)
        {
            // Runs a query filtered on the id and takes the first row, returning null rather than
            // throwing when none matches, so callers must check for null before using the result.
            // A change to the returned entity is saved by this class only if it is passed back to
            // UpdateWeldingProcessCard, which looks the row up again by its id.
            return Funs.DB.HJGL_WeldingProcedure_WeldingProcessCard.FirstOrDefault(e => e.WeldingProcessCardId == weldingProcessCardId);
        }

        /// <summary>
        /// 添加焊接作业指导书
        /// </summary>
        /// <param name="weldingProcessCard">焊接作业指导书实体</param>
        public static void AddWeldingProcessCard(Model.HJGL_WeldingProcedure_WeldingProcessCard weldingProcessCard)
        {
            // Reading Funs.DB once into db keeps InsertOnSubmit and SubmitChanges on the same
            // context object. The insert is only queued on that object, so submitting through any
            // other context would leave it unsaved.
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is built and filled rather than inserting the argument. The caller's
            // object is therefore never attached to the context and can be reused or discarded
            // afterwards. In exchange, any column not copied below keeps its default value on the
            // new row.
            Model.HJGL_WeldingProcedure_WeldingProcessCard newWeldingProcessCard = new Model.HJGL_WeldingProcedure_WeldingProcessCard();
            // The id is taken from the caller as it is. Nothing here generates one, so it must be
            // set before the call. A null argument fails here with a NullReferenceException before
            // anything is queued.
            newWeldingProcessCard.WeldingProcessCardId = weldingProcessCard.WeldingProcessCardId;
            newWeldingProcessCard.ProjectId = weldingProcessCard.ProjectId;
            newWeldingProcessCard.JointImageId = weldingProcessCard.JointImageId;
            newWeldingProcessCard.Major = weldingProcessCard.Major;
            newWeldingProcessCard.WeldingProcessCardCode = weldingProcessCard.WeldingProcessCardCode;
            newWeldingProcessCard.WeldingProcedureCode = weldingProcessCard.WeldingProcedureCode;
            newWeldingProcessCard.WME_ID = weldingProcessCard.WME_ID;
            newWeldingProcessCard.WeldingPosition = weldingProcessCard.WeldingPosition;
            newWeldingProcessCard.BaseGrade = weldingProcessCard.BaseGrade;
            newWeldingProcessCard.BaseSpecifications = weldingProcessCard.BaseSpecifications;
            newWeldingProcessCard.BaseWeldThickness = weldingProcessCard.BaseWeldThickness;
            newWeldingProcessCard.MaterialGrade1 = weldingProcessCard.MaterialGrade1;
            newWeldingProcessCard.MaterialSpecifications1 = weldingProcessCard.MaterialSpecifications1;
            newWeldingProcessCard.MaterialBakingSpecifications1 = weldingProcessCard.MaterialBakingSpecifications1;
            newWeldingProcessCard.MaterialGrade2 = weldingProcessCard.MaterialGrade2;
            newWeldingProcessCard.MaterialSpecifications2 = weldingProcessCard.MaterialSpecifications2;
            newWeldingProcessCard.MaterialBakingSpecifications2 = weldingProcessCard.MaterialBakingSpecifications2;
            newWeldingProcessCard.JointForm = weldingProcessCard.JointForm;
            newWeldingProcessCard.GrooveAngle = weldingProcessCard.GrooveAngle;
            newWeldingProcessCard.GrooveProcessing = weldingProcessCard.GrooveProcessing;
            newWeldingProcessCard.BluntEdge = weldingProcessCard.BluntEdge;
            newWeldingProcessCard.GroupPairGap = weldingProcessCard.GroupPairGap;
            newWeldingProcessCard.SurfaceCleaning = weldingProcessCard.SurfaceCleaning;
            newWeldingProcessCard.HeatingTemperature = weldingProcessCard.HeatingTemperature;
            newWeldingProcessCard.HeatingRate = weldingProcessCard.HeatingRate;
            newWeldingProcessCard.HoldTime = weldingProcessCard.HoldTime;
            newWeldingProcessCard.CoolRate = weldingProcessCard.CoolRate;
            newWeldingProcessCard.PreheatTemperature = weldingProcessCard.PreheatTemperature;
            newWeldingProcessCard.InterlayerTemperature = weldingProcessCard.InterlayerTemperature;
            newWeldingProcessCard.CurrentType = weldingProcessCard.CurrentType;
            newWeldingProcessCard.Polarity1 = weldingProcessCard.Polarity1;
            newWeldingProcessCard.Polarity2 = weldingProcessCard.Polarity2;
            newWeldingProcessCard.TungstenType = weldingProcessCard.TungstenType;
            newWeldingProcessCard.TungstenSpecifications = weldingProcessCard.TungstenSpecifications;
            newWeldingProcessCard.GasPositiveType = weldingProcessCard.GasPositiveType;
            newWeldingProcessCard.GasPositiveFlow = weldingProcessCard.GasPositiveFlow;
            newWeldingProcessCard.GasBackType = weldingProcessCard.GasBackType;
            newWeldingProcessCard.GasBackFlow = weldingProcessCard.GasBackFlow;
            // Each numbered layer group, 1 to 6, carries the same eight values: layer, method,
            // grade, specifications, current, voltage, speed and remark. Groups 4 to 6 are copied
            // further down, after the approval fields, but they end up in the same row.
            newWeldingProcessCard.Layer1 = weldingProcessCard.Layer1;
            newWeldingProcessCard.WeldMethod1 = weldingProcessCard.WeldMethod1;
            newWeldingProcessCard.WeldGrade1 = weldingProcessCard.WeldGrade1;
            newWeldingProcessCard.WeldSpecifications1 = weldingProcessCard.WeldSpecifications1;
            newWeldingProcessCard.WeldCurrent1 = weldingProcessCard.WeldCurrent1;
            newWeldingProcessCard.WeldVoltage1 = weldingProcessCard.WeldVoltage1;
            newWeldingProcessCard.WeldSpeed1 = weldingProcessCard.WeldSpeed1;
            newWeldingProcessCard.Remark1 = weldingProcessCard.Remark1;
            newWeldingProcessCard.Layer2 = weldingProcessCard.Layer2;
            newWeldingProcessCard.WeldMethod2 = weldingProcessCard.WeldMethod2;
            newWeldingProcessCard.WeldGrade2 = weldingProcessCard.WeldGrade2;
            newWeldingProcessCard.WeldSpecifications2 = weldingProcessCard.WeldSpecifications2;
            newWeldingProcessCard.WeldCurrent2 = weldingProcessCard.WeldCurrent2;
            newWeldingProcessCard.WeldVoltage2 = weldingProcessCard.WeldVoltage2;
            newWeldingProcessCard.WeldSpeed2 = weldingProcessCard.WeldSpeed2;
            newWeldingProcessCard.Remark2 = weldingProcessCard.Remark2;
            newWeldingProcessCard.Layer3 = weldingProcessCard.Layer3;
            newWeldingProcessCard.WeldMethod3 = weldingProcessCard.WeldMethod3;
            newWeldingProcessCard.WeldGrade3 = weldingProcessCard.WeldGrade3;
            newWeldingProcessCard.WeldSpecifications3 = weldingProcessCard.WeldSpecifications3;
            newWeldingProcessCard.WeldCurrent3 = weldingProcessCard.WeldCurrent3;
            newWeldingProcessCard.WeldVoltage3 = weldingProcessCard.WeldVoltage3;
            newWeldingProcessCard.WeldSpeed3 = weldingProcessCard.WeldSpeed3;
            newWeldingProcessCard.Remark3 = weldingProcessCard.Remark3;
            // The compile, examine and approval people and dates, and State, are copied exactly as
            // supplied. No date is stamped and no state is defaulted here, so the caller must set
            // them.
            newWeldingProcessCard.CompileMan = weldingProcessCard.CompileMan;
            newWeldingProcessCard.CompileDate = weldingProcessCard.CompileDate;
            newWeldingProcessCard.ExamineMan = weldingProcessCard.ExamineMan;
            newWeldingProcessCard.ExamineDate = weldingProcessCard.ExamineDate;
            newWeldingProcessCard.ApprovalMan = weldingProcessCard.ApprovalMan;
            newWeldingProcessCard.ApprovalDate = weldingProcessCard.ApprovalDate;
            newWeldingProcessCard.State = weldingProcessCard.State;
            newWeldingProcessCard.Layer4 = weldingProcessCard.Layer4;
            newWeldingProcessCard.WeldMethod4 = weldingProcessCard.WeldMethod4;
            newWeldingProcessCard.WeldGrade4 = weldingProcessCard.WeldGrade4;
            newWeldingProcessCard.WeldSpecifications4 = weldingProcessCard.WeldSpecifications4;
            newWeldingProcessCard.WeldCurrent4 = weldingProcessCard.WeldCurrent4;
            newWeldingProcessCard.WeldVoltage4 = weldingProcessCard.WeldVoltage4;
            newWeldingProcessCard.WeldSpeed4 = weldingProcessCard.WeldSpeed4;
            newWeldingProcessCard.Remark4 = weldingProcessCard.Remark4;
            newWeldingProcessCard.Layer5 = weldingProcessCard.Layer5;
            newWeldingProcessCard.WeldMethod5 = weldingProcessCard.WeldMethod5;
            newWeldingProcessCard.WeldGrade5 = weldingProcessCard.WeldGrade5;
            newWeldingProcessCard.WeldSpecifications5 = weldingProcessCard.WeldSpecifications5;
            newWeldingProcessCard.WeldCurrent5 = weldingProcessCard.WeldCurrent5;
            newWeldingProcessCard.WeldVoltage5 = weldingProcessCard.WeldVoltage5;
            newWeldingProcessCard.WeldSpeed5 = weldingProcessCard.WeldSpeed5;
            newWeldingProcessCard.Remark5 = weldingProcessCard.Remark5;
            newWeldingProcessCard.Layer6 = weldingProcessCard.Layer6;
            newWeldingProcessCard.WeldMethod6 = weldingProcessCard.WeldMethod6;
            newWeldingProcessCard.WeldGrade6 = weldingProcessCard.WeldGrade6;
            newWeldingProcessCard.WeldSpecifications6 = weldingProcessCard.WeldSpecifications6;
            newWeldingProcessCard.WeldCurrent6 = weldingProcessCard.WeldCurrent6;
            newWeldingProcessCard.WeldVoltage6 = weldingProcessCard.WeldVoltage6;
            newWeldingProcessCard.WeldSpeed6 = weldingProcessCard.WeldSpeed6;
            newWeldingProcessCard.Remark6 = weldingProcessCard.Remark6;
            newWeldingProcessCard.WeldingProcedureCode = weldingProcessCard.WeldingProcedureCode;
            // InsertOnSubmit only queues the new entity on the context. No SQL runs until
            // SubmitChanges.
            db.HJGL_WeldingProcedure_WeldingProcessCard.InsertOnSubmit(newWeldingProcessCard);
            // SubmitChanges writes the insert together with any other changes pending on the same
            // context. An exception from the database, such as a constraint violation or a value
            // too long for its column, reaches the caller because nothing here catches it.
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊接作业指导书
        /// </summary>
        /// <param name="weldingProcessCard">焊接作业指导书实体</param>
        public static void UpdateWeldingProcessCard(Model.HJGL_WeldingProcedure_WeldingProcessCard weldingProcessCard)
        {
            // The lookup and the later SubmitChanges go through the single db reference, so the
            // loaded entity is tracked by the context that saves it. The assignments below become
            // an UPDATE statement only through that change tracking.
            Model.SGGLDB db = Funs.DB;
            // The row to change is found by the argument's WeldingProcessCardId. The argument
            // itself only supplies values and is never attached to the context.
            Model.HJGL_WeldingProcedure_WeldingProcessCard newWeldingProcessCard = db.HJGL_WeldingProcedure_WeldingProcessCard.FirstOrDefault(e => e.WeldingProcessCardId == weldingProcessCard.WeldingProcessCardId);
            // An id with no stored row makes the whole method do nothing: nothing is written and
            // no error is raised. A caller therefore cannot tell from this method alone whether
            // anything was saved.
            if (newWeldingProcessCard != null)
            {
            // Every column except the id is overwritten, including with null. For example, if the
            // argument has layer groups 1 to 3 filled and 4 to 6 left null, the stored row ends up
            // with groups 4 to 6 cleared. To change only a few fields, start from the entity
            // returned by GetWeldingProcessCardById and change only what is needed.
            newWeldingProcessCard.ProjectId = weldingProcessCard.ProjectId;
            newWeldingProcessCard.JointImageId = weldingProcessCard.JointImageId;
            newWeldingProcessCard.Major = weldingProcessCard.Major;
            newWeldingProcessCard.WeldingProcedureCode = weldingProcessCard.WeldingProcedureCode;
            newWeldingProcessCard.WeldingProcessCardCode = weldingProcessCard.WeldingProcessCardCode;
            newWeldingProcessCard.WME_ID = weldingProcessCard.WME_ID;
            newWeldingProcessCard.WeldingPosition = weldingProcessCard.WeldingPosition;
            newWeldingProcessCard.BaseGrade = weldingProcessCard.BaseGrade;
            newWeldingProcessCard.BaseSpecifications = weldingProcessCard.BaseSpecifications;
            newWeldingProcessCard.BaseWeldThickness = weldingProcessCard.BaseWeldThickness;
            newWeldingProcessCard.MaterialGrade1 = weldingProcessCard.MaterialGrade1;
            newWeldingProcessCard.MaterialSpecifications1 = weldingProcessCard.MaterialSpecifications1;
            newWeldingProcessCard.MaterialBakingSpecifications1 = weldingProcessCard.MaterialBakingSpecifications1;
            newWeldingProcessCard.MaterialGrade2 = weldingProcessCard.MaterialGrade2;
            newWeldingProcessCard.MaterialSpecifications2 = weldingProcessCard.MaterialSpecifications2;
            newWeldingProcessCard.MaterialBakingSpecifications2 = weldingProcessCard.MaterialBakingSpecifications2;
            newWeldingProcessCard.JointForm = weldingProcessCard.JointForm;
            newWeldingProcessCard.GrooveAngle = weldingProcessCard.GrooveAngle;
            newWeldingProcessCard.GrooveProcessing = weldingProcessCard.GrooveProcessing;
            newWeldingProcessCard.BluntEdge = weldingProcessCard.BluntEdge;
            newWeldingProcessCard.GroupPairGap = weldingProcessCard.GroupPairGap;
            newWeldingProcessCard.SurfaceCleaning = weldingProcessCard.SurfaceCleaning;
            newWeldingProcessCard.HeatingTemperature = weldingProcessCard.HeatingTemperature;
            newWeldingProcessCard.HeatingRate = weldingProcessCard.HeatingRate;
            newWeldingProcessCard.HoldTime = weldingProcessCard.HoldTime;
            newWeldingProcessCard.CoolRate = weldingProcessCard.CoolRate;
            newWeldingProcessCard.PreheatTemperature = weldingProcessCard.PreheatTemperature;
            newWeldingProcessCard.InterlayerTemperature = weldingProcessCard.InterlayerTemperature;
            newWeldingProcessCard.CurrentType = weldingProcessCard.CurrentType;
            newWeldingProcessCard.Polarity1 = weldingProcessCard.Polarity1;
            newWeldingProcessCard.Polarity2 = weldingProcessCard.Polarity2;
            newWeldingProcessCard.TungstenType = weldingProcessCard.TungstenType;
            newWeldingProcessCard.TungstenSpecifications = weldingProcessCard.TungstenSpecifications;
            newWeldingProcessCard.GasPositiveType = weldingProcessCard.GasPositiveType;
            newWeldingProcessCard.GasPositiveFlow = weldingProcessCard.GasPositiveFlow;
            newWeldingProcessCard.GasBackType = weldingProcessCard.GasBackType;
            newWeldingProcessCard.GasBackFlow = weldingProcessCard.GasBackFlow;
            newWeldingProcessCard.Layer1 = weldingProcessCard.Layer1;
            newWeldingProcessCard.WeldMethod1 = weldingProcessCard.WeldMethod1;
            newWeldingProcessCard.WeldGrade1 = weldingProcessCard.WeldGrade1;
            newWeldingProcessCard.WeldSpecifications1 = weldingProcessCard.WeldSpecifications1;
            newWeldingProcessCard.WeldCurrent1 = weldingProcessCard.WeldCurrent1;
            newWeldingProcessCard.WeldVoltage1 = weldingProcessCard.WeldVoltage1;
            newWeldingProcessCard.WeldSpeed1 = weldingProcessCard.WeldSpeed1;
            newWeldingProcessCard.Remark1 = weldingProcessCard.Remark1;
            newWeldingProcessCard.Layer2 = weldingProcessCard.Layer2;
            newWeldingProcessCard.WeldMethod2 = weldingProcessCard.WeldMethod2;
            newWeldingProcessCard.WeldGrade2 = weldingProcessCard.WeldGrade2;
            newWeldingProcessCard.WeldSpecifications2 = weldingProcessCard.WeldSpecifications2;
            newWeldingProcessCard.WeldCurrent2 = weldingProcessCard.WeldCurrent2;
            newWeldingProcessCard.WeldVoltage2 = weldingProcessCard.WeldVoltage2;
            newWeldingProcessCard.WeldSpeed2 = weldingProcessCard.WeldSpeed2;
            newWeldingProcessCard.Remark2 = weldingProcessCard.Remark2;
            newWeldingProcessCard.Layer3 = weldingProcessCard.Layer3;
            newWeldingProcessCard.WeldMethod3 = weldingProcessCard.WeldMethod3;
            newWeldingProcessCard.WeldGrade3 = weldingProcessCard.WeldGrade3;
            newWeldingProcessCard.WeldSpecifications3 = weldingProcessCard.WeldSpecifications3;
            newWeldingProcessCard.WeldCurrent3 = weldingProcessCard.WeldCurrent3;
            newWeldingProcessCard.WeldVoltage3 = weldingProcessCard.WeldVoltage3;
            newWeldingProcessCard.WeldSpeed3 = weldingProcessCard.WeldSpeed3;
            newWeldingProcessCard.Remark3 = weldingProcessCard.Remark3;
            // Approval data and State are also replaced from the argument. An update built from an
            // older copy of the card can therefore restore earlier sign-off values.
            newWeldingProcessCard.CompileMan = weldingProcessCard.CompileMan;
            newWeldingProcessCard.CompileDate = weldingProcessCard.CompileDate;
            newWeldingProcessCard.ExamineMan = weldingProcessCard.ExamineMan;
            newWeldingProcessCard.ExamineDate = weldingProcessCard.ExamineDate;
            newWeldingProcessCard.ApprovalMan = weldingProcessCard.ApprovalMan;
            newWeldingProcessCard.ApprovalDate = weldingProcessCard.ApprovalDate;
            newWeldingProcessCard.State = weldingProcessCard.State;
            newWeldingProcessCard.Layer4 = weldingProcessCard.Layer4;
            newWeldingProcessCard.WeldMethod4 = weldingProcessCard.WeldMethod4;
            newWeldingProcessCard.WeldGrade4 = weldingProcessCard.WeldGrade4;
            newWeldingProcessCard.WeldSpecifications4 = weldingProcessCard.WeldSpecifications4;
            newWeldingProcessCard.WeldCurrent4 = weldingProcessCard.WeldCurrent4;
            newWeldingProcessCard.WeldVoltage4 = weldingProcessCard.WeldVoltage4;
            newWeldingProcessCard.WeldSpeed4 = weldingProcessCard.WeldSpeed4;
            newWeldingProcessCard.Remark4 = weldingProcessCard.Remark4;
            newWeldingProcessCard.Layer5 = weldingProcessCard.Layer5;
            newWeldingProcessCard.WeldMethod5 = weldingProcessCard.WeldMethod5;
            newWeldingProcessCard.WeldGrade5 = weldingProcessCard.WeldGrade5;
            newWeldingProcessCard.WeldSpecifications5 = weldingProcessCard.WeldSpecifications5;
            newWeldingProcessCard.WeldCurrent5 = weldingProcessCard.WeldCurrent5;
            newWeldingProcessCard.WeldVoltage5 = weldingProcessCard.WeldVoltage5;
            newWeldingProcessCard.WeldSpeed5 = weldingProcessCard.WeldSpeed5;
            newWeldingProcessCard.Remark5 = weldingProcessCard.Remark5;
            newWeldingProcessCard.Layer6 = weldingProcessCard.Layer6;
            newWeldingProcessCard.WeldMethod6 = weldingProcessCard.WeldMethod6;
            newWeldingProcessCard.WeldGrade6 = weldingProcessCard.WeldGrade6;
            newWeldingProcessCard.WeldSpecifications6 = weldingProcessCard.WeldSpecifications6;
            newWeldingProcessCard.WeldCurrent6 = weldingProcessCard.WeldCurrent6;
            newWeldingProcessCard.WeldVoltage6 = weldingProcessCard.WeldVoltage6;
            newWeldingProcessCard.WeldSpeed6 = weldingProcessCard.WeldSpeed6;
            newWeldingProcessCard.Remark6 = weldingProcessCard.Remark6;
            newWeldingProcessCard.WeldingProcedureCode = weldingProcessCard.WeldingProcedureCode;
                // SubmitChanges runs only inside the null check. LINQ to SQL sends only the
                // columns whose values the context sees as changed. An exception from the database
                // is not caught here.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据Id删除焊接作业指导书
        /// </summary>
        /// <param name="weldingProcessCardId">焊接作业指导书Id</param>
        public static void DeleteWeldingProcessCardById(string weldingProcessCardId)
        {
            // As in the other writes, one context reference serves the lookup, the delete and the
            // save.
            Model.SGGLDB db = Funs.DB;
            // DeleteOnSubmit needs an entity tracked by this context, so the row is loaded first
            // instead of being deleted by id directly.
            Model.HJGL_WeldingProcedure_WeldingProcessCard weldingProcessCard = db.HJGL_WeldingProcedure_WeldingProcessCard.FirstOrDefault(e => e.WeldingProcessCardId == weldingProcessCardId);
            // An unknown or already removed id is ignored silently, so calling this twice with the
            // same id causes no error.
            if (weldingProcessCard != null)
            {
                // The deletion is queued on the context, and only this one row is removed. This
                // method does not look up or remove any related records.
                db.HJGL_WeldingProcedure_WeldingProcessCard.DeleteOnSubmit(weldingProcessCard);
                // The delete runs against the database only at this point, and any failure reaches
                // the caller as an exception.
                db.SubmitChanges();
            }
        }
    }
}
