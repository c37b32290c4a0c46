/*
 * Reads and writes Base_Project rows through the data context returned by Funs.DB, and builds the
 * project lists a given user may see. Most list methods share one shape: a check against
 * Const.GlyId picks either a query over all Base_Project rows filtered by ProjectSoft and/or
 * IsClosed, or a join through Project_User that keeps only projects linked to the user, removes
 * the duplicates the join can produce, and sorts by ProjectCode descending. The add and update
 * methods copy a fixed set of fields between the caller's entity and one the context tracks, then
 * call SubmitChanges. Deletion clears rows in several ProjectId-keyed tables before the project
 * row, inside one TransactionScope. The string helpers reuse the list methods to build
 * comma-terminated id lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    /// <summary>
    /// 工程项目全局方法
    /// </summary>
    public static class Base_ProjectService
    {
        /// <summary>
        /// Exposes the same context that the methods below reach directly through Funs.DB.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }

        /// <summary>
        /// 根据工程项目Id获取工程项目名称
        /// </summary>
        /// <param name="projectId">工程项目Id</param>
        /// <returns>工程项目名称</returns>
        public static Model.Base_Project GetProjectByProjectId(string projectId)
        {
            // Returns the whole entity, or null when no row has this ProjectId.
            return Funs.DB.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
        }

        /// <summary>
        /// 根据标准Id获取工程项目名称
        /// </summary>
        /// <param name="testStandardId">标准Id</param>
        /// <returns>工程项目名称</returns>
        public static List<Model.Base_Project> GetProjectByTestStandardId(string testStandardId)
        {
            // Yields an empty list, not null, when no project uses the standard.
            return Funs.DB.Base_Project.Where(x=>x.TestStandardId==testStandardId).ToList();
        }

        /// <summary>
        /// 根据工程项目Id获取工程项目编码
        /// </summary>
        /// <param name="projectId">工程项目Id</param>
        /// <returns>工程项目编码</returns>
        public static string GetProjectCode(string projectId)
        {
            // Lookup by primary key; the null check below turns a missing project into an empty
            // string rather than an exception.
            Model.Base_Project project = Funs.DB.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
            if (project == null)
            {
                // A missing project and a project whose ProjectCode is empty both come back as "",
                // so callers cannot tell them apart from the result.
                return "";
            }
            else
            {
                // May still be null if the stored ProjectCode is null.
                return project.ProjectCode;
            }
        }

        /// <summary>
        /// 根据工程项目Id获取工程项目简称
        /// </summary>
        /// <param name="projectId">工程项目Id</param>
        /// <returns>工程项目简称</returns>
        public static string GetProjectName(string projectId)
        {
            // Same lookup as GetProjectCode, but it returns ShortName, not ProjectName.
            Model.Base_Project project = Funs.DB.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
            if (project == null)
            {
                return "";
            }
            else
            {
                // Null is possible here if the row has no ShortName.
                return project.ShortName;
            }
        }

        /// <summary>
        /// 判断工程项目号是否已存在
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="projectCode"></param>
        public static bool IsExistProjectCode(string projectId, string projectCode, string projectSoft)
        {
            bool isExist = false;
            // The match is scoped to one ProjectSoft and excludes the row with the given
            // projectId, so an update that keeps a project's own code is not a clash. Example:
            // project A holds code "P01"; checking ("A", "P01", soft) finds nothing and returns
            // false, while checking a new id with "P01" finds A and returns true.
            var q = Funs.DB.Base_Project.Where(x => x.ProjectSoft == projectSoft && x.ProjectCode == projectCode && x.ProjectId != projectId);
            // Count() runs a COUNT query on the server; any value above zero means another project
            // already uses the code.
            if (q.Count() > 0)
            {
                isExist = true;
            }
            return isExist;
        }

        /// <summary>
        /// 添加工程项目信息
        /// </summary>
        /// <param name="project">工程项目实体</param>
        public static void AddProject(Model.Base_Project project)
        {
            // The context is taken once, so the insert and the submit below go through the same
            // instance.
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is built field by field, so the caller's object is never attached to
            // the context; any Base_Project column not copied below is left at its default.
            Model.Base_Project newProject = new Model.Base_Project();
            newProject.ProjectId = project.ProjectId;
            newProject.ProjectCode = project.ProjectCode;
            newProject.ProjectName = project.ProjectName;
            newProject.ShortName = project.ShortName;
            newProject.StartDate = project.StartDate;
            newProject.EndDate = project.EndDate;
            newProject.ProjectPrincipal = project.ProjectPrincipal;
            newProject.TechnicalPrincipal = project.TechnicalPrincipal;
            newProject.SecurePrincipal = project.SecurePrincipal;
            newProject.ProjectManager = project.ProjectManager;
            newProject.Remark = project.Remark;
            newProject.IsClosed = project.IsClosed;
            newProject.TestEngineeringCode = project.TestEngineeringCode;
            newProject.CreateManId = project.CreateManId;
            newProject.ProjectSoft = project.ProjectSoft;
            newProject.CheckUnitId = project.CheckUnitId;
            newProject.WatchUnit = project.WatchUnit;
            newProject.TestStandardId = project.TestStandardId;
            newProject.EquipmentName = project.EquipmentName;
            newProject.TagNum = project.TagNum;
            newProject.ProductNum = project.ProductNum;
            newProject.BodyMaterial = project.BodyMaterial;

            // The row is only queued here; nothing reaches the database until SubmitChanges, which
            // throws if the ProjectId key already exists.
            db.Base_Project.InsertOnSubmit(newProject);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改工程项目信息
        /// </summary>
        /// <param name="project">工程项目实体</param>
        public static void UpdateProject(Model.Base_Project project)
        {
            // The entity must be loaded and changed on this same context, because SubmitChanges
            // only writes changes the context itself tracks.
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no row has this ProjectId, so the caller
            // must pass an existing project. ProjectId is the lookup key and is not itself
            // overwritten.
            Model.Base_Project newProject = db.Base_Project.First(e => e.ProjectId == project.ProjectId);
            // The same field list as AddProject is copied, so the two methods must be kept in step
            // when a column is added.
            newProject.ProjectCode = project.ProjectCode;
            newProject.ProjectName = project.ProjectName;
            newProject.ShortName = project.ShortName;
            newProject.StartDate = project.StartDate;
            newProject.EndDate = project.EndDate;
            newProject.ProjectPrincipal = project.ProjectPrincipal;
            newProject.TechnicalPrincipal = project.TechnicalPrincipal;
            newProject.SecurePrincipal = project.SecurePrincipal;
            newProject.ProjectManager = project.ProjectManager;
            newProject.Remark = project.Remark;
            newProject.IsClosed = project.IsClosed;
            newProject.TestEngineeringCode = project.TestEngineeringCode;
            newProject.CreateManId = project.CreateManId;
            newProject.ProjectSoft = project.ProjectSoft;
            newProject.CheckUnitId = project.CheckUnitId;
            newProject.WatchUnit = project.WatchUnit;
            newProject.TestStandardId = project.TestStandardId;
            newProject.EquipmentName = project.EquipmentName;
            newProject.TagNum = project.TagNum;
            newProject.ProductNum = project.ProductNum;
            newProject.BodyMaterial = project.BodyMaterial;

            // Writes only the columns whose values changed since the row was loaded.
            db.SubmitChanges();
        }

        /// <summary>
        /// 删除工程项目
        /// </summary>
        /// <param name="projectId"></param>
        public static void DeleteProject(string projectId)
        {
            // Both SubmitChanges calls below run inside this scope; if either throws, Complete is
            // never reached and disposing the scope rolls back everything done so far.
            using (var scope = new System.Transactions.TransactionScope())
            {
                Model.SGGLDB db = Funs.DB;
                // A missing project makes both blocks below skip, and the scope still completes
                // with nothing changed.
                Model.Base_Project project = db.Base_Project.FirstOrDefault(e => e.ProjectId == projectId);
                if (project != null)
                {
                    // Each dependent table is cleared before the project row is deleted, so no
                    // rows keyed to this ProjectId are left pointing at a removed project. Each
                    // Count() check costs a separate query before the rows are queued for
                    // deletion.
                    var roleButtons = db.Project_RoleButtonPower.Where(x => x.ProjectId == projectId);
                    if (roleButtons.Count() > 0)
                    {
                        db.Project_RoleButtonPower.DeleteAllOnSubmit(roleButtons);
                    }
                    var rolePowers = db.Project_RolePower.Where(x => x.ProjectId == projectId);
                    if (rolePowers.Count() > 0)
                    {
                        db.Project_RolePower.DeleteAllOnSubmit(rolePowers);
                    }
                    var reportservers = db.Common_ReportServer.Where(x => x.ProjectId == projectId);
                    if (reportservers.Count() > 0)
                    {
                        db.Common_ReportServer.DeleteAllOnSubmit(reportservers);
                    }
                    var syssets = db.Project_Sys_Set.Where(x => x.ProjectId == projectId);
                    if (syssets.Count() > 0)
                    {
                        db.Project_Sys_Set.DeleteAllOnSubmit(syssets);
                    }
                    var units = db.Project_Unit.Where(x => x.ProjectId == projectId);
                    if (units.Count() > 0)
                    {
                        db.Project_Unit.DeleteAllOnSubmit(units);
                    }
                    var users = db.Project_User.Where(x => x.ProjectId == projectId);
                    if (users.Count() > 0)
                    {
                        db.Project_User.DeleteAllOnSubmit(users);
                    }
                    // This first SubmitChanges runs in the same transaction as the project's
                    // delete, so if that fails, the children are not deleted either.
                    db.SubmitChanges();
                }
                // The project row is deleted only after the dependent rows have been submitted.
                if (project != null)
                {
                    // Queues the delete of the entity loaded above, which this context already
                    // tracks.
                    db.Base_Project.DeleteOnSubmit(project);
                    db.SubmitChanges();
                }
                // Marks the work for commit; without this call, disposing the scope discards both
                // submits.
                scope.Complete();
            }
        }

        /// <summary>
        /// 根据用户获取所有工程项目
        /// </summary>
        /// <param name="userId">登陆用户Id</param>
        /// <returns></returns>
        public static List<Model.Base_Project> GetProjectListByUserId(string userId, string projectSoft)
        {
            // This user id bypasses the Project_User join and sees every project of the given
            // ProjectSoft; every listing method below makes the same check.
            if (userId == Const.GlyId)
            {
                // The sort is done in SQL, so the list comes back in ProjectCode descending order.
                var getProject = from x in Funs.DB.Base_Project
                                 where x.ProjectSoft == projectSoft
                                 orderby x.ProjectCode descending
                                 select x;
               var list= getProject.ToList();
                return list;
            }
            else
            {
                // The join yields one row per matching Project_User row, so a user linked twice to
                // one project gets that project twice until Distinct below.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.ProjectSoft == projectSoft
                                  select x);
                // Distinct collapses repeated projects, for example two Project_User rows for
                // project A leave one A.
                var list = getProject.Distinct().ToList();
                // The sort is applied in memory to the deduplicated list, matching the admin
                // branch's order.
                return list.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }


        /// <summary>
        /// Adds a display label to the Base_Project columns; instances are built only by the
        /// projections in GetYlrqProjectListByUserId.
        /// </summary>
        public class YlrqProject : Base_Project
        {
            /// <summary>
            /// Set by the query projections below from ProjectCode, EquipmentName and ProductNum.
            /// </summary>
            public string ProjectTextField { get; set; }

        }

        /// <summary>
        /// 根据用户获取所有工程项目
        /// </summary>
        /// <param name="userId">登陆用户Id</param>
        /// <returns></returns>
        public static List<YlrqProject> GetYlrqProjectListByUserId(string userId, string projectSoft)
        {
            if (userId == Const.GlyId)
            {
                // Only the listed columns are filled; other Base_Project fields of each
                // YlrqProject stay at their defaults. Example label: ProjectCode "P01",
                // EquipmentName "E1", ProductNum "N9" gives "施工号:(P01),设备名称:(E1),产品编号:(N9)", and a
                // null value leaves its parentheses empty.
                var getProject = from x in Funs.DB.Base_Project
                                 where x.ProjectSoft == projectSoft
                                 orderby x.ProjectCode descending
                                 select new YlrqProject
                                 {
                                     ProjectId = x.ProjectId,
                                     ProjectName = x.ProjectName,
                                     ShortName = x.ShortName,
                                     StartDate = x.StartDate,
                                     EndDate = x.EndDate,
                                     ProjectCode = x.ProjectCode,
                                     EquipmentName = x.EquipmentName,
                                     ProductNum = x.ProductNum,
                                     ProjectSoft = x.ProjectSoft,
                                     ProjectTextField = string.Format("施工号:({0}),设备名称:({1}),产品编号:({2})", x.ProjectCode, x.EquipmentName, x.ProductNum)
                                 };
                var list = getProject.ToList();
                // Sorts again in memory, so the result order is ProjectCode descending.
                return list.OrderByDescending(x => x.ProjectCode).ToList();

            }
            else
            {
                // Same projection as the admin branch, but limited to projects linked to the user
                // through Project_User.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.ProjectSoft == projectSoft
                                  select new YlrqProject
                                  {
                                      ProjectId = x.ProjectId,
                                      ProjectName = x.ProjectName,
                                      ShortName = x.ShortName,
                                      StartDate = x.StartDate,
                                      EndDate = x.EndDate,
                                      ProjectCode = x.ProjectCode,
                                      EquipmentName = x.EquipmentName,
                                      ProductNum = x.ProductNum,
                                      ProjectSoft = x.ProjectSoft,
                                      ProjectTextField = string.Format("施工号:({0}),设备名称:({1}),产品编号:({2})", x.ProjectCode, x.EquipmentName, x.ProductNum)
                                  });
                // The text field is formatted in memory, so rows sharing a project collapse into one
                // there, by ProjectId.
                var list = getProject.ToList().GroupBy(x => x.ProjectId).Select(x => x.First()).ToList();
                // Final order is ProjectCode descending, as in the admin branch.
                return list.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }

        /// <summary>
        /// 获取登录用户可管理的工程项目
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectSoft"></param>
        /// <returns></returns>
        public static string GetStrProjectIds(string userId, string projectSoft)
        {
            // Uses the full list for the user and ProjectSoft, open and closed projects alike.
            var project = GetProjectListByUserId(userId, projectSoft);
            string projectIds = string.Empty;
            foreach (var item in project)
            {
                // Each id is followed by a comma, so the result keeps a trailing comma. Example:
                // projects A and B give "A,B,".
                projectIds += item.ProjectId + ",";
            }

            // Returns "" when the user has no projects.
            return projectIds;
        }

        /// <summary>
        /// 获取登录用户正在进行的可管理的工程项目
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="projectSoft"></param>
        /// <returns></returns>
        public static string GetStrOnProjectIds(string userId, string projectSoft)
        {
            // Same as GetStrProjectIds but limited to projects whose IsClosed is false.
            var project = GetOnProjectListByUserId(userId, projectSoft);
            string projectIds = string.Empty;
            foreach (var item in project)
            {
                projectIds += item.ProjectId + ",";
            }

            return projectIds;
        }

        /// <summary>
        /// 根据用户获取正在进行的工程项目
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Project> GetOnProjectListByUserId(string userId)
        {
            // This overload has no ProjectSoft filter, so it returns open projects of every
            // ProjectSoft.
            if (userId == Const.GlyId)
            {
                // Only rows with IsClosed equal to false are kept.
                var getProject = from x in Funs.DB.Base_Project
                                 where x.IsClosed == false
                                 orderby x.ProjectCode descending
                                 select x;
            var list=  getProject.ToList();
                return list;
            }
            else
            {
                // Joins through Project_User, then deduplicates and sorts in memory as in
                // GetProjectListByUserId.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.IsClosed == false
                                  select x);
                var list = getProject.Distinct().ToList();
                return list.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }
        
            
        
        /// <summary>
        /// 根据用户获取正在进行的工程项目
        /// </summary>
        /// <returns></returns>
        public static List<Model.Base_Project> GetOnProjectListByUserId(string userId,string projectSoft)
        {
            // Open projects of one ProjectSoft; the admin branch skips the Project_User join.
            if (userId == Const.GlyId)
            {
                var getProject = from x in Funs.DB.Base_Project 
                                 where x.IsClosed == false && x.ProjectSoft == projectSoft
                                 orderby x.ProjectCode descending
                                 select x;
                var list = getProject.ToList();
                return list;
            }
            else
            {
                // Keeps rows that pass all three tests: linked to the user, open, and of the given
                // ProjectSoft.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                                  select x);
                var list = getProject.Distinct().ToList();
                return list.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }
        
        
        /// <summary>
        /// 根据用户获取正在进行的工程项目
        /// </summary>
        /// <returns></returns>
        public static List<BaseProject> GetOnProjectListByUser(string userId, string projectSoft)
        {
            // Returns only ProjectId, ProjectCode and ProjectName in BaseProject objects.
            if (userId == Const.GlyId)
            {
                var getProject = from x in Funs.DB.Base_Project
                                 where x.IsClosed == false && x.ProjectSoft == projectSoft
                                 orderby x.ProjectCode descending
                                 select new BaseProject
                                 {
                                     ProjectId = x.ProjectId,
                                     ProjectCode = x.ProjectCode,
                                     ProjectName = x.ProjectName
                                 };
                var list = getProject.ToList();
                return list;
            }
            else
            {
                // Builds the same three-field projection, but only for projects linked to the
                // user.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                                  select new BaseProject
                                  {
                                      ProjectId = x.ProjectId,
                                      ProjectCode = x.ProjectCode,
                                      ProjectName = x.ProjectName
                                  });
                // Distinct is applied to the projected query before loading; this branch then
                // returns the rows without sorting by ProjectCode.
                var list = getProject.Distinct().ToList();
                return list;
            }
        }
        
        /// <summary>
        /// 根据用户获取正在进行的工程项目  并统计射线检测委托中未打印的记录数
        /// </summary>
        /// <returns></returns>
        public static List<BaseProjectOutput> GetOnProjectListByRT(string userId, string projectSoft)
        {
            if (userId == Const.GlyId)
            {
                // Each project row carries a correlated count computed in the same query.
                var getProject = from x in Funs.DB.Base_Project
                                 where x.IsClosed == false && x.ProjectSoft == projectSoft
                                 orderby x.ProjectCode descending
                                 select new BaseProjectOutput
                                 {
                                     // isExists holds how many joined trust and trust item rows
                                     // belong to this project with no Record_PrintDate and with
                                     // CH_NDTMethod equal to the fixed value. It is a count, so
                                     // zero means none and any positive number is the total.
                                     ProjectId = x.ProjectId,
                                     ProjectCode = x.ProjectCode,
                                     ProjectName = x.ProjectName,
                                     isExists = (from a in Funs.DB.HJGL_CH_Trust
                                                 join b in Funs.DB.HJGL_CH_TrustItem on a.CH_TrustID equals b.CH_TrustID
                                                 where a.ProjectId == x.ProjectId && b.Record_PrintDate == null && a.CH_NDTMethod == "20d2cbca-8b3d-434b-b1c1-181796986fa5"
                                                 select new { a.ProjectId }).Count()
                                 };
                var list = getProject.ToList();
                return list;
            }
            else
            {
                // Same projection and count as the admin branch, limited to the user's projects.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                                  select new BaseProjectOutput
                                  {
                                      ProjectId = x.ProjectId,
                                      ProjectCode = x.ProjectCode,
                                      ProjectName = x.ProjectName,
                                      isExists = (from a in Funs.DB.HJGL_CH_Trust
                                                  join b in Funs.DB.HJGL_CH_TrustItem on a.CH_TrustID equals b.CH_TrustID
                                                  where a.ProjectId == x.ProjectId && b.Record_PrintDate == null && a.CH_NDTMethod == "20d2cbca-8b3d-434b-b1c1-181796986fa5"
                                                  select new { a.ProjectId }).Count()
                                  });
                // Distinct compares all four projected values, including the count, before the
                // in-memory sort by ProjectCode.
                var list = getProject.Distinct().ToList();
                return list.OrderByDescending(x => x.ProjectCode).ToList();
            }
        }

        /// <summary>
        /// 根据用户获取正在进行的工程项目  并统计非射线检测委托中未打印的记录数
        /// </summary>
        /// <returns></returns>
        public static List<BaseProjectOutput> GetOnProjectListByNoRT(string userId, string projectSoft)
        {
            // Mirrors GetOnProjectListByRT, except the count keeps trust rows whose CH_NDTMethod
            // differs from the fixed value.
            if (userId == Const.GlyId)
            {
                // The results of this method and GetOnProjectListByRT split the unprinted rows of
                // a project between them by that one method value.
                var getProject = from x in Funs.DB.Base_Project
                                 where x.IsClosed == false && x.ProjectSoft == projectSoft
                                 orderby x.ProjectCode descending
                                 select new BaseProjectOutput
                                 {
                                     ProjectId = x.ProjectId,
                                     ProjectCode = x.ProjectCode,
                                     ProjectName = x.ProjectName,
                                     isExists = (from a in Funs.DB.HJGL_CH_Trust
                                                 join b in Funs.DB.HJGL_CH_TrustItem on a.CH_TrustID equals b.CH_TrustID
                                                 where a.ProjectId == x.ProjectId && b.Record_PrintDate == null && a.CH_NDTMethod != "20d2cbca-8b3d-434b-b1c1-181796986fa5"
                                                 select new { a.ProjectId }).Count()
                                 };
                var list = getProject.ToList();
                return list;
            }
            else
            {
                // Joins through Project_User, then counts the unprinted rows per project as above.
                var getProject = (from x in Funs.DB.Base_Project
                                  join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                  where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                                  select new BaseProjectOutput
                                  {
                                      ProjectId = x.ProjectId,
                                      ProjectCode = x.ProjectCode,
                                      ProjectName = x.ProjectName,
                                      isExists = (from a in Funs.DB.HJGL_CH_Trust
                                                  join b in Funs.DB.HJGL_CH_TrustItem on a.CH_TrustID equals b.CH_TrustID
                                                  where a.ProjectId == x.ProjectId && b.Record_PrintDate == null && a.CH_NDTMethod != "20d2cbca-8b3d-434b-b1c1-181796986fa5"
                                                  select new { a.ProjectId }).Count()
                                  });
                // Deduplicates on all projected values, then sorts by ProjectCode descending.
                var list = getProject.Distinct().ToList();
                return list.OrderByDescending(x => x.ProjectCode).ToList();
            }
            
        }


        /// <summary>
        /// 根据用户获取工程项目
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="state"></param>
        /// <returns></returns>
        public static List<Model.Base_Project> GetProjectListByUserIdAndState(string userId, string state, string projectSoft)
        {
            // state selects the filter: Const._Null keeps every project, Const._True keeps closed
            // ones, and any other value falls to the last branch, which keeps open ones.
            if (state == Const._Null)
            {
                if (userId == Const.GlyId)
                {
                    var getProject = from x in Funs.DB.Base_Project
                                     where x.ProjectSoft == projectSoft
                                     orderby x.ProjectCode descending
                                     select x;
                    var list = getProject.ToList();
                    return list;
                }
                else
                {
                    var getProject = (from x in Funs.DB.Base_Project
                                      join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                      where y.UserId == userId && x.ProjectSoft == projectSoft
                                      select x);
                    var list = getProject.Distinct().ToList();
                    return list.OrderByDescending(x => x.ProjectCode).ToList();
                }
            }
            else if (state == Const._True)
            {
                // Closed projects only, with the same admin check as the other branches.
                if (userId == Const.GlyId)
                {
                    var getProject = from x in Funs.DB.Base_Project
                                     where x.IsClosed == true && x.ProjectSoft == projectSoft
                                     orderby x.ProjectCode descending
                                     select x;
                    var list = getProject.ToList();
                    return list;
                }
                else
                {
                    var getProject = (from x in Funs.DB.Base_Project
                                      join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                      where y.UserId == userId && x.IsClosed == true && x.ProjectSoft == projectSoft
                                      select x);
                    var list = getProject.Distinct().ToList();
                    return list.OrderByDescending(x => x.ProjectCode).ToList();
                }
            }
            else
            {
                // Reached for any state that is neither Const._Null nor Const._True.
                if (userId == Const.GlyId)
                {
                    // Keeps only rows whose IsClosed is false, the same filter as
                    // GetOnProjectListByUserId.
                    var getProject = from x in Funs.DB.Base_Project
                                     where x.IsClosed == false && x.ProjectSoft == projectSoft
                                     orderby x.ProjectCode descending
                                     select x;
                    var list = getProject.ToList();
                    return list;
                }
                else
                {
                    var getProject = (from x in Funs.DB.Base_Project
                                      join y in Funs.DB.Project_User on x.ProjectId equals y.ProjectId
                                      where y.UserId == userId && x.IsClosed == false && x.ProjectSoft == projectSoft
                                      select x);
                    var list = getProject.Distinct().ToList();
                    return list.OrderByDescending(x => x.ProjectCode).ToList();
                }
            }
        }
    }
}
