/*
 * Reads and edits fluid records in the HJGL_BS_Service table, with every query running through
 * Funs.DB. A new record gets its key from SQLHelper.GetNewID and has the editable fields copied
 * onto it. Update and delete first load the stored row by SER_ID and do nothing if no row has that
 * key. Each write ends in its own SubmitChanges call. IsExitSERCode is a duplicate-code check that
 * a caller can run before adding or updating; the lookups and the list only read.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    public static class HJGL_MediumService
    {
        /// <summary>
        /// 根据流体ID获取流体
        /// </summary>
        /// <param name="ser_id"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Service GetServiceBySERID(string ser_id)
        {
            // FirstOrDefault yields null when no row has this SER_ID, so callers must test the
            // result before reading its fields.
            return Funs.DB.HJGL_BS_Service.FirstOrDefault(e => e.SER_ID == ser_id);
        }

        /// <summary>
        /// 添加流体
        /// </summary>
        /// <param name="service"></param>
        public static void AddService(Model.HJGL_BS_Service service)
        {
            Model.SGGLDB db = Funs.DB;
            // Any SER_ID already set on the argument is ignored, because the row always gets this
            // generated key. The caller's object is not given the new key either.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Service));
            Model.HJGL_BS_Service newService = new Model.HJGL_BS_Service();
            newService.SER_ID = newKeyID;
            newService.SER_Code = service.SER_Code;
            newService.SER_Name = service.SER_Name;
            newService.SER_Remark = service.SER_Remark;
            newService.SER_Abbreviate = service.SER_Abbreviate;
            db.HJGL_BS_Service.InsertOnSubmit(newService);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改流体
        /// </summary>
        /// <param name="service"></param>
        public static void UpdateService(Model.HJGL_BS_Service service)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the four fields copied below change on the stored row. SER_ID is used only to
            // find that row.
            Model.HJGL_BS_Service newService = db.HJGL_BS_Service.FirstOrDefault(e => e.SER_ID == service.SER_ID);
            if (newService != null)
            {
                newService.SER_Code = service.SER_Code;
                newService.SER_Name = service.SER_Name;
                newService.SER_Remark = service.SER_Remark;
                newService.SER_Abbreviate = service.SER_Abbreviate;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除流体
        /// </summary>
        /// <param name="ser_id"></param>
        public static void DeleteService(string ser_id)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Service service = db.HJGL_BS_Service.FirstOrDefault(e => e.SER_ID == ser_id);
            if (service != null)
            {
                db.HJGL_BS_Service.DeleteOnSubmit(service);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断是否存在流体代码
        /// </summary>
        /// <param name="ser_code"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExitSERCode(string ser_code, string id)
        {
            // Leaving out the record's own id lets an edit keep its current code. For example,
            // saving record A with code "W1" reports a clash only if some other row also holds
            // "W1".
            Model.HJGL_BS_Service service = Funs.DB.HJGL_BS_Service.FirstOrDefault(x => x.SER_Code == ser_code && x.SER_ID != id);
            if (service != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///根据介质代码获取流体
        /// </summary>
        /// <param name="serviceCode">流体代码</param>
        /// <returns></returns>
        public static Model.HJGL_BS_Service GetServiceByServiceCode(string serviceCode)
        {
            // When more than one row shares a code, this unordered query does not fix which one is
            // returned.
            return Funs.DB.HJGL_BS_Service.FirstOrDefault(x => x.SER_Code == serviceCode);
        }


        /// <summary>
        /// 获取流体List
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_Service> GetBSServiceList()
        {
            var list = Funs.DB.HJGL_BS_Service.OrderBy(x => x.SER_Code).ToList();
            return list;
        }
    }
}
