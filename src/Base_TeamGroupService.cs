/*
 * Reads and writes team group rows through the Funs.DB context. getListData filters the
 * code-ordered qq query and saves the total in the per-thread count field. It then returns one
 * page, with unit, project and work area values looked up for each row. GetListCount only reads
 * that saved count, so it has to run after getListData on the same thread. The add, update and
 * delete methods each change rows on the context and then call SubmitChanges.
 */
namespace BLL
{
    using Model;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class Base_TeamGroupService
    {
        /// <summary>
        /// Returns Funs.DB on every read; qq and the page's lookup subqueries go through it.
        /// </summary>
        public static Model.SGGLDB db { get { return Funs.DB; } }
        /// <summary>
        /// ThreadStatic gives each thread its own count, so one thread's listing can't overwrite
        /// another's; a thread that never ran getListData reads 0.
        /// </summary>
        [System.ThreadStatic]
        public static int count;

        /// <summary>
        /// Empty code or name skips that filter, and both match by substring; the literal "0" for
        /// unitId or projectId skips that filter, so projectId "0" with unitId "U1" lists unit U1
        /// across all projects.
        /// </summary>
        public static IEnumerable getListData(string projectId, string teamGroupCode, string teamGroupName, string unitId, int startRowIndex, int maximumRows)
        {
            var q = from x in qq select x;
            if (!string.IsNullOrEmpty(teamGroupCode))
            {
                q = q.Where(e => e.TeamGroupCode.Contains(teamGroupCode));
            }
            if (!string.IsNullOrEmpty(teamGroupName))
            {
                q = q.Where(e => e.TeamGroupName.Contains(teamGroupName));
            }
            if (unitId != "0")
            {
                q = q.Where(e => e.UnitId == unitId);
            }
            if (projectId != "0")
            {
                q = q.Where(e => e.ProjectId == projectId);
            }

            // The total is stored in the thread's count field so GetListCount can return it; the
            // filtered query runs once for the count and again for the page.
            count = q.Count();
            if (count == 0)
            {
                // With no matches the result is a one-element array holding an empty string, not
                // an empty sequence.
                return new object[] { "" };
            }
            // For example, startRowIndex 20 and maximumRows 10 give rows 21 to 30 of the
            // code-ordered results. Each lookup uses First, so a row whose unit, project or work
            // area id has no match makes enumeration throw.
            var q3 = from x in q.Skip(startRowIndex).Take(maximumRows)
                     select new
                     {
                         x.TeamGroupId,
                         x.TeamGroupCode,
                         x.TeamGroupName,
                         UnitName = (from y in db.Base_Unit
                                     where y.UnitId == x.UnitId
                                     select y.UnitName).First(),
                         ProjectName = (from y in db.Base_Project
                                        where y.ProjectId == x.ProjectId
                                        select y.ProjectName).First(),
                         Area = (from y in db.Project_WorkArea
                                 where y.WorkAreaId == x.Area
                                 select y.WorkAreaCode).First(),
                         x.Remark
                     };
            // The page query is deferred and runs only when the caller enumerates it.
            return q3;
        }

        /// <summary>
        /// Ignores its arguments and returns the count saved by the last getListData call on this
        /// thread, so it must run after that call.
        /// </summary>
        public static int GetListCount(string projectId, string teamGroupCode, string teamGroupName, string unitId)
        {
            return count;
        }

        public static Base_TeamGroup GetTeamGroupByTeamGroupId(string teamGroupId)
        {
            // Returns null when no row has that id.
            return Funs.DB.Base_TeamGroup.FirstOrDefault(e => e.TeamGroupId == teamGroupId);
        }


        public static Base_TeamGroup GetTeamGroupByTeamGroupName(string projectId, string teamGroupName)
        {           
            // Exact name match within one project; null when none.
            return Funs.DB.Base_TeamGroup.FirstOrDefault(e => e.ProjectId == projectId && e.TeamGroupName == teamGroupName);
        }

        public static void AddTeamGroup(Base_TeamGroup teamGroup)
        {
            SGGLDB db = Funs.DB;
            // The id comes from SQLHelper.GetNewID, and any TeamGroupId on the argument is
            // ignored.
            string newId = SQLHelper.GetNewID(typeof(Base_TeamGroup));
            Base_TeamGroup newTeamGroup = new Base_TeamGroup();
            newTeamGroup.TeamGroupId = newId;
            newTeamGroup.TeamGroupCode = teamGroup.TeamGroupCode;
            newTeamGroup.TeamGroupName = teamGroup.TeamGroupName;
            newTeamGroup.UnitId = teamGroup.UnitId;
            newTeamGroup.ProjectId = teamGroup.ProjectId;
            newTeamGroup.Remark = teamGroup.Remark;
            newTeamGroup.Area = teamGroup.Area;
            db.Base_TeamGroup.InsertOnSubmit(newTeamGroup);
            db.SubmitChanges();
        }

        public static void UpdateTeamGroup(Base_TeamGroup teamGroup)
        {
            SGGLDB db = Funs.DB;
            // First throws when the id is missing; the row keeps its id and takes every other
            // field from the argument.
            Base_TeamGroup newTeamGroup = db.Base_TeamGroup.First(e => e.TeamGroupId == teamGroup.TeamGroupId);
            newTeamGroup.TeamGroupCode = teamGroup.TeamGroupCode;
            newTeamGroup.TeamGroupName = teamGroup.TeamGroupName;
            newTeamGroup.UnitId = teamGroup.UnitId;
            newTeamGroup.ProjectId = teamGroup.ProjectId;
            newTeamGroup.Remark = teamGroup.Remark;
            newTeamGroup.Area = teamGroup.Area;
            db.SubmitChanges();
        }

        public static bool IsExistTeamGroupCode(string projectId, string teamGroupCode)
        {
            // Exact code match scoped to one project, so the same code may exist in another
            // project.
            var q = Funs.DB.Base_TeamGroup.Where(x => x.ProjectId == projectId && x.TeamGroupCode == teamGroupCode);
            if (q.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        public static void DeleteTeamGroup(string teamGroupId)
        {
            SGGLDB db = Funs.DB;
            // First throws when no row has that id, so nothing is deleted.
            Base_TeamGroup team = db.Base_TeamGroup.First(e => e.TeamGroupId == teamGroupId);
            db.Base_TeamGroup.DeleteOnSubmit(team);
            db.SubmitChanges();
        }

        public static List<Base_TeamGroup> GetTeamGroupByUnit(string projectId, string unitId)
        {
            return (from x in Funs.DB.Base_TeamGroup where x.ProjectId == projectId && x.UnitId == unitId orderby x.TeamGroupCode select x).ToList();
        }
        

        /// <summary>
        /// Base query for getListData, sorted by code so paging with Skip and Take stays stable; it
        /// is built on the request's db context.
        /// </summary>
        public static IQueryable<Base_TeamGroup> qq { get { return from x in db.Base_TeamGroup orderby x.TeamGroupCode select x; } }
        public static int GetTeamGroupCountByworkAreaId(string workAreaId)
        {
            // Loads every matching row into memory and then counts the list.
            var list = (from x in Funs.DB.Base_TeamGroup where x.Area == workAreaId select x).ToList();
            return list.Count();
        }
    }
}
