/*
 * Stores pipeline drawing records sent in from outside: each item is matched to a project by code,
 * its text names become the IDs of class, execution standard, steel, service, pipeline class and
 * material standard, and inspection rates and levels are copied from the weld control rule for
 * that class and standard. The record is then inserted, or updated when the project already has a
 * drawing with that number. The batch method repeats the single save, each with its own data
 * context.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
namespace BLL
{
    public static class APIIsoInfoServicecs
    {
        /// <summary>
        /// 保存抄送图纸数据
        /// </summary>
        /// <param name="addItem"></param>
        public static void SaveIsoInfo(IsoInfoItem addItem)
        {
            // Every string field trimmed below (ProjectCode, ISO_IsoNo, IDName, ISO_Executive,
            // STECode, SERName, PipeLineClass, MaterialStandardCode) must be non-null, or Trim
            // throws before anything is saved.
            using (var db = new Model.SGGLDB(Funs.ConnString))
            {
                Model.Base_Project project = db.Base_Project.FirstOrDefault(z => z.ProjectCode == addItem.ProjectCode.Trim());
                // An unknown project code saves nothing and reports nothing.
                if (project != null)
                {
                    // Project ID plus trimmed drawing number is the key that decides insert versus
                    // update.
                    Model.HJGL_PW_IsoInfo IsoInfo = db.HJGL_PW_IsoInfo.FirstOrDefault(z => z.ProjectId == project.ProjectId && z.ISO_IsoNo == addItem.ISO_IsoNo.Trim());
                    HJGL_BS_IsoClass Class = db.HJGL_BS_IsoClass.FirstOrDefault(z => z.ISC_IsoName == addItem.IDName.Trim());
                    HJGL_BS_ExecStandard ExecStandard = db.HJGL_BS_ExecStandard.FirstOrDefault(z => z.ExecStandardName == addItem.ISO_Executive.Trim());
                    HJGL_BS_Steel Steel = db.HJGL_BS_Steel.FirstOrDefault(z => z.STE_Code == addItem.STECode.Trim());
                    HJGL_BS_Service service = db.HJGL_BS_Service.FirstOrDefault(z => z.SER_Name == addItem.SERName.Trim());
                    // Pipeline class is checked against the drop-down list; only a value present
                    // there is stored, anything else becomes null.
                    var getPipeLineClass = DropListService.HJGL_PipeLineClassItem().FirstOrDefault(x => x.Value == addItem.PipeLineClass.Trim());
                    var getMaterialStandard = db.HJGL_BS_MaterialStandard.FirstOrDefault(x => x.MaterialStandardCode == addItem.MaterialStandardCode.Trim());

                    HJGL_PW_IsoInfo newIsoInfo = new HJGL_PW_IsoInfo();
                    newIsoInfo.ProjectId = project.ProjectId;
                    newIsoInfo.BSU_ID = addItem.UnitId;
                    newIsoInfo.ISO_IsoNo = addItem.ISO_IsoNo.Trim();
                    // Each lookup that found nothing leaves its foreign key null rather than
                    // failing the save.
                    if (Class != null)
                    {
                        newIsoInfo.ISC_ID = Class.ISC_ID;
                    }
                    else
                    {
                        newIsoInfo.ISC_ID = null;
                    }
                    if (ExecStandard != null)
                    {
                        newIsoInfo.ISO_Executive = ExecStandard.ExecStandardId;
                    }
                    else
                    {
                        newIsoInfo.ISO_Executive = null;
                    }
                    if (Steel != null)
                    {
                        newIsoInfo.STE_ID = Steel.STE_ID;
                    }
                    else
                    {
                        newIsoInfo.STE_ID = null;
                    }
                    if (getMaterialStandard != null)
                    {
                        newIsoInfo.MaterialStandardId = getMaterialStandard.MaterialStandardId;
                    }
                    else
                    {
                        newIsoInfo.MaterialStandardId = null;
                    }
                    if (service != null)
                    {
                        newIsoInfo.SER_ID = service.SER_ID;
                    }
                    else
                    {
                        newIsoInfo.SER_ID = null;
                    }
                    if (getPipeLineClass != null)
                    {
                        newIsoInfo.PipeLineClass = getPipeLineClass.Value;
                    }
                    else
                    {
                        newIsoInfo.PipeLineClass = null;
                    }
                    newIsoInfo.ISO_DesignPress = addItem.ISO_DesignPress;
                    newIsoInfo.ISO_DesignTemperature = addItem.ISO_DesignTemperature;
                    newIsoInfo.ISO_TestPress = addItem.ISO_TestPress;
                    newIsoInfo.LeakageTest = addItem.LeakageTest;
                    newIsoInfo.ISO_Dia = addItem.Dia;
                    newIsoInfo.ISO_Sch = addItem.Sch;
                    // Default test category, kept unless the weld control rule yields a rate with
                    // an NDTR code.
                    newIsoInfo.TestCategoryNum = "/";

                    // A missing class or standard is passed as an empty string, so the rule lookup
                    // still runs with whichever ID was found.
                    Model.HJGL_BS_WeldControl JotWeldControl = HJGL_WeldControlService.GEtWeldControlByISCIDAndExecStandardId(Class != null ? Class.ISC_ID : "", ExecStandard != null ? ExecStandard.ExecStandardId : "");
                    if (JotWeldControl != null)
                    {
                        if (!string.IsNullOrEmpty(JotWeldControl.Joty_Rate))
                        {
                            // Example: a rule whose Joty_Rate finds no NDT rate still sets
                            // Joty_B_Rate to that ID while TestCategoryNum stays "/".
                            var ndtrItem = HJGL_DetectionService.GetNDTRateByNDTRID(JotWeldControl.Joty_Rate);
                            if (ndtrItem != null)
                            {
                                newIsoInfo.TestCategoryNum = ndtrItem.NDTR_Code;
                            }
                            newIsoInfo.Joty_B_Rate = JotWeldControl.Joty_Rate;
                        }
                        // Levels and the C and D rates are copied only when non-empty, so blank
                        // rule fields leave the new record's values unset.
                        if (!string.IsNullOrEmpty(JotWeldControl.Joty_Level))
                        {
                            newIsoInfo.Joty_B_Level = JotWeldControl.Joty_Level;
                        }
                        if (!string.IsNullOrEmpty(JotWeldControl.Joty_C_Rate))
                        {
                            newIsoInfo.Joty_C_Rate = JotWeldControl.Joty_C_Rate;
                        }
                        if (!string.IsNullOrEmpty(JotWeldControl.Joty_C_Level))
                        {
                            newIsoInfo.Joty_C_Level = JotWeldControl.Joty_C_Level;
                        }
                        if (!string.IsNullOrEmpty(JotWeldControl.Joty_D_Rate))
                        {
                            newIsoInfo.Joty_D_Rate = JotWeldControl.Joty_D_Rate;
                        }
                        if (!string.IsNullOrEmpty(JotWeldControl.Joty_D_Level))
                        {
                            newIsoInfo.Joty_D_Level = JotWeldControl.Joty_D_Level;
                        }
                    }

                    // Any non-empty HotType sets IsHot to "1" and keeps the type; empty or null
                    // gives "0" and clears the type.
                    if (!string.IsNullOrEmpty(addItem.HotType))
                    {
                        newIsoInfo.IsHot = "1";
                        newIsoInfo.IsHotType = addItem.HotType;
                    }
                    else
                    {
                        newIsoInfo.IsHot = "0";
                        newIsoInfo.IsHotType = null;
                    }
                    if (IsoInfo != null)
                    {
                        // The update reuses the existing ISO_ID and hands a detached object to
                        // HJGL_PW_IsoInfoService, so this context's SubmitChanges is not called on
                        // this path.
                        newIsoInfo.ISO_ID = IsoInfo.ISO_ID;
                        HJGL_PW_IsoInfoService.UpdateIsoInfo(newIsoInfo);
                    }
                    else
                    {
                        // Inserts use a fresh ID from SQLHelper.GetNewID.
                        newIsoInfo.ISO_ID = SQLHelper.GetNewID();
                        db.HJGL_PW_IsoInfo.InsertOnSubmit(newIsoInfo);
                        db.SubmitChanges();
                    }
                }
            }
        }

        /// <summary>
        /// 保存抄送图纸数据
        /// </summary>
        /// <param name="addItems"></param>
        public static void SaveBatchIsoInfo(List<IsoInfoItem> addItems)
        {
            // Items are saved one at a time, each with its own context, so an exception stops the
            // remaining items while earlier ones stay saved; a null list throws at Count.
            if (addItems.Count() > 0)
            {
                foreach (var item in addItems)
                {
                    SaveIsoInfo(item);
                }
            }
        }
    }
}
