/*
 * Provides the read, add, update, delete and duplicate-check helpers for component records in the
 * HJGL_Match_Material table, each running a query through Funs.DB. AddMaterial creates a fresh key
 * and copies six fields from the caller's object. UpdateMaterial and DeleteMaterial first find the
 * row by MaterialId and do nothing when no row matches. The three existence checks leave out the
 * given MaterialId, so a record being edited never counts as a duplicate of itself. Only
 * IsExitMaterialCode limits its search to one project.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public static class HJGL_Match_MaterialService
    {
        /// <summary>
        /// 根据组件Id获取单个实体对象
        /// </summary>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public static Model.HJGL_Match_Material GetMaterialByMaterialId(string materialId)
        {
            // Returns null when no row has this Id.
            return Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.MaterialId == materialId);
        }

        /// <summary>
        /// 通过组件编号获取组件
        /// </summary>
        /// <returns></returns>
        public static Model.HJGL_Match_Material GetMaterialByMaterialCode(string code)
        {
            // Code is matched across every project with no ordering, so if two projects use the
            // same code, the query does not fix which row comes back.
            return Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.Code == code);
        }

        /// <summary>
        /// 判断该组件是否已经添加
        /// </summary>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public static bool IsExistMaterialByMaterialIdCode(string materialId, string code)
        {
            // Leaving out materialId lets an edit keep its own code: if the edited row holds code
            // "A1", only a different row also holding "A1" makes this true. The search is not
            // limited to one project.
            Model.HJGL_Match_Material material = Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.Code == code && e.MaterialId != materialId);

            return material != null;
        }

        /// <summary>
        /// 判断该组件是否已经添加
        /// </summary>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public static bool IsExistMaterialByMaterialIdName(string materialId, string name)
        {
            // Works like the code check above, but compares Name instead, again across all
            // projects.
            Model.HJGL_Match_Material material = Funs.DB.HJGL_Match_Material.FirstOrDefault(e => e.Name == name && e.MaterialId != materialId);
            return material != null;
        }

        /// <summary>
        /// 添加组件
        /// </summary>
        /// <param name="material"></param>
        public static void AddMaterial(Model.HJGL_Match_Material material)
        {
            // The context is read into db once, so InsertOnSubmit and SubmitChanges act on the
            // same instance.
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_Material newMaterial = new Model.HJGL_Match_Material();
            // Any MaterialId on the caller's object is ignored. A new key is always generated, and
            // only the six fields below are copied.
            string newKeyID = SQLHelper.GetNewID(typeof(Model.HJGL_Match_Material));
            newMaterial.MaterialId = newKeyID;
            newMaterial.Code = material.Code;
            newMaterial.Name = material.Name;
            newMaterial.Standard = material.Standard;
            newMaterial.ProjectId = material.ProjectId;
            newMaterial.UNIT = material.UNIT;
            newMaterial.SteelName = material.SteelName;
            db.HJGL_Match_Material.InsertOnSubmit(newMaterial);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改组件
        /// </summary>
        /// <param name="material"></param>
        public static void UpdateMaterial(Model.HJGL_Match_Material material)
        {
            Model.SGGLDB db = Funs.DB;
            // When no row has this MaterialId, the method returns without saving and without
            // raising an error.
            Model.HJGL_Match_Material newMaterial = db.HJGL_Match_Material.FirstOrDefault(e => e.MaterialId == material.MaterialId);
            if (newMaterial != null)
            {
                newMaterial.Code = material.Code;
                newMaterial.Name = material.Name;
                newMaterial.Standard = material.Standard;
                newMaterial.ProjectId = material.ProjectId;
                newMaterial.UNIT = material.UNIT;
                newMaterial.SteelName = material.SteelName;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据组件Id删除信息
        /// </summary>
        /// <param name="materialId"></param>
        public static void DeleteMaterial(string materialId)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown Id leaves the table unchanged and raises no error.
            Model.HJGL_Match_Material material = db.HJGL_Match_Material.FirstOrDefault(e => e.MaterialId == materialId);
            if (material != null)
            {
                db.HJGL_Match_Material.DeleteOnSubmit(material);
                db.SubmitChanges();
            }
        }

        #region 判断组件编码是否已经存在
        /// <summary>
        /// 判断组件编码是否已经存在
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsExitMaterialCode(string code, string projectId, string materialId)
        {
            Model.SGGLDB db = Funs.DB;
            // Unlike the two IsExist checks above, this one also requires the same ProjectId. The
            // Count() > 0 test runs a count query against the database.
            var x = from y in db.HJGL_Match_Material where y.Code == code && y.ProjectId == projectId && y.MaterialId != materialId select y;
            if (x.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion
        /// <summary>
        /// 获取组件名称列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_Match_Material> GetMaterialNameList(string projectId)
        {
            // ToList runs the query at once and returns the project's components sorted by Code. A
            // project with no components gives an empty list.
            var q = (from x in Funs.DB.HJGL_Match_Material where x.ProjectId == projectId orderby x.Code select x).ToList();
            return q;
        }
    }
}
