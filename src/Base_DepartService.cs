/*
 * Reads and maintains department rows. It offers lookups by id or exact name, a substring name
 * search, and lists ordered by DepartCode, either as entities or as items for Web Forms list
 * controls. Add, update and delete each take one context from Funs.DB and commit it with
 * SubmitChanges. IsExistDepart reports a clash when another department already uses the same code
 * or the same name.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    public static class Base_DepartService
    {
        /// <summary>
        /// Returns Funs.DB; the methods below declare their own local db, which hides this property
        /// inside their bodies.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }
        public static Model.Base_Depart GetDepart(string depId)
        {
            return Funs.DB.Base_Depart.FirstOrDefault(x => x.DepartId == depId);
        }

        public static Model.Base_Depart GetDepartByName(string departName)
        {
            return Funs.DB.Base_Depart.FirstOrDefault(x => x.DepartName == departName);
        }

        /// <summary>
        /// 添加部门信息
        /// </summary> 
        /// <param name="depart"></param>
        public static void AddDepart(Model.Base_Depart depart)
        {
            Model.SGGLDB db = Funs.DB;
            // The id comes from SQLHelper, never from the argument.
            string newId = SQLHelper.GetNewID(typeof(Model.Base_Depart));
            Model.Base_Depart newDepart = new Model.Base_Depart
            {
                DepartId = newId,
                DepartCode = depart.DepartCode,
                DepartHead = depart.DepartHead,
                DepartName = depart.DepartName,
                Remark = depart.Remark
            };

            db.Base_Depart.InsertOnSubmit(newDepart);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改部门信息
        /// </summary> 
        /// <param name="depart"></param>
        public static void UpdateDepart(Model.Base_Depart depart)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown id leaves the method with no change and no error.
            Model.Base_Depart newDepart = db.Base_Depart.FirstOrDefault(e => e.DepartId == depart.DepartId);
            if (newDepart != null)
            {
                newDepart.DepartCode = depart.DepartCode;
                newDepart.DepartHead = depart.DepartHead;
                newDepart.DepartName = depart.DepartName;
                newDepart.Remark = depart.Remark;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据部门ID删除部门信息
        /// </summary>
        public static void DeleteDepart(string depId)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no department has the id, so deleting an
            // unknown id fails instead of doing nothing.
            Model.Base_Depart depart = db.Base_Depart.First(e => e.DepartId == depId);
            db.Base_Depart.DeleteOnSubmit(depart);
            db.SubmitChanges();
        }

        /// <summary>
        /// 验证部门是否存在
        /// </summary>
        /// <param name="departCode">部门编号</param>
        /// <param name="departName">部门名称</param>
        public static bool IsExistDepart(string departId, string departCode, string departName)
        {
            bool isExist = false;
            // A null departId means a new department, so any row with the same code or the same
            // name counts. With an id, that row is skipped: saving department X under its own code
            // "01" is no clash, but taking code "01" from another department is.
            if (departId == null)
            {
                var q = Funs.DB.Base_Depart.FirstOrDefault(x => x.DepartCode == departCode || x.DepartName == departName);
                if (q != null)
                {
                    isExist = true;
                }
            }
            else
            {
                var q = Funs.DB.Base_Depart.FirstOrDefault(x => (x.DepartCode == departCode || x.DepartName == departName) && x.DepartId != departId);
                if (q != null)
                {
                    isExist = true;
                }
            }

            return isExist;
        }

        public static System.Web.UI.WebControls.ListItem[] GetDepartList()
        {
            List<Model.Base_Depart> type = Funs.DB.Base_Depart.OrderBy(x => x.DepartCode).ToList();
            // Each item shows DepartName, or an empty string when it is null, and carries DepartId
            // as its value, in DepartCode order.
            System.Web.UI.WebControls.ListItem[] items = new System.Web.UI.WebControls.ListItem[type.Count()];
            for (int i = 0; i < type.Count(); i++)
            {
                items[i] = new System.Web.UI.WebControls.ListItem(type[i].DepartName ?? "", type[i].DepartId.ToString());
            }

            return items;
        }

        public static List<Model.Base_Depart> GetDepartByDepartName(string departName)
        {
            // Contains becomes a substring match, so "Eng" finds "Engineering" as well as "Site
            // Eng".
            return Funs.DB.Base_Depart.Where(x => x.DepartName.Contains(departName)).ToList();
        }

        public static List<Model.Base_Depart> GetDeparts()
        {
            return Funs.DB.Base_Depart.OrderBy(x => x.DepartCode).ToList();
        }
    }
}
