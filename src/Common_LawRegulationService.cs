/*
 * Reads and writes rows of Common_LawRegulation through the Model.SGGLDB context from Funs.DB. The
 * key LawRegulationId comes from the caller. Insert copies the fields into a new tracked entity,
 * while update and delete find the row by key with First and require it to exist. Each write ends
 * with one SubmitChanges on the same context its change was queued on. The code check lets a save
 * refuse a LawRegulationCode already used within the same Type.
 */
using System;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 安全法律法规
    /// </summary>
    public class Common_LawRegulationService
    {
        /// <summary>
        /// 根据法律法规ID获取相关记录
        /// </summary>
        /// <param name="lawRegulationId">法律法规ID</param>
        /// <returns></returns>
        public static Model.Common_LawRegulation GetLawRegulationByLawRegulationId(string lawRegulationId)
        {
            // Returns null when the id matches no row.
            return Funs.DB.Common_LawRegulation.FirstOrDefault(x => x.LawRegulationId == lawRegulationId);
        }

        /// <summary>
        /// 判断法律法规编号是否存在
        /// </summary>
        /// <param name="lawRegulationId"></param>
        /// <param name="lawRegulationCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsExistLawRegulationCode(string lawRegulationId, int lawRegulationCode, string type)
        {
            bool isTrue = false;
            // Leaves out the record whose id is passed, so an edit that keeps its own code passes.
            // Example: if only row A has code 3 in type X, checking A with 3 gives false, and any
            // other id with 3 and X gives true. The same code under another Type is allowed.
            Model.Common_LawRegulation lawRegulation = Funs.DB.Common_LawRegulation.FirstOrDefault(x => x.LawRegulationCode == lawRegulationCode && x.LawRegulationId != lawRegulationId && x.Type == type);
            if (lawRegulation != null)
            {
                isTrue = true;
            }

            return isTrue;
        }

        #region 添加法律法规   
        /// <summary>
        /// 添加法律法规
        /// </summary>
        /// <param name="lawRegulation">法律法规实体</param>
        public static void AddLawRegulation(Model.Common_LawRegulation lawRegulation)
        {
            Model.SGGLDB db = Funs.DB;
            // Only this copy is attached to the context. The date fields and the other columns are
            // copied as given, with no check of their order or presence.
            Model.Common_LawRegulation newLawRegulation = new Model.Common_LawRegulation();
            newLawRegulation.LawRegulationId = lawRegulation.LawRegulationId;
            newLawRegulation.LawRegulationCode = lawRegulation.LawRegulationCode;
            newLawRegulation.LawRegulationName = lawRegulation.LawRegulationName;
            newLawRegulation.ApproveDate = lawRegulation.ApproveDate;
            newLawRegulation.AffectiveDate = lawRegulation.AffectiveDate;
            newLawRegulation.RevisionDate = lawRegulation.RevisionDate;
            newLawRegulation.ImplementationDate = lawRegulation.ImplementationDate;
            newLawRegulation.AttentionItem = lawRegulation.AttentionItem;
            newLawRegulation.AttachUrl = lawRegulation.AttachUrl;
            newLawRegulation.IsModel = lawRegulation.IsModel;
            newLawRegulation.LawRegulationGrade = lawRegulation.LawRegulationGrade;
            newLawRegulation.Type = lawRegulation.Type;
            db.Common_LawRegulation.InsertOnSubmit(newLawRegulation);
            db.SubmitChanges();
        }
        #endregion

        #region 修改法律法规
        /// <summary>
        /// 修改法律法规
        /// </summary>
        /// <param name="lawRegulation">法律法规实体</param>
        public static void UpdateLawRegulation(Model.Common_LawRegulation lawRegulation)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException if the id is unknown. Every other column is
            // then overwritten from the argument, nulls included.
            Model.Common_LawRegulation newData = db.Common_LawRegulation.First(e => e.LawRegulationId == lawRegulation.LawRegulationId);
            newData.LawRegulationCode = lawRegulation.LawRegulationCode;
            newData.LawRegulationName = lawRegulation.LawRegulationName;
            newData.ApproveDate = lawRegulation.ApproveDate;
            newData.AffectiveDate = lawRegulation.AffectiveDate;
            newData.RevisionDate = lawRegulation.RevisionDate;
            newData.ImplementationDate = lawRegulation.ImplementationDate;
            newData.AttentionItem = lawRegulation.AttentionItem;
            newData.AttachUrl = lawRegulation.AttachUrl;
            newData.IsModel = lawRegulation.IsModel;
            newData.LawRegulationGrade = lawRegulation.LawRegulationGrade;
            newData.Type = lawRegulation.Type;
            db.SubmitChanges();
        }
        #endregion

        #region 删除法律法规
        /// <summary>
        /// 删除法律法规
        /// </summary>
        /// <param name="lawRegulationId">法律法规ID</param>
        public static void DeleteLawRegulation(string lawRegulationId)
        {
            Model.SGGLDB db = Funs.DB;
            // Throws, rather than ignoring the call, when the row is already gone.
            Model.Common_LawRegulation lawRegulation = db.Common_LawRegulation.First(e => e.LawRegulationId == lawRegulationId);
            db.Common_LawRegulation.DeleteOnSubmit(lawRegulation);
            db.SubmitChanges();
        }
        #endregion
    }
}
