/*
 * Stores and reads weld specification rows through the shared Funs.DB data context. Each row is
 * tied to a weld type by WeldTypeId and carries a MaxUsingNum. Add copies the caller's fields into
 * a new entity before inserting it. Update and delete first load the row by SpecificationsId on
 * the same local context they later submit on, and do nothing when no row matches.
 * IsExitSpecifications and GetSpecificationsByWeldTypeIdSpec both match on the weld type and
 * specification pair: the first checks for duplicates, the second fetches that row.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace BLL
{
    public static class SpecificationsService
    {
        public static Model.Weld_Specifications GetSpecificationsById(string specificationsId)
        {
            // Returns null when no row has this id.
            return Funs.DB.Weld_Specifications.FirstOrDefault(e => e.SpecificationsId == specificationsId);
        }

        public static void AddSpecifications(Model.Weld_Specifications specifications)
        {
            Model.SGGLDB db = Funs.DB;
            // Only these six fields are copied, so ModifyMan is left unset on insert.
            Model.Weld_Specifications newSpecifications = new Model.Weld_Specifications();
            newSpecifications.SpecificationsId = specifications.SpecificationsId;
            newSpecifications.Specifications = specifications.Specifications;
            newSpecifications.MaxUsingNum = specifications.MaxUsingNum;
            newSpecifications.WeldTypeId = specifications.WeldTypeId;
            newSpecifications.CreateMan = specifications.CreateMan;
            newSpecifications.Remark = specifications.Remark;

            db.Weld_Specifications.InsertOnSubmit(newSpecifications);
            db.SubmitChanges();
        }

        public static void UpdateSpecifications(Model.Weld_Specifications specifications)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is looked up on the same db that submits, so the edits below are tracked and
            // saved. An unknown id leaves everything unchanged and raises no error.
            Model.Weld_Specifications newSpecifications = db.Weld_Specifications.FirstOrDefault(e => e.SpecificationsId == specifications.SpecificationsId);
            if (newSpecifications != null)
            {

                newSpecifications.Specifications = specifications.Specifications;
                newSpecifications.WeldTypeId = specifications.WeldTypeId;
                newSpecifications.MaxUsingNum = specifications.MaxUsingNum;
                // CreateMan is not copied, so the original creator is kept.
                newSpecifications.ModifyMan = specifications.ModifyMan;
                newSpecifications.Remark = specifications.Remark;

                db.SubmitChanges();
            }
        }

        public static void DeleteSpecificationsById(string specificationsId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Specifications newSpecifications = db.Weld_Specifications.FirstOrDefault(e => e.SpecificationsId == specificationsId);
            if (newSpecifications != null)
            {
                db.Weld_Specifications.DeleteOnSubmit(newSpecifications);
                db.SubmitChanges();
            }

        }

        public static List<Model.Weld_Specifications> GetSpecificationsByWeldTypeId(string weldTypeId)
        {
            // Returns an empty list when the weld type has no specifications.
            return (from x in Funs.DB.Weld_Specifications
                    where x.WeldTypeId == weldTypeId
                    orderby x.Specifications
                    select x).ToList();
        }

        /// <summary>
        /// 判断该焊接类型下是否已存在对应的规格
        /// </summary>
        /// <param name="weldTypeId">焊接类型</param>
        /// <param name="specifications">规格</param>
        /// <param name="id">排除的记录</param>
        /// <returns></returns>
        public static bool IsExitSpecifications(string weldTypeId, string specifications, string id)
        {
            // A null id checks every row of the weld type. A non-null id skips that record, so
            // saving record A with its unchanged text does not report A as its own duplicate.
            Model.Weld_Specifications newSpecifications = Funs.DB.Weld_Specifications.FirstOrDefault(x => x.WeldTypeId == weldTypeId && x.Specifications == specifications && (id == null || x.SpecificationsId != id));
            if (newSpecifications != null)
            {
                return true;
            }

            return false;
        }

        public static Model.Weld_Specifications GetSpecificationsByWeldTypeIdSpec(string weldTypeId, string spec)
        {
            // Returns the first row with this weld type and specification, or null.
            return Funs.DB.Weld_Specifications.FirstOrDefault(e => e.WeldTypeId == weldTypeId && e.Specifications == spec);
        }
    }
}
