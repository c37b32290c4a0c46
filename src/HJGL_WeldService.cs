/*
 * Manages weld joint type records, each tagged with a ProjectSoft value that scopes code
 * uniqueness checks and the dropdown list. AddJointType creates the key itself. Update and delete
 * look the record up by JOTY_ID and skip silently when it is absent. IsExitJotyCode reports
 * whether another record in the same ProjectSoft already uses a given code, and the name lookup
 * searches across all ProjectSoft values.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace BLL
{
    /// <summary>
    /// 焊缝类型接口
    /// </summary>
    public static class HJGL_WeldService
    {

        /// <summary>
        /// 根据焊缝类型ID获得焊缝类型信息
        /// </summary>
        /// <param name="joty_id">焊缝类型ID</param>
        /// <returns>焊缝类型信息模型</returns>
        public static Model.HJGL_BS_JointType GetJointTypeByID(string joty_id)
        {
            // Null when no joint type has this id.
            return Funs.DB.HJGL_BS_JointType.FirstOrDefault(e => e.JOTY_ID == joty_id);
        }

        /// <summary>
        /// 增加焊缝类型信息
        /// </summary>
        /// <param name="jointType">焊缝类型信息</param>
        public static void AddJointType(Model.HJGL_BS_JointType jointType)
        {
            Model.SGGLDB db = Funs.DB;
            // Any JOTY_ID on the passed object is ignored; the stored key comes from
            // SQLHelper.GetNewID for this entity type, and it is not written back to the caller's
            // object.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_BS_JointType));
            Model.HJGL_BS_JointType newJointType = new Model.HJGL_BS_JointType
            {
                JOTY_ID = newKeyID,
                JOTY_Code = jointType.JOTY_Code,
                JOTY_Name = jointType.JOTY_Name,
                JOTY_Remark = jointType.JOTY_Remark,
                JOTY_Group = jointType.JOTY_Group,
                ProjectSoft = jointType.ProjectSoft
            };
            db.HJGL_BS_JointType.InsertOnSubmit(newJointType);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改焊缝类型信息
        /// </summary>
        /// <param name="jointType">焊缝类型信息</param>
        public static void UpdateJointType(Model.HJGL_BS_JointType jointType)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_JointType newJointType = db.HJGL_BS_JointType.FirstOrDefault(e => e.JOTY_ID == jointType.JOTY_ID);
            if (newJointType != null)
            {
                // ProjectSoft is not copied here, so a joint type keeps the ProjectSoft it was
                // added with.
                newJointType.JOTY_Code = jointType.JOTY_Code;
                newJointType.JOTY_Name = jointType.JOTY_Name;
                newJointType.JOTY_Remark = jointType.JOTY_Remark;
                newJointType.JOTY_Group = jointType.JOTY_Group;
               
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 根据焊缝类型主键删除焊缝类型信息
        /// </summary>
        /// <param name="jot_id">焊缝类型主键</param>
        public static void DeleteJointType(string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the joint type row is removed; this method deletes no attachments or files.
            Model.HJGL_BS_JointType jointType = db.HJGL_BS_JointType.FirstOrDefault(e => e.JOTY_ID == jot_id);
            if (jointType != null)
            {
                db.HJGL_BS_JointType.DeleteOnSubmit(jointType);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断焊缝类型Code是否存在
        /// </summary>
        /// <param name="joty_code">焊缝类型Code</param>
        /// <param name="id">焊缝类型主键</param>
        /// <param name="projectSoft">项目软件</param>
        public static bool IsExitJotyCode(string joty_code, string id, string projectSoft)
        {
            // Excluding id lets an edited record keep its own code: if record R holds code "A",
            // checking ("A", R's id, its ProjectSoft) returns false unless some other record in
            // that ProjectSoft also has "A". The same code under a different ProjectSoft never
            // counts.
            var jointType = Funs.DB.HJGL_BS_JointType.FirstOrDefault(x => x.JOTY_Code == joty_code && x.JOTY_ID != id && x.ProjectSoft == projectSoft);
            if (jointType != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 加载焊缝类型下拉列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_BS_JointType> GetJointTypeNameList(string projectSoft)
        {
            // Gives an empty list when the ProjectSoft has no joint types; entries are sorted by
            // code ascending.
            List<Model.HJGL_BS_JointType> q = (from x in Funs.DB.HJGL_BS_JointType
                                                where x.ProjectSoft == projectSoft
                                                orderby x.JOTY_Code select x).ToList();
            return q;
        }

        /// <summary>
        /// 根据焊缝类型名称获取焊缝类型信息
        /// </summary>
        /// <param name="jointTypeName"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_JointType GetJointTypeByJointTypeName(string jointTypeName)
        {
            // This lookup ignores ProjectSoft and has no ordering, so when several records share a
            // name, the query does not fix which one is returned.
            return Funs.DB.HJGL_BS_JointType.FirstOrDefault(x => x.JOTY_Name == jointTypeName);
        }
    }


   
}
