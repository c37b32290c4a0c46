/*
 * Stores the per-report print settings for the four test methods named in the class summary in
 * HJGL_CH_TestingReportPrint, through the context from Funs.DB. For lookup a report is identified
 * by seven values together: ISO_ID, Specifications, NDT_ID, BatchId, STE_ID, STE_ID2 and WME_ID,
 * while insert and update go by TestingReportPrintId. Insert copies every listed field into a new
 * entity; update rewrites most of them on the stored row but leaves ISO_ID, ProjectId,
 * Specifications, NDT_ID, BatchId and Type as inserted. Because STE_ID, STE_ID2 and WME_ID can
 * change on update, a report may stop matching the values it was found by.
 */
using System;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 射线、超声、磁粉、渗透检测报告打印
    /// </summary>
   public static class HJGL_TestingReportPrintService
   {

       /// <summary>
       /// 根据ISO_ID、Specifications、NDT_ID、BatchId、STE_ID、STE_ID2、WME_ID查询射线、超声、磁粉、渗透检测报告
       /// </summary>
       /// <returns></returns>
       public static Model.HJGL_CH_TestingReportPrint GetTestingReportPrint(string isoId, string specifications, string ndtId, string batchId, string  ste_id, string ste_id2, string wme_id)
       {
           Model.SGGLDB db = Funs.DB;
           // All seven values must match exactly, ProjectId plays no part, and null comes back
           // when no row matches. With no ordering, if several rows share the seven values the one
           // returned is not fixed here. Example: a stored report with STE_ID "A" is not found by
           // a call passing STE_ID "B" even when the other six agree.
           return db.HJGL_CH_TestingReportPrint.FirstOrDefault(e => 
           e.ISO_ID == isoId
           && e.Specifications == specifications
           && e.NDT_ID == ndtId
           && e.BatchId == batchId
           && e.STE_ID == ste_id
           && e.STE_ID2 == ste_id2
           && e.WME_ID == wme_id);
       }

       /// <summary>
       /// 增加射线、超声、磁粉、渗透检测报告
       /// </summary>
       /// <param name="testingReportPrint">射线、超声、磁粉、渗透检测报告</param>
       public static void AddTestingReportPrint(Model.HJGL_CH_TestingReportPrint testingReportPrint)
       {
           // Holding the context in db keeps InsertOnSubmit and SubmitChanges on one object, which
           // is the one that saves the queued entity.
           Model.SGGLDB db = Funs.DB;
           // A new entity is filled instead of inserting the argument, so the caller's object is
           // never attached and later changes to it are not saved.
           Model.HJGL_CH_TestingReportPrint newTestingReportPrint = new Model.HJGL_CH_TestingReportPrint();
           // TestingReportPrintId is taken from the caller and not generated here, so it must be
           // set before the call; UpdateTestingReportPrint later finds the row by it.
           newTestingReportPrint.TestingReportPrintId = testingReportPrint.TestingReportPrintId;
           // These identifying values are written only here; the update leaves ISO_ID, ProjectId,
           // Specifications, NDT_ID and BatchId as they were inserted.
           newTestingReportPrint.ISO_ID = testingReportPrint.ISO_ID;
           // ProjectId is stored but is not among the values GetTestingReportPrint matches on.
           newTestingReportPrint.ProjectId = testingReportPrint.ProjectId;
           newTestingReportPrint.Specifications = testingReportPrint.Specifications;
           newTestingReportPrint.NDT_ID = testingReportPrint.NDT_ID;
           newTestingReportPrint.BatchId = testingReportPrint.BatchId;
           newTestingReportPrint.STE_ID= testingReportPrint.STE_ID;
           newTestingReportPrint.STE_ID2 =testingReportPrint.STE_ID2;
           newTestingReportPrint.WME_ID = testingReportPrint.WME_ID;
           newTestingReportPrint.ReportCode = testingReportPrint.ReportCode;
           newTestingReportPrint.ContractUnitId = testingReportPrint.ContractUnitId;
           newTestingReportPrint.JotyName = testingReportPrint.JotyName;

           // The RT_ settings are copied as given. This group and the PT_, MT_ and UT_ groups
           // after it are all copied on every insert, so each group stores whatever the caller
           // left in it.
           newTestingReportPrint.RT_TechnicalGrade = testingReportPrint.RT_TechnicalGrade;
           newTestingReportPrint.RT_FocalSize = testingReportPrint.RT_FocalSize;
           newTestingReportPrint.RT_TubeCurrent = testingReportPrint.RT_TubeCurrent;
           newTestingReportPrint.RT_SourceType = testingReportPrint.RT_SourceType;
           newTestingReportPrint.RT_FilmDensity = testingReportPrint.RT_FilmDensity;
           newTestingReportPrint.RT_DeveloperTemperature = testingReportPrint.RT_DeveloperTemperature;
           newTestingReportPrint.RT_DeveloperTime = testingReportPrint.RT_DeveloperTime;

           // The PT_ group; the update rewrites these same ten fields.
           newTestingReportPrint.PT_SurfaceState = testingReportPrint.PT_SurfaceState;
           newTestingReportPrint.PT_PenetrantGrade = testingReportPrint.PT_PenetrantGrade;
           newTestingReportPrint.PT_CleaningGrade = testingReportPrint.PT_CleaningGrade;
           newTestingReportPrint.PT_ImagingGrade = testingReportPrint.PT_ImagingGrade;
           newTestingReportPrint.PT_OsmoticTemperature = testingReportPrint.PT_OsmoticTemperature;
           newTestingReportPrint.PT_ImposingMethod = testingReportPrint.PT_ImposingMethod;
           newTestingReportPrint.PT_ObservationMethod = testingReportPrint.PT_ObservationMethod;
           newTestingReportPrint.PT_SensitivityTestBlock = testingReportPrint.PT_SensitivityTestBlock;
           newTestingReportPrint.PT_PermeationTime = testingReportPrint.PT_PermeationTime;
           newTestingReportPrint.PT_ImagingTime = testingReportPrint.PT_ImagingTime;

           // The MT_ group; the update rewrites these same nine fields.
           newTestingReportPrint.MT_SurfaceState = testingReportPrint.MT_SurfaceState;
           newTestingReportPrint.MT_SensitivityTestBlock = testingReportPrint.MT_SensitivityTestBlock;
           newTestingReportPrint.MT_CurrentType = testingReportPrint.MT_CurrentType;
           newTestingReportPrint.MT_LiftingPower = testingReportPrint.MT_LiftingPower;
           newTestingReportPrint.MT_MagnetizationTime = testingReportPrint.MT_MagnetizationTime;
           newTestingReportPrint.MT_MagneticPowderType = testingReportPrint.MT_MagneticPowderType;
           newTestingReportPrint.MT_Concentration = testingReportPrint.MT_Concentration;
           newTestingReportPrint.MT_ImposingMethod = testingReportPrint.MT_ImposingMethod;
           newTestingReportPrint.MT_TestMethod = testingReportPrint.MT_TestMethod;

           // The UT_ group, including both standard test block fields; the update rewrites all
           // ten.
           newTestingReportPrint.UT_TechnicalGrade = testingReportPrint.UT_TechnicalGrade;
           newTestingReportPrint.UT_DetectionSurface = testingReportPrint.UT_DetectionSurface;
           newTestingReportPrint.UT_SurfaceState = testingReportPrint.UT_SurfaceState;
           newTestingReportPrint.UT_StandardTestBlock = testingReportPrint.UT_StandardTestBlock;
           newTestingReportPrint.UT_StandardTestBlock2 = testingReportPrint.UT_StandardTestBlock2;
           newTestingReportPrint.UT_ProbeType = testingReportPrint.UT_ProbeType;
           newTestingReportPrint.UT_SurfaceCompensation = testingReportPrint.UT_SurfaceCompensation;
           newTestingReportPrint.UT_ScanningRate = testingReportPrint.UT_ScanningRate;
           newTestingReportPrint.UT_DetectionSensitivity = testingReportPrint.UT_DetectionSensitivity;
           newTestingReportPrint.UT_CouplingAgent = testingReportPrint.UT_CouplingAgent;

       
           // Fields shared by all methods follow, covering timing, exposure, image quality,
           // equipment and printing details; each is copied as given, nulls included.
           newTestingReportPrint.TestingTime = testingReportPrint.TestingTime;
           newTestingReportPrint.TransilluminationMode = testingReportPrint.TransilluminationMode;
           newTestingReportPrint.FilmModel = testingReportPrint.FilmModel;
           newTestingReportPrint.IntensifyingWay = testingReportPrint.IntensifyingWay;
           newTestingReportPrint.TubeVoltage = testingReportPrint.TubeVoltage;
           newTestingReportPrint.SourceActivity = testingReportPrint.SourceActivity;
           newTestingReportPrint.ImageQualityModel = testingReportPrint.ImageQualityModel;
           newTestingReportPrint.WireDiameterCode = testingReportPrint.WireDiameterCode;
           newTestingReportPrint.FocalLength = testingReportPrint.FocalLength;
           newTestingReportPrint.ExposureTime = testingReportPrint.ExposureTime;
           newTestingReportPrint.EffectiveLength = testingReportPrint.EffectiveLength;
           newTestingReportPrint.EquipmentCode = testingReportPrint.EquipmentCode;
           newTestingReportPrint.EquipmentName = testingReportPrint.EquipmentName;
           // Type is set only on insert; UpdateTestingReportPrint does not touch it, so a stored
           // report keeps the Type it was created with.
           newTestingReportPrint.Type = testingReportPrint.Type;
           newTestingReportPrint.Printer = testingReportPrint.Printer;
           newTestingReportPrint.PrintTime = testingReportPrint.PrintTime;
           newTestingReportPrint.HotProessState = testingReportPrint.HotProessState;
           newTestingReportPrint.TestBlock = testingReportPrint.TestBlock;
           newTestingReportPrint.PoleSpacing = testingReportPrint.PoleSpacing;

           // Fields not assigned above keep the new entity's defaults when the row is written.
           db.HJGL_CH_TestingReportPrint.InsertOnSubmit(newTestingReportPrint);
           db.SubmitChanges();
       }

       /// <summary>
       /// 修改射线、超声、磁粉、渗透检测报告
       /// </summary>
       /// <param name="testingReportPrint">射线、超声、磁粉、渗透检测报告</param>
       public static void UpdateTestingReportPrint(Model.HJGL_CH_TestingReportPrint testingReportPrint)
       {
           // The query and the submit run on this one context so the edited entity is the tracked
           // one that gets saved.
           Model.SGGLDB db = Funs.DB;
           // The stored row is found by TestingReportPrintId, not by the seven lookup values, and
           // is edited in place so the context tracks each assignment.
           Model.HJGL_CH_TestingReportPrint newTestingReportPrint = db.HJGL_CH_TestingReportPrint.FirstOrDefault(e => e.TestingReportPrintId == testingReportPrint.TestingReportPrintId);
           // An unknown TestingReportPrintId makes the call a no-op with no error and no insert.
           if (newTestingReportPrint != null)
           {
               // STE_ID, STE_ID2 and WME_ID are rewritten even though GetTestingReportPrint
               // matches on them; for example changing WME_ID from "W1" to "W2" means the report
               // is afterwards found only with "W2".
               newTestingReportPrint.STE_ID = testingReportPrint.STE_ID;
               newTestingReportPrint.STE_ID2 = testingReportPrint.STE_ID2;
               newTestingReportPrint.WME_ID = testingReportPrint.WME_ID;
               newTestingReportPrint.ReportCode = testingReportPrint.ReportCode;
               newTestingReportPrint.ContractUnitId = testingReportPrint.ContractUnitId;
               newTestingReportPrint.JotyName = testingReportPrint.JotyName;

               // From here to the end every method group is overwritten with the argument's
               // values, nulls included, so a caller that passes a partly filled object clears the
               // fields it left empty.
               newTestingReportPrint.RT_TechnicalGrade = testingReportPrint.RT_TechnicalGrade;
               newTestingReportPrint.RT_FocalSize = testingReportPrint.RT_FocalSize;
               newTestingReportPrint.RT_TubeCurrent = testingReportPrint.RT_TubeCurrent;
               newTestingReportPrint.RT_SourceType = testingReportPrint.RT_SourceType;
               newTestingReportPrint.RT_FilmDensity = testingReportPrint.RT_FilmDensity;
               newTestingReportPrint.RT_DeveloperTemperature = testingReportPrint.RT_DeveloperTemperature;
               newTestingReportPrint.RT_DeveloperTime = testingReportPrint.RT_DeveloperTime;

               newTestingReportPrint.PT_SurfaceState = testingReportPrint.PT_SurfaceState;
               newTestingReportPrint.PT_PenetrantGrade = testingReportPrint.PT_PenetrantGrade;
               newTestingReportPrint.PT_CleaningGrade = testingReportPrint.PT_CleaningGrade;
               newTestingReportPrint.PT_ImagingGrade = testingReportPrint.PT_ImagingGrade;
               newTestingReportPrint.PT_OsmoticTemperature = testingReportPrint.PT_OsmoticTemperature;
               newTestingReportPrint.PT_ImposingMethod = testingReportPrint.PT_ImposingMethod;
               newTestingReportPrint.PT_ObservationMethod = testingReportPrint.PT_ObservationMethod;
               newTestingReportPrint.PT_SensitivityTestBlock = testingReportPrint.PT_SensitivityTestBlock;
               newTestingReportPrint.PT_PermeationTime = testingReportPrint.PT_PermeationTime;
               newTestingReportPrint.PT_ImagingTime = testingReportPrint.PT_ImagingTime;

               newTestingReportPrint.MT_SurfaceState = testingReportPrint.MT_SurfaceState;
               newTestingReportPrint.MT_SensitivityTestBlock = testingReportPrint.MT_SensitivityTestBlock;
               newTestingReportPrint.MT_CurrentType = testingReportPrint.MT_CurrentType;
               newTestingReportPrint.MT_LiftingPower = testingReportPrint.MT_LiftingPower;
               newTestingReportPrint.MT_MagnetizationTime = testingReportPrint.MT_MagnetizationTime;
               newTestingReportPrint.MT_MagneticPowderType = testingReportPrint.MT_MagneticPowderType;
               newTestingReportPrint.MT_Concentration = testingReportPrint.MT_Concentration;
               newTestingReportPrint.MT_ImposingMethod = testingReportPrint.MT_ImposingMethod;
               newTestingReportPrint.MT_TestMethod = testingReportPrint.MT_TestMethod;

               newTestingReportPrint.UT_TechnicalGrade = testingReportPrint.UT_TechnicalGrade;
               newTestingReportPrint.UT_DetectionSurface = testingReportPrint.UT_DetectionSurface;
               newTestingReportPrint.UT_SurfaceState = testingReportPrint.UT_SurfaceState;
               newTestingReportPrint.UT_StandardTestBlock = testingReportPrint.UT_StandardTestBlock;
               newTestingReportPrint.UT_StandardTestBlock2 = testingReportPrint.UT_StandardTestBlock2;
               newTestingReportPrint.UT_ProbeType = testingReportPrint.UT_ProbeType;
               newTestingReportPrint.UT_SurfaceCompensation = testingReportPrint.UT_SurfaceCompensation;
               newTestingReportPrint.UT_ScanningRate = testingReportPrint.UT_ScanningRate;
               newTestingReportPrint.UT_DetectionSensitivity = testingReportPrint.UT_DetectionSensitivity;
               newTestingReportPrint.UT_CouplingAgent = testingReportPrint.UT_CouplingAgent;

               newTestingReportPrint.TestingTime = testingReportPrint.TestingTime;
               newTestingReportPrint.TransilluminationMode = testingReportPrint.TransilluminationMode;
               newTestingReportPrint.FilmModel = testingReportPrint.FilmModel;
               newTestingReportPrint.IntensifyingWay = testingReportPrint.IntensifyingWay;
               newTestingReportPrint.TubeVoltage = testingReportPrint.TubeVoltage;
               newTestingReportPrint.SourceActivity = testingReportPrint.SourceActivity;
               newTestingReportPrint.ImageQualityModel = testingReportPrint.ImageQualityModel;
               newTestingReportPrint.WireDiameterCode = testingReportPrint.WireDiameterCode;
               newTestingReportPrint.FocalLength = testingReportPrint.FocalLength;
               newTestingReportPrint.ExposureTime = testingReportPrint.ExposureTime;
               newTestingReportPrint.EffectiveLength = testingReportPrint.EffectiveLength;
               newTestingReportPrint.EquipmentCode = testingReportPrint.EquipmentCode;
               newTestingReportPrint.EquipmentName = testingReportPrint.EquipmentName;
            
               // Printer and PrintTime are replaced on each update, so they hold the values of the
               // latest save.
               newTestingReportPrint.Printer = testingReportPrint.Printer;
               newTestingReportPrint.PrintTime = testingReportPrint.PrintTime;
               newTestingReportPrint.HotProessState = testingReportPrint.HotProessState;
               newTestingReportPrint.TestBlock = testingReportPrint.TestBlock;
               newTestingReportPrint.PoleSpacing = testingReportPrint.PoleSpacing;

               // One SubmitChanges writes all the assignments above for this row.
               db.SubmitChanges();
           }
       }
   }
}
