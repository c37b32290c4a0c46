/*
 * The data context: one Table<T> per table and view of the database. Its connection goes through
 * SQL Server's SqlClient unless the host's appSettings name another ADO.NET provider factory
 * ("DbProviderFactory": the factory's assembly-qualified type name, with a static Instance field).
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;

namespace Model
{
    /// <summary>
    /// Each SGGLDB instance keeps its own connection, its own cache of loaded rows (one object per
    /// primary key) and its own queue of pending inserts, updates and deletes. Rows read through
    /// one instance are not tracked by another, and SubmitChanges writes only what was queued on
    /// this instance.
    /// </summary>
    public class SGGLDB : DataContext
    {
        /// <summary>
        /// AttributeMappingSource builds the mapping model by reflecting over the [Table] and
        /// [Column] attributes. Keeping one static, readonly instance lets every SGGLDB reuse the
        /// model built for the first context instead of reflecting again on each construction.
        /// </summary>
        private static readonly MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// The connection is built by a static helper because an instance method cannot be called
        /// in the base-constructor argument. The connection starts closed, and DataContext opens it
        /// for each query or SubmitChanges and closes it again when it was the one that opened it.
        /// </summary>
        public SGGLDB(string connection)
            : base(CreateConnection(connection), mappingSource)
        {
        }

        /// <summary>
        /// Chooses the ADO.NET connection type from configuration each time a context is built.
        /// This class caches no choice, and no connection is opened here.
        /// </summary>
        private static IDbConnection CreateConnection(string connection)
        {
            // AppSettings returns null when the key is absent, and IsNullOrEmpty treats that the
            // same as an empty value.
            string factoryType = ConfigurationManager.AppSettings["DbProviderFactory"];
            if (string.IsNullOrEmpty(factoryType))
            {
                // With no setting or an empty one, SqlClient is used and the connection string is
                // passed through unchanged.
                return new SqlConnection(connection);
            }
            // Because throwOnError is true, an unresolvable name raises TypeLoadException or a
            // file-load exception instead of returning null. A name with no assembly part is
            // searched only in the calling assembly and mscorlib. GetValue(null) reads Instance as
            // a static field. If the type has no public field of that name, GetField returns null
            // and the chained call throws NullReferenceException. A value that is not a
            // DbProviderFactory fails the cast with InvalidCastException.
            DbProviderFactory factory = (DbProviderFactory)Type.GetType(factoryType, true).GetField("Instance").GetValue(null);
            // The factory decides the concrete DbConnection type, and the new connection is not
            // opened here.
            DbConnection dbConnection = factory.CreateConnection();
            // The same connection string serves both branches, so its keywords must suit whichever
            // provider is configured.
            dbConnection.ConnectionString = connection;
            // Either branch returns a closed connection typed as IDbConnection, the parameter type
            // of the DataContext constructor that SGGLDB's constructor calls.
            return dbConnection;
        }

        /// <summary>
        /// GetTable&lt;T&gt; is called on every access, and the returned Table&lt;T&gt; is a
        /// queryable source. A LINQ query over it runs against the database only when enumerated.
        /// InsertOnSubmit and DeleteOnSubmit on it only queue changes until SubmitChanges. T must
        /// carry a [Table] attribute, or GetTable throws InvalidOperationException.
        /// </summary>
        public Table<AudiFlow> AudiFlow
        {
            get { return GetTable<AudiFlow>(); }
        }

        /// <summary>
        /// Each property shares its name with its entity class. Inside GetTable&lt;...&gt; the name
        /// is in a type-only position, so C# resolves it to the class rather than to the property.
        /// </summary>
        public Table<AuditFlowApprove> AuditFlowApprove
        {
            get { return GetTable<AuditFlowApprove>(); }
        }

        public Table<Base_Depart> Base_Depart
        {
            get { return GetTable<Base_Depart>(); }
        }

        public Table<Base_Organization> Base_Organization
        {
            get { return GetTable<Base_Organization>(); }
        }

        public Table<Base_PrintFileCode> Base_PrintFileCode
        {
            get { return GetTable<Base_PrintFileCode>(); }
        }

        /// <summary>
        /// On a query over any of these tables, First() throws InvalidOperationException when
        /// nothing matches, while FirstOrDefault() returns null.
        /// </summary>
        public Table<Base_Project> Base_Project
        {
            get { return GetTable<Base_Project>(); }
        }

        public Table<Base_TeamGroup> Base_TeamGroup
        {
            get { return GetTable<Base_TeamGroup>(); }
        }

        public Table<Base_Unit> Base_Unit
        {
            get { return GetTable<Base_Unit>(); }
        }

        public Table<ButtonToMenu> ButtonToMenu
        {
            get { return GetTable<ButtonToMenu>(); }
        }

        public Table<Common_ConstructionStandardList> Common_ConstructionStandardList
        {
            get { return GetTable<Common_ConstructionStandardList>(); }
        }

        public Table<Common_LawRegulation> Common_LawRegulation
        {
            get { return GetTable<Common_LawRegulation>(); }
        }

        public Table<Common_Notice> Common_Notice
        {
            get { return GetTable<Common_Notice>(); }
        }

        public Table<Common_NoticeSign> Common_NoticeSign
        {
            get { return GetTable<Common_NoticeSign>(); }
        }

        public Table<Common_ReportServer> Common_ReportServer
        {
            get { return GetTable<Common_ReportServer>(); }
        }

        public Table<HJGL_BO_Batch> HJGL_BO_Batch
        {
            get { return GetTable<HJGL_BO_Batch>(); }
        }

        public Table<HJGL_BO_BatchDetail> HJGL_BO_BatchDetail
        {
            get { return GetTable<HJGL_BO_BatchDetail>(); }
        }

        public Table<HJGL_BO_PreWeldReportMain> HJGL_BO_PreWeldReportMain
        {
            get { return GetTable<HJGL_BO_PreWeldReportMain>(); }
        }

        public Table<HJGL_BO_QualityRating> HJGL_BO_QualityRating
        {
            get { return GetTable<HJGL_BO_QualityRating>(); }
        }

        public Table<HJGL_BO_QualityRatingRepair> HJGL_BO_QualityRatingRepair
        {
            get { return GetTable<HJGL_BO_QualityRatingRepair>(); }
        }

        public Table<HJGL_BO_RemakeReason> HJGL_BO_RemakeReason
        {
            get { return GetTable<HJGL_BO_RemakeReason>(); }
        }

        public Table<HJGL_BO_RepairNotice> HJGL_BO_RepairNotice
        {
            get { return GetTable<HJGL_BO_RepairNotice>(); }
        }

        public Table<HJGL_BO_WeldReportMain> HJGL_BO_WeldReportMain
        {
            get { return GetTable<HJGL_BO_WeldReportMain>(); }
        }

        public Table<HJGL_BS_Equipment> HJGL_BS_Equipment
        {
            get { return GetTable<HJGL_BS_Equipment>(); }
        }

        public Table<HJGL_BS_ExecStandard> HJGL_BS_ExecStandard
        {
            get { return GetTable<HJGL_BS_ExecStandard>(); }
        }

        public Table<HJGL_BS_IsoClass> HJGL_BS_IsoClass
        {
            get { return GetTable<HJGL_BS_IsoClass>(); }
        }

        public Table<HJGL_BS_JointType> HJGL_BS_JointType
        {
            get { return GetTable<HJGL_BS_JointType>(); }
        }

        public Table<HJGL_BS_MaterialClass> HJGL_BS_MaterialClass
        {
            get { return GetTable<HJGL_BS_MaterialClass>(); }
        }

        public Table<HJGL_BS_MaterialCompare> HJGL_BS_MaterialCompare
        {
            get { return GetTable<HJGL_BS_MaterialCompare>(); }
        }

        public Table<HJGL_BS_MaterialGroup> HJGL_BS_MaterialGroup
        {
            get { return GetTable<HJGL_BS_MaterialGroup>(); }
        }

        public Table<HJGL_BS_MaterialStandard> HJGL_BS_MaterialStandard
        {
            get { return GetTable<HJGL_BS_MaterialStandard>(); }
        }

        public Table<HJGL_BS_NDTType> HJGL_BS_NDTType
        {
            get { return GetTable<HJGL_BS_NDTType>(); }
        }

        public Table<HJGL_BS_SchTab> HJGL_BS_SchTab
        {
            get { return GetTable<HJGL_BS_SchTab>(); }
        }

        public Table<HJGL_BS_Service> HJGL_BS_Service
        {
            get { return GetTable<HJGL_BS_Service>(); }
        }

        public Table<HJGL_BS_SlopeType> HJGL_BS_SlopeType
        {
            get { return GetTable<HJGL_BS_SlopeType>(); }
        }

        public Table<HJGL_BS_Standard> HJGL_BS_Standard
        {
            get { return GetTable<HJGL_BS_Standard>(); }
        }

        public Table<HJGL_BS_Steel> HJGL_BS_Steel
        {
            get { return GetTable<HJGL_BS_Steel>(); }
        }

        public Table<HJGL_BS_TestStandard> HJGL_BS_TestStandard
        {
            get { return GetTable<HJGL_BS_TestStandard>(); }
        }

        public Table<HJGL_BS_WeldControl> HJGL_BS_WeldControl
        {
            get { return GetTable<HJGL_BS_WeldControl>(); }
        }

        public Table<HJGL_BS_WeldMaterial> HJGL_BS_WeldMaterial
        {
            get { return GetTable<HJGL_BS_WeldMaterial>(); }
        }

        /// <summary>
        /// Contains on a local list inside a query becomes a SQL IN with one parameter per item.
        /// SQL Server allows at most 2100 parameters per command, so a very long list makes the
        /// query fail.
        /// </summary>
        public Table<HJGL_BS_WeldMethod> HJGL_BS_WeldMethod
        {
            get { return GetTable<HJGL_BS_WeldMethod>(); }
        }

        public Table<HJGL_BS_Welder> HJGL_BS_Welder
        {
            get { return GetTable<HJGL_BS_Welder>(); }
        }

        public Table<HJGL_BS_WelderQualifiedProject> HJGL_BS_WelderQualifiedProject
        {
            get { return GetTable<HJGL_BS_WelderQualifiedProject>(); }
        }

        public Table<HJGL_Base_HotProcessCard> HJGL_Base_HotProcessCard
        {
            get { return GetTable<HJGL_Base_HotProcessCard>(); }
        }

        public Table<HJGL_CH_HardTestReport> HJGL_CH_HardTestReport
        {
            get { return GetTable<HJGL_CH_HardTestReport>(); }
        }

        public Table<HJGL_CH_HardTestReportItem> HJGL_CH_HardTestReportItem
        {
            get { return GetTable<HJGL_CH_HardTestReportItem>(); }
        }

        public Table<HJGL_CH_HardTestResult> HJGL_CH_HardTestResult
        {
            get { return GetTable<HJGL_CH_HardTestResult>(); }
        }

        public Table<HJGL_CH_HotProessResult> HJGL_CH_HotProessResult
        {
            get { return GetTable<HJGL_CH_HotProessResult>(); }
        }

        public Table<HJGL_CH_HotProessTrust> HJGL_CH_HotProessTrust
        {
            get { return GetTable<HJGL_CH_HotProessTrust>(); }
        }

        public Table<HJGL_CH_HotProessTrustItem> HJGL_CH_HotProessTrustItem
        {
            get { return GetTable<HJGL_CH_HotProessTrustItem>(); }
        }

        public Table<HJGL_CH_RepairItemRecord> HJGL_CH_RepairItemRecord
        {
            get { return GetTable<HJGL_CH_RepairItemRecord>(); }
        }

        public Table<HJGL_CH_TestingReportPrint> HJGL_CH_TestingReportPrint
        {
            get { return GetTable<HJGL_CH_TestingReportPrint>(); }
        }

        public Table<HJGL_CH_Trust> HJGL_CH_Trust
        {
            get { return GetTable<HJGL_CH_Trust>(); }
        }

        public Table<HJGL_CH_TrustItem> HJGL_CH_TrustItem
        {
            get { return GetTable<HJGL_CH_TrustItem>(); }
        }

        public Table<HJGL_FileControl_CompanyStandards> HJGL_FileControl_CompanyStandards
        {
            get { return GetTable<HJGL_FileControl_CompanyStandards>(); }
        }

        public Table<HJGL_FileControl_DomesticLawsRegulations> HJGL_FileControl_DomesticLawsRegulations
        {
            get { return GetTable<HJGL_FileControl_DomesticLawsRegulations>(); }
        }

        public Table<HJGL_FileControl_DomesticStandards> HJGL_FileControl_DomesticStandards
        {
            get { return GetTable<HJGL_FileControl_DomesticStandards>(); }
        }

        public Table<HJGL_FileControl_ForeignStandards> HJGL_FileControl_ForeignStandards
        {
            get { return GetTable<HJGL_FileControl_ForeignStandards>(); }
        }

        public Table<HJGL_HotProess> HJGL_HotProess
        {
            get { return GetTable<HJGL_HotProess>(); }
        }

        public Table<HJGL_HotProessItem> HJGL_HotProessItem
        {
            get { return GetTable<HJGL_HotProessItem>(); }
        }

        public Table<HJGL_Match_InStorage> HJGL_Match_InStorage
        {
            get { return GetTable<HJGL_Match_InStorage>(); }
        }

        public Table<HJGL_Match_InStorageItem> HJGL_Match_InStorageItem
        {
            get { return GetTable<HJGL_Match_InStorageItem>(); }
        }

        public Table<HJGL_Match_Material> HJGL_Match_Material
        {
            get { return GetTable<HJGL_Match_Material>(); }
        }

        public Table<HJGL_Match_PipeMaterial> HJGL_Match_PipeMaterial
        {
            get { return GetTable<HJGL_Match_PipeMaterial>(); }
        }

        public Table<HJGL_Match_Storage> HJGL_Match_Storage
        {
            get { return GetTable<HJGL_Match_Storage>(); }
        }

        /// <summary>
        /// A query that calls a C# method LINQ to SQL cannot translate throws
        /// NotSupportedException. The error appears when the query is enumerated, not when it is
        /// built.
        /// </summary>
        public Table<HJGL_PW_IsoInfo> HJGL_PW_IsoInfo
        {
            get { return GetTable<HJGL_PW_IsoInfo>(); }
        }

        public Table<HJGL_PW_JointInfo> HJGL_PW_JointInfo
        {
            get { return GetTable<HJGL_PW_JointInfo>(); }
        }

        public Table<HJGL_Sys_DataInTemp> HJGL_Sys_DataInTemp
        {
            get { return GetTable<HJGL_Sys_DataInTemp>(); }
        }

        public Table<HJGL_TP_TestPackage> HJGL_TP_TestPackage
        {
            get { return GetTable<HJGL_TP_TestPackage>(); }
        }

        /// <summary>
        /// Single() and SingleOrDefault() throw when more than one row matches, so they fit only
        /// filters that cover a unique key.
        /// </summary>
        public Table<HJGL_View_BatchDetail> HJGL_View_BatchDetail
        {
            get { return GetTable<HJGL_View_BatchDetail>(); }
        }

        public Table<HJGL_View_CH_HardTestReportItem> HJGL_View_CH_HardTestReportItem
        {
            get { return GetTable<HJGL_View_CH_HardTestReportItem>(); }
        }

        public Table<HJGL_View_CH_HotProessTrustItem> HJGL_View_CH_HotProessTrustItem
        {
            get { return GetTable<HJGL_View_CH_HotProessTrustItem>(); }
        }

        public Table<HJGL_View_JointInfo> HJGL_View_JointInfo
        {
            get { return GetTable<HJGL_View_JointInfo>(); }
        }

        public Table<HJGL_View_JointInfoAndIsoInfo> HJGL_View_JointInfoAndIsoInfo
        {
            get { return GetTable<HJGL_View_JointInfoAndIsoInfo>(); }
        }

        public Table<HJGL_View_MatchPipeMaterial> HJGL_View_MatchPipeMaterial
        {
            get { return GetTable<HJGL_View_MatchPipeMaterial>(); }
        }

        public Table<HJGL_View_MatchedProcedureMaterial> HJGL_View_MatchedProcedureMaterial
        {
            get { return GetTable<HJGL_View_MatchedProcedureMaterial>(); }
        }

        public Table<HJGL_View_WeldRepairCard> HJGL_View_WeldRepairCard
        {
            get { return GetTable<HJGL_View_WeldRepairCard>(); }
        }

        public Table<HJGL_WeldingProcedure_JointImage> HJGL_WeldingProcedure_JointImage
        {
            get { return GetTable<HJGL_WeldingProcedure_JointImage>(); }
        }

        public Table<HJGL_WeldingProcedure_JointImageItem> HJGL_WeldingProcedure_JointImageItem
        {
            get { return GetTable<HJGL_WeldingProcedure_JointImageItem>(); }
        }

        public Table<HJGL_WeldingProcedure_MatchedProcedureMaterial> HJGL_WeldingProcedure_MatchedProcedureMaterial
        {
            get { return GetTable<HJGL_WeldingProcedure_MatchedProcedureMaterial>(); }
        }

        public Table<HJGL_WeldingProcedure_WeldRepairCard> HJGL_WeldingProcedure_WeldRepairCard
        {
            get { return GetTable<HJGL_WeldingProcedure_WeldRepairCard>(); }
        }

        /// <summary>
        /// With WeldingProcedureId as the key, a later query in the same context that returns an
        /// already loaded procedure hands back the cached object, not fresh column values.
        /// </summary>
        public Table<HJGL_WeldingProcedure_WeldingProcedure> HJGL_WeldingProcedure_WeldingProcedure
        {
            get { return GetTable<HJGL_WeldingProcedure_WeldingProcedure>(); }
        }

        /// <summary>
        /// Edits to a loaded card are detected at SubmitChanges by comparing it against a copy of
        /// its original values kept by the context, because the entity class raises no change
        /// events.
        /// </summary>
        public Table<HJGL_WeldingProcedure_WeldingProcessCard> HJGL_WeldingProcedure_WeldingProcessCard
        {
            get { return GetTable<HJGL_WeldingProcedure_WeldingProcessCard>(); }
        }

        /// <summary>
        /// Queries through this table read and write only HotProessTrustItemId and ProessTypes.
        /// </summary>
        public Table<PV_CH_HotProessTrustItem> PV_CH_HotProessTrustItem
        {
            get { return GetTable<PV_CH_HotProessTrustItem>(); }
        }

        /// <summary>
        /// No association links installations to work areas. Deleting an installation through this
        /// table therefore queues no delete of the Project_WorkArea rows that hold its
        /// InstallationId.
        /// </summary>
        public Table<Project_Installation> Project_Installation
        {
            get { return GetTable<Project_Installation>(); }
        }

        public Table<Project_RoleButtonPower> Project_RoleButtonPower
        {
            get { return GetTable<Project_RoleButtonPower>(); }
        }

        public Table<Project_RolePower> Project_RolePower
        {
            get { return GetTable<Project_RolePower>(); }
        }

        /// <summary>
        /// Project_Sys_Set has two key columns, so an update or delete issued through this table
        /// matches on both SetId and ProjectId.
        /// </summary>
        public Table<Project_Sys_Set> Project_Sys_Set
        {
            get { return GetTable<Project_Sys_Set>(); }
        }

        public Table<Project_Unit> Project_Unit
        {
            get { return GetTable<Project_Unit>(); }
        }

        /// <summary>
        /// When no transaction is already open, SubmitChanges applies every queued change in one
        /// transaction. A failure on one row then rolls back the others queued with it.
        /// </summary>
        public Table<Project_User> Project_User
        {
            get { return GetTable<Project_User>(); }
        }

        public Table<Project_UserButtonPower> Project_UserButtonPower
        {
            get { return GetTable<Project_UserButtonPower>(); }
        }

        public Table<Project_UserPower> Project_UserPower
        {
            get { return GetTable<Project_UserPower>(); }
        }

        /// <summary>
        /// Project_Welder stores a WED_ID string rather than a welder object, so welder details
        /// take an explicit join on that string.
        /// </summary>
        public Table<Project_Welder> Project_Welder
        {
            get { return GetTable<Project_Welder>(); }
        }

        public Table<Project_WorkArea> Project_WorkArea
        {
            get { return GetTable<Project_WorkArea>(); }
        }

        public Table<Sp_WelderOKRate> Sp_WelderOKRate
        {
            get { return GetTable<Sp_WelderOKRate>(); }
        }

        public Table<Sp_WelderOKRateStatistics> Sp_WelderOKRateStatistics
        {
            get { return GetTable<Sp_WelderOKRateStatistics>(); }
        }

        public Table<Sys_ButtonPower> Sys_ButtonPower
        {
            get { return GetTable<Sys_ButtonPower>(); }
        }

        /// <summary>
        /// If the caller opens the connection first, it stays open across queries until the caller
        /// closes it. Otherwise each query opens and closes it again.
        /// </summary>
        public Table<Sys_Log> Sys_Log
        {
            get { return GetTable<Sys_Log>(); }
        }

        public Table<Sys_Menu> Sys_Menu
        {
            get { return GetTable<Sys_Menu>(); }
        }

        public Table<Sys_Role> Sys_Role
        {
            get { return GetTable<Sys_Role>(); }
        }

        public Table<Sys_RolePower> Sys_RolePower
        {
            get { return GetTable<Sys_RolePower>(); }
        }

        public Table<Sys_System> Sys_System
        {
            get { return GetTable<Sys_System>(); }
        }

        public Table<Sys_User> Sys_User
        {
            get { return GetTable<Sys_User>(); }
        }

        public Table<View_Common_Project_UserList> View_Common_Project_UserList
        {
            get { return GetTable<View_Common_Project_UserList>(); }
        }

        public Table<View_Ext_WeldingSyn> View_Ext_WeldingSyn
        {
            get { return GetTable<View_Ext_WeldingSyn>(); }
        }

        public Table<View_HotProessItem> View_HotProessItem
        {
            get { return GetTable<View_HotProessItem>(); }
        }

        public Table<View_UsePosition> View_UsePosition
        {
            get { return GetTable<View_UsePosition>(); }
        }

        public Table<WeldRecordIn> WeldRecordIn
        {
            get { return GetTable<WeldRecordIn>(); }
        }

        public Table<Weld_ProjectPlan> Weld_ProjectPlan
        {
            get { return GetTable<Weld_ProjectPlan>(); }
        }

        public Table<Weld_RecycleMat> Weld_RecycleMat
        {
            get { return GetTable<Weld_RecycleMat>(); }
        }

        public Table<Weld_RecycleMatTop> Weld_RecycleMatTop
        {
            get { return GetTable<Weld_RecycleMatTop>(); }
        }

        public Table<Weld_Specifications> Weld_Specifications
        {
            get { return GetTable<Weld_Specifications>(); }
        }

        /// <summary>
        /// DeleteOnSubmit needs an object that this context loaded or attached. Passing one it does
        /// not track throws InvalidOperationException.
        /// </summary>
        public Table<Weld_StockIn> Weld_StockIn
        {
            get { return GetTable<Weld_StockIn>(); }
        }

        public Table<Weld_StockInit> Weld_StockInit
        {
            get { return GetTable<Weld_StockInit>(); }
        }

        public Table<Weld_Storeman> Weld_Storeman
        {
            get { return GetTable<Weld_Storeman>(); }
        }

        public Table<Weld_Supplier> Weld_Supplier
        {
            get { return GetTable<Weld_Supplier>(); }
        }

        public Table<Weld_UnitStore> Weld_UnitStore
        {
            get { return GetTable<Weld_UnitStore>(); }
        }

        public Table<Weld_UsingMat> Weld_UsingMat
        {
            get { return GetTable<Weld_UsingMat>(); }
        }

        public Table<Weld_UsingPlan> Weld_UsingPlan
        {
            get { return GetTable<Weld_UsingPlan>(); }
        }

        public Table<Weld_WeldInfo> Weld_WeldInfo
        {
            get { return GetTable<Weld_WeldInfo>(); }
        }

        public Table<Weld_WeldType> Weld_WeldType
        {
            get { return GetTable<Weld_WeldType>(); }
        }

        public Table<AttachFile> AttachFile
        {
            get { return GetTable<AttachFile>(); }
        }

        /// <summary>
        /// Adding a mapped table needs an entity class with [Table] and [Column] attributes. A
        /// property here is only a shortcut, since GetTable&lt;T&gt;() already works for any mapped
        /// T.
        /// </summary>
        public Table<HJGL_BS_NDTRate> HJGL_BS_NDTRate
        {
            get { return GetTable<HJGL_BS_NDTRate>(); }
        }
    }
}
