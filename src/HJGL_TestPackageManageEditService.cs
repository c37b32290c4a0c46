/*
 * Reads and writes pressure-test package rows through the HJGL_TP_TestPackage table of Funs.DB,
 * using LINQ to SQL queries and SubmitChanges. Lookups return null when nothing matches, while
 * update and delete expect the row to exist. Add and update copy the same fixed set of fields from
 * the caller's object onto a tracked entity, so a new column must be added to both lists to be
 * stored. IsExistTestPackageCode is the uniqueness check a caller runs before add or update, since
 * neither write method checks package numbers itself.
 */
namespace BLL
{
    using Model;
    using System.Linq;
    using System.Web;

    public class HJGL_TestPackageManageEditService
    {
        /// <summary>
        /// Matches the primary id exactly and returns null when no package has it.
        /// </summary>
        public static Model.HJGL_TP_TestPackage GetTP_TestPackageByID(string PTP_ID)
        {
            return Funs.DB.HJGL_TP_TestPackage.FirstOrDefault(e => e.PTP_ID == PTP_ID);
        }

        /// <summary>
        /// The number is matched across all projects, so when two projects use the same number the
        /// first row the query yields is returned; IsExistTestPackageCode is the project-scoped
        /// check.
        /// </summary>
        public static Model.HJGL_TP_TestPackage GetTestPackageByTestPackageNo(string testPackageNo)
        {
            return Funs.DB.HJGL_TP_TestPackage.FirstOrDefault(e => e.PTP_TestPackageNo == testPackageNo);
        }

        public static void AddTP_TestPackage(Model.HJGL_TP_TestPackage testPackage)
        {
            Model.SGGLDB db = Funs.DB;
            // A fresh entity is built and filled field by field, so the caller's object is never
            // attached to the context; any property not copied below keeps its default in the new
            // row.
            Model.HJGL_TP_TestPackage newTestPackage = new Model.HJGL_TP_TestPackage();
            // The id is taken from the caller as is and not generated here, so it must be set and
            // unique before the call or the insert fails on submit.
            newTestPackage.PTP_ID = testPackage.PTP_ID;
            newTestPackage.PTP_TestPackageNo = testPackage.PTP_TestPackageNo;
            newTestPackage.PTP_TestPackageName = testPackage.PTP_TestPackageName;
            newTestPackage.PTP_TestService = testPackage.PTP_TestService;
            newTestPackage.PTP_TestAmbientTemp = testPackage.PTP_TestAmbientTemp;
            newTestPackage.PTP_TestMediumTemp = testPackage.PTP_TestMediumTemp;
            newTestPackage.PTP_OperationMedium = testPackage.PTP_OperationMedium;
            newTestPackage.PTP_PurgingMedium = testPackage.PTP_PurgingMedium;
            newTestPackage.PTP_CleaningMedium = testPackage.PTP_CleaningMedium;
            newTestPackage.ProjectId = testPackage.ProjectId;
            newTestPackage.InstallationId = testPackage.InstallationId;
            newTestPackage.PressureTest = testPackage.PressureTest;
            newTestPackage.IsolationRemoval = testPackage.IsolationRemoval;
            newTestPackage.OpenValve = testPackage.OpenValve;
            newTestPackage.WaterSpecification = testPackage.WaterSpecification;
            newTestPackage.InstallationSpecification = testPackage.InstallationSpecification;
            newTestPackage.WorkRecord = testPackage.WorkRecord;
            newTestPackage.NDTConform = testPackage.NDTConform;
            newTestPackage.HotConform = testPackage.HotConform;
            newTestPackage.InstallationCorrectness = testPackage.InstallationCorrectness;
            newTestPackage.IsolationOpening = testPackage.IsolationOpening;
            newTestPackage.Cover = testPackage.Cover;
            newTestPackage.ConstructionPlanAsk = testPackage.ConstructionPlanAsk;
            newTestPackage.MeetRequirements = testPackage.MeetRequirements;
            newTestPackage.StainlessTestWater = testPackage.StainlessTestWater;
            newTestPackage.ComponentReinspection = testPackage.ComponentReinspection;
            newTestPackage.MarkClearly = testPackage.MarkClearly;
            db.HJGL_TP_TestPackage.InsertOnSubmit(newTestPackage);
            db.SubmitChanges();
        }

        public static void UpdateTP_TestPackage(Model.HJGL_TP_TestPackage testPackage)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no row has this id, so the caller must
            // pass an existing package; the id itself is never changed, and fields not listed
            // below keep their stored values.
            Model.HJGL_TP_TestPackage newTestPackage = db.HJGL_TP_TestPackage.First(e => e.PTP_ID == testPackage.PTP_ID);
            newTestPackage.PTP_TestPackageNo = testPackage.PTP_TestPackageNo;
            newTestPackage.PTP_TestPackageName = testPackage.PTP_TestPackageName;
            newTestPackage.PTP_TestService = testPackage.PTP_TestService;
            newTestPackage.PTP_TestAmbientTemp = testPackage.PTP_TestAmbientTemp;
            newTestPackage.PTP_TestMediumTemp = testPackage.PTP_TestMediumTemp;
            newTestPackage.PTP_OperationMedium = testPackage.PTP_OperationMedium;
            newTestPackage.PTP_PurgingMedium = testPackage.PTP_PurgingMedium;
            newTestPackage.PTP_CleaningMedium = testPackage.PTP_CleaningMedium;
            newTestPackage.ProjectId = testPackage.ProjectId;
            newTestPackage.InstallationId = testPackage.InstallationId;
            newTestPackage.PressureTest = testPackage.PressureTest;
            newTestPackage.IsolationRemoval = testPackage.IsolationRemoval;
            newTestPackage.OpenValve = testPackage.OpenValve;
            newTestPackage.WaterSpecification = testPackage.WaterSpecification;
            newTestPackage.InstallationSpecification = testPackage.InstallationSpecification;
            newTestPackage.WorkRecord = testPackage.WorkRecord;
            newTestPackage.NDTConform = testPackage.NDTConform;
            newTestPackage.HotConform = testPackage.HotConform;
            newTestPackage.InstallationCorrectness = testPackage.InstallationCorrectness;
            newTestPackage.IsolationOpening = testPackage.IsolationOpening;
            newTestPackage.Cover = testPackage.Cover;
            newTestPackage.ConstructionPlanAsk = testPackage.ConstructionPlanAsk;
            newTestPackage.MeetRequirements = testPackage.MeetRequirements;
            newTestPackage.StainlessTestWater = testPackage.StainlessTestWater;
            newTestPackage.ComponentReinspection = testPackage.ComponentReinspection;
            newTestPackage.MarkClearly = testPackage.MarkClearly;
            db.SubmitChanges();
        }

        public static void DeleteTP_TestPackageByTP_TestPackageID(string testPackageID)
        {
            Model.SGGLDB db = Funs.DB;
            // Like the update, First throws when the id is unknown rather than doing nothing.
            Model.HJGL_TP_TestPackage testPackage = db.HJGL_TP_TestPackage.First(e => e.PTP_ID == testPackageID);
            db.HJGL_TP_TestPackage.DeleteOnSubmit(testPackage);
            db.SubmitChanges();
        }

        /// <summary>
        /// Returns true when another package in the same project already uses the number; the row
        /// with PTP_ID is excluded, so re-saving a package with its own number passes. Example:
        /// project P holds package A numbered TP-01; checking TP-01 with PTP_ID A gives false, with
        /// any other id gives true, and TP-01 in another project never counts.
        /// </summary>
        public static bool IsExistTestPackageCode(string TestPackageNo, string PTP_ID, string projectId)
        {
            Model.HJGL_TP_TestPackage testPackage = Funs.DB.HJGL_TP_TestPackage.FirstOrDefault(x => x.PTP_TestPackageNo == TestPackageNo && x.ProjectId == projectId && x.PTP_ID != PTP_ID);
            if (testPackage != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The package's joints that need heat treatment without a passed result, or were sent for
        /// hardness testing without a passed result: their numbers joined by commas.
        /// </summary>
        public static string IsExistNoHotHardItem(string PTP_ID)
        {
            string result = string.Empty;
            Model.HJGL_TP_TestPackage testPackage = GetTP_TestPackageByID(PTP_ID);
            if (testPackage != null)
            {
                var jointNos = from x in Funs.DB.HJGL_PW_JointInfo
                               where x.ProjectId == testPackage.ProjectId && x.PressureTestPackageNo == testPackage.PTP_TestPackageNo
                               && ((x.IS_Proess == "1" && (!x.HotProessResultOK.HasValue || x.HotProessResultOK.Value == false))
                               || (x.HardTrustDate.HasValue && (!x.HardTestResultOK.HasValue || x.HardTestResultOK.Value == false)))
                               orderby x.JOT_JointNo
                               select x.JOT_JointNo;
                result = string.Join(",", jointNos);
            }
            return result;
        }

        /// <summary>
        /// Each of the package's drawings with the share of its joints sent for inspection, as
        /// "drawing number:percent%" joined by commas.
        /// </summary>
        public static string InspectionIsoRate(string PTP_ID)
        {
            string result = string.Empty;
            Model.HJGL_TP_TestPackage testPackage = GetTP_TestPackageByID(PTP_ID);
            if (testPackage != null)
            {
                var isoRates = from x in Funs.DB.HJGL_PW_IsoInfo
                               where x.ProjectId == testPackage.ProjectId && x.PressureTestPackageNo == testPackage.PTP_TestPackageNo
                               orderby x.ISO_IsoNo
                               let joints = Funs.DB.HJGL_PW_JointInfo.Where(y => y.ISO_ID == x.ISO_ID)
                               select new
                               {
                                   x.ISO_IsoNo,
                                   Total = joints.Count(),
                                   Sent = joints.Count(y => y.RT_TrustDate.HasValue || y.PT_TrustDate.HasValue || y.MT_TrustDate.HasValue || y.UT_TrustDate.HasValue || y.PAUT_TrustDate.HasValue)
                               };
                result = string.Join(",", isoRates.ToList().Select(x => x.ISO_IsoNo + ":" + (x.Total == 0 ? 0 : decimal.Round(100m * x.Sent / x.Total, 2)) + "%"));
            }
            return result;
        }
    }
}
