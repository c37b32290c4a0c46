/*
 * Keeps the piping class records in HJGL_BS_IsoClass, which are keyed by ISC_ID and identified for
 * users by ISC_IsoCode. Adding a record builds a fresh row under a key from SQLHelper.GetNewID.
 * Update and delete load the stored row by ISC_ID first and do nothing when it is missing, and
 * each write commits at once with SubmitChanges. ISC_IsoCode is the field used for the duplicate
 * check, the lookup by code and the sort order of the list.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 管线类别（ISO标准参数）
    /// </summary>
    public static class HJGL_PipingClassService
    {
        /// <summary>
        /// 根据ID获取管线类别
        /// </summary>
        /// <param name="pipingClassId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_IsoClass GetPipingClassByPipingClassId(string pipingClassId)
        {
            // Returns null when the id matches no row.
            return Funs.DB.HJGL_BS_IsoClass.FirstOrDefault(e => e.ISC_ID == pipingClassId);
        }

        /// <summary>
        /// 添加管线类别
        /// </summary>
        /// <param name="pipingClass"></param>
        public static void AddPipingClass(Model.HJGL_BS_IsoClass pipingClass)
        {
            Model.SGGLDB db = Funs.DB;
            // The generated key replaces any ISC_ID on the argument, and the argument is not
            // updated with it. To find the new row afterwards, look it up by code.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_IsoClass));
            Model.HJGL_BS_IsoClass newPipingClass = new Model.HJGL_BS_IsoClass();
            newPipingClass.ISC_ID = newKeyID;
            newPipingClass.ISC_IsoCode = pipingClass.ISC_IsoCode;
            newPipingClass.ISC_IsoClass = pipingClass.ISC_IsoClass;
            newPipingClass.ISC_IsoName = pipingClass.ISC_IsoName;
            newPipingClass.ISC_Remark = pipingClass.ISC_Remark;
            db.HJGL_BS_IsoClass.InsertOnSubmit(newPipingClass);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改管线类别
        /// </summary>
        /// <param name="pipingClass"></param>
        public static void UpdatePipingClass(Model.HJGL_BS_IsoClass pipingClass)
        {
            Model.SGGLDB db = Funs.DB;
            // Edits are applied to this loaded row, so ISC_ID never changes. The four descriptive
            // fields are overwritten with whatever the argument holds, including nulls.
            Model.HJGL_BS_IsoClass newPipingClass = db.HJGL_BS_IsoClass.FirstOrDefault(e => e.ISC_ID == pipingClass.ISC_ID);
            if (newPipingClass != null)
            {
                newPipingClass.ISC_IsoCode = pipingClass.ISC_IsoCode;
                newPipingClass.ISC_IsoClass = pipingClass.ISC_IsoClass;
                newPipingClass.ISC_IsoName = pipingClass.ISC_IsoName;
                newPipingClass.ISC_Remark = pipingClass.ISC_Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除管线类别
        /// </summary>
        /// <param name="pipingClassId"></param>
        public static void DeletePipingClass(string pipingClassId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_IsoClass pipingClass = db.HJGL_BS_IsoClass.FirstOrDefault(e => e.ISC_ID == pipingClassId);
            if (pipingClass != null)
            {
                db.HJGL_BS_IsoClass.DeleteOnSubmit(pipingClass);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断是否存在管线类别代码
        /// </summary>
        /// <param name="pipingClassCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExistPipingClassCode(string pipingClassCode, string id)
        {
            // The id filter skips the record being edited. Editing class X while keeping code "A1"
            // returns false, but adding a new class with code "A1" while X holds it returns true.
            Model.HJGL_BS_IsoClass pipingClass = Funs.DB.HJGL_BS_IsoClass.FirstOrDefault(x => x.ISC_IsoCode == pipingClassCode && x.ISC_ID != id);
            if (pipingClass != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取管线类别List
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_IsoClass> GetIsoClassNameList()
        {
            // The whole table is read into memory, ordered by ISC_IsoCode, with no filter.
            var list = Funs.DB.HJGL_BS_IsoClass.OrderBy(x => x.ISC_IsoCode).ToList();
            return list;
        }

        /// <summary>
        /// 根据管线类别代码获取管线类别
        /// </summary>
        /// <param name="isoClassCode"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_IsoClass GetIsoClassByIsoClassCode(string isoClassCode)
        {
            // Returns null for an unknown code. If codes repeat, the row returned is not fixed by
            // this query.
            return Funs.DB.HJGL_BS_IsoClass.FirstOrDefault(x => x.ISC_IsoCode == isoClassCode);
        }
           
    }
}
