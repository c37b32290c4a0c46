/*
 * Files uploaded to the site: an attachment field holds one or more paths relative to the site
 * root, separated by commas.
 */
using System.IO;

namespace BLL
{
    public static class UploadFileService
    {
        /// <summary>
        /// 删除附件文件 (paths that are empty or no longer there are passed over)
        /// </summary>
        public static void DeleteFile(string rootPath, string fileUrl)
        {
            if (string.IsNullOrEmpty(fileUrl))
            {
                return;
            }
            foreach (string url in fileUrl.Split(','))
            {
                if (!string.IsNullOrEmpty(url))
                {
                    string path = Path.Combine(rootPath, url.TrimStart('~', '/', '\\'));
                    if (File.Exists(path))
                    {
                        File.Delete(path);
                    }
                }
            }
        }
    }
}
