/*
 * Gathers the system's fixed string values into one static class: role and menu IDs in GUID shape,
 * lookup field names, button captions and action tokens, relative file and template paths, and
 * short numeric codes for system, unit, report and notice types. Nothing here is called or
 * initialised in any order; callers compare these values or concatenate them. Almost every member
 * is a const, so its text is copied into each calling assembly at compile time and an edit here
 * only reaches code rebuilt against it. The last few members (HJGL_ImageUrl, the Common_Notice_
 * values other than ReCompile, EmptyWordTemplate, TempFileTemplate) are static fields, read at run
 * time and assignable. The same short text recurs across unrelated families ("1" is SystemType_1,
 * System_1, UnitType_1, HJGL_JointInfoReportId and Common_Notice_Compile), so a code only has
 * meaning next to the field it is checked against.
 */
namespace BLL
{
    /// <summary>
    ///  系統中静态量
    /// </summary>
    public static class Const
    {
        #region 主要标识

        /// <summary>
        /// Because this is a const, the text "gly" is compiled into every caller, and a change here
        /// does nothing until those assemblies are rebuilt. It is all lowercase, and string ==
        /// compares ordinally and with case, so "Gly" or "GLY" would not equal it unless the caller
        /// passes an ignore-case comparison.
        /// </summary>
        public const string Gly = "gly";
        /// <summary>
        /// GUID-shaped text kept as a string, not a System.Guid, so comparisons are character for
        /// character. Guid.ToString() renders hex in lowercase, so new Guid(GlyId).ToString() ==
        /// GlyId is false. Code that builds an ID from a Guid and then checks it against this
        /// constant has to uppercase it or compare with ignore-case.
        /// </summary>
        public const string GlyId = "AF17168B-87BD-466E-1111-F0A0A1158F9B";
        public const string GL = "04CF8B48-5CA3-47C3-A907-15B4985C3700";
        /// <summary>
        /// Holds exactly the same text as cgbgyId in the material base-data region. Any role check
        /// that matches one therefore matches the other, and a permission row stored under this
        /// value counts for both names. If only one of the two is edited, records written under the
        /// shared value stay attached to the unchanged one.
        /// </summary>
        public const string StoreManRole = "B1FA72CD-09E7-4BAA-B8ED-F16A6ACCB1E2"; //仓库管理员 领料计划修改
        public const string glyPassWord = "<ADMIN_DEFAULT_PASSWORD>";

        #endregion

        #region Boolean量

        /// <summary>
        /// Spelled exactly as bool.ToString() renders true, so true.ToString() == Const._True holds
        /// and bool.Parse(Const._True) returns true. bool.Parse ignores case but == does not:
        /// stored text "true" parses to true yet fails an equality check against this constant.
        /// </summary>
        public const string _True = "True";

        /// <summary>
        /// Mirrors _True, so false.ToString() equals it and the pair round-trips through
        /// bool.Parse. _Null below is the four-letter text "null", not a null reference.
        /// string.IsNullOrEmpty returns false for it, and a field holding "null" is not caught by a
        /// null or empty test; it has to be compared with _Null itself.
        /// </summary>
        public const string _False = "False";

        /// <summary>
        /// 空
        /// </summary>
        public const string _Null = "null";

        #endregion

        #region 系统类别

        /// <summary>
        /// 管理平台
        /// </summary>
        public const string SystemType_0 = "0";

        /// <summary>
        /// 系统类别1
        /// </summary>
        public const string SystemType_1 = "1";

        /// <summary>
        /// 系统类别2
        /// </summary>
        public const string SystemType_2 = "2";

        #endregion

        #region 系统号码

        /// <summary>
        /// 系统共用
        /// </summary>
        public const string System_1 = "1";

        /// <summary>
        /// 质量安全模块
        /// </summary>
        public const string System_2 = "2";

        /// <summary>
        /// 焊接模块
        /// </summary>
        public const string System_3 = "3";

        /// <summary>
        /// 焊材模块
        /// </summary>
        public const string System_4 = "4";

        /// <summary>
        /// 焊工管理模块
        /// </summary>
        public const string System_5 = "5";

        /// <summary>
        /// 服务器数据管理
        /// </summary>
        public const string System_6 = "6";

        /// <summary>
        /// 检测服务器
        /// </summary>
        public const string System_7 = "7";

        #endregion

        #region 按钮事件常量

        /// <summary>
        /// English action tokens, kept apart from the Chinese captions in the nested button region
        /// that follows. Add is "Add" while BtnAdd is "增加", so a token never equals a caption, and
        /// each has to be checked against its own family. Like every const string here, the match
        /// is exact and case-sensitive, so "add" would not equal Add.
        /// </summary>
        public const string Add = "Add";

        /// <summary>
        /// The caption family has no single mirror for this token: BtnSave and BtnSubmit both hold
        /// "提交". A caption alone therefore cannot tell a save from a submit. Any code that needs
        /// that distinction has to rely on this token, or on something other than the caption text.
        /// </summary>
        public const string Save = "Save";

        /// <summary>
        /// BtnDelete ("删除") is its caption counterpart, but the two values share no characters, so
        /// neither can stand in for the other. Because the value is compared exactly, "delete" or
        /// "DELETE" arriving from elsewhere would not match.
        /// </summary>
        public const string Delete = "Delete";

        /// <summary>
        /// The button region has no caption that means only cancel. BtnCancelAuditing,
        /// BtnCancelTrust and BtnCancelEntrust each hold a longer phrase, so none of them equals a
        /// plain cancel value, and this token cannot be derived from any of them by comparing text.
        /// </summary>
        public const string Cancel = "Cancel";

        /// <summary>
        /// Two captions deal with changes: BtnModify holds "修改" and BtnEdit holds "编辑". They are
        /// different strings, so a check against one does not accept the other. The caption region
        /// opens right after this line and is nested inside the token region, so both families sit
        /// under the same outer region and collapse together.
        /// </summary>
        public const string Modify = "Modify";
        #region 按钮

        /// <summary>
        /// 增加
        /// </summary>
        public const string BtnAdd = "增加";

        /// <summary>
        /// 修改
        /// </summary>
        public const string BtnModify = "修改";

        /// <summary>
        /// 删除
        /// </summary>
        public const string BtnDelete = "删除";

        /// <summary>
        /// 提交
        /// </summary>
        public const string BtnSave = "提交";

        /// <summary>
        /// 打印
        /// </summary>
        public const string BtnPrint = "打印";

        /// <summary>
        /// 数据库备份
        /// </summary>
        public const string BtnDataBak = "数据库备份";

        /// <summary>
        /// 编制
        /// </summary>
        public const string BtnCompile = "编制";

        /// <summary>
        /// 提交
        /// </summary>
        public const string BtnSubmit = "提交";


        /// <summary>
        /// 编辑
        /// </summary>
        public const string BtnEdit = "编辑";


        /// <summary>
        /// 选用
        /// </summary>
        public const string BtnSelected = "选用";

        /// <summary>
        /// 校对
        /// </summary>
        public const string BtnCheck = "校对";

        /// <summary>
        /// 审核
        /// </summary>
        public const string BtnAuditing = "审核";

        /// <summary>
        /// 取消审核
        /// </summary>
        public const string BtnCancelAuditing = "取消审核";

        /// <summary>
        /// 发布
        /// </summary>
        public const string BtnIssuance = "发布";

        /// <summary>
        /// 导入
        /// </summary>
        public const string BtnIn = "导入";

        /// <summary>
        /// 导出
        /// </summary>
        public const string BtnOut = "导出";

        /// <summary>
        /// 插件
        /// </summary>
        public const string BtnPlug = "插件";

        /// <summary>
        /// 选择
        /// </summary>
        public const string BtnSelect = "选择";

        /// <summary>
        /// 上传附件
        /// </summary>
        public const string BtnUpLoad = "上传附件";

        /// <summary>
        /// 批打开
        /// </summary>
        public const string BtnBatchOpen = "批打开";

        /// <summary>
        /// 批关闭
        /// </summary>
        public const string BtnBatchClose = "批关闭";

        /// <summary>
        /// 外观检验确认
        /// </summary>
        public const string BtnVICheck = "外观检验确认";

        /// <summary>
        /// 点口确认
        /// </summary>
        public const string BtnNDTPoint = "点口确认";

        /// <summary>
        /// 生成委托单
        /// </summary>
        public const string BtnGeneratingOrder = "生成委托单";

        /// <summary>
        /// 取消委托确认
        /// </summary>
        public const string BtnCancelTrust = "取消委托确认";

        /// <summary>
        /// 扩拍
        /// </summary>
        public const string BtnExtendTrust = "扩拍";

        /// <summary>
        /// 编辑检测工程编号
        /// </summary>
        public const string BtnEditTestEngineering = "编辑检测工程编号";

        /// <summary>
        /// 编辑完成报告反馈
        /// </summary>
        public const string BtnEditCompleteReport = "编辑完成报告反馈";

        /// <summary>
        /// 编辑要求完成日期
        /// </summary>
        public const string BtnEditAskCompleteDate = "编辑要求完成日期";

        /// <summary>
        /// 生成
        /// </summary>
        public const string BtnGenerate = "生成";

        /// <summary>
        /// 计划编制
        /// </summary>
        public const string BtnPlanEdit = "计划编制";

        /// <summary>
        /// 同步
        /// </summary>
        public const string BtnSync = "同步";

        /// <summary>
        /// 提交申请
        /// </summary>
        public const string BtnSubmitApplication = "提交申请";

        /// <summary>
        /// 取消委托
        /// </summary>
        public const string BtnCancelEntrust = "取消委托";

        /// <summary>
        /// 检验委托单打印
        /// </summary>
        public const string BtnEntrustPrint = "检验委托单打印";

        /// <summary>
        /// 编辑登记评定
        /// </summary>
        public const string BtnEditQualityRating = "编辑登记评定";

        /// <summary>
        /// 移库
        /// </summary>
        public const string BtnMoveStore = "移库";

        /// <summary>
        /// 撤消
        /// </summary>
        public const string BtnUndo = "撤消";
        #endregion

        #endregion

        #region 标准部门表

        /// <summary>
        /// 单位代号
        /// </summary>
        public const string DepartCode = "DepartCode";

        /// <summary>
        /// 单位名称
        /// </summary>
        public const string DepartName = "DepartName";

        #endregion

        #region 标准用户表

        /// <summary>
        /// 用户姓名
        /// </summary>
        public const string UserName = "UserName";

        /// <summary>
        /// 用户代号
        /// </summary>
        public const string UserCode = "UserCode";

        /// <summary>
        /// 是否HSSE专职
        /// </summary>
        public const string HSSESpecialPost = "2";

        /// <summary>
        /// 是否质量专职
        /// </summary>
        public const string QSpecialPost = "3";

        /// <summary>
        /// 是否其他专职岗位
        /// </summary>
        public const string OtherSpecialPost = "4";

        #endregion

        #region 单位

        /// <summary>
        /// 单位代号
        /// </summary>
        public const string UnitCode = "UnitCode";

        /// <summary>
        /// 单位名称
        /// </summary>
        public const string UnitName = "UnitName";

        /// <summary>
        /// 建设方
        /// </summary>
        public const string UnitType_1 = "1";

        /// <summary>
        /// 施工方
        /// </summary>
        public const string UnitType_2 = "2";

        /// <summary>
        /// 监理方
        /// </summary>
        public const string UnitType_3 = "3";

        /// <summary>
        /// PCSC 监理
        /// </summary>
        public const string UnitType_4 = "4";

        /// <summary>
        /// 三方监检测
        /// </summary>
        public const string UnitType_5 = "5";

        /// <summary>
        /// 制造方
        /// </summary>
        public const string UnitType_6 = "6";

        /// <summary>
        /// 设计方
        /// </summary>
        public const string UnitType_7 = "7";

        /// <summary>
        /// 顾问监督方
        /// </summary>
        public const string UnitType_8 = "8";

        #endregion

        #region 项目

        /// <summary>
        /// 项目代号
        /// </summary>
        public const string ProjectCode = "ProjectCode";

        /// <summary>
        /// 项目名称
        /// </summary>
        public const string ProjectName = "ProjectName";

        /// <summary>
        /// 工作区代号
        /// </summary>
        public const string WorkAreaCode = "WorkAreaCode";

        /// <summary>
        /// 工作区名称
        /// </summary>
        public const string WorkAreaName = "WorkAreaName";

        /// <summary>
        /// 职位名称
        /// </summary>
        public const string PostName = "PostName";

        /// <summary>
        /// 法律法规名称
        /// </summary>
        public const string LawRegulationName = "LawRegulationName";

        /// <summary>
        /// 标准等级
        /// </summary>
        public const string StandardGrade = "StandardGrade";

        /// <summary>
        /// 标准编号
        /// </summary>
        public const string StandardNo = "StandardNo";

        /// <summary>
        /// 标准名称
        /// </summary>
        public const string StandardName = "StandardName";

        #endregion

        #region 焊接管理

        #region 焊材代号

        /// <summary>
        /// 焊材代号
        /// </summary>
        public const string HJGL_ConsumablesCode = "ConsumablesCode";
        #endregion

        #region 管线代号

        /// <summary>
        /// 管线代号
        /// </summary>
        public const string HJGL_PipingClassCode = "PipingClassCode";

        /// <summary>
        /// 管线描述
        /// </summary>
        public const string HJGL_PipingClassName = "PipingClassName";
        #endregion

        #region 检测类型
        /// <summary>
        /// 检测类型代号
        /// </summary>
        public const string HJGL_TestingCode = "TestingCode";

        /// <summary>
        /// 检测类型名称
        /// </summary>
        public const string HJGL_TestingType = "TestingType";
        #endregion

        #region 检测比例
        /// <summary>
        /// 检测比例代号
        /// </summary>
        public const string HJGL_NDTRCode = "NDTR_Code";

        /// <summary>
        /// 检测比例名称
        /// </summary>
        public const string HJGL_NDTRName = "NDTR_Name";
        #endregion

        #region 材质
        /// <summary>
        /// 材质代号
        /// </summary>
        public const string HJGL_STE_Code = "STE_Code";

        /// <summary>
        /// 材质名称
        /// </summary>
        public const string HJGL_STE_Name = "STE_Name";

        /// <summary>
        /// 材质类型
        /// </summary>
        public const string HJGL_STE_SteType = "STE_SteType";

        #endregion

        #region 焊接接头型式
        /// <summary>
        /// 焊接接头代号
        /// </summary>
        public const string HJGL_JOTY_Code = "JOTY_Code";

        /// <summary>
        /// 焊接接头名称
        /// </summary>
        public const string HJGL_JOTY_Name = "JOTY_Name";
        #endregion

        #region 部件类型
        /// <summary>
        /// 部件代号
        /// </summary>
        public const string HJGL_COM_Code = "COM_Code";

        /// <summary>
        /// 部件名称
        /// </summary>
        public const string HJGL_COM_Name = "COM_Name";
        #endregion

        #region 焊接方法
        /// <summary>
        /// 焊接方法代号
        /// </summary>
        public const string HJGL_WME_Code = "WME_Code";

        /// <summary>
        /// 焊接方法名称
        /// </summary>
        public const string HJGL_WME_Name = "WME_Name";
        #endregion

        #region 焊接技术
        /// <summary>
        /// 焊接技术代号
        /// </summary>
        public const string HJGL_JST_Code = "JST_Code";

        /// <summary>
        /// 焊接技术名称
        /// </summary>
        public const string HJGL_JST_Name = "JST_Name";
        #endregion

        #region 焊工序列
        /// <summary>
        /// 焊工序列代号
        /// </summary>
        public const string HJGL_SER_Code = "SER_Code";

        /// <summary>
        /// 焊工序列名称
        /// </summary>
        public const string HJGL_SER_Name = "SER_Name";
        #endregion

        #region 试验类型
        /// <summary>
        /// 试验类型代号
        /// </summary>
        public const string HJGL_TPT_Code = "TPT_Code";

        /// <summary>
        /// 试验类型名称
        /// </summary>
        public const string HJGL_TPT_TypeName = "TPT_TypeName";
        #endregion

        #region 壁厚代号
        /// <summary>
        /// 壁厚代号
        /// </summary>
        public const string HJGL_BST_DN = "BST_DN";
        #endregion

        #region 路径文件
        /// <summary>
        /// execl路径
        /// </summary>
        public const string ExcelUrl = "File\\Excel\\";

        /// <summary>
        /// 焊接
        /// </summary>
        public const string initDefaultPath = "FileUpload\\photo.jpg";

        /// <summary>
        /// APP图片路径
        /// </summary>
        public const string APPImageUrl = "File\\Image\\APP下载地址.jpg";

        /// <summary>
        /// 焊接数据导入说明
        /// </summary>
        public const string HJGL_DataInHelpUrl = "Doc\\焊接数据导入说明.doc";

        /// <summary>
        /// 焊接数据导入模版
        /// </summary>
        public const string HJGL_DataInTemplateUrl = "File\\Excel\\HJGL_DataIn\\焊接数据导入模版.xls";

        /// <summary>
        /// 工艺管线参数信息导入模板.xls
        /// </summary>
        public const string PiprLineInTemplateUrl = "File\\Excel\\HJGL_DataIn\\工艺管线参数信息导入模板.xls";

        /// <summary>
        /// 焊口信息导入模板.xls
        /// </summary>
        public const string JointInTemplateUrl = "File\\Excel\\HJGL_DataIn\\焊口信息导入模板.xls";

        /// <summary>
        /// 特种设备焊工焊绩记录导入模板.xls
        /// </summary>
        public const string WeldRecordInTemplateUrl = "File\\Excel\\HJGL_DataIn\\特种设备焊工焊绩记录导入模板.xls";

        /// <summary>
        /// PDMS导入模版
        /// </summary>
        public const string HJGL_DataIn_PDMSTemplateUrl = "File\\Excel\\HJGL_DataIn\\PDMS导入模版.xls";

        /// <summary>
        /// 焊接工艺评定台账导入模板
        /// </summary>
        public const string WeldingProcedureTemplateUrl = "File\\Excel\\HJGL_DataIn\\焊接工艺评定台账导入模板.xls";

        #region 公共文件
        /// <summary>
        /// 上传文件路径
        /// </summary>
        public const string CommonFileUrl = "FileUpload\\CommonUpLoadFile\\";
        /// <summary>
        /// 通知路径
        /// </summary>
        public const string NoticeUrl = "FileUpload\\Common\\Notice\\";
        #endregion

        #region 焊材
        /// <summary>
        /// 焊工导入模板
        /// </summary>
        public const string WelderTemplateUrl = "File\\Excel\\焊工导入模板.xls";

        /// <summary>
        /// 焊材信息导入模板
        /// </summary>
        public const string WeldInfoTemplateUrl = "File\\Excel\\焊材信息导入模板.xls";

        /// <summary>
        /// 领料计划导入模板
        /// </summary>
        public const string UsingPlanInTemplateUrl = "File\\Excel\\领料计划导入模板.xlsx";
        #endregion
        #endregion

        #endregion

        #region 系统管理菜单
        /// <summary>
        /// Menu IDs here are uppercase GUID-shaped strings, matched as text. A menu record stored
        /// with lowercase hex, braces or no hyphens would not equal them under ==. The case is not
        /// uniform across the class: PipeLineInMenuId and zzfgsId are lowercase, so each constant
        /// has to match whatever was stored for it. Some IDs further down, such as
        /// HJGL_ConsumablesMenuId and HJGL_WeldingProcedureSearchMenuId, contain letters outside
        /// 0-9 and A-F, so Guid.Parse throws FormatException on them. Treat all menu IDs as opaque
        /// string keys.
        /// </summary>
        public const string SgglNavSetMenuId = "BD42A57E-1783-4FFB-A150-B2CE136AE48E";
        /// <summary>
        /// Its value is distinct from DepartCode and DepartName in the department region. Those two
        /// are column names ("DepartCode", "DepartName"), not IDs, so a menu check must never be
        /// written against them. Like the other menu constants, the value is compiled into callers,
        /// and an edit here needs those callers rebuilt.
        /// </summary>
        public const string DepartMenuId = "C5C87BF2-1EF4-48DA-2222-1862EA47CBEB";
        /// <summary>
        /// Three separate values sit near roles: this one, RolePowerMenuId below and
        /// ProjectRolePowerMenuId in the project region. No two of them are equal, so permission
        /// granted on one does not carry to the others when checks compare these values.
        /// </summary>
        public const string RoleMenuId = "EBAD373C-8EB4-49A1-2222-6794FFCAF9B6";
        /// <summary>
        /// Distinct from ProjectUserMenuId and ProjectUserPowerMenuId in the project region, so a
        /// check against one of these values never matches the other two. UserName and UserCode in
        /// the user region are column-name strings, not IDs, and are unrelated to this value.
        /// </summary>
        public const string UserMenuId = "E6F0167E-B0FD-4A32-2222-25FB9E0FDC4E";
        /// <summary>
        /// A standalone value that no other constant shares. Any code that gates a page or action
        /// on it matches only this exact uppercase text.
        /// </summary>
        public const string UpdatePasswordMenuId = "BAB254FA-C879-4463-2222-387C241A8623";
        /// <summary>
        /// Differs from both RoleMenuId above and ProjectRolePowerMenuId, so the three role-related
        /// menus can be told apart by value alone. Swapping any two of these values silently moves
        /// permissions between screens without any compile error, since all are plain strings.
        /// </summary>
        public const string RolePowerMenuId = "2231022B-3519-42FC-2222-1DB9A98039DD";
        /// <summary>
        /// BtnDataBak ("数据库备份") is a caption string, not an ID, and never equals this value. A menu
        /// check and a caption check need their own constants, even where they concern the same
        /// screen.
        /// </summary>
        public const string DataBakMenuId = "9F3A6DDF-C2EA-4AE6-2222-96B7E819A00E";
        /// <summary>
        /// Holds exactly the same text as HJGL_SysSetMenuId in the welding base-data region. A
        /// permission or lookup keyed on this value therefore treats the two names as one menu.
        /// Editing only one of them splits them into two menus, and rows already stored under the
        /// old shared text would stay with the unchanged name.
        /// </summary>
        public const string SysSetMenuId = "E4BFDCFD-2B1F-49C5-B02B-1C91BFFAAC6E";
        /// <summary>
        /// Shares its value with no other constant here, so an exact match on it identifies this
        /// menu alone. Like its neighbours, it is compared as text with case, not as a parsed Guid.
        /// </summary>
        public const string LogMenuId = "3E208088-31E7-4849-2222-FCA64B288EF3";
        /// <summary>
        /// Not to be confused with ProjectCode and ProjectName, which are column-name strings
        /// ("ProjectCode", "ProjectName"), not IDs. Only this GUID-shaped value can match a stored
        /// menu ID.
        /// </summary>
        public const string ProjectMenuId = "F4B314DA-1F95-4B82-2222-3A20ED04FA17";
        /// <summary>
        /// Differs from ProjectUnitMenuId in the project region, so each check matches only its own
        /// screen. UnitCode and UnitName hold column names, and the UnitType_ codes are
        /// one-character strings "1" to "8"; neither can equal this value.
        /// </summary>
        public const string UnitMenuId = "D5783F6B-CDEF-4893-2222-265C36B17167";
        /// <summary>
        /// PostName in the project region is the column-name string "PostName". This is the only
        /// post-related ID-shaped value, so any check against a stored menu ID has to use this
        /// field.
        /// </summary>
        public const string PostMenuId = "40BCB841-A752-418B-2222-1ED661680E11";
        /// <summary>
        /// Its groups are all valid hex, so unlike the 8IDKGJE2-style IDs it would survive
        /// Guid.Parse. Callers still compare it as text, though, so its uppercase form is what has
        /// to be stored.
        /// </summary>
        public const string TitleMenuId = "CDCF9605-F084-44B3-87D1-F83BB4E0A8ED";
        /// <summary>
        /// Distinct from ProjectWorkAreaMenuId in the project region, so the two work-area screens
        /// do not share permissions by value. WorkAreaCode and WorkAreaName are column names,
        /// unrelated to this ID.
        /// </summary>
        public const string WorkAreaMenuId = "BDC1E172-5256-4282-801B-503EF65E4FC1";
        /// <summary>
        /// Differs from HJGL_PersonManageMenuId in the welder-management region; a match on one
        /// never implies the other. Both are uppercase GUID-shaped strings compared exactly.
        /// </summary>
        public const string PersonListMenuId = "D2B4A381-872E-4C49-8F43-175238423517";
        /// <summary>
        /// A unique value in the class. Since the field is a const, any spelling change here only
        /// reaches code that is recompiled against it; older binaries keep the previous text.
        /// </summary>
        public const string AudiFlowMenuId = "07341D61-A34D-41AB-B26B-37C1FB433665";
        /// <summary>
        /// CommonFileUrl ("FileUpload\\CommonUpLoadFile\\") is a relative directory path ending in
        /// a separator, not an ID. It joins to a file name by simple concatenation and never equals
        /// this value.
        /// </summary>
        public const string FileManageListMenuId = "CF6C07AB-5BFE-4367-2222-2DC9BF4301E0";

        /// <summary>
        /// Stands apart from all report-type codes such as HJGL_TrustReportId ("4") or
        /// HJGL_RTReportId1 ("201"). Those are short numeric strings, while this is a GUID-shaped
        /// menu key, so the two families cannot collide on value.
        /// </summary>
        public const string PrintDesignerMenuId = "8FA7237E-DB0C-436C-6666-8C3A560EE688";

        /// <summary>
        /// Differs from HazardRegisterTypesMenuId and QHazardRegisterTypesMenuId in the
        /// construction-plan region. A check on any one of the three matches only that exact text.
        /// </summary>
        public const string HazardTemplateMenuId = "399CA226-CFED-401E-2222-F43FEDDBC953";

        /// <summary>
        /// Has no counterpart with the same value anywhere in the class, so a permission test on it
        /// matches this screen alone.
        /// </summary>
        public const string CheckItemSetMenuId = "A70C85F0-E99C-49E1-2222-FE8364794E04";

        /// <summary>
        /// Distinct from CheckItemSetMenuId just above, even though the two sit side by side. Both
        /// are exact, case-sensitive string keys.
        /// </summary>
        public const string CheckTypeSetMenuId = "F9918F3B-0471-4FA3-2222-187C87D04D96";

        /// <summary>
        /// Differs from ProjectWbsSetMenuId and ProjectWBSSetAuditMenuId in the project region. The
        /// three WBS-related menus are separate values, so granting one grants neither of the
        /// others. The field names also differ in case (WBS vs Wbs); the compiler treats them as
        /// different identifiers, so referencing the wrong spelling either fails to compile or
        /// picks the other menu.
        /// </summary>
        public const string WBSSetMenuId = "854B35DC-8EE8-4E30-2222-BC750F325A01";
        #endregion

        #region 工程管理菜单
        /// <summary>
        /// 法律法规列表
        /// </summary>
        public const string LawRegulationListMenuId = "96DE448F-0629-40BC-2222-3E79686D3343";

        /// <summary>
        /// 建筑工程标准列表
        /// </summary>
        public const string ConstructionStandardListMenuId = "46EE9F79-64CF-4BF4-2222-67E73B1ECB2F";

        //项目授权
        #region 人员管理

        /// <summary>
        /// 签字授权管理
        /// </summary>
        public const string SignManagerMenuId = "6A5CB77D-34BF-4254-2222-6E0D4353E641";

        /// <summary>
        /// 项目专业
        /// </summary>
        public const string ProjectMajorSetMenuId = "A3B54DEB-0257-467A-B5F1-CAC4A5497714";

        /// <summary>
        /// 参建单位管理
        /// </summary>
        public const string ProjectUnitMenuId = "0E017438-A342-47A9-84FB-38BFB70BE561";

        /// <summary>
        /// 项目用户
        /// </summary>
        public const string ProjectUserMenuId = "BF1EC3DB-9278-4FE9-BE09-B364FD13AF97";

        /// <summary>
        /// 项目焊工
        /// </summary>
        public const string ProjectWelderMenuId = "10ADC484-14DC-4235-3333-1763E52EE4E7";

        /// <summary>
        /// 角色权限
        /// </summary>
        public const string ProjectRolePowerMenuId = "27643029-2227-4BDC-BB41-648DDD1DAADD";

        /// <summary>
        /// 用户权限
        /// </summary>
        public const string ProjectUserPowerMenuId = "E473554C-C788-4798-B8E5-2AD8A0A1C1CE";
        #endregion

        #region 专业管理

        /// <summary>
        /// 单位工程
        /// </summary>
        public const string ProjectInstallationMenuId = "A4308F9A-0280-49C5-BEE4-FA858FE1CE24";

        /// <summary>
        /// 工作区域
        /// </summary>
        public const string ProjectWorkAreaMenuId = "8BB978BC-8461-4820-A0B0-E6C59A1CC855";
        #endregion

        #region 施工计划
        /// <summary>
        /// 危险源方案登记
        /// </summary>
        public const string HazardRegisterTypesMenuId = "3EC2676A-70EB-400E-BE17-EEBBA0B7E9D7";

        /// <summary>
        /// 质量控制点登记
        /// </summary>
        public const string QHazardRegisterTypesMenuId = "7A1CAF34-CED6-424B-AC75-1A36F4B82545";

        /// <summary>
        /// 项目WBS设置
        /// </summary>
        public const string ProjectWbsSetMenuId = "7349FAF4-5533-4A47-BBEC-9F496E725C3F";

        /// <summary>
        /// 项目WBS设置审批
        /// </summary>
        public const string ProjectWBSSetAuditMenuId = "858E83E9-ADE5-452E-BD65-82D8DFF872C0";
        #endregion

        #region 公共配置
        /// <summary>
        /// 通知单
        /// </summary>
        public const string Common_NoticeMenuId = "7A07FD8A-18FC-44D4-ACDC-E4F80C6122B5";

        /// <summary>
        /// 移动端文件管理
        /// </summary>
        public const string Common_APPFileMenuId = "2C3DBD0F-33AA-4AE0-99F7-AAC08DA7551C";

        #region 打印重新编制菜单
        /// <summary>
        /// 通知单打印重新编制
        /// </summary>
        public const string Common_Notice_ReCompile = "0";
        #endregion
        #endregion

        #endregion

        #region 焊接管理菜单
        #region 基础数据

        /// <summary>
        /// 系统设置菜单编号
        /// </summary>
        public const string HJGL_SysSetMenuId = "E4BFDCFD-2B1F-49C5-B02B-1C91BFFAAC6E";

        /// <summary>
        /// 焊材类型表菜单编号
        /// </summary>
        public const string HJGL_ConsumablesMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0004";

        /// <summary>
        /// 管线类型表菜单编号
        /// </summary>
        public const string HJGL_PipingMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0005";

        /// <summary>
        /// 检测类型表菜单编号
        /// </summary>
        public const string HJGL_TestingMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0006";

        /// <summary>
        /// 检测比例表菜单编号
        /// </summary>
        public const string HJGL_DetectionMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0007";

        /// <summary>
        /// 材质表菜单编号
        /// </summary>
        public const string HJGL_WeldMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0008";

        /// <summary>
        /// 部件类型表菜单编号
        /// </summary>
        public const string HJGL_ComponentsMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0009";

        /// <summary>
        /// 焊接方法表菜单编号
        /// </summary>
        public const string HJGL_WeldingMethodMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0010";

        /// <summary>
        /// 控制点表菜单编号
        /// </summary>
        public const string HJGL_ControlMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0011";

        /// <summary>
        /// 材质对比表菜单编号
        /// </summary>
        public const string HJGL_MaterialCompareMenuId = "671B079F-5576-42D7-BEDE-16C6E496BA67";

        /// <summary>
        /// 焊接接头表菜单编号
        /// </summary>
        public const string HJGL_GrooveMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0012";

        /// <summary>
        /// 材质表菜单编号
        /// </summary>
        public const string HJGL_MaterialMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0013";

        /// <summary>
        /// 所属材质标准表菜单编号
        /// </summary>
        public const string HJGL_MaterialStandardMenuId = "868609F8-9C01-4982-85D1-D6B4862A8A78";

        /// <summary>
        /// 输送介质表菜单编号
        /// </summary>
        public const string HJGL_MediumMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0014";

        /// <summary>
        /// 管道等级表菜单编号
        /// </summary>
        public const string HJGL_PressureMenuId = "8IDKGJE2-09B1-4607-BC6D-865CE48F0015";

        /// <summary>
        /// 执行标准表菜单编号
        /// </summary>
        public const string HJGL_ExecStandardMenuId = "7494F93E-9FC0-4C90-B0CA-79C1C04C53B9";

        /// <summary>
        /// 焊接工艺控制点表菜单编号
        /// </summary>
        public const string HJGL_WeldControlMenuId = "7BF4C0C9-C7B9-4925-9C9B-D6AACB067AC9";

        /// <summary>
        /// 管理设备表菜单编号
        /// </summary>
        public const string HJGL_EquipmentMenuId = "D097AB27-F2EE-4184-9191-1BDB21C7CFA2";

        /// <summary>
        /// 焊缝质量等级及缺陷评定标准表菜单编号
        /// </summary>
        public const string HJGL_StandardMenuId = "30616AA4-73BA-4869-B78E-60C8D264F918";

        /// <summary>
        /// 接头图形标准(补充)菜单编号
        /// </summary>
        public const string HJGL_JointImageMenuId = "D43D24E2-2A7F-4DB2-8725-FB4317A98A13";

        /// <summary>
        /// 材料分类菜单编号
        /// </summary>
        public const string HJGL_MaterialClassMenuId = "ED7F4339-6598-40FE-86D4-AD4C8F06F045";

        /// <summary>
        /// 材料组别菜单编号
        /// </summary>
        public const string HJGL_MaterialGroupMenuId = "41E514DA-8991-43B6-A62D-E24F6C6825E8";

        /// <summary>
        /// 检验标准菜单编号
        /// </summary>
        public const string HJGL_TestStandardsMenuId = "CC40F390-ECC0-42FA-BF91-C92154488293";

        /// <summary>
        /// 焊接工艺评定表菜单编号
        /// </summary>
        public const string HJGL_WeldingProcedureMenuId = "63CD1C52-1A87-4946-9CA7-8C3C2CB0CA2E";

        /// <summary>
        /// 无损检测参数表菜单编号
        /// </summary>
        public const string HJGL_TestingParametersMenuId = "C3D3402A-B7B2-4887-97B0-6211D21469DC";

        /// <summary>
        /// 国内法律法规菜单编号
        /// </summary>
        public const string HJGLServer_DomesticLawsRegulationsMenuId = "E968A3B0-8BEF-4584-9589-4DF32F46A757";

        /// <summary>
        /// 国内标准菜单编号
        /// </summary>
        public const string HJGLServer_DomesticStandardsMenuId = "44141764-C129-4E0B-A548-BB30748FB28A";

        /// <summary>
        /// 国外标准菜单编号
        /// </summary>
        public const string HJGLServer_ForeignStandardsMenuId = "49F3E237-B051-41A3-8842-7309F11E4BF8";

        /// <summary>
        /// 公司标准菜单编号
        /// </summary>
        public const string HJGLServer_CompanyStandardsMenuId = "6C2AB5BD-7285-4EA7-B3C3-94746E9FFDB3";
        #endregion

        #region 焊工管理
        /// <summary>
        /// 焊工班组菜单编号
        /// </summary>
        public const string HJGL_TeamGroupMenuId = "8545C52F-2582-4DEB-6666-6E9DCFC13D40";

        /// <summary>
        /// 人员管理菜单编号
        /// </summary>
        public const string HJGL_PersonManageMenuId = "1908E4C9-4A63-4A6C-6666-DA4910C2A8C7";

        /// <summary>
        /// 特种设备焊工焊绩记录菜单编号
        /// </summary>
        public const string WeldRecordInMenuId = "FEAF7FE7-528A-420F-B4C9-FD008B992293";
        #endregion

        #region 焊接工艺库管理
        /// <summary>
        /// 图片库菜单编号
        /// </summary>
        public const string HJGL_ProcedureImageListMenuId = "F4B02718-0616-4623-6666-885698DDBEB1";

        /// <summary>
        /// 焊接工艺规程查询菜单编号
        /// </summary>
        public const string HJGL_WeldingProcedureSearchMenuId = "EFDSFVDE-RTHN-7UMG-6666-5TGED48F8IOL";

        /// <summary>
        /// 项目焊接工艺规程菜单编号
        /// </summary>
        public const string HJGL_ProjectWeldingProcedureMenuId = "1D8517D6-9EB3-44C8-A416-78099AE0C138";

        /// <summary>
        /// 配套的工艺与材料菜单编号
        /// </summary>
        public const string HJGL_MatchedProcedureMaterialMenuId = "B69007E6-A111-4A74-AC8C-80A9A726C730";

        /// <summary>
        /// 焊接工艺卡菜单编号
        /// </summary>
        public const string HJGL_WeldingProcessCardMenuId = "F9F110BD-C417-4B4C-B61B-14046644521F";

        /// <summary>
        /// 焊接热处理工艺卡菜单编号
        /// </summary>
        public const string HJGL_WeldHotProcessCardMenuId = "552FBD3C-E0FF-458A-BD94-34492504E9FA";

        /// <summary>
        /// 焊接返修工艺卡菜单编号
        /// </summary>
        public const string HJGL_WeldRepairCardMenuId = "1A466D4D-EF2A-45F0-8926-8A185EBC6DFF";
        #endregion

        #region 焊接施工管理
        /// <summary>
        /// 焊接系统管线数据采集菜单编号
        /// </summary>
        public const string HJGL_PipelineManageMenuId = "8IDKGJE2-09B1-6UIO-6666-5TGED48F0001";

        /// <summary>
        /// 焊口信息菜单编号
        /// </summary>
        public const string HJGL_JointInfoMenuId = "32F5CC8C-E0F4-456C-6666-77E36269FA50";

        /// <summary>
        /// 焊接日报表菜单编号
        /// </summary>
        public const string HJGL_WeldReportMenuId = "5TYHMD2F-2582-4DEB-6666-6E9DCFEFBGHO";

        /// <summary>
        /// 预制焊口统计菜单编号
        /// </summary>
        public const string HJGL_PreWeldReportMenuId = "AC69CD82-74FC-4561-8BC4-58A920348765";

        /// <summary>
        /// 返修项记录表菜单编号
        /// </summary>
        public const string HJGL_RepairItemRecordMenuId = "1D48293F-DFC5-4FDE-9473-67C62836AFBE";

        /// <summary>
        /// 打点日报表菜单编号
        /// </summary>
        public const string HJGL_PointMenuId = "3ACE25CE-C5CE-4CEC-6666-0D5CF1DF2F01";

        /// <summary>
        /// 检测报告交接提示菜单编号
        /// </summary>
        public const string HJGL_TestingReportPromptMenuId = "6FC1CFE0-6BF4-4E92-998E-D15408D8E1F2";
        #endregion

        #region 焊材库管理
        /// <summary>
        /// 材料入库菜单编号
        /// </summary>
        public const string HJGL_MaterialSetMenuId = "EC70A4C1-4662-49CF-B249-33401D0E4B4E";

        /// <summary>
        /// 材料出库菜单编号
        /// </summary>
        public const string HJGL_PipeMaterialMenuId = "62DAFBF7-809D-403B-A72B-08189E6E15F2";

        /// <summary>
        /// 入库管理菜单编号
        /// </summary>
        public const string HJGL_InStorageMenuId = "A7EEF633-E9D4-4331-8E06-BB212A95F199";

        /// <summary>
        /// 发放领用菜单编号
        /// </summary>
        public const string HJGL_MatchSetMenuId = "31894A72-6F04-4233-A017-0ECB924AF408";

        /// <summary>
        /// 出库管理库菜单编号
        /// </summary>
        public const string HJGL_OutStorageMenuId = "31E31DF7-BFA6-4A0F-B639-AE68AD341017";

        /// <summary>
        /// 库存管理菜单编号
        /// </summary>
        public const string HJGL_StorageMenuId = "827C5778-269D-40A2-BA86-27A8613B3DC8";
        #endregion

        #region 热处理管理
        /// <summary>
        /// 热处理委托单菜单编号
        /// </summary>
        public const string HJGL_HotProessTrustMenuId = "C13DBFD6-FC8C-4E20-83D6-B9882AD76BB2";

        /// <summary>
        /// 热处理施工结果废弃菜单编号
        /// </summary>
        public const string HJGL_HotProessManageEditMenuId = "90579BE7-E38C-4CD2-6666-755169FF3BB2";

        /// <summary>
        /// 焊后/返修后热处理结果登记菜单编号
        /// </summary>
        public const string HJGL_HotProessResultMenuId = "3D0522B2-9136-4DE2-9CCC-BDEAB3EF1749";

        /// <summary>
        /// 返修报检委托单菜单编号
        /// </summary>
        public const string HJGL_RepairHotProessTrustMenuId = "B7D46C88-5868-431D-B226-909614122163";

        /// <summary>
        /// 焊后硬度检验菜单编号
        /// </summary>
        public const string HJGL_HotHardSetMenuId = "6AF0AB05-B85F-483B-B9A9-F8E7B6065021";

        /// <summary>
        /// 硬度检验委托单菜单编号
        /// </summary>
        public const string HJGL_HardReportSetMenuId = "9C585A87-0D10-45E0-88F0-72B831C0C70A";

        /// <summary>
        /// 硬度检验报告菜单编号
        /// </summary>
        public const string HJGL_HardTestReportMenuId = "DE6F5EC4-28DA-4603-ADC4-ED7BCEAFDEB2";

        /// <summary>
        /// 硬度检验结果登记菜单编号
        /// </summary>
        public const string HJGL_HardTestResultMenuId = "359320A4-D9F7-4462-B8D3-64FECFA5261C";

        /// <summary>
        /// 热处理结果废弃菜单编号
        /// </summary>
        public const string HJGL_HotHardManageEditMenuId = "72B3E508-1315-4CC3-6666-E840FA701A0E";

        /// <summary>
        /// 热处理结果审核菜单编号
        /// </summary>
        public const string HJGL_HotHardManageAuditMenuId = "B0355AED-E873-4398-6666-07243E296A1D";

        /// <summary>
        /// 热处理施工记录卡菜单编号
        /// </summary>
        public const string HJGL_HotProcessCardMenuId = "69AA03A1-3645-4EAC-A872-153ECF0B88FC";
        #endregion

        #region 无损检测管理
        /// <summary>
        /// 委托单编制菜单编号
        /// </summary>
        public const string HJGL_TrustManageEditMenuId = "10123AB9-2CC1-494A-6666-FEAB50FCACBE";

        /// <summary>
        /// 委托单审核菜单编号
        /// </summary>
        public const string HJGL_TrustManageAuditMenuId = "DDAB7C10-91C3-4DE0-6666-4F055A95235F";

        /// <summary>
        /// 无损检测报告编制菜单编号
        /// </summary>
        public const string HJGL_RepairManageEditMenuId = "352C276B-0E56-4DB5-6666-2385AD1E51B1";

        /// <summary>
        /// 无损检测返修报检委托菜单编号
        /// </summary>
        public const string HJGL_RepairItemRecordTrustMenuId = "58676138-53A1-4CB7-A0D3-87EE24243E96";

        /// <summary>
        /// 无损检测报告审核菜单编号
        /// </summary>
        public const string HJGL_RepairManageAuditMenuId = "D8084A7D-6240-4145-6666-4ADA33E7687B";

        /// <summary>
        /// 外观及几何尺寸检查记录菜单编号
        /// </summary>
        public const string HJGL_CheckMenuId = "CDECC461-1897-4D88-6666-0824E540F565";

        /// <summary>
        /// 外观及几何尺寸检查记录审核菜单编号
        /// </summary>
        public const string HJGL_CheckAuditMenuId = "3FB934E7-BEFF-48BA-6666-268780FA1CE2";

        /// <summary>
        /// 外观及几何尺寸免检记录菜单编号
        /// </summary>
        public const string HJGL_CheckNonFilmingMenuId = "714C66AC-EE49-4F3B-82F6-C00C4359DD08";

        /// <summary>
        /// 检测包编制填写菜单编号
        /// </summary>
        public const string HJGL_TestPackageManageEditMenuId = "1C6F9CA9-FDAC-4CE5-6666-5536538851E1";

        /// <summary>
        /// 检测包审批菜单编号
        /// </summary>
        public const string HJGL_TestPackageManageAuditMenuId = "55976B16-2C33-406E-6666-2FE42D031071";

        /// <summary>
        /// A类报告卷底检查记录菜单编号
        /// </summary>
        public const string HJGL_AItemEndCheckMenuId = "24941EDC-CED6-4176-6666-EB5F08156D08";

        /// <summary>
        /// B类报告卷底检查记录菜单编号
        /// </summary>
        public const string HJGL_BItemEndCheckMenuId = "B7EF02DC-45AB-4CFB-6666-8340D85D57AD";

        /// <summary>
        /// 检测包查询菜单编号
        /// </summary>
        public const string HJGL_TestPackageManageViewMenuId = "82951D78-9029-4F69-6666-00C47551B3E6";
        #endregion

        #region 检测分析方面
        /// <summary>
        /// 单位工程接收状况统计分析菜单编号
        /// </summary>
        public const string HJGL_UnitAreaAnalyzeMenuId = "66A76F90-96A7-4C1F-6666-125DDEACEF52";

        /// <summary>
        /// 单位工程质量状况统计分析菜单编号
        /// </summary>
        public const string HJGL_UnitAreaQualityMenuId = "88CDDC68-54DE-4E24-6666-A33B80EC0E12";

        /// <summary>
        /// 焊工质量绩效统计分析菜单编号
        /// </summary>
        public const string HJGL_WelderPerformanceMenuId = "41C22E63-36B7-4C44-6666-F765BFBB7C55";

        /// <summary>
        /// 检测报告与施工同步综合表菜单编号
        /// </summary>
        public const string HJGL_IsoCmprehensiveMenuId = "0ADD01FB-8088-4595-6666-6A73F332A229";

        /// <summary>
        /// 预安装情况统计菜单编号
        /// </summary>
        public const string HJGL_PreInstallMenuId = "05495F29-B583-43D9-6666-3384D6783A3F";

        /// <summary>
        /// 介质与材质组合统计菜单编号
        /// </summary>
        public const string HJGL_MediaComMenuId = "575C5154-A135-4737-6666-A129EA717660";

        /// <summary>
        /// 各类检测方法发现缺陷情况菜单编号
        /// </summary>
        public const string HJGL_DetectionAnalyzeMenuId = "3E2F2FFD-ED2E-4914-6666-D97A68398814";

        /// <summary>
        /// 焊口进度综合表菜单编号
        /// </summary>
        public const string HJGL_JointComprehensiveMenuId = "0DC90447-F99B-4002-6666-7981A7837A1F";

        /// <summary>
        /// ISO检测视图菜单编号
        /// </summary>
        public const string HJGL_IsoCompreInfoMenuId = "CF3CB43C-4031-4CFD-6666-154DC1CB881E";
        #endregion

        #region 数据接入管理
        /// <summary>
        /// 工艺管线参数信息导入菜单编号
        /// </summary>
        public const string PipeLineInMenuId = "560df42d-4e77-4ba2-ab4b-c1d57bb8874f";

        /// <summary>
        /// 焊口信息导入菜单编号
        /// </summary>
        public const string JointInMenuId = "e8874b8a-42fd-4ae4-9f10-fb116d70f9f1";

        /// <summary>
        /// 施工数据接收菜单编号
        /// </summary>
        public const string HJGL_DataInMenuId = "ERDXV53M-09B1-6UIO-6666-5DVZDF329001";

        /// <summary>
        /// RT申请接受菜单编号
        /// </summary>
        public const string HJGL_DataUpdateMenuId = "EFDASF56-6UIO-3EFM-6666-DMGJZXD6307P";
        #endregion

        #region 焊材烘烤与回收
        /// <summary>
        /// 焊条烘烤菜单编号
        /// </summary>
        public const string HJGL_ElectrodeBakeMenuId = "B255A0C2-3D63-4A25-6666-FA8F37F22361";

        /// <summary>
        /// 焊条回收菜单编号
        /// </summary>
        public const string HJGL_ElectrodeRecoveryMenuId = "28EA8CEC-3D63-4FEB-6666-F33FBC269ABE";

        /// <summary>
        /// 焊材登记菜单编号
        /// </summary>
        public const string HJGL_EMaterialRegistMenuId = "7308FFE7-1C6F-4023-6666-0B9F103E289D";

        /// <summary>
        /// The only member of the consumables bake-and-recover region without a summary. Its value
        /// appears nowhere else in the class, so it is distinct from
        /// CLGL_ElectrodeBakeRecordMenuId, HJGL_ElectrodeBakeMenuId and
        /// HJGL_ElectrodeRecoveryMenuId, and a check on it matches only this exact uppercase text.
        /// It closes both the consumables region and the welding-menu region that encloses it.
        /// </summary>
        public const string HJGL_EWeldRHRecordMenuId = "5BADA90D-EB19-47DE-6666-CA22517AF415";
        #endregion
        #endregion

        #region 承压设备管理菜单

        /// <summary>
        /// 承压设备-焊接管理菜单编号
        /// </summary>
        public const string PV_WeldingManagement = "3F3C20C4-2D32-4ABE-901F-262D8D1E1AF8";

        /// <summary>
        /// 承压设备-检测管理菜单编号
        /// </summary>
        public const string PV_WeldingTestingMethod = "F7528189-C8BB-4B00-A5B0-CF6B26B39D2F";

        /// <summary>
        /// 承压设备-检测报告编制
        /// </summary>
        public const string PV_WeldReport = "ABE027EB-807A-4E74-8448-34AF09A65ECF";

        /// <summary>
        /// 承压设备-返修申请
        /// </summary>
        public const string PV_RepairApplication = "4BF98E73-88B5-405E-B5C0-65E767F5B8E2";

        /// <summary>
        /// 承压设备-返修申请编制
        /// </summary>
        public const string PV_RepairApply = "6CBF4629-4794-43FB-85B9-EFABC25AF458";

        /// <summary>
        /// 承压设备-返修申请打印
        /// </summary>
        public const string PV_RepairApplyPrint = "4FAC2402-1C27-4EA1-9F93-24BC0E8F15AC";
        #region 返修操作菜单
        /// <summary>
        /// 承压设备-返修检测方法
        /// </summary>
        public const string PV_ReworkTestingMethod = "46001D2A-B27E-45C8-8D0A-010CB5F22C72";

        /// <summary>
        /// 承压设备-返修前确认
        /// </summary>
        public const string PV_ReworkBeforeConfirmation = "7F1CA2FD-068B-4096-9BF5-5E3350CBDD72";

        /// <summary>
        /// 承压设备-焊接确认
        /// </summary>
        public const string PV_WeldingConfirmation = "9D6429BF-F032-4CD1-9163-4FC7AD5486DB";

        /// <summary>
        /// 承压设备-质保或检验委托单打印
        /// </summary>
        public const string PV_InspectionCommissionPrint = "2F5B0BA8-2A19-44AD-9A71-22F43D5E2C01";

        /// <summary>
        /// 承压设备-返修确认
        /// </summary>
        public const string PV_ReworkConfirmation = "AAA7F8B3-B20E-43D2-94A9-4BFDABD93279";

        /// <summary>
        /// 承压设备-返修委托单打印
        /// </summary>
        public const string PV_ReworkCommissionPrint = "72F49205-6AB8-492A-BF7B-B35D636EFF0F";

        /// <summary>
        /// 承压设备-信息输入检测结果
        /// </summary>
        public const string PV_InputTestResults = "400CAE2B-6D2C-40D0-847F-B4967B3295DA";

        /// <summary>
        /// 承压设备-返修RT质量评定
        /// </summary>
        public const string PV_RTQualityRating = "844DFD49-7D7B-4775-97A5-A567621AB973";

        /// <summary>
        /// 承压设备-返修NDT质量评定
        /// </summary>
        public const string PV_NonRTQualityRating = "7D3D2282-F4CC-408A-A296-EB9418C3E464";

        /// <summary>
        /// 承压设备-返修信息输入
        /// </summary>
        public const string PV_ReworkInputTestResults = "F187E33D-2552-4401-912D-B257F16B8960";

        /// <summary>
        /// 承压设备-返修RT质量评定
        /// </summary>
        public const string PV_ReworkRTQualityRating = "002B4754-FBAC-4DB3-B1A0-86ADF91EF7C4";

        /// <summary>
        /// 承压设备-返修NDT质量评定
        /// </summary>
        public const string PV_ReworkNonRTQualityRating = "6C07D9AC-54ED-4C69-B93E-46E601EAB959";

        /// <summary>
        /// 承压设备-检测报告打印
        /// </summary>
        public const string PV_TestingReportPrint = "2CDBE0BE-50E9-4242-92EC-7A45DBE0D684";
        #endregion

        #region 热处理操作菜单

        /// <summary>
        /// 承压设备-热处理委托
        /// 复用：焊后热处理,无损检测前热处理
        /// </summary>
        public const string PV_HotProessTrust = "1DEBBAB0-FB77-4753-8481-5F51BDFB0874";

        /// <summary>
        /// 承压设备-焊后/返修后热处理
        /// </summary>
        public const string PV_HotProessResult = "37E54D47-A7B3-4B15-9AD7-5C8E5DD179A7";

        /// <summary>
        /// 承压设备-无损检测委托确认
        /// </summary>
        public const string PV_HardProessTrustConfirm = "5BA486B8-B4ED-45F8-BB86-CD74E2B7DCDD";

        /// <summary>
        /// 承压设备-硬度检测委托单编制
        /// 2018-12-29 Mod
        /// </summary>
        public const string PV_HardProessTrust = "678E1DC5-F7C8-475B-936D-CC331F5530B5";

        /// <summary>
        /// 承压设备-硬度检测结果
        /// </summary>
        public const string PV_HardProessResult = "7F735820-1B02-44C6-89E5-1123B9A4CEED";

        /// <summary>
        /// 承压设备-焊缝外观
        /// </summary>
        public const string PV_WeldAppearance = "CE2FC194-043F-4FED-BDC5-4E8BF028CB88";
        #endregion       
        #endregion

        #region 材料管理菜单

        #region 材料基础数据
        /// <summary>
        /// 采购供应商角色编号
        /// </summary>
        public const string cgbgyId = "B1FA72CD-09E7-4BAA-B8ED-F16A6ACCB1E2";

        /// <summary>
        /// 制造方/施工方角色编号
        /// </summary>
        public const string zzfgsId = "2601d7a4-6437-4fb7-86cc-7e970de08e36";

        /// <summary>
        /// 焊材分类管理菜单编号
        /// </summary>
        public const string CLGL_WeldTypeMenuId = "84A5B601-BBF4-475B-98B9-B8A603842523";

        /// <summary>
        /// 规格型号管理菜单编号
        /// </summary>
        public const string CLGL_SpecificationsMenuId = "B898DC9D-37BE-4EF9-B4B3-4EB9E8C06C38";

        /// <summary>
        /// 单位仓库菜单编号
        /// </summary>
        public const string CLGL_UnitStoreMenuId = "3D621BD9-4A79-4175-9DA9-70479BDA5D08";

        /// <summary>
        /// 焊材信息菜单编号
        /// </summary>
        public const string CLGL_WeldInfoMenuId = "6556BA03-2560-435D-B9CE-FC29BC06DBF5";

        /// <summary>
        /// 仓库管理员信息菜单编号
        /// </summary>
        public const string CLGL_StoremanInfoMenuId = "0059FA85-9C17-4BE7-AA88-BBE63D642AA2";

        /// <summary>
        /// 供应商信息菜单编号
        /// </summary>
        public const string CLGL_SupplierMenuId = "6B118D39-8B13-423C-A063-4C474E66FB90";

        /// <summary>
        /// 库存初始化菜单编号
        /// </summary>
        public const string CLGL_StockInitMenuId = "BD71676E-9680-4C52-8271-3257C9A0B656";

        /// <summary>
        /// 入库菜单编号
        /// </summary>
        public const string CLGL_StockInMenuId = "C6CF24D7-DCC4-4278-9B28-1B45FBA1A99B";

        /// <summary>
        /// 入库确认菜单编号
        /// </summary>
        public const string CLGL_StockInCheckMenuId = "B597B4F3-0C51-449C-B7A3-9E01ECE3F20B";

        /// <summary>
        /// 领料计划菜单编号
        /// </summary>
        public const string CLGL_UsingPlanMenuId = "E7D2D4F1-99D7-4920-8D16-C802F37E2D17";

        /// <summary>
        /// 焊材领用菜单编号(PS:焊材管理>发料与使用>“焊材领用”菜单)
        /// </summary>
        public const string CLGL_UsingMatMenuId = "45CB6908-DD82-4A8D-90EF-61E2EC3DDA0F";

        /// <summary>
        /// 焊材烘干回收记录菜单编号
        /// </summary>
        public const string CLGL_ElectrodeBakeRecordMenuId = "30F7FC9A-0D56-4A06-A029-DFD4DD53213C";
        #endregion
        #endregion

        #region 焊工管理菜单
        /// <summary>
        /// 焊工信息菜单编号
        /// </summary>
        public const string Welder_WelderMenuId = "A9CF951C-085F-469A-A969-F9086D69AFB8";

        /// <summary>
        /// 合格项目菜单编号
        /// </summary>
        public const string Welder_QualifiedProjectMenuId = "EE32CADB-1F07-4B1A-932E-D62B053295F3";

        /// <summary>
        /// 合格项目统计菜单编号
        /// </summary>
        public const string Welder_QualificationAnalysisMenuId = "DE7899F1-2905-4BBD-A0FD-09B28E7BE0E7";

        /// <summary>
        /// 履历查询菜单编号
        /// </summary>
        public const string Welder_PerformanceInquiryMenuId = "900526D7-9391-43EF-9A83-37CFC285C5E6";

        /// <summary>
        /// 焊工合格率菜单编号
        /// </summary>
        public const string Welder_WelderOKRateMenuId = "2928FADD-ADA2-489C-BC38-3B041062E888";

        /// <summary>
        /// 焊工合格率记录菜单编号
        /// </summary>
        public const string Welder_WelderOKRateRecordMenuId = "AEBF6C94-0E0E-4C98-A39B-773A1384AA95";

        /// <summary>
        /// 月度合格率统计菜单编号
        /// </summary>
        public const string Welder_WelderOKRateStatisticsMenuId = "6B380E79-90B5-418F-8455-4E791139FE1B";

        /// <summary>
        /// 月度合格率统计记录菜单编号
        /// </summary>
        public const string Welder_WelderOKRateStatisticsRecordMenuId = "B9EF3525-9C02-4F98-ADEE-E5EEECE88DF0";

        #region 焊工业绩统计表类型
        /// <summary>
        /// 无损检测报告清单
        /// </summary>
        public const string HGGL_TestReportId = "900";

        /// <summary>
        /// 焊工业绩合格项目清单
        /// </summary>
        public const string HGGL_QualifiedWelderReportId = "400";

        /// <summary>
        /// 焊工合格率统计记录表
        /// </summary>
        public const string HGGL_WelderOKRateReportId = "401";

        /// <summary>
        /// 焊工月度合格率统计记录表
        /// </summary>
        public const string HGGL_WelderOKRateStatisticsReportId = "402";

        /// <summary>
        /// 特种设备焊工焊绩档案登记表
        /// </summary>
        public const string HGGL_WelderRecordReportId = "302";
        #endregion
        #endregion

        #region 焊接管理
        #region 焊接施工管理

        #region 焊接委托管理
        /// <summary>
        /// 焊口汇总表
        /// </summary>
        public const string HJGL_JointInfoReportId = "1";

        /// <summary>
        /// 打点日报表
        /// </summary>
        public const string HJGL_PointReportDayReportId = "3";

        /// <summary>
        /// RT检测委托单
        /// </summary>
        public const string HJGL_TrustReportId = "4";

        /// <summary>
        /// 硬度检测委托单
        /// </summary>
        public const string HJGL_HardCheckReportId = "6";

        /// <summary>
        /// 焊接检查记录
        /// </summary>
        public const string HJGL_WelderRecordReportId = "7";

        /// <summary>
        /// 免检记录
        /// </summary>
        public const string HJGL_CheckNonFilmingReportId = "11";
        #endregion

        #region 焊后热处理（委托）
        /// <summary>
        /// 焊后热处理（委托）
        /// </summary>
        public const string HJGL_HotProessTrustId = "12";

        /// <summary>
        /// 焊后返修后热处理检查记录
        /// </summary>
        public const string HJGL_HotProessTrustReportId = "15";

        /// <summary>
        /// 承压管道施工质量管理（焊后热处理）
        /// </summary>
        public const string HJGL_HotProessTrustNewReportId = "500";
        #endregion

        #region 工艺卡明细
        /// <summary>
        /// 焊接工艺卡
        /// </summary>
        public const string HJGL_HotProessReportId1 = "151";

        /// <summary>
        /// 焊接工艺卡（曲线表二）
        /// </summary>
        public const string HJGL_HotProessReportId2 = "152";

        /// <summary>
        /// 焊接工艺卡（曲线表三）
        /// </summary>
        public const string HJGL_HotProessReportId3 = "153";

        /// <summary>
        /// 焊接工艺卡（曲线表四）
        /// </summary>
        public const string HJGL_HotProessReportId4 = "154";

        /// <summary>
        /// 消氢工艺卡(2019-1-3)
        /// </summary>
        public const string HJGL_HotProessReportTwoId = "155";
        #endregion

        #region 返修情况统计表
        /// <summary>
        /// 硬度检验表
        /// </summary>
        public const string HJGL_HardTestReportId1 = "18";

        /// <summary>
        /// 硬度检验复检表
        /// </summary>
        public const string HJGL_HardTestReportId2 = "19";
        #endregion

        #region 使用前设备安全附件性能检查确认表
        /// <summary>
        /// 相关记录汇总
        /// </summary>
        public const string HJGL_TestPackageReportOneId = "20";

        /// <summary>
        /// 使用前设备安全附件性能检查确认表
        /// </summary>
        public const string HJGL_TestPackageReportTwoId = "21";
        #endregion

        #region 焊接检查记录
        /// <summary>
        /// 焊接检查记录
        /// </summary>
        public const string HJGL_WeldInspectionCheckRecordReportId = "22";
        #endregion

        #endregion

        #region 无损检测委托与记录
        #region 原始/返修/确认
        /// <summary>
        /// 射线检测报告
        /// </summary>
        public const string HJGL_RTReportId1 = "201";

        /// <summary>
        /// 射线检测报告（打开）
        /// </summary>
        public const string HJGL_RTReportId2 = "202";

        /// <summary>
        /// 渗透检测报告
        /// </summary>
        public const string HJGL_PTReportId1 = "203";

        /// <summary>
        /// 渗透检测报告（打开）
        /// </summary>
        public const string HJGL_PTReportId2 = "204";

        /// <summary>
        /// 磁粉检测报告
        /// </summary>
        public const string HJGL_MTReportId1 = "205";

        /// <summary>
        /// 磁粉检测报告（打开）
        /// </summary>
        public const string HJGL_MTReportId2 = "206";

        /// <summary>
        /// 超声检测报告
        /// </summary>
        public const string HJGL_UTReportId1 = "207";

        /// <summary>
        /// 超声检测报告（打开）
        /// </summary>
        public const string HJGL_UTReportId2 = "208";

        /// <summary>
        /// 射线检测记录表
        /// </summary>
        public const string HJGL_RTCheckRecordReportId1 = "100";

        /// <summary>
        /// 射线检测记录表（打开）
        /// </summary>
        public const string HJGL_RTCheckRecordReportId2 = "101";

        /// <summary>
        /// 渗透检测记录表
        /// </summary>
        public const string HJGL_PTCheckRecordReportId1 = "105";

        /// <summary>
        /// 渗透检测记录表（打开）
        /// </summary>
        public const string HJGL_PTCheckRecordReportId2 = "106";

        /// <summary>
        /// 磁粉检测记录表
        /// </summary>
        public const string HJGL_MTCheckRecordReportId1 = "110";

        /// <summary>
        /// 磁粉检测记录表（打开）
        /// </summary>
        public const string HJGL_MTCheckRecordReportId2 = "111";

        /// <summary>
        /// 超声检测记录表
        /// </summary>
        public const string HJGL_UTCheckRecordReportId1 = "115";

        /// <summary>
        /// 超声检测记录表（打开）
        /// </summary>
        public const string HJGL_UTCheckRecordReportId2 = "116";

        /// <summary>
        /// 超声检测记录表(返修)
        /// </summary>
        public const string HJGL_ReRTCheckRecordId = "118";

        /// <summary>
        /// 返修检验卡
        /// </summary>
        public const string HJGL_RepairReportId = "31";

        /// <summary>
        /// 无损检测委托(代)单
        /// </summary>
        public const string HJGL_RTReportTwoId = "32";

        /// <summary>
        /// 质量检测报告计划完成情况
        /// </summary>
        public const string HJGL_TestingReportNotRT = "33";

        /// <summary>
        /// 无损检测委托记录汇总(日常委托单)
        /// </summary>
        public const string HJGL_NDTManageListReportId = "34";

        /// <summary>
        /// 无损检测委托记录汇总(总包委托单)
        /// </summary>
        public const string HJGL_NDTTotalTrustReportId = "35";

        /// <summary>
        /// 超声扩拍委托记录表
        /// </summary>
        public const string HJGL_NDTRemakeReportId = "36";

        /// <summary>
        /// 每周无损检测责任工程师审核报告
        /// </summary>
        public const string HJGL_NDTStatisticalWeekReportId = "37";

        /// <summary>
        /// 检测检查卡
        /// </summary>
        public const string HJGL_PipelineAttachReportId = "38";

        /// <summary>
        /// 检测检查卡(打开)
        /// </summary>
        public const string HJGL_PipelineAttach2ReportId = "42";

        /// <summary>
        /// RT检测施工结果确认单
        /// </summary>
        public const string HJGL_RTCheckConfirmReportId = "39";

        /// <summary>
        /// 无损检测试验单质量监督抽查统计表
        /// </summary>
        public const string HJGL_PassFileOneQueReportId = "40";

        /// <summary>
        /// 无损检测试验单质量监督抽查统计表
        /// </summary>
        public const string HJGL_RTTestingResultReportId = "41";

        /// <summary>
        /// 无损检测返修报检委托记录(质量保证书)
        /// </summary>
        public const string HJGL_HardCheckReport2Id = "43";

        /// <summary>
        /// 工作联络单(分包使用)
        /// </summary>
        public const string HJGL_SubUnitTrustReportId = "44";

        /// <summary>
        /// 热处理施工结果确认表(分包使用)
        /// </summary>
        public const string HJGL_IsoHardTestReportId1 = "45";

        /// <summary>
        /// 热处理施工结果确认表(分包确认)(分包使用)
        /// </summary>
        public const string HJGL_IsoHardTestReportId2 = "46";

        /// <summary>
        /// 返修联络单(分包使用)
        /// </summary>
        public const string HJGL_SubUnitRepairReportId = "47";

        /// <summary>
        /// 检测委托单(分包使用)
        /// </summary>
        public const string HJGL_TrustReport3Id = "99";
        #endregion

        #endregion
        #endregion

        #region 焊材管理

        /// <summary>
        /// 材料标签打印
        /// </summary>
        public const string CLGL_MaterialLabelReportId = "300";

        /// <summary>
        /// 焊材发放与回收统计表
        /// </summary>
        public const string CLGL_ReleaseRecoveryReportId = "301";

        /// <summary>
        /// 焊材回收委托单
        /// </summary>
        public const string HJGL_ElectrodeRecoveryReportId = "13";
        #region 无损检测委托与记录
        /// <summary>
        /// RT检测施工结果确认单(新总包)
        /// </summary>
        public const string HJGL_RTCheckConfirmNewReportId = "65";
        #region 硬度检测原始
        /// <summary>
        /// 硬度检验表(新总包)
        /// </summary>
        public const string HJGL_HardTestNewReportId = "23";

        /// <summary>
        /// 硬度复检表(新总包)
        /// </summary>
        public const string HJGL_HardTestNewReportId2 = "30";
        #endregion
        #region 无损检测检测委托单与检测施工结果确认单
        /// <summary>
        /// 无损检测检测委托单
        /// </summary>
        public const string HJGL_JointInfoNewReport1Id = "24";

        /// <summary>
        /// 无损检测检测委托单（复检复打）
        /// </summary>
        public const string HJGL_JointInfoNewReport2Id = "25";

        /// <summary>
        /// 返修检测委托单
        /// </summary>
        public const string HJGL_RepairJointInfoReport1Id = "241";

        /// <summary>
        /// 返修检测委托单（复检复打）
        /// </summary>
        public const string HJGL_RepairJointInfoReport2Id = "251";
        #endregion
        #region 原始/返修/确认
        /// <summary>
        /// 射线检测报告(新总包)
        /// </summary>
        public const string HJGL_RTNewReportId1 = "26";

        /// <summary>
        /// 射线检测报告(新总包,打开)
        /// </summary>
        public const string HJGL_RTNewReportId2 = "27";

        /// <summary>
        /// 渗透检测报告(新总包)
        /// </summary>
        public const string HJGL_PTNewReportId1 = "28";

        /// <summary>
        /// 渗透检测报告(新总包,打开)
        /// </summary>
        public const string HJGL_PTNewReportId2 = "29";

        /// <summary>
        /// 磁粉检测报告(新总包)
        /// </summary>
        public const string HJGL_MTNewReportId1 = "48";

        /// <summary>
        /// 磁压检测报告(新总包,打开)
        /// </summary>
        public const string HJGL_MTNewReportId2 = "49";

        /// <summary>
        /// 超声检测报告(新总包)
        /// </summary>
        public const string HJGL_UTNewReportId1 = "50";

        /// <summary>
        /// 超声检测报告(新总包,打开)
        /// </summary>
        public const string HJGL_UTNewReportId2 = "51";
        #endregion
        #region 热处理委托与记录
        /// <summary>
        /// 焊后热处理委托单(新总包)
        /// </summary>
        public const string HJGL_HotProessReportNewId1 = "52";

        /// <summary>
        /// 焊后热处理委托单(返修后热处理新总包)
        /// </summary>
        public const string HJGL_HotProessReportNewId2 = "53";
        #endregion
        #region 其他
        /// <summary>
        /// 焊接施工过程报审及监检记录(新总包)
        /// </summary>
        public const string HJGL_WeldInspectionCheckRecordNewReportId = "54";

        /// <summary>
        /// 无损检测结果修改报备表
        /// （缺陷发现结果，检测结果修改一览表,合格返修情况统计表）
        /// </summary>
        public const string HJGL_NDTResultReportId = "55";

        /// <summary>
        /// 无损检测委托单
        /// </summary>
        public const string HJGL_NDTTrustReportId = "56";

        /// <summary>
        /// 无损检测委托记录汇总
        /// </summary>
        public const string HJGL_NDTTotalTrustReportId1 = "57";

        /// <summary>
        /// 无损检测委托记录汇总
        /// </summary>
        public const string HJGL_NDTTotalTrustReportId2 = "58";

        /// <summary>
        /// 超声波检测缺陷示意图
        /// </summary>
        public const string HJGL_UTDefectDiagramReportId = "59";

        /// <summary>
        /// 表面检测缺陷示意图
        /// </summary>
        public const string HJGL_SurfaceNDTDiagramReportId = "60";

        /// <summary>
        /// 日报量统计表
        /// (含：抽检比例、无损检测统计表)
        /// </summary>
        public const string HJGL_NDTSummaryReportId1 = "61";

        /// <summary>
        /// 日报量统计表(打开)
        /// </summary>
        public const string HJGL_NDTSummaryReportId2 = "62";

        /// <summary>
        /// 日报量统计表按批次统计拍片情况
        /// </summary>
        public const string HJGL_NDTSummaryByBatchReportId1 = "610";

        /// <summary>
        /// 日报量统计表按批次统计拍片情况(打开)
        /// </summary>
        public const string HJGL_NDTSummaryByBatchReportId2 = "620";

        /// <summary>
        /// 检测质量统计表(含抢验情况、检测质量评估统计表)
        /// </summary>
        public const string HJGL_NDTQuantityStatisticsReportId1 = "63";

        /// <summary>
        /// 检测质量统计表(含抢验情况、检测质量评估统计表)(打开)
        /// </summary>
        public const string HJGL_NDTQuantityStatisticsReportId2 = "64";
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// 焊接影响图文字
        /// </summary>
        public static string HJGL_ImageUrl = "FileUpload\\HJGL\\Image\\";

        #region 公共菜单编号

        #region 通知单模板通用类型
        /// <summary>
        /// 编制
        /// </summary>
        public static string Common_Notice_Compile = "1";

        /// <summary>
        /// 审核
        /// </summary>
        public static string Common_Notice_Check = "2";

        /// <summary>
        /// 签发
        /// </summary>
        public static string Common_Notice_Sign = "3";

        /// <summary>
        /// 批准完成
        /// </summary>
        public static string Common_Notice_ApproveCompleted = "4";
        #endregion

        /// <summary>
        /// 空白的word模板_菜单编号
        /// </summary>
        public static string EmptyWordTemplate = "EmptyWordTemplate";

        /// <summary>
        /// 零时模板类型_菜单编号
        /// </summary>
        public static string TempFileTemplate = "TempFileTemplate";
        #endregion
    }
}
