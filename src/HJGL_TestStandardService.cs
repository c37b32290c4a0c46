/*
 * Stores the kinds of inspection standard in HJGL_BS_TestStandard, keyed by TestStandardId and
 * identified by TestStandardCode. Adding a record builds a new row under a key from
 * SQLHelper.GetNewID and copies in the code, name and remark. Update and delete load the row by id
 * and do nothing when it is absent, and every change is committed right away through
 * SubmitChanges. The duplicate check, the lookup by code and the list sort all use
 * TestStandardCode.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 检验规范种类
    /// </summary>
    public static class HJGL_TestStandardService
    {
        /// <summary>
        /// 根据ID获取检验规范种类
        /// </summary>
        /// <param name="testStandardId"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_TestStandard GetTestStandardByTestStandardId(string testStandardId)
        {
            // Null when no row has this id.
            return Funs.DB.HJGL_BS_TestStandard.FirstOrDefault(e => e.TestStandardId == testStandardId);
        }

        /// <summary>
        /// 添加检验规范种类
        /// </summary>
        /// <param name="testStandard"></param>
        public static void AddTestStandard(Model.HJGL_BS_TestStandard testStandard)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_TestStandard newTestStandard = new HJGL_BS_TestStandard();
            // The key comes from SQLHelper.GetNewID, and any TestStandardId set on the argument is
            // not used.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_TestStandard));
            newTestStandard.TestStandardId = newKeyID;
            newTestStandard.TestStandardCode = testStandard.TestStandardCode;
            newTestStandard.TestStandardName = testStandard.TestStandardName;
            newTestStandard.Remark = testStandard.Remark;
            db.HJGL_BS_TestStandard.InsertOnSubmit(newTestStandard);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改检验规范种类
        /// </summary>
        /// <param name="testStandard"></param>
        public static void UpdateTestStandard(Model.HJGL_BS_TestStandard testStandard)
        {
            Model.SGGLDB db = Funs.DB;
            // Only code, name and remark are copied onto the stored row; the key stays as it was.
            Model.HJGL_BS_TestStandard newTestStandard = db.HJGL_BS_TestStandard.FirstOrDefault(e => e.TestStandardId == testStandard.TestStandardId);
            if (newTestStandard != null)
            {
                newTestStandard.TestStandardCode = testStandard.TestStandardCode;
                newTestStandard.TestStandardName = testStandard.TestStandardName;
                newTestStandard.Remark = testStandard.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除检验规范种类
        /// </summary>
        /// <param name="testStandardId"></param>
        public static void DeleteTestStandard(string testStandardId)
        {
            Model.SGGLDB db = Funs.DB;
            // When no row has this id there is nothing to delete, and the method returns without
            // touching the database.
            Model.HJGL_BS_TestStandard testStandard = db.HJGL_BS_TestStandard.FirstOrDefault(e => e.TestStandardId == testStandardId);
            if (testStandard != null)
            {
                db.HJGL_BS_TestStandard.DeleteOnSubmit(testStandard);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断存在检验规范代码
        /// </summary>
        /// <param name="testStandardCode"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitTestStandardCode(string testStandardCode, string id)
        {
            // The row with the given id is skipped, so re-saving record T with its own code "GB1"
            // gives false. If any other row has "GB1", the result is true.
            Model.HJGL_BS_TestStandard testStandard = Funs.DB.HJGL_BS_TestStandard.FirstOrDefault(x => x.TestStandardCode == testStandardCode && x.TestStandardId != id);
            if (testStandard!=null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取检验规范种类List
        /// </summary>
        /// <returns></returns>
        public static List<HJGL_BS_TestStandard> GetTestStandardNameList()
        {
            // Reads every row, sorted by TestStandardCode.
            var list = Funs.DB.HJGL_BS_TestStandard.OrderBy(x=>x.TestStandardCode).ToList();
            return list;
        }

        /// <summary>
        /// 通过检验规范种类代码获取检验规范种类
        /// </summary>
        /// <param name="testStandardCode"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_TestStandard GetTestStandardByTestStandardCode(string testStandardCode)
        {
            // Null when the code is unknown. With repeated codes, the row picked is not fixed,
            // since the query has no ordering.
            return Funs.DB.HJGL_BS_TestStandard.FirstOrDefault(x => x.TestStandardCode == testStandardCode);
        }
    }
}
