-- The database of the business layer, in PostgreSQL (standing in for SQL Server): tables, then views.
CREATE SCHEMA IF NOT EXISTS dbo;

CREATE TABLE dbo.Base_Unit (
    UnitId text PRIMARY KEY,
    UnitCode text,
    UnitName text,
    Corporate text,
    Address text,
    Telephone text,
    Fax text,
    ProjectRange text,
    IsSubUnit boolean,
    IsMain boolean
);

CREATE TABLE dbo.Project_Unit (
    ProjectUnitId text PRIMARY KEY,
    ProjectId text,
    UnitId text,
    UnitType text,
    WorkAreaId text,
    InTime timestamp,
    OutTime timestamp,
    ProjectRange text,
    Phone text
);

CREATE TABLE dbo.Base_Depart (
    DepartId text PRIMARY KEY,
    DepartCode text,
    DepartName text,
    DepartHead text,
    Remark text
);

CREATE TABLE dbo.Base_Project (
    ProjectId text PRIMARY KEY,
    ProjectCode text,
    ProjectName text,
    ShortName text,
    StartDate timestamp,
    EndDate timestamp,
    ProjectPrincipal text,
    TechnicalPrincipal text,
    SecurePrincipal text,
    ProjectManager text,
    Remark text,
    IsClosed boolean,
    TestEngineeringCode text,
    CreateManId text,
    ProjectSoft text,
    CheckUnitId text,
    WatchUnit text,
    SubUnit text,
    TestStandardId text,
    PowerIsExtracted boolean,
    EquipmentName text,
    TagNum text,
    ProductNum text,
    BodyMaterial text
);

CREATE TABLE dbo.ButtonToMenu (
    ButtonToMenuId text PRIMARY KEY,
    MenuId text,
    ButtonName text
);

CREATE TABLE dbo.Common_ReportServer (
    ReportServerId text PRIMARY KEY,
    ProjectId text
);

CREATE TABLE dbo.HJGL_BS_Welder (
    WED_ID text PRIMARY KEY,
    WED_Code text,
    WED_Name text,
    WED_Unit text,
    EDU_ID text,
    Education text,
    SE_EquipmentID text,
    NP_NondestructivePersonID text,
    WED_UserType text,
    WED_Sex text,
    WED_Birthday timestamp,
    WED_WorkCode text,
    WED_Class text,
    WED_TotalDin numeric,
    WED_TotalJoint integer,
    WED_ExtendDin numeric,
    WED_ExtendJoint integer,
    WED_RepairJoint integer,
    WED_IfOnGuard boolean,
    WED_Remark text,
    WED_TotalFilm integer,
    WED_PassFilm integer,
    WED_ExtendTotalFilm integer,
    WED_ExtendPassFilm integer,
    ProjectId text,
    ThicknessMax numeric,
    ThicknessMin numeric,
    SizesMax numeric,
    SizesMin numeric,
    RecordDate timestamp,
    LimitDate timestamp,
    MyFinger text,
    SignatureUrl text,
    AttachUrl text,
    IdentityCard text,
    WED_States text,
    IsOAM boolean,
    IsFaceTrain boolean,
    MaxHanTiao numeric,
    MaxWeldingWire numeric
);

CREATE TABLE dbo.HJGL_CH_Trust (
    CH_TrustID text PRIMARY KEY,
    ProjectId text,
    CH_NDTMethod text,
    CH_PrintDate timestamp
);

CREATE TABLE dbo.HJGL_CH_TrustItem (
    CH_TrustItemID text PRIMARY KEY,
    CH_TrustID text,
    BatchDetailId text,
    ShootMan text,
    ShootDate timestamp,
    EquipmentId text,
    States text,
    FeedbackMan text,
    FeedbackDate timestamp,
    ReportNoticeDate timestamp,
    Record_Printer text,
    Record_PrintDate timestamp,
    UnableCheck boolean,
    UnableCheckReason text
);

CREATE TABLE dbo.Project_RoleButtonPower (
    ButtonPowerID text PRIMARY KEY,
    ProjectId text,
    RoleId text,
    MenuId text,
    ButtonToMenuId text
);

CREATE TABLE dbo.Project_RolePower (
    RolePowerId text PRIMARY KEY,
    ProjectId text,
    RoleId text,
    MenuId text
);

CREATE TABLE dbo.Project_Sys_Set (
    SetId text NOT NULL,
    ProjectId text NOT NULL,
    SetName text,
    IsAuto boolean,
    SetValue text,
    PRIMARY KEY (SetId, ProjectId)
);

CREATE TABLE dbo.Project_User (
    ProjectUserId text PRIMARY KEY,
    ProjectId text,
    UserId text,
    RoleId text,
    IsPost boolean
);

CREATE TABLE dbo.Project_UserButtonPower (
    ButtonPowerID text PRIMARY KEY,
    ProjectId text,
    UserId text,
    MenuId text,
    ButtonToMenuId text
);

CREATE TABLE dbo.Project_UserPower (
    UserPowerId text PRIMARY KEY,
    ProjectId text,
    UserId text,
    MenuId text
);

CREATE TABLE dbo.Sys_ButtonPower (
    ButtonPowerID text PRIMARY KEY,
    RoleId text,
    MenuId text,
    ButtonToMenuId text
);

CREATE TABLE dbo.Sys_Log (
    LogId text PRIMARY KEY,
    HostName text,
    Ip text,
    OperationTime timestamp,
    OperationLog text,
    UserId text,
    ProjectId text,
    SystemId text
);

CREATE TABLE dbo.Sys_Menu (
    MenuId text PRIMARY KEY,
    MenuModule text,
    SortIndex integer
);

CREATE TABLE dbo.Sys_Role (
    RoleId text PRIMARY KEY,
    RoleName text,
    RoleType text,
    Def text,
    SortIndex integer,
    IsAuditFlow boolean,
    IsAPPLeaderRole boolean,
    IsHeadRole boolean
);

CREATE TABLE dbo.Sys_RolePower (
    RolePowerId text PRIMARY KEY,
    RoleId text,
    MenuId text
);

CREATE TABLE dbo.Sys_System (
    SystemId text PRIMARY KEY,
    SystemName text,
    SorIndex integer,
    IsMoreProject boolean,
    IsEnable boolean
);

CREATE TABLE dbo.Sys_User (
    UserId text PRIMARY KEY,
    Account text,
    UserCode text,
    Password text,
    UserName text,
    UnitId text,
    RoleId text,
    IsPost boolean,
    IsHeadMan boolean,
    DepartId text,
    Email text,
    EmailPassword text,
    AllowLoginSystem text,
    Phone text,
    SignatureUrl text
);

CREATE TABLE dbo.AudiFlow (
    AudiFlowId text PRIMARY KEY,
    FlowModule text,
    AudiFlowStep integer,
    AuditFlowName text,
    RoleId text,
    NextAuditFlow text,
    IsFlowEnd boolean
);

CREATE TABLE dbo.AuditFlowApprove (
    AuditFlowApproveId text PRIMARY KEY,
    ToKey text,
    MenuId text,
    HandleUser text,
    HandleDate timestamp,
    MyOpinions text,
    IsAgree boolean,
    HandleStep integer
);

CREATE TABLE dbo.Base_Organization (
    OrganizationId text PRIMARY KEY,
    ProjectId text,
    UnitId text,
    Post text,
    CardNo text,
    PersonName text,
    CellPhone text,
    Telephone text,
    Email text
);

CREATE TABLE dbo.Base_PrintFileCode (
    Id text PRIMARY KEY,
    ProjectId text,
    FileType text,
    FileCode text,
    FileId text,
    FileCode2 text
);

CREATE TABLE dbo.Base_TeamGroup (
    TeamGroupId text PRIMARY KEY,
    ProjectId text,
    UnitId text,
    TeamGroupCode text,
    TeamGroupName text,
    Area text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_Steel (
    STE_ID text PRIMARY KEY,
    STE_Code text,
    STE_Name text,
    STE_SteelType text,
    STE_Remark text,
    MaterialType text,
    MaterialGroup text,
    HardQuaStandard text,
    IsUse boolean
);

CREATE TABLE dbo.HJGL_CH_HardTestReport (
    HardTestReportId text PRIMARY KEY,
    HardTestReportCode text,
    ProjectId text,
    ISO_ID text,
    TrustUnitId text,
    TestDate timestamp,
    InstrumentType text,
    EquipmentId text,
    TestStandard text,
    AuditMan text,
    TestMan text,
    IsPrintTrust boolean,
    IsPrintReport boolean,
    PrintTrustDate timestamp,
    PrintReportDate timestamp,
    HotHardCode text,
    ContractUnit text,
    HotProessState text,
    SurfaceAppearance text,
    TestMethod text,
    MaterialStandard text,
    TestRate text,
    TestCount integer,
    STE_ID text,
    TrustName text,
    ReportName text,
    ExecStandard text,
    FileType text
);

CREATE TABLE dbo.HJGL_CH_HotProessTrust (
    HotProessTrustId text PRIMARY KEY,
    ProjectId text,
    HotProessTrustCode text,
    ProjectName text,
    ConstructionNo text,
    TrustUnitId text,
    TrstManId text,
    CreateDate timestamp,
    TrustType text,
    IsPrint boolean
);

CREATE TABLE dbo.Project_Installation (
    InstallationId text PRIMARY KEY,
    ProjectId text,
    InstallationCode text,
    InstallationName text,
    ACycle text,
    BCycle text,
    CCycle text,
    StartDate timestamp,
    EndDate timestamp,
    Weights numeric,
    WeightsMoney numeric,
    Def text,
    IsUsed boolean,
    SortIndex integer
);

CREATE TABLE dbo.Project_Welder (
    ProjectWelderId text PRIMARY KEY,
    WED_ID text,
    ProjectId text,
    IsSelected boolean,
    SelectedMan text,
    IsApprove boolean,
    ApproveMan text
);

CREATE TABLE dbo.Project_WorkArea (
    WorkAreaId text PRIMARY KEY,
    ProjectId text,
    InstallationId text,
    UnitId text,
    SupervisorUnitId text,
    WorkAreaCode text,
    WorkAreaName text,
    Def text
);

CREATE TABLE dbo.Weld_WeldInfo (
    WeldId text PRIMARY KEY,
    WeldCode text,
    WeldName text,
    WeldSpec text,
    WeldTypeId text,
    ConvertValue numeric,
    WarnAmount numeric,
    SteelType text,
    CreateMan text,
    ModifyMan text
);

CREATE TABLE dbo.Weld_WeldType (
    WeldTypeId text PRIMARY KEY,
    WeldTypeName text,
    WeldUnit text,
    Remark text
);

CREATE TABLE dbo.Common_ConstructionStandardList (
    StandardId text PRIMARY KEY,
    StandardCode integer,
    StandardGrade text,
    StandardNo text,
    StandardName text,
    AttachUrl text,
    IsSelected1 boolean,
    IsSelected2 boolean,
    IsSelected3 boolean,
    IsSelected4 boolean,
    IsSelected5 boolean,
    IsSelected6 boolean,
    IsSelected7 boolean,
    IsSelected8 boolean,
    IsSelected9 boolean,
    IsSelected10 boolean,
    IsSelected11 boolean,
    IsSelected12 boolean,
    IsSelected13 boolean,
    IsSelected14 boolean,
    IsSelected15 boolean,
    IsSelected16 boolean,
    IsSelected17 boolean,
    IsSelected18 boolean,
    IsSelected19 boolean,
    IsSelected20 boolean,
    IsSelected21 boolean,
    IsSelected22 boolean,
    IsSelected23 boolean,
    IsSelected90 boolean,
    IsModel boolean,
    Type text
);

CREATE TABLE dbo.Common_LawRegulation (
    LawRegulationId text PRIMARY KEY,
    LawRegulationCode integer,
    LawRegulationName text,
    ApproveDate timestamp,
    AffectiveDate timestamp,
    RevisionDate timestamp,
    ImplementationDate timestamp,
    AttentionItem text,
    AttachUrl text,
    IsModel boolean,
    LawRegulationGrade text,
    Type text
);

CREATE TABLE dbo.Common_Notice (
    NoticeId text PRIMARY KEY,
    NoticeCode text,
    ProjectId text,
    NoticeTitle text,
    MainContent text,
    ClearUpMan text,
    AttachUrl text,
    IsRelease boolean,
    State text,
    SystemId text,
    CompileDate timestamp,
    Flag text,
    AccessProjectId text,
    AccessSystemId text,
    AccessProjectText text,
    AccessSystemText text
);

CREATE TABLE dbo.Common_NoticeSign (
    NoticeSignId text PRIMARY KEY,
    NoticeId text,
    SignMan text,
    SinaDate timestamp,
    SignIdea text,
    IsAgree boolean,
    SignStep text
);

CREATE TABLE dbo.HJGL_BO_RemakeReason (
    RemakeId text PRIMARY KEY,
    QualityRatingId text,
    CheckMan text,
    TypeNum_Error text,
    TypeNum_Defect text,
    TypeNum_Position text,
    TypeNum_Displacement text,
    ImageQualityMeter_Error text,
    ImageQualityMeter_Defect text,
    RayField_Tilt text,
    RayField_Whitehead text,
    RayField_FocalLengthSmall text,
    Blackness_TooHigh text,
    Blackness_TooLow text,
    EllipticalOpening_TooMuch text,
    EllipticalOpening_TooSmall text,
    NegativeOffset text,
    Ghosting text,
    LocationIsNot text,
    PseudoDefects_Obstacles text,
    PseudoDefects_Mark text,
    BackScattering text,
    FilmSensitizingScreen text,
    WashPiece text
);

CREATE TABLE dbo.HJGL_BS_Equipment (
    EquipmentId text PRIMARY KEY,
    EquipmentCode text,
    EquipmentName text,
    FocalSize text,
    FilmModel text,
    IntensifyingWay text,
    LineEnergy text,
    Remarks text
);

CREATE TABLE dbo.HJGL_BS_ExecStandard (
    ExecStandardId text PRIMARY KEY,
    ExecStandardName text,
    Def text
);

CREATE TABLE dbo.HJGL_BS_IsoClass (
    ISC_ID text PRIMARY KEY,
    ISC_IsoCode text,
    ISC_IsoClass text,
    ISC_IsoName text,
    ISC_Remark text
);

CREATE TABLE dbo.HJGL_BS_JointType (
    JOTY_ID text PRIMARY KEY,
    JOTY_Code text,
    JOTY_Name text,
    JOTY_Group text,
    JOTY_Remark text,
    ProjectSoft text
);

CREATE TABLE dbo.HJGL_BS_MaterialClass (
    MaterialClassId text PRIMARY KEY,
    MaterialClassCode text,
    MaterialClass text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_MaterialCompare (
    MaterialCompareId text PRIMARY KEY,
    STE_ID text,
    WME_ID text,
    WMT_ID1 text,
    WMT_ID2 text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_MaterialGroup (
    MaterialGroupId text PRIMARY KEY,
    MaterialGroupCode text,
    MaterialGroup text,
    MaterialClassId text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_MaterialStandard (
    MaterialStandardId text PRIMARY KEY,
    MaterialStandardCode text,
    MaterialStandardName text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_NDTType (
    NDT_ID text PRIMARY KEY,
    NDT_Code text,
    NDT_Name text,
    SysType text,
    NDT_Description text,
    NDT_SecuritySpace text,
    NDT_Harm text,
    NDT_Remark text,
    ProjectSoft text
);

CREATE TABLE dbo.HJGL_BS_SchTab (
    BST_ID text PRIMARY KEY,
    BST_Code text,
    BST_Dia numeric,
    BST_DN text,
    BST_Inch numeric,
    BST_Sch5s numeric,
    BST_Sch10s numeric,
    BST_Sch10 numeric,
    BST_Sch20 numeric,
    BST_Sch30 numeric,
    BST_Sch40s numeric,
    BST_STD numeric,
    BST_Sch40 numeric,
    BST_Sch60 numeric,
    BST_Sch80s numeric,
    BST_XS numeric,
    BST_Sch80 numeric,
    BST_Sch100 numeric,
    BST_Sch120 numeric,
    BST_Sch140 numeric,
    BST_Sch160 numeric,
    BST_XXS numeric,
    BST_Remark text
);

CREATE TABLE dbo.HJGL_BS_Service (
    SER_ID text PRIMARY KEY,
    SER_Code text,
    SER_Name text,
    SER_Abbreviate text,
    SER_Remark text
);

CREATE TABLE dbo.HJGL_BS_SlopeType (
    JST_ID text PRIMARY KEY,
    JST_Code text,
    JST_Name text,
    JST_Remark text
);

CREATE TABLE dbo.HJGL_BS_Standard (
    StandardId text PRIMARY KEY,
    StandardCode text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_TestStandard (
    TestStandardId text PRIMARY KEY,
    TestStandardCode text,
    TestStandardName text,
    Remark text
);

CREATE TABLE dbo.HJGL_BS_WeldControl (
    WeldControlId text PRIMARY KEY,
    ExecStandardId text,
    ISC_ID text,
    JotyId text,
    Joty_Rate text,
    Joty_Level text,
    JotyId_C text,
    Joty_C_Rate text,
    Joty_C_Level text,
    JotyId_D text,
    Joty_D_Rate text,
    Joty_D_Level text
);

CREATE TABLE dbo.HJGL_BS_WeldMethod (
    WME_ID text PRIMARY KEY,
    WME_Code text,
    WME_Name text,
    WME_Remark text
);

CREATE TABLE dbo.HJGL_Sys_DataInTemp (
    TempId text PRIMARY KEY,
    ProjectId text,
    UserId text,
    Time timestamp,
    RowNo integer,
    Type text,
    Value1 text,
    Value2 text,
    Value3 text,
    Value4 text,
    Value5 text,
    Value6 text,
    Value7 text,
    Value8 text,
    Value9 text,
    Value10 text,
    Value11 text,
    Value12 text,
    Value13 text,
    Value14 text,
    Value15 text,
    Value16 text,
    Value17 text,
    Value18 text,
    Value19 text,
    Value20 text,
    Value21 text,
    Value22 text,
    Value23 text,
    Value24 text,
    Value25 text,
    Value26 text,
    Value27 text,
    Value28 text,
    Value29 text,
    Value30 text,
    Value31 text,
    Value32 text,
    Value33 text,
    Value34 text,
    Value35 text,
    ToopValue text
);

CREATE TABLE dbo.Weld_UsingPlan (
    UsingPlanId text PRIMARY KEY,
    WeldId text,
    ProjectId text,
    UsePosition text,
    TeamGroupId text,
    STE_ID text,
    STE_Name text,
    Amount numeric,
    UsingUnit text,
    UsingManOne text,
    UsingManTwo text,
    InPutDate timestamp,
    OrderDate timestamp,
    OrderTime text,
    CancelDate timestamp,
    IsCancel boolean,
    CancelResult text,
    IsSubmit boolean,
    InPutMan text,
    IsSteelStru boolean,
    IsFinish boolean,
    FinishMan text,
    IsNeedConfirm boolean
);

CREATE TABLE dbo.HJGL_BS_WelderQualifiedProject (
    WelderQualifiedProjectId text PRIMARY KEY,
    WED_ID text,
    MaterialType text,
    LimitDate timestamp,
    IsSteelStru boolean
);

CREATE TABLE dbo.Sp_WelderOKRate (
    RateId text PRIMARY KEY,
    UnitId text,
    Years text,
    Months text,
    TotalFilmNum integer,
    OneToatalFilmNum integer,
    OneToatalJointNum integer,
    OnePassJointNum integer,
    OnePassFilmNum integer,
    OneRepairFilmNum integer,
    TwoRepairFilmNum integer,
    ThreeRepairFilmNum integer,
    CRepairFilmNum integer,
    NoRepairFilmNum integer,
    KPassFilmNum integer,
    RMaterialFilmNum integer,
    OKRate numeric,
    OKJointRate numeric,
    Remark text
);

CREATE TABLE dbo.Sp_WelderOKRateStatistics (
    RateId text PRIMARY KEY,
    Years text,
    Months text,
    TotalFilmNum integer,
    OneToatalFilmNum integer,
    OnePassFilmNum integer,
    OneRepairFilmNum integer,
    TwoRepairFilmNum integer,
    ThreeRepairFilmNum integer,
    CRepairFilmNum integer,
    NoRepairFilmNum integer,
    KPassFilmNum integer,
    RMaterialFilmNum integer,
    OKRate numeric,
    Remark text
);

CREATE TABLE dbo.Weld_ProjectPlan (
    ProjectPlanId text PRIMARY KEY,
    ProjectId text,
    WeldId text,
    PlanAmount numeric,
    WeldRequire text,
    Remark text
);

CREATE TABLE dbo.Weld_RecycleMat (
    RecycleMatId text PRIMARY KEY,
    ProjectId text,
    UsePosition text,
    WeldId text,
    UsingPlanId text,
    UsingMatId text,
    RecycleAmount numeric,
    ReturnMatTop text,
    RecycleMan text,
    RecycleDate timestamp,
    StockMan text,
    Warrantybook text,
    Number integer,
    IsWelderConfirm boolean,
    IsStoreManConfirm boolean
);

CREATE TABLE dbo.Weld_RecycleMatTop (
    RecycleMatTopId text PRIMARY KEY,
    ProjectId text,
    UsePosition text,
    WeldId text,
    UsingPlanId text,
    UsingMatId text,
    RecycleAmount integer,
    RecycleMan text,
    RecycleDate timestamp,
    StockMan text,
    Moneys numeric,
    IsWelderConfirm boolean,
    IsStoreManConfirm boolean
);

CREATE TABLE dbo.Weld_Specifications (
    SpecificationsId text PRIMARY KEY,
    Specifications text,
    WeldTypeId text,
    MaxUsingNum integer,
    CreateMan text,
    ModifyMan text,
    Remark text
);

CREATE TABLE dbo.Weld_StockIn (
    StockInId text PRIMARY KEY,
    WeldId text,
    Amount numeric,
    Weight numeric,
    RecycleAmount numeric,
    RecycleWeight numeric,
    UsingAmount numeric,
    Number integer,
    Materialman text,
    InStockDate timestamp,
    IsReview boolean,
    ReviewMan text,
    ReviewDate timestamp,
    ReviewResult text,
    AttachUrl text,
    Warrantybook text,
    HeartNo text,
    SupplierId text,
    UnitStoreId text,
    Flag text,
    IsSure boolean,
    SureMan text
);

CREATE TABLE dbo.Weld_StockInit (
    StockInitId text PRIMARY KEY,
    WeldId text,
    Amount numeric,
    Weight numeric
);

CREATE TABLE dbo.Weld_Storeman (
    StoremanId text PRIMARY KEY,
    StoreCode text,
    StoreName text,
    UserId text,
    IdentityCard text,
    SignatureUrl text,
    MyFinger text,
    IsFaceTrain boolean
);

CREATE TABLE dbo.Weld_Supplier (
    SupplierId text PRIMARY KEY,
    SupplierCode text,
    SupplierName text,
    ContactMan text,
    ContactPhone text
);

CREATE TABLE dbo.Weld_UnitStore (
    UnitStoreId text PRIMARY KEY,
    UnitId text,
    UnitStoreCode text,
    UnitStoreName text,
    StorePosition text,
    IsUse boolean
);

CREATE TABLE dbo.Weld_UsingMat (
    UsingMatId text PRIMARY KEY,
    ProjectId text,
    UsingPlanId text
);

CREATE TABLE dbo.WeldRecordIn (
    WeldRecordInId text PRIMARY KEY,
    WelderId text,
    WeldMothed text,
    QualifiedProjectCode text,
    WeldingDate timestamp,
    ProjectCode text,
    WeldJoint text
);

CREATE TABLE dbo.HJGL_PW_JointInfo (
    JOT_ID text PRIMARY KEY,
    ProjectId text,
    JOT_JointNo text,
    DReportID text,
    ISO_ID text,
    STE_ID text,
    STE_ID2 text,
    JOT_CellWelder text,
    JOT_FloorWelder text,
    WLO_Code text,
    JOT_DoneDin numeric,
    IS_Compute boolean,
    JOT_Component1 text,
    JOT_Component2 text,
    JOT_WeldMat text,
    JOT_JointStatus text,
    JOT_Dia numeric,
    JOT_Size numeric,
    JOT_Sch text,
    JOT_FactSch text,
    JOT_JointFlag text,
    JOT_TrustFlag text,
    JOT_JointDesc text,
    JOT_WeldSilk text,
    JOTY_ID text,
    JOT_CheckFlag text,
    JOT_RepairFlag text,
    WME_ID text,
    JST_ID text,
    IS_Proess text,
    ProessTypes text,
    JOT_PrepareTemp text,
    JOT_CellTemp text,
    JOT_LastTemp text,
    JOT_JointAttribute text,
    JOT_Remark text,
    JOT_Location text,
    InstallationId text,
    NDTR_ID text,
    IsSpecial boolean,
    JOT_QualifiedLevel text,
    WeldL text,
    JOT_Electricity text,
    JOT_Voltage text,
    PressureTestPackageNo text,
    HotProessRemark text,
    PointType text,
    RT_TrustCode text,
    RT_TrustDate timestamp,
    RT_States text,
    PT_TrustCode text,
    PT_TrustDate timestamp,
    PT_States text,
    MT_TrustCode text,
    MT_TrustDate timestamp,
    MT_States text,
    UT_TrustCode text,
    UT_TrustDate timestamp,
    UT_States text,
    PAUT_TrustCode text,
    PAUT_TrustDate timestamp,
    PAUT_States text,
    RT_FilmNum integer,
    R_Material integer,
    RTFeedbackDate timestamp,
    RT1_RepairFilmNum integer,
    RT1_RepairFilm text,
    RT2_RepairFilmNum integer,
    RT2_RepairFilm text,
    RT3_RepairFilmNum integer,
    RT3_RepairFilm text,
    PTIsRepair1 boolean,
    PTIsRepair2 boolean,
    PTIsRepair3 boolean,
    MTIsRepair1 boolean,
    MTIsRepair2 boolean,
    MTIsRepair3 boolean,
    UTIsRepair1 boolean,
    UTIsRepair2 boolean,
    UTIsRepair3 boolean,
    PAUTIsRepair1 boolean,
    PAUTIsRepair2 boolean,
    PAUTIsRepair3 boolean,
    HotProessTrustDate timestamp,
    HotProessResultOK boolean,
    HotResultDate timestamp,
    HardTrustDate timestamp,
    HardTestResultOK boolean,
    HardResultDate timestamp
);

CREATE TABLE dbo.HJGL_PW_IsoInfo (
    ISO_ID text PRIMARY KEY,
    ProjectId text,
    BSU_ID text,
    SER_ID text,
    BAW_ID text,
    ISO_IsoNo text,
    ISO_TotalDin numeric,
    ISO_Paint text,
    ISO_Insulator text,
    STE_ID text,
    ISO_Executive text,
    ISO_Dia numeric,
    ISO_Sch text,
    ISO_Modifier text,
    ISO_ModifyDate timestamp,
    ISO_Creator text,
    ISO_CreateDate timestamp,
    ISO_DesignPress text,
    ISO_DesignTemperature text,
    ISO_TestPress text,
    ISO_TestTemperature text,
    ISC_ID text,
    ISO_Remark text,
    MaterialStandardId text,
    PressureTestPackageNo text,
    OperatingPressure text,
    OperatingTemperature text,
    PipeLineClass text,
    PipeLineLength text,
    LeakageTest text,
    TestCategoryNum text,
    IsHot text,
    IsHotType text,
    Joty_B_Rate text,
    Joty_C_Rate text,
    Joty_D_Rate text,
    Joty_B_Level text,
    Joty_C_Level text,
    Joty_D_Level text,
    Specification text
);

CREATE TABLE dbo.HJGL_BO_WeldReportMain (
    DReportID text PRIMARY KEY,
    ProjectId text,
    InstallationId text,
    BSU_ID text,
    JOT_WeldDate timestamp NOT NULL,
    JOT_DailyReportNo text,
    CHT_Tabler text,
    CHT_TableDate timestamp,
    JOT_Remark text
);

CREATE TABLE dbo.HJGL_BO_PreWeldReportMain (
    PreWeldReportId text PRIMARY KEY,
    ProjectId text,
    JOT_ID text,
    JOT_CellWelderID text,
    AuditMan text,
    AuditDate timestamp
);

CREATE TABLE dbo.HJGL_BS_WeldMaterial (
    WMT_ID text PRIMARY KEY,
    WMT_MatCode text
);

CREATE TABLE dbo.HJGL_TP_TestPackage (
    PTP_ID text PRIMARY KEY,
    PTP_TestPackageNo text,
    PTP_TestPackageName text,
    PTP_TestService text,
    PTP_TestAmbientTemp text,
    PTP_TestMediumTemp text,
    PTP_OperationMedium text,
    PTP_PurgingMedium text,
    PTP_CleaningMedium text,
    ProjectId text,
    InstallationId text,
    PressureTest text,
    IsolationRemoval text,
    OpenValve text,
    WaterSpecification text,
    InstallationSpecification text,
    WorkRecord text,
    NDTConform text,
    HotConform text,
    InstallationCorrectness text,
    IsolationOpening text,
    Cover text,
    ConstructionPlanAsk text,
    MeetRequirements text,
    StainlessTestWater text,
    ComponentReinspection text,
    MarkClearly text
);

CREATE TABLE dbo.HJGL_BO_Batch (
    BatchId text PRIMARY KEY,
    BatchCode text,
    BatchCondition text,
    ProjectId text,
    InstallationId text,
    NDTR_ID text,
    JOTY_ID text,
    ISC_ID text,
    STE_ID text,
    ExecStandardId text,
    IsSpecial boolean,
    WED_ID text,
    ISO_ID text,
    SER_ID text,
    TestPackage text,
    BatchStartDate timestamp,
    BatchIsClosed boolean,
    BatchCloseDate timestamp,
    AskCompleteDate timestamp,
    SubmitAskDate timestamp,
    IsPrint boolean,
    IsPrintRTTestingResult boolean,
    ReportFeedback text
);

CREATE TABLE dbo.HJGL_BO_BatchDetail (
    BatchDetailId text PRIMARY KEY,
    BatchId text,
    ISO_ID text,
    JOT_ID text,
    NDT text,
    PointType text,
    PointDate timestamp,
    ConfirmDate timestamp,
    CheckAddress text,
    IsVI boolean,
    VICheckDate timestamp,
    Checker text,
    ReportFeedback text,
    ToRepairId text,
    Remark text
);

CREATE TABLE dbo.HJGL_BO_QualityRating (
    QualityRatingId text PRIMARY KEY,
    CH_TrustItemID text,
    ISO_ID text,
    JOT_ID text,
    FilmNum text,
    RepairTag text,
    Remake text,
    RemakeResult text,
    RMaterial integer,
    Cack text,
    NotFusion text,
    NotPenetration text,
    StripDefects text,
    CircularDefects text,
    DeepHoleDefects text,
    RootsConcave text,
    RootsBiteEdge text,
    PseudoDefects text,
    DefectLength text,
    DefectResult text,
    SignMan text,
    SignDate timestamp,
    Remark text,
    DetectLength text,
    PeakAmplitude text,
    DefectLocation text,
    DepthDefect text,
    IndicatingLength text,
    DefectHeight text,
    DefectsHighSide text,
    DefectSize text,
    DefectNature text,
    DefectRation text,
    IsPass boolean
);

CREATE TABLE dbo.HJGL_BO_QualityRatingRepair (
    QualityRatingRepairId text PRIMARY KEY,
    CH_RepairItemId text,
    ISO_ID text,
    JOT_ID text,
    FilmNum text,
    RepairTag text,
    Remake text,
    RemakeResult text,
    Cack text,
    NotFusion text,
    NotPenetration text,
    StripDefects text,
    CircularDefects text,
    DeepHoleDefects text,
    RootsConcave text,
    RootsBiteEdge text,
    PseudoDefects text,
    DefectLength text,
    DefectResult text,
    SignMan text,
    SignDate timestamp,
    Remark text,
    DetectLength text,
    PeakAmplitude text,
    DefectLocation text,
    DepthDefect text,
    IndicatingLength text,
    DefectHeight text,
    DefectsHighSide text,
    DefectSize text,
    DefectNature text,
    DefectRation text,
    IsPass boolean
);

CREATE TABLE dbo.HJGL_BO_RepairNotice (
    RepairNoticeId text PRIMARY KEY,
    CH_TrustItemID text,
    ISO_ID text,
    JOT_ID text,
    FilmNum text,
    RepairTag text,
    States text,
    FeedbackMan text,
    FeedbackDate timestamp,
    DefectNature text
);

CREATE TABLE dbo.HJGL_CH_RepairItemRecord (
    RepairItemRecordId text PRIMARY KEY,
    ProjectId text,
    ISO_ID text,
    JOT_ID text,
    FilmNum text,
    DefectNature text,
    TrustItemID text,
    BatchId text,
    RepairMark text,
    FeedbackDate timestamp,
    NDT_ID text,
    SignMan text,
    SignDate timestamp,
    ReceiveMan text,
    ReceiveDate timestamp,
    IsWeld boolean,
    JOT_CellWelder text,
    JOT_FloorWelder text,
    WeldDate timestamp,
    ConstructionPerson text,
    ConfirmDate timestamp,
    TrustRemark text
);

CREATE TABLE dbo.HJGL_CH_TestingReportPrint (
    TestingReportPrintId text PRIMARY KEY,
    ISO_ID text,
    ProjectId text,
    Specifications text,
    NDT_ID text,
    BatchId text,
    STE_ID text,
    STE_ID2 text,
    WME_ID text,
    ReportCode text,
    ContractUnitId text,
    JotyName text,
    RT_TechnicalGrade text,
    RT_FocalSize text,
    RT_TubeCurrent text,
    RT_SourceType text,
    RT_FilmDensity text,
    RT_DeveloperTemperature text,
    RT_DeveloperTime text,
    PT_SurfaceState text,
    PT_PenetrantGrade text,
    PT_CleaningGrade text,
    PT_ImagingGrade text,
    PT_OsmoticTemperature text,
    PT_ImposingMethod text,
    PT_ObservationMethod text,
    PT_SensitivityTestBlock text,
    PT_PermeationTime text,
    PT_ImagingTime text,
    MT_SurfaceState text,
    MT_SensitivityTestBlock text,
    MT_CurrentType text,
    MT_LiftingPower text,
    MT_MagnetizationTime text,
    MT_MagneticPowderType text,
    MT_Concentration text,
    MT_ImposingMethod text,
    MT_TestMethod text,
    UT_TechnicalGrade text,
    UT_DetectionSurface text,
    UT_SurfaceState text,
    UT_StandardTestBlock text,
    UT_StandardTestBlock2 text,
    UT_ProbeType text,
    UT_SurfaceCompensation text,
    UT_ScanningRate text,
    UT_DetectionSensitivity text,
    UT_CouplingAgent text,
    TestingTime timestamp,
    TransilluminationMode text,
    FilmModel text,
    IntensifyingWay text,
    TubeVoltage text,
    SourceActivity text,
    ImageQualityModel text,
    WireDiameterCode text,
    FocalLength text,
    ExposureTime text,
    EffectiveLength text,
    EquipmentCode text,
    EquipmentName text,
    Type text,
    Printer text,
    PrintTime timestamp,
    HotProessState text,
    TestBlock text,
    PoleSpacing text
);

CREATE TABLE dbo.HJGL_Base_HotProcessCard (
    HpcId text PRIMARY KEY,
    Shejiwj text,
    Guandaocz text,
    Guandaogg text,
    Jietouxs text,
    Yijuhanpin text,
    Kzxtxh text,
    Jiareqixh text,
    Cewenyq text,
    Buchangdx text,
    Jiaredaigd text,
    Bwkuandu text,
    Bwcailao text,
    Bwdianshu text,
    Cewendianshc text,
    Hanhouchl text,
    Jiaresd text,
    Bwwendu text,
    Bwshijian text,
    Lenquesd text,
    Ewailq text,
    Lilunhanhou text,
    Qishuyq text,
    Qitashc text
);

CREATE TABLE dbo.HJGL_CH_HardTestReportItem (
    HardTestReportItemId text PRIMARY KEY,
    HardTestReportId text,
    JOT_ID text,
    TestPart text,
    HardNessValue text,
    Remark text,
    SortIndex integer,
    HotProessTrustId text,
    Flag text,
    NewFlag text,
    IsShow boolean,
    CheckDate timestamp
);

CREATE TABLE dbo.HJGL_CH_HardTestResult (
    HardTestResultId text PRIMARY KEY,
    HardTestReportId text,
    JOT_ID text,
    IsOK boolean,
    ResultDate timestamp,
    CannotCheck boolean,
    Remark text
);

CREATE TABLE dbo.HJGL_CH_HotProessResult (
    HotProessResultId text PRIMARY KEY,
    HotProessTrustId text,
    ProessTypes text,
    JOT_ID text,
    HotProessCurveNo text,
    IsOK boolean,
    ResultDate timestamp,
    IsNeedHardTest boolean,
    Remark text
);

CREATE TABLE dbo.HJGL_CH_HotProessTrustItem (
    HotProessTrustItemId text PRIMARY KEY,
    HotProessTrustId text,
    JOT_ID text,
    ProessTypes text,
    TrustDate timestamp,
    IsComplete boolean,
    Remark text,
    TrustItemID text,
    HardTestResultId text,
    HardRepairMark text
);

CREATE TABLE dbo.HJGL_HotProess (
    HotProessId text PRIMARY KEY,
    HotProessNo text,
    ProessDate timestamp,
    ProjectId text,
    InstallationId text,
    UnitId text,
    Tabler text,
    Remark text,
    ProessMethod text,
    ProessEquipment text,
    NDTMethod text,
    NDTRate text,
    Standards text,
    InspectionNum integer,
    CheckNum integer,
    TestWeldNum integer,
    Sendee text,
    CheckUnitId text,
    HotProessTrustId text
);

CREATE TABLE dbo.HJGL_HotProessItem (
    HotProessItemId text PRIMARY KEY,
    HotProessId text,
    JOT_ID text,
    PointCount integer,
    RequiredT text,
    ActualT text,
    ProessTypes text,
    RequestTime text,
    ActualTime text,
    RecordChartNo text,
    HardnessReportNo text,
    HotProessTrustId text,
    HotProessDate timestamp,
    SortIndex integer,
    Remark text
);

CREATE TABLE dbo.HJGL_FileControl_CompanyStandards (
    CompanyStandardsId text PRIMARY KEY,
    CompanyStandardsCode text,
    CompanyStandardsName text,
    Summary text,
    CompileDate timestamp,
    AttachUrl text,
    CompileMan text,
    Remarks text
);

CREATE TABLE dbo.HJGL_FileControl_DomesticLawsRegulations (
    DomesticLawsRegulationsId text PRIMARY KEY,
    DomesticLawsRegulationsCode text,
    DomesticLawsRegulationsName text,
    Summary text,
    CompileDate timestamp,
    AttachUrl text,
    CompileMan text,
    Remarks text
);

CREATE TABLE dbo.HJGL_FileControl_DomesticStandards (
    DomesticStandardsId text PRIMARY KEY,
    DomesticStandardsCode text,
    DomesticStandardsName text,
    Summary text,
    CompileDate timestamp,
    AttachUrl text,
    CompileMan text,
    Remarks text
);

CREATE TABLE dbo.HJGL_FileControl_ForeignStandards (
    ForeignStandardsId text PRIMARY KEY,
    ForeignStandardsCode text,
    ForeignStandardsName text,
    Summary text,
    CompileDate timestamp,
    AttachUrl text,
    CompileMan text,
    Remarks text
);

CREATE TABLE dbo.HJGL_WeldingProcedure_JointImage (
    JointImageId text PRIMARY KEY,
    JointImageName text,
    Remark text
);

CREATE TABLE dbo.HJGL_WeldingProcedure_JointImageItem (
    JointImageItemId text PRIMARY KEY,
    JointImageId text,
    Code text,
    WME_ID text,
    WeldCurrent text,
    WeldVoltage text,
    WeldSpeed text
);

CREATE TABLE dbo.HJGL_WeldingProcedure_MatchedProcedureMaterial (
    MatchedProcedureMaterialId text PRIMARY KEY,
    ProjectId text,
    STE_ID1 text,
    STE_ID2 text,
    Specifications text,
    WeldingProcedureId text,
    Remark text,
    WeldingMethodId text,
    Thickness numeric,
    Dia numeric,
    IsHotTreatment boolean,
    WeldingPosition text,
    WeldingProcessCardId text,
    Flag text
);

CREATE TABLE dbo.HJGL_WeldingProcedure_WeldingProcedure (
    WeldingProcedureId text PRIMARY KEY,
    WeldingProcedureCode text,
    CompileDate timestamp,
    STE_ID1 text,
    STE_ID2 text,
    Specifications text,
    WeldingModel text,
    WeldingGrade text,
    WeldingSpecifications text,
    WeldingPosition text,
    WeldingMethodId text,
    MinImpactDia numeric,
    MaxImpactDia numeric,
    MinImpactThickness numeric,
    MaxImpactThickness numeric,
    NoMinImpactThickness numeric,
    NoMaxImpactThickness numeric,
    IsHotTreatment boolean,
    StandardId text,
    Remark text,
    JointType text,
    Motorization text,
    ProtectiveGas text,
    Stretching text,
    Bend text,
    ToAttack text,
    Others text
);

CREATE TABLE dbo.HJGL_WeldingProcedure_WeldingProcessCard (
    WeldingProcessCardId text PRIMARY KEY,
    ProjectId text,
    JointImageId text,
    Major text,
    WeldingProcessCardCode text,
    WeldingProcedureCode text,
    WME_ID text,
    WeldingPosition text,
    BaseGrade text,
    BaseSpecifications text,
    BaseWeldThickness text,
    MaterialGrade1 text,
    MaterialSpecifications1 text,
    MaterialBakingSpecifications1 text,
    MaterialGrade2 text,
    MaterialSpecifications2 text,
    MaterialBakingSpecifications2 text,
    JointForm text,
    GrooveAngle text,
    GrooveProcessing text,
    BluntEdge text,
    GroupPairGap text,
    SurfaceCleaning text,
    HeatingTemperature text,
    HeatingRate text,
    HoldTime text,
    CoolRate text,
    PreheatTemperature text,
    InterlayerTemperature text,
    CurrentType text,
    Polarity1 text,
    Polarity2 text,
    TungstenType text,
    TungstenSpecifications text,
    GasPositiveType text,
    GasPositiveFlow text,
    GasBackType text,
    GasBackFlow text,
    Layer1 text,
    WeldMethod1 text,
    WeldGrade1 text,
    WeldSpecifications1 text,
    WeldCurrent1 text,
    WeldVoltage1 text,
    WeldSpeed1 text,
    Remark1 text,
    Layer2 text,
    WeldMethod2 text,
    WeldGrade2 text,
    WeldSpecifications2 text,
    WeldCurrent2 text,
    WeldVoltage2 text,
    WeldSpeed2 text,
    Remark2 text,
    Layer3 text,
    WeldMethod3 text,
    WeldGrade3 text,
    WeldSpecifications3 text,
    WeldCurrent3 text,
    WeldVoltage3 text,
    WeldSpeed3 text,
    Remark3 text,
    Layer4 text,
    WeldMethod4 text,
    WeldGrade4 text,
    WeldSpecifications4 text,
    WeldCurrent4 text,
    WeldVoltage4 text,
    WeldSpeed4 text,
    Remark4 text,
    Layer5 text,
    WeldMethod5 text,
    WeldGrade5 text,
    WeldSpecifications5 text,
    WeldCurrent5 text,
    WeldVoltage5 text,
    WeldSpeed5 text,
    Remark5 text,
    Layer6 text,
    WeldMethod6 text,
    WeldGrade6 text,
    WeldSpecifications6 text,
    WeldCurrent6 text,
    WeldVoltage6 text,
    WeldSpeed6 text,
    Remark6 text,
    CompileMan text,
    CompileDate timestamp,
    ExamineMan text,
    ExamineDate timestamp,
    ApprovalMan text,
    ApprovalDate timestamp,
    State text
);

CREATE TABLE dbo.HJGL_WeldingProcedure_WeldRepairCard (
    WeldRepairCardId text PRIMARY KEY,
    ProjectId text,
    WeldRepairCardCode text,
    JOT_ID text,
    CHT_RepairLocation text,
    RepairPart text,
    RepairLength text,
    WeldingProcedureCode text,
    RepairNum integer,
    Grade1 text,
    Specifications1 text,
    BakingSpecifications1 text,
    Time1 text,
    Dosage1 text,
    Grade2 text,
    Specifications2 text,
    BakingSpecifications2 text,
    Time2 text,
    Dosage2 text,
    Grade3 text,
    Specifications3 text,
    BakingSpecifications3 text,
    Time3 text,
    Dosage3 text,
    Grade4 text,
    Specifications4 text,
    BakingSpecifications4 text,
    Time4 text,
    Dosage4 text,
    RepairStep1 text,
    RepairStep2 text,
    RepairStep3 text,
    RepairStep4 text,
    RepairStep5 text,
    Layer1 text,
    WeldMethod1 text,
    PowerPolarity1 text,
    WeldGrade1 text,
    Dia1 text,
    PreTemp1 text,
    LayerTemp1 text,
    Current1 text,
    Voltage1 text,
    Speed1 text,
    AfterTemp1 text,
    Layer2 text,
    WeldMethod2 text,
    PowerPolarity2 text,
    WeldGrade2 text,
    Dia2 text,
    PreTemp2 text,
    LayerTemp2 text,
    Current2 text,
    Voltage2 text,
    Speed2 text,
    AfterTemp2 text,
    Layer3 text,
    WeldMethod3 text,
    PowerPolarity3 text,
    WeldGrade3 text,
    Dia3 text,
    PreTemp3 text,
    LayerTemp3 text,
    Current3 text,
    Voltage3 text,
    Speed3 text,
    AfterTemp3 text,
    Layer4 text,
    WeldMethod4 text,
    PowerPolarity4 text,
    WeldGrade4 text,
    Dia4 text,
    PreTemp4 text,
    LayerTemp4 text,
    Current4 text,
    Voltage4 text,
    Speed4 text,
    AfterTemp4 text,
    Layer5 text,
    WeldMethod5 text,
    PowerPolarity5 text,
    WeldGrade5 text,
    Dia5 text,
    PreTemp5 text,
    LayerTemp5 text,
    Current5 text,
    Voltage5 text,
    Speed5 text,
    AfterTemp5 text,
    Layer6 text,
    WeldMethod6 text,
    PowerPolarity6 text,
    WeldGrade6 text,
    Dia6 text,
    PreTemp6 text,
    LayerTemp6 text,
    Current6 text,
    Voltage6 text,
    Speed6 text,
    AfterTemp6 text,
    CompileMan text,
    CompileDate timestamp,
    ExamineMan text,
    ExamineDate timestamp,
    Flag text
);

CREATE TABLE dbo.HJGL_Match_InStorage (
    InStorageId text PRIMARY KEY,
    InStorageCode text,
    ProjectId text,
    UnitId text,
    InTime timestamp,
    CompileMan text,
    State text
);

CREATE TABLE dbo.HJGL_Match_InStorageItem (
    InStorageItemId text PRIMARY KEY,
    InStorageId text,
    MaterialId text,
    InCount numeric
);

CREATE TABLE dbo.HJGL_Match_Material (
    MaterialId text PRIMARY KEY,
    Code text,
    Name text,
    Standard text,
    ProjectId text,
    UNIT text,
    SteelName text
);

CREATE TABLE dbo.HJGL_Match_PipeMaterial (
    PipeMaterialId text PRIMARY KEY,
    ProjectId text,
    MaterialId text,
    ISO_ID text,
    NeedCount numeric,
    UsedCount numeric
);

CREATE TABLE dbo.HJGL_Match_Storage (
    StorageId text PRIMARY KEY,
    ProjectId text,
    MaterialId text,
    InCount numeric,
    OutCount numeric
);

CREATE TABLE dbo.AttachFile (
    AttachFileId text PRIMARY KEY,
    ToKeyId text,
    MenuId text,
    AttachUrl text
);

CREATE TABLE dbo.HJGL_BS_NDTRate (
    NDTR_ID text PRIMARY KEY,
    NDTR_Code text,
    NDTR_Name text
);

CREATE VIEW dbo.View_Common_Project_UserList AS
SELECT pu.ProjectUserId,
       pu.ProjectId,
       u.UserCode,
       u.UserName,
       u.Account,
       un.UnitName,
       pun.UnitType,
       r.RoleName
FROM dbo.Project_User pu
LEFT JOIN dbo.Sys_User u ON u.UserId = pu.UserId
LEFT JOIN dbo.Sys_Role r ON r.RoleId = pu.RoleId
LEFT JOIN dbo.Base_Unit un ON un.UnitId = u.UnitId
LEFT JOIN dbo.Project_Unit pun ON pun.ProjectId = pu.ProjectId AND pun.UnitId = u.UnitId;

-- The use positions recorded in a project's consumable using plans, one row per project and position.
CREATE VIEW dbo.View_UsePosition AS
SELECT DISTINCT p.ProjectId, p.UsePosition
FROM dbo.Weld_UsingPlan p
WHERE p.UsePosition IS NOT NULL AND p.UsePosition <> '';

-- One row per joint for the welding handover data (APIWeldingSynServic). The Check* columns sum up
-- the joint's NDT fields: CheckType lists the methods that have a state (RT, UT, PAUT, MT, PT),
-- CheckStates their states in the same order, CheckResult is '合格' when every such state is
-- '检测合格', '不合格' when one is '待返修', else null.
CREATE VIEW dbo.View_Ext_WeldingSyn AS
SELECT j.JOT_ID,
       p.ProjectCode,
       iso.ISO_IsoNo AS ISO_ISONO,
       j.JOT_JointNo,
       ins.InstallationName,
       jt.JOTY_Name,
       s1.STE_Name AS STE_Name1,
       s2.STE_Name AS STE_Name2,
       st.JST_Name,
       j.JOT_JointAttribute,
       wm.WME_Name,
       j.JOT_Dia,
       j.JOT_Sch,
       j.IS_Proess,
       r.JOT_WeldDate AS WeldingDate,
       cw.WED_Code AS CellWelder,
       fw.WED_Code AS FloorWelder,
       NULLIF(concat_ws(',',
              CASE WHEN j.RT_States IS NOT NULL THEN 'RT' END,
              CASE WHEN j.UT_States IS NOT NULL THEN 'UT' END,
              CASE WHEN j.PAUT_States IS NOT NULL THEN 'PAUT' END,
              CASE WHEN j.MT_States IS NOT NULL THEN 'MT' END,
              CASE WHEN j.PT_States IS NOT NULL THEN 'PT' END), '') AS CheckType,
       NULLIF(concat_ws(',', j.RT_States, j.UT_States, j.PAUT_States, j.MT_States, j.PT_States), '') AS CheckStates,
       CASE
           WHEN '待返修' IN (j.RT_States, j.UT_States, j.PAUT_States, j.MT_States, j.PT_States) THEN '不合格'
           WHEN COALESCE(j.RT_States, j.UT_States, j.PAUT_States, j.MT_States, j.PT_States) IS NOT NULL
                AND COALESCE(j.RT_States, '检测合格') = '检测合格'
                AND COALESCE(j.UT_States, '检测合格') = '检测合格'
                AND COALESCE(j.PAUT_States, '检测合格') = '检测合格'
                AND COALESCE(j.MT_States, '检测合格') = '检测合格'
                AND COALESCE(j.PT_States, '检测合格') = '检测合格' THEN '合格'
       END AS CheckResult
FROM dbo.HJGL_PW_JointInfo j
LEFT JOIN dbo.HJGL_PW_IsoInfo iso ON iso.ISO_ID = j.ISO_ID
LEFT JOIN dbo.Base_Project p ON p.ProjectId = j.ProjectId
LEFT JOIN dbo.Project_Installation ins ON ins.InstallationId = j.InstallationId
LEFT JOIN dbo.HJGL_BS_JointType jt ON jt.JOTY_ID = j.JOTY_ID
LEFT JOIN dbo.HJGL_BS_Steel s1 ON s1.STE_ID = j.STE_ID
LEFT JOIN dbo.HJGL_BS_Steel s2 ON s2.STE_ID = j.STE_ID2
LEFT JOIN dbo.HJGL_BS_SlopeType st ON st.JST_ID = j.JST_ID
LEFT JOIN dbo.HJGL_BS_WeldMethod wm ON wm.WME_ID = j.WME_ID
LEFT JOIN dbo.HJGL_BO_WeldReportMain r ON r.DReportID = j.DReportID
LEFT JOIN dbo.HJGL_BS_Welder cw ON cw.WED_ID = j.JOT_CellWelder
LEFT JOIN dbo.HJGL_BS_Welder fw ON fw.WED_ID = j.JOT_FloorWelder;

CREATE VIEW dbo.HJGL_View_BatchDetail AS
SELECT d.BatchDetailId,
       d.BatchId,
       j.JOT_JointAttribute
FROM dbo.HJGL_BO_BatchDetail d
LEFT JOIN dbo.HJGL_PW_JointInfo j ON j.JOT_ID = d.JOT_ID;

-- STE_Name1 carries the steel's code: HJGL_CH_HotProessTrustService copies it into STE_Code.
CREATE VIEW dbo.HJGL_View_JointInfo AS
SELECT j.JOT_ID,
       j.JOT_JointDesc,
       s.STE_Code AS STE_Name1
FROM dbo.HJGL_PW_JointInfo j
LEFT JOIN dbo.HJGL_BS_Steel s ON s.STE_ID = j.STE_ID;

CREATE VIEW dbo.HJGL_View_JointInfoAndIsoInfo AS
SELECT j.JOT_ID,
       j.JOT_JointNo,
       iso.ISO_IsoNo
FROM dbo.HJGL_PW_JointInfo j
JOIN dbo.HJGL_PW_IsoInfo iso ON iso.ISO_ID = j.ISO_ID;

CREATE VIEW dbo.HJGL_View_CH_HardTestReportItem AS
SELECT i.HardTestReportItemId,
       i.HardTestReportId,
       i.JOT_ID,
       r.ProjectId
FROM dbo.HJGL_CH_HardTestReportItem i
LEFT JOIN dbo.HJGL_CH_HardTestReport r ON r.HardTestReportId = i.HardTestReportId;

-- Heat-treatment trust items with their joint, drawing and steel. Like the rows that
-- HJGL_CH_HotProessTrustService.GetHotProessTrustAddItem builds in memory, JOT_JointNo carries the
-- hard-test repair mark after the joint number ("12" + "R1" = "12R1"), and STE_Code is the code of
-- the joint's first steel.
CREATE VIEW dbo.HJGL_View_CH_HotProessTrustItem AS
SELECT t.HotProessTrustItemId,
       t.HotProessTrustId,
       h.ProjectId,
       t.JOT_ID,
       iso.ISO_IsoNo,
       j.JOT_JointNo || COALESCE(t.HardRepairMark, '') AS JOT_JointNo,
       j.JOT_JointDesc,
       s.STE_Code,
       t.TrustDate,
       t.HardTestResultId,
       t.HardRepairMark
FROM dbo.HJGL_CH_HotProessTrustItem t
LEFT JOIN dbo.HJGL_CH_HotProessTrust h ON h.HotProessTrustId = t.HotProessTrustId
LEFT JOIN dbo.HJGL_PW_JointInfo j ON j.JOT_ID = t.JOT_ID
LEFT JOIN dbo.HJGL_PW_IsoInfo iso ON iso.ISO_ID = j.ISO_ID
LEFT JOIN dbo.HJGL_BS_Steel s ON s.STE_ID = j.STE_ID;

-- The trust items' process types, read by HJGL_CH_HotProessTrustService.GetWeldNeedProessTypes.
CREATE VIEW dbo.PV_CH_HotProessTrustItem AS
SELECT t.HotProessTrustItemId,
       t.ProessTypes
FROM dbo.HJGL_CH_HotProessTrustItem t;

-- Heat-treatment report items; the callers read only the report and the joint.
CREATE VIEW dbo.View_HotProessItem AS
SELECT i.HotProessItemId,
       i.HotProessId,
       i.JOT_ID
FROM dbo.HJGL_HotProessItem i;

-- The callers read only the key (HJGL_MatchedProcedureMaterialService.GetMatchedProcedureMaterialViewById).
CREATE VIEW dbo.HJGL_View_MatchedProcedureMaterial AS
SELECT m.MatchedProcedureMaterialId
FROM dbo.HJGL_WeldingProcedure_MatchedProcedureMaterial m;

-- The callers read only the key (HJGL_WeldRepairCardService.GetWeldRepairCardViewById).
CREATE VIEW dbo.HJGL_View_WeldRepairCard AS
SELECT c.WeldRepairCardId
FROM dbo.HJGL_WeldingProcedure_WeldRepairCard c;

-- Pipe materials waiting to be matched from stock. A missing need or used amount counts as 0, so a
-- line never matched yet (UsedCount null) still passes the caller's NeedCount - UsedCount > 0 test;
-- NowNeedCount is what is still to be matched. The view holds every line: the caller
-- (HJGL_Match_PipeMaterialService.GetViewMatchPipeMaterial) keeps those still needing material and
-- checks stock (InCount over OutCount) itself. MatchCount is worked out in memory, not read here.
CREATE VIEW dbo.HJGL_View_MatchPipeMaterial AS
SELECT pm.PipeMaterialId,
       pm.ProjectId,
       pm.MaterialId,
       iso.ISO_IsoNo,
       COALESCE(pm.NeedCount, 0) AS NeedCount,
       COALESCE(pm.UsedCount, 0) AS UsedCount,
       COALESCE(pm.NeedCount, 0) - COALESCE(pm.UsedCount, 0) AS NowNeedCount
FROM dbo.HJGL_Match_PipeMaterial pm
LEFT JOIN dbo.HJGL_PW_IsoInfo iso ON iso.ISO_ID = pm.ISO_ID;
