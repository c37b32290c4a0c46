/*
 * Reads and writes rows of the Common_ConstructionStandardList table through the Model.SGGLDB
 * context that Funs.DB returns. Lookups and the code check query Funs.DB directly. Each write
 * method reads the context once into a local and makes its tracking call and SubmitChanges on that
 * one instance. Rows are keyed by the StandardId the caller supplies: insert does not generate
 * one, and update and delete find the row by it and require it to exist. The grade list gives the
 * distinct StandardGrade values as choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 质量法律法规
    /// </summary>
    public class Common_ConstructionStandardService
    {
        /// <summary>
        /// 根据标准ID获取相关记录
        /// </summary>
        /// <param name="standardId">标准ID</param>
        /// <returns></returns>
        public static Model.Common_ConstructionStandardList GetConstructionStandardByStandardId(string standardId)
        {
            // Returns null when no row has this StandardId, so callers must check before reading
            // fields.
            return Funs.DB.Common_ConstructionStandardList.FirstOrDefault(x => x.StandardId == standardId);
        }

        #region 添加质量法律法规   
        /// <summary>
        /// 添加质量法律法规
        /// </summary>
        /// <param name="ConstructionStandardList">质量法律法规</param>
        public static void AddConstructionStandardList(Model.Common_ConstructionStandardList ConstructionStandardList)
        {
            // The context is read once so that InsertOnSubmit and SubmitChanges act on the same
            // instance; a change queued on one context and submitted on another would not be
            // written.
            Model.SGGLDB db = Funs.DB;
            // Copies each column into a fresh entity, so only the copy is attached to the context
            // and the caller's object stays untracked. StandardId is taken as given, so the caller
            // must supply a unique key first.
            Model.Common_ConstructionStandardList newKeyData = new Model.Common_ConstructionStandardList();
            newKeyData.StandardId = ConstructionStandardList.StandardId;
            newKeyData.StandardCode = ConstructionStandardList.StandardCode;
            newKeyData.StandardGrade = ConstructionStandardList.StandardGrade;
            newKeyData.StandardNo = ConstructionStandardList.StandardNo;
            newKeyData.StandardName = ConstructionStandardList.StandardName;
            newKeyData.AttachUrl = ConstructionStandardList.AttachUrl;
            newKeyData.IsSelected1 = ConstructionStandardList.IsSelected1;
            newKeyData.IsSelected2 = ConstructionStandardList.IsSelected2;
            newKeyData.IsSelected3 = ConstructionStandardList.IsSelected3;
            newKeyData.IsSelected4 = ConstructionStandardList.IsSelected4;
            newKeyData.IsSelected5 = ConstructionStandardList.IsSelected5;
            newKeyData.IsSelected6 = ConstructionStandardList.IsSelected6;
            newKeyData.IsSelected7 = ConstructionStandardList.IsSelected7;
            newKeyData.IsSelected8 = ConstructionStandardList.IsSelected8;
            newKeyData.IsSelected9 = ConstructionStandardList.IsSelected9;
            newKeyData.IsSelected10 = ConstructionStandardList.IsSelected10;
            newKeyData.IsSelected11 = ConstructionStandardList.IsSelected11;
            newKeyData.IsSelected12 = ConstructionStandardList.IsSelected12;
            newKeyData.IsSelected13 = ConstructionStandardList.IsSelected13;
            newKeyData.IsSelected14 = ConstructionStandardList.IsSelected14;
            newKeyData.IsSelected15 = ConstructionStandardList.IsSelected15;
            newKeyData.IsSelected16 = ConstructionStandardList.IsSelected16;
            newKeyData.IsSelected17 = ConstructionStandardList.IsSelected17;
            newKeyData.IsSelected18 = ConstructionStandardList.IsSelected18;
            newKeyData.IsSelected19 = ConstructionStandardList.IsSelected19;
            newKeyData.IsSelected20 = ConstructionStandardList.IsSelected20;
            newKeyData.IsSelected21 = ConstructionStandardList.IsSelected21;
            newKeyData.IsSelected22 = ConstructionStandardList.IsSelected22;
            newKeyData.IsSelected23 = ConstructionStandardList.IsSelected23;
            // IsSelected90 follows IsSelected23 with no flags between them. A new flag column
            // needs a line here and one in the update method, or insert leaves it at its default
            // and update never changes it.
            newKeyData.IsSelected90 = ConstructionStandardList.IsSelected90;
            newKeyData.IsModel = ConstructionStandardList.IsModel;
            newKeyData.Type = ConstructionStandardList.Type;
            
            
            // Nothing is written until SubmitChanges; a duplicate StandardId or a failed database
            // constraint surfaces as an exception here.
            db.Common_ConstructionStandardList.InsertOnSubmit(newKeyData);
            db.SubmitChanges();
        }
        #endregion

        #region 修改质量法律法规
        /// <summary>
        /// 修改质量法律法规
        /// </summary>
        /// <param name="ConstructionStandardList">质量法律法规实体</param>
        public static void UpdateConstructionStandardList(Model.Common_ConstructionStandardList ConstructionStandardList)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no row has this StandardId, so the
            // record must exist. The loaded entity is tracked, and the assignments below are what
            // SubmitChanges saves.
            Model.Common_ConstructionStandardList newData = db.Common_ConstructionStandardList.First(e => e.StandardId == ConstructionStandardList.StandardId);
            // Every column but the key is overwritten, nulls included, so the argument must carry
            // the whole record and not only the edited fields.
            newData.StandardCode = ConstructionStandardList.StandardCode;
            newData.StandardGrade = ConstructionStandardList.StandardGrade;
            newData.StandardNo = ConstructionStandardList.StandardNo;
            newData.StandardName = ConstructionStandardList.StandardName;
            newData.AttachUrl = ConstructionStandardList.AttachUrl;
            newData.IsSelected1 = ConstructionStandardList.IsSelected1;
            newData.IsSelected2 = ConstructionStandardList.IsSelected2;
            newData.IsSelected3 = ConstructionStandardList.IsSelected3;
            newData.IsSelected4 = ConstructionStandardList.IsSelected4;
            newData.IsSelected5 = ConstructionStandardList.IsSelected5;
            newData.IsSelected6 = ConstructionStandardList.IsSelected6;
            newData.IsSelected7 = ConstructionStandardList.IsSelected7;
            newData.IsSelected8 = ConstructionStandardList.IsSelected8;
            newData.IsSelected9 = ConstructionStandardList.IsSelected9;
            newData.IsSelected10 = ConstructionStandardList.IsSelected10;
            newData.IsSelected11 = ConstructionStandardList.IsSelected11;
            newData.IsSelected12 = ConstructionStandardList.IsSelected12;
            newData.IsSelected13 = ConstructionStandardList.IsSelected13;
            newData.IsSelected14 = ConstructionStandardList.IsSelected14;
            newData.IsSelected15 = ConstructionStandardList.IsSelected15;
            newData.IsSelected16 = ConstructionStandardList.IsSelected16;
            newData.IsSelected17 = ConstructionStandardList.IsSelected17;
            newData.IsSelected18 = ConstructionStandardList.IsSelected18;
            newData.IsSelected19 = ConstructionStandardList.IsSelected19;
            newData.IsSelected20 = ConstructionStandardList.IsSelected20;
            newData.IsSelected21 = ConstructionStandardList.IsSelected21;
            newData.IsSelected22 = ConstructionStandardList.IsSelected22;
            newData.IsSelected23 = ConstructionStandardList.IsSelected23;
            newData.IsSelected90 = ConstructionStandardList.IsSelected90;
            newData.IsModel = ConstructionStandardList.IsModel;
            newData.Type = ConstructionStandardList.Type;
           
            db.SubmitChanges();
        }
        #endregion

        #region 删除质量法律法规
        /// <summary>
        /// 删除质量法律法规
        /// </summary>
        /// <param name="standardId">质量法律法规ID</param>
        public static void DeleteConstructionStandardList(string standardId)
        {
            Model.SGGLDB db = Funs.DB;
            // As in the update, First throws when the id is unknown rather than doing nothing, so
            // deleting a record that is already gone fails.
            Model.Common_ConstructionStandardList ConstructionStandardList = db.Common_ConstructionStandardList.First(e => e.StandardId == standardId);
            db.Common_ConstructionStandardList.DeleteOnSubmit(ConstructionStandardList);
            db.SubmitChanges();
        }
        #endregion

        /// <summary>
        /// 判断标准编号是否存在
        /// </summary>
        /// <param name="standardId"></param>
        /// <param name="standardCode"></param>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool IsExistStandardCode(string standardId, int standardCode, string type)
        {
            // Reports whether another record of the same Type already uses this code, leaving out
            // the row whose StandardId is passed so an unchanged edit is not a clash. Example: row
            // A has code 5 and type X. Checking A with 5 and X gives false; any other id with 5
            // and X gives true; 5 with type Y gives false.
            bool isTrue = false;
            Model.Common_ConstructionStandardList ConstructionStandard = Funs.DB.Common_ConstructionStandardList.FirstOrDefault(x => x.StandardCode == standardCode && x.StandardId != standardId && x.Type == type);
            if (ConstructionStandard != null)
            {
                isTrue = true;
            }

            return isTrue;
        }

        #region 获取标准分类
        /// <summary>
        /// 获取标准分类
        /// </summary>
        /// <returns></returns>
        public static List<string> GetStandardGradeList()
        {
            // Distinct runs in the database before trimming, so values the database sees as
            // different but that trim to the same text come back as separate entries. For example,
            // "GB" and " GB" yield two "GB" items.
            var selectData = Funs.DB.Common_ConstructionStandardList.Select(x => x.StandardGrade).Distinct();
            List<string> list = selectData.ToList();
            List<string> strList = new List<string>();
            for (int i = 0; i < list.Count(); i++)
            {
                // Trim runs on each grade, so every distinct StandardGrade must be non-null; a
                // null grade raises NullReferenceException.
                strList.Add(list[i].Trim());
            }
            return strList;
        }
        #endregion
    }
}
