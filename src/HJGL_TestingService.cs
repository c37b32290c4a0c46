/*
 * Maintains non-destructive testing method records in HJGL_BS_NDTType, keyed by NDT_ID. Records
 * carry a ProjectSoft value that scopes the duplicate-code check. New rows take a key from
 * SQLHelper.GetNewID. Updates copy every descriptive field except ProjectSoft, so that value is
 * set only when a record is added. Update and delete do nothing when the id is unknown. The two
 * list methods return the full table, or the table without code "RT", both ordered by NDT_Code.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Model;

namespace BLL
{
    /// <summary>
    /// 无损检测方法
    /// </summary>
    public static class HJGL_TestingService
    {
        /// <summary>
        /// 根据ID获取无损检测方法
        /// </summary>
        /// <param name="dnt_id"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_NDTType GetTestingByTestingId(string dnt_id)
        {
            // Returns null when no record has this id.
            return Funs.DB.HJGL_BS_NDTType.FirstOrDefault(e => e.NDT_ID == dnt_id);
        }

        /// <summary>
        /// 添加无损检测方法
        /// </summary>
        /// <param name="testing"></param>
        public static void AddTesting(Model.HJGL_BS_NDTType testing)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_NDTType newTesting = new HJGL_BS_NDTType { };
            // Any NDT_ID on the argument is replaced by this generated key.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_NDTType));
            newTesting.NDT_ID = newKeyID;
            newTesting.NDT_Code = testing.NDT_Code;
            newTesting.NDT_Name = testing.NDT_Name;
            newTesting.SysType = testing.SysType;
            newTesting.NDT_Description = testing.NDT_Description;
            newTesting.NDT_SecuritySpace = testing.NDT_SecuritySpace;
            newTesting.NDT_Harm = testing.NDT_Harm;
            newTesting.NDT_Remark = testing.NDT_Remark;
            // ProjectSoft is copied only here. UpdateTesting leaves it untouched, so it keeps the
            // value given at insert.
            newTesting.ProjectSoft = testing.ProjectSoft;
            db.HJGL_BS_NDTType.InsertOnSubmit(newTesting);
            db.SubmitChanges();
        }

        /// <summary>
        ///  修改无损检测方法
        /// </summary>
        /// <param name="testing"></param>
        public static void UpdateTesting(Model.HJGL_BS_NDTType testing)
        {
            Model.SGGLDB db = Funs.DB;
            // Looks up the stored row by key; if nothing is found, the method ends without saving
            // anything.
            Model.HJGL_BS_NDTType newTesting = db.HJGL_BS_NDTType.FirstOrDefault(e => e.NDT_ID == testing.NDT_ID);
            if (newTesting != null)
            {
                newTesting.NDT_Code = testing.NDT_Code;
                newTesting.NDT_Name = testing.NDT_Name;
                newTesting.SysType = testing.SysType;
                newTesting.NDT_Description = testing.NDT_Description;
                newTesting.NDT_SecuritySpace = testing.NDT_SecuritySpace;
                newTesting.NDT_Harm = testing.NDT_Harm;
                newTesting.NDT_Remark = testing.NDT_Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除无损检测方法
        /// </summary>
        /// <param name="testingId"></param>
        public static void DeleteTesting(string testingId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_NDTType testing = db.HJGL_BS_NDTType.FirstOrDefault(e => e.NDT_ID == testingId);
            if (testing != null)
            {
                db.HJGL_BS_NDTType.DeleteOnSubmit(testing);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 是否存在无损检测方法代码
        /// </summary>
        /// <param name="testingCode"></param>
        /// <param name="id"></param>
        /// <param name="projectSoft"></param>
        /// <returns></returns>
        public static bool IsExitTestingCode(string testingCode, string id,string projectSoft)
        {
            // A code clashes only with another record that has the same ProjectSoft. For example,
            // code "UT" can exist once for each ProjectSoft value, and re-saving a record with its
            // own id is never counted as a clash.
            Model.HJGL_BS_NDTType testing = Funs.DB.HJGL_BS_NDTType.FirstOrDefault(x => x.NDT_Code == testingCode && x.NDT_ID != id && x.ProjectSoft==projectSoft);
            return testing != null;
        }

        /// <summary>
        /// 获取所有无损检测方法
        /// </summary>
        /// <returns></returns>
        public static List<HJGL_BS_NDTType> GetNDTTypeNameList()
        {
            var list = Funs.DB.HJGL_BS_NDTType.OrderBy(x=>x.NDT_Code).ToList();
            return list;
        }

        /// <summary>
        /// 获取无RT的所有无损检测方法
        /// </summary>
        /// <returns></returns>
        public static List<HJGL_BS_NDTType> GetNoRtNDTTypeNameList()
        {
            // Trim is applied before the comparison, so a stored code such as "RT " is also left
            // out. Every other code, such as "UT", is kept.
            var list = Funs.DB.HJGL_BS_NDTType.Where(x=>x.NDT_Code.Trim() != "RT").OrderBy(x => x.NDT_Code).ToList();
            return list;
        }
    }
}
