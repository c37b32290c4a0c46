/*
 * Attachments kept for a record under a menu (table AttachFile): the rows and their files.
 */
using System.Linq;

namespace BLL
{
    public static class AttachFileService
    {
        /// <summary>
        /// 删除记录的附件: the files under rootPath and their rows
        /// </summary>
        public static void DeleteAttachFile(string rootPath, string toKeyId, string menuId)
        {
            Model.SGGLDB db = Funs.DB;
            var attachFiles = db.AttachFile.Where(x => x.ToKeyId == toKeyId && x.MenuId == menuId).ToList();
            foreach (Model.AttachFile attachFile in attachFiles)
            {
                UploadFileService.DeleteFile(rootPath, attachFile.AttachUrl);
            }
            db.AttachFile.DeleteAllOnSubmit(attachFiles);
            db.SubmitChanges();
        }
    }
}
