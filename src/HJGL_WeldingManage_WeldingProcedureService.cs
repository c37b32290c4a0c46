/*
 * Stores welding procedure records through the LINQ to SQL context from Funs.DB, each record
 * carrying many columns that are copied one by one on every write. Add takes every listed column
 * from the caller, including the caller-supplied WeldingProcedureId. Update copies the same
 * columns, except the key, onto the tracked row found by that id, and skips silently when no row
 * matches. Delete removes the attachment entries filed under the record's id and
 * HJGL_WeldingProcedureMenuId, then removes the row. IsWeldingProcedureCode checks whether a code
 * is already taken by some other record, across the whole table.
 */
using System.Linq;
using Model;


namespace BLL
{
    /// <summary>
    /// 施工记录接口
    /// </summary>
    public static class HJGL_WeldingManage_WeldingProcedureService
    {
        /// <summary>
        /// 根据施工记录ID获得施工记录信息
        /// </summary>
        /// <param name="weldingProcedureId">施工记录ID</param>
        /// <returns>施工记录信息模型</returns>
        public static Model.HJGL_WeldingProcedure_WeldingProcedure GetWeldingProcedureById(string weldingProcedureId)
        {
            // Null when no procedure has this id.
            return Funs.DB.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(e => e.WeldingProcedureId == weldingProcedureId);
        }

        /// <summary>
        /// 增加施工记录信息
        /// </summary>
        /// <param name="weldingProcedure">施工记录信息</param>
        public static void AddWeldingProcedure(Model.HJGL_WeldingProcedure_WeldingProcedure weldingProcedure)
        {
            // Held in a local so the queued insert and SubmitChanges use one context instance.
            Model.SGGLDB db = Funs.DB;
            // A new entity is filled field by field, so the caller's object never becomes attached
            // to this context.
            Model.HJGL_WeldingProcedure_WeldingProcedure newWeldingProcedure = new Model.HJGL_WeldingProcedure_WeldingProcedure();
            // The key is taken as given; nothing here generates or checks it, so the caller must
            // set a unique value.
            newWeldingProcedure.WeldingProcedureId = weldingProcedure.WeldingProcedureId;
            newWeldingProcedure.WeldingProcedureCode = weldingProcedure.WeldingProcedureCode;
            newWeldingProcedure.CompileDate = weldingProcedure.CompileDate;
            newWeldingProcedure.STE_ID1 = weldingProcedure.STE_ID1;
            newWeldingProcedure.STE_ID2 = weldingProcedure.STE_ID2;
            newWeldingProcedure.Specifications = weldingProcedure.Specifications;
            newWeldingProcedure.WeldingModel = weldingProcedure.WeldingModel;
            newWeldingProcedure.WeldingGrade = weldingProcedure.WeldingGrade;
            newWeldingProcedure.WeldingSpecifications = weldingProcedure.WeldingSpecifications;
            newWeldingProcedure.WeldingPosition = weldingProcedure.WeldingPosition;
            newWeldingProcedure.WeldingMethodId = weldingProcedure.WeldingMethodId;
            newWeldingProcedure.MinImpactDia = weldingProcedure.MinImpactDia;
            newWeldingProcedure.MaxImpactDia = weldingProcedure.MaxImpactDia;
            newWeldingProcedure.MinImpactThickness = weldingProcedure.MinImpactThickness;
            newWeldingProcedure.MaxImpactThickness = weldingProcedure.MaxImpactThickness;
            newWeldingProcedure.NoMinImpactThickness = weldingProcedure.NoMinImpactThickness;
            newWeldingProcedure.NoMaxImpactThickness = weldingProcedure.NoMaxImpactThickness;
            newWeldingProcedure.IsHotTreatment = weldingProcedure.IsHotTreatment;            
            newWeldingProcedure.StandardId = weldingProcedure.StandardId;
            newWeldingProcedure.Remark = weldingProcedure.Remark;
            newWeldingProcedure.JointType = weldingProcedure.JointType;
            newWeldingProcedure.Motorization = weldingProcedure.Motorization;
            newWeldingProcedure.ProtectiveGas = weldingProcedure.ProtectiveGas;
            newWeldingProcedure.Stretching = weldingProcedure.Stretching;
            newWeldingProcedure.Bend = weldingProcedure.Bend;
            newWeldingProcedure.ToAttack = weldingProcedure.ToAttack;
            newWeldingProcedure.Others = weldingProcedure.Others;
            // The row is written only at SubmitChanges, which throws if the database rejects it.
            db.HJGL_WeldingProcedure_WeldingProcedure.InsertOnSubmit(newWeldingProcedure);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改施工记录信息
        /// </summary>
        /// <param name="weldingProcedure">施工记录信息</param>
        public static void UpdateWeldingProcedure(Model.HJGL_WeldingProcedure_WeldingProcedure weldingProcedure)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through db so that db's change tracking picks up the assignments
            // below.
            Model.HJGL_WeldingProcedure_WeldingProcedure newWeldingProcedure = db.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(e => e.WeldingProcedureId == weldingProcedure.WeldingProcedureId);
            // An id with no row makes this a no-op, with no insert and no error.
            if (newWeldingProcedure != null)
            {
                // Every non-key column is overwritten, so a caller passing a partly filled object
                // replaces stored values with its unset ones.
                newWeldingProcedure.WeldingProcedureCode = weldingProcedure.WeldingProcedureCode;
                newWeldingProcedure.CompileDate = weldingProcedure.CompileDate;
                newWeldingProcedure.STE_ID1 = weldingProcedure.STE_ID1;
                newWeldingProcedure.STE_ID2 = weldingProcedure.STE_ID2;
                newWeldingProcedure.Specifications = weldingProcedure.Specifications;
                newWeldingProcedure.WeldingModel = weldingProcedure.WeldingModel;
                newWeldingProcedure.WeldingGrade = weldingProcedure.WeldingGrade;
                newWeldingProcedure.WeldingSpecifications = weldingProcedure.WeldingSpecifications;
                newWeldingProcedure.WeldingPosition = weldingProcedure.WeldingPosition;
                newWeldingProcedure.WeldingMethodId = weldingProcedure.WeldingMethodId;
                newWeldingProcedure.MinImpactDia = weldingProcedure.MinImpactDia;
                newWeldingProcedure.MaxImpactDia = weldingProcedure.MaxImpactDia;
                newWeldingProcedure.MinImpactThickness = weldingProcedure.MinImpactThickness;
                newWeldingProcedure.MaxImpactThickness = weldingProcedure.MaxImpactThickness;
                newWeldingProcedure.NoMinImpactThickness = weldingProcedure.NoMinImpactThickness;
                newWeldingProcedure.NoMaxImpactThickness = weldingProcedure.NoMaxImpactThickness;
                newWeldingProcedure.IsHotTreatment = weldingProcedure.IsHotTreatment;                
                newWeldingProcedure.StandardId = weldingProcedure.StandardId;
                newWeldingProcedure.Remark = weldingProcedure.Remark;
                newWeldingProcedure.JointType = weldingProcedure.JointType;
                newWeldingProcedure.Motorization = weldingProcedure.Motorization;
                newWeldingProcedure.ProtectiveGas = weldingProcedure.ProtectiveGas;
                newWeldingProcedure.Stretching = weldingProcedure.Stretching;
                newWeldingProcedure.Bend = weldingProcedure.Bend;
                newWeldingProcedure.ToAttack = weldingProcedure.ToAttack;
                newWeldingProcedure.Others = weldingProcedure.Others;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据施工记录主键删除施工记录信息
        /// </summary>
        /// <param name="weldingProcedureId">施工记录主键</param>
        public static void DeleteWeldingProcedureById(string weldingProcedureId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_WeldingProcedure_WeldingProcedure weldingProcedure= db.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(e => e.WeldingProcedureId == weldingProcedureId);
            if (weldingProcedure != null)
            {
                // No AttachUrl file is handled here; only attachment entries under this record id
                // and the welding procedure menu id are removed, and that happens before the row
                // delete is queued.
                AttachFileService.DeleteAttachFile(Funs.RootPath, weldingProcedureId, Const.HJGL_WeldingProcedureMenuId);
                db.HJGL_WeldingProcedure_WeldingProcedure.DeleteOnSubmit(weldingProcedure);
                db.SubmitChanges();
            }

        }
       
        /// <summary>
        /// 判断施工记录编号是否存在
        /// </summary>
        /// <param name="weldingProcedureId">施工记录主键</param>
        /// <param name="code">施工记录编号</param>
        public static bool IsWeldingProcedureCode(string weldingProcedureId,string code)
        {
            // For an existing record, pass its id so that only other rows with the same code
            // count. For a new record, pass null; the second branch then counts any stored row,
            // because in SQL a comparison against a null parameter matches no row. Example: if
            // record R1 holds "W-01", (R1, "W-01") gives false, while (null, "W-01") and (R2,
            // "W-01") give true.
            var q = Funs.DB.HJGL_WeldingProcedure_WeldingProcedure.FirstOrDefault(x => (x.WeldingProcedureId != weldingProcedureId || (weldingProcedureId == null && x.WeldingProcedureId != null)) && x.WeldingProcedureCode == code);
            if (q != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
