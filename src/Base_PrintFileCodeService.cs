/*
 * Stores the code numbers printed for a file: lookup by FileId, add with a generated id, update of
 * type and code, and delete by id, each committed with SubmitChanges.
 */
using System.Linq;

namespace BLL
{
    public static class Base_PrintFileCodeService
    {
        public static Model.SGGLDB db { get { return Funs.DB; } }
        public static Model.Base_PrintFileCode GetPrintFileCodeByFileId(string fileId)
        {
            // Returns the first row for the file, or null when no code has been stored for it yet.
            return Funs.DB.Base_PrintFileCode.FirstOrDefault(x => x.FileId == fileId);
        }

        /// <summary>
        /// 添加打印文件编号信息
        /// </summary> 
        /// <param name="depart"></param>
        public static void AddPrintFileCode(Model.Base_PrintFileCode depart)
        {
            Model.SGGLDB db = Funs.DB;
            // The id comes from SQLHelper; the other five fields are copied from the argument.
            string newId = SQLHelper.GetNewID(typeof(Model.Base_PrintFileCode));
            Model.Base_PrintFileCode newPrintFileCode = new Model.Base_PrintFileCode
            {
                Id = newId,
                ProjectId = depart.ProjectId,
                FileType = depart.FileType,
                FileCode = depart.FileCode,
                FileId = depart.FileId,
                FileCode2 = depart.FileCode2
            };

            db.Base_PrintFileCode.InsertOnSubmit(newPrintFileCode);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改打印文件编号信息
        /// </summary> 
        /// <param name="depart"></param>
        public static void UpdatePrintFileCode(Model.Base_PrintFileCode depart)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Base_PrintFileCode newPrintFileCode = db.Base_PrintFileCode.FirstOrDefault(e => e.Id == depart.Id);
            if (newPrintFileCode != null)
            {
                // Only FileType and FileCode change, so ProjectId, FileId and FileCode2 keep their
                // stored values; an unknown Id changes nothing.
                newPrintFileCode.FileType = depart.FileType;
                newPrintFileCode.FileCode = depart.FileCode;               
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据ID删除打印文件编号信息
        /// </summary>
        public static void DeletePrintFileCode(string Id)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws when no row has the Id, so an unknown Id fails instead of being
            // ignored.
            Model.Base_PrintFileCode printFileCode = db.Base_PrintFileCode.First(e => e.Id == Id);
            db.Base_PrintFileCode.DeleteOnSubmit(printFileCode);
            db.SubmitChanges();
        }
    }
}
