/*
 * Maps rows of dbo.HJGL_TP_TestPackage keyed by PTP_ID and placed under a ProjectId and
 * InstallationId. Every column is a string, including the temperatures and the run of check items
 * from PressureTest to MarkClearly.
 */
using System.Data.Linq.Mapping;

namespace Model
{
    [Table(Name = "dbo.HJGL_TP_TestPackage")]
    public class HJGL_TP_TestPackage
    {
        /// <summary>
        /// Not IsDbGenerated, so PTP_ID must be set before insert; the DataContext then tracks the
        /// row by it.
        /// </summary>
        [Column(IsPrimaryKey = true)]
        public string PTP_ID { get; set; }

        [Column]
        public string PTP_TestPackageNo { get; set; }

        [Column]
        public string PTP_TestPackageName { get; set; }

        [Column]
        public string PTP_TestService { get; set; }

        /// <summary>
        /// Ambient and medium temperatures are text, so no unit or range is enforced here.
        /// </summary>
        [Column]
        public string PTP_TestAmbientTemp { get; set; }

        [Column]
        public string PTP_TestMediumTemp { get; set; }

        [Column]
        public string PTP_OperationMedium { get; set; }

        [Column]
        public string PTP_PurgingMedium { get; set; }

        [Column]
        public string PTP_CleaningMedium { get; set; }

        [Column]
        public string ProjectId { get; set; }

        [Column]
        public string InstallationId { get; set; }

        /// <summary>
        /// Each check item from here down is a nullable string; this class sets no allowed values,
        /// so the stored text is whatever the caller saves.
        /// </summary>
        [Column]
        public string PressureTest { get; set; }

        [Column]
        public string IsolationRemoval { get; set; }

        [Column]
        public string OpenValve { get; set; }

        [Column]
        public string WaterSpecification { get; set; }

        [Column]
        public string InstallationSpecification { get; set; }

        [Column]
        public string WorkRecord { get; set; }

        [Column]
        public string NDTConform { get; set; }

        [Column]
        public string HotConform { get; set; }

        [Column]
        public string InstallationCorrectness { get; set; }

        [Column]
        public string IsolationOpening { get; set; }

        [Column]
        public string Cover { get; set; }

        [Column]
        public string ConstructionPlanAsk { get; set; }

        [Column]
        public string MeetRequirements { get; set; }

        [Column]
        public string StainlessTestWater { get; set; }

        [Column]
        public string ComponentReinspection { get; set; }

        [Column]
        public string MarkClearly { get; set; }
    }
}
