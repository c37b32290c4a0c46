/*
 * Manages project management personnel rows, each tied to a project and a unit. It offers lookup
 * by id, listing by project and unit, counts by unit or by project, and add, update and delete by
 * id or by unit. The writers take one context from Funs.DB and commit it with SubmitChanges.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// The class is not static, but every member is, so callers use it through the type name.
    /// </summary>
    public class Base_OrganizationService
    {
        public static Model.SGGLDB db { get { return Funs.DB; } }
        public static Model.Base_Organization GetOrganizationByOrganizationId(string organizationId)
        {
            return Funs.DB.Base_Organization.FirstOrDefault(e => e.OrganizationId == organizationId);
        }

        public static List<Model.Base_Organization> GetOrganizationsByUnitId(string projectId, string unitId)
        {
            // Both ids must match, so the same unit under another project is left out.
            return Funs.DB.Base_Organization.Where(x => x.UnitId == unitId && x.ProjectId == projectId).ToList();
        }
        /// <summary>
        /// 添加项目管理人员信息
        /// </summary>
        /// <param name="organization">项目管理人员实体</param>
        public static void AddOrganization(Model.Base_Organization organization)
        {
            Model.SGGLDB db = Funs.DB;
            // The new row always gets its id from SQLHelper; the argument's OrganizationId is
            // ignored.
            string newId = SQLHelper.GetNewID(typeof(Model.Base_Organization));
            Model.Base_Organization newOrganization = new Model.Base_Organization
            {
                OrganizationId = newId,
                ProjectId = organization.ProjectId,
                UnitId = organization.UnitId,
                Post = organization.Post,
                CardNo = organization.CardNo,
                PersonName = organization.PersonName,
                CellPhone = organization.CellPhone,
                Telephone = organization.Telephone,
                Email = organization.Email
            };
            db.Base_Organization.InsertOnSubmit(newOrganization);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改项目管理人员信息
        /// </summary>
        /// <param name="organization">项目管理人员实体</param>
        public static void UpdateOrganization(Model.Base_Organization organization)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws when the id is missing, while DeleteOrganization ignores an unknown id;
            // all eight fields are overwritten, so null fields on the argument clear stored
            // values.
            Model.Base_Organization newOrganization = db.Base_Organization.First(e => e.OrganizationId == organization.OrganizationId);
            newOrganization.ProjectId = organization.ProjectId;
            newOrganization.UnitId = organization.UnitId;
            newOrganization.Post = organization.Post;
            newOrganization.CardNo = organization.CardNo;
            newOrganization.PersonName = organization.PersonName;
            newOrganization.CellPhone = organization.CellPhone;
            newOrganization.Telephone = organization.Telephone;
            newOrganization.Email = organization.Email;
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据单位Id删除监理、施工、其他等管理人员信息
        /// </summary>
        /// <param name="unitId">项目单位Id</param>
        public static void DeleteOrganizationByUnitId(string unitId)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the unit is filtered, so this unit's people are removed from every project at
            // once.
            var organizations = db.Base_Organization.Where(x => x.UnitId == unitId).ToList();
            db.Base_Organization.DeleteAllOnSubmit(organizations);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据项目管理人员ID删除项目管理人员信息
        /// </summary>
        /// <param name="organizationId">项目管理人员ID</param>
        public static void DeleteOrganization(string organizationId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Base_Organization organization = Funs.DB.Base_Organization.FirstOrDefault(e => e.OrganizationId == organizationId);
            // An unknown id does nothing.
            if (organization != null)
            {
                db.Base_Organization.DeleteOnSubmit(organization);
                db.SubmitChanges();
            }
        }

        public static int GetOrganizationCountByUnitId(string unitId)
        {
            // The rows are loaded and then counted in memory; an unknown unit gives 0.
            var q = Funs.DB.Base_Organization.Where(x => x.UnitId == unitId).ToList();
            return q.Count();
        }

        public static int GetOrganizationCountByProjectId(string projectId)
        {
            // Same as the unit count: the rows are loaded and counted in memory, and an unknown
            // project gives 0.
            var q = Funs.DB.Base_Organization.Where(x => x.ProjectId == projectId).ToList();
            return q.Count();
        }
    }
}
