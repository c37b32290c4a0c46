/*
 * Imports a single weld joint, or a list of them, into a drawing's joint table. The project is
 * found by code, the drawing by number within that project, and the joint by number within that
 * drawing. Reference rows for installation, steels, joint type, slope type and weld method are
 * looked up by name or code; a missing one leaves its key null and does not stop the import. A new
 * row is built from these and from the drawing's own settings. It is inserted if the joint number
 * is new, or passed to HJGL_PW_JointInfoService.UpdateJointInfo only when the existing joint may
 * still be changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;
using System.Linq.Expressions;

namespace BLL
{
    public static class APIJointInfoService
    {
        /// <summary>
        /// 新增或更新焊口信息
        /// </summary>
        /// <param name="addItem"></param>
        public static void SaveJointInfo(JointInfoItem addItem)
        {
            // Diameters at or above this value mark the joint as special: a Dia of 600 sets
            // IsSpecial, while 499 leaves it false.
            int specialSize = 500;
            using (SGGLDB db = new SGGLDB(Funs.ConnString))
            {
                var project = db.Base_Project.FirstOrDefault(z => z.ProjectCode == addItem.ProjectCode);
                // An unknown project code or drawing number ends the call without saving or
                // reporting anything.
                if (project != null)
                {
                    // ISO_IsoNo, JOT_JointNo and the name fields trimmed below must not be null,
                    // because Trim is called on them and would throw.
                    var iso = db.HJGL_PW_IsoInfo.FirstOrDefault(z => z.ProjectId == project.ProjectId && z.ISO_IsoNo == addItem.ISO_IsoNo.Trim());
                    if (iso != null)
                    {
                        // Null here means the joint number is new on this drawing, so it is
                        // inserted further down.
                        var jot = db.HJGL_PW_JointInfo.FirstOrDefault(z => z.ProjectId == project.ProjectId && z.ISO_ID == iso.ISO_ID && z.JOT_JointNo == addItem.JOT_JointNo.Trim());
                        var installation = (from x in db.Project_Installation where x.InstallationName == addItem.InstallationName.Trim() && x.ProjectId == project.ProjectId select x).FirstOrDefault();
                        // Each reference lookup may return null; a missing match only leaves the
                        // matching key on the new joint null.
                        var steel1 = db.HJGL_BS_Steel.FirstOrDefault(z => z.STE_Code == addItem.STE_Name1.Trim());
                        var steel2 = db.HJGL_BS_Steel.FirstOrDefault(z => z.STE_Code == addItem.STE_Name2);
                        var joty = (from x in db.HJGL_BS_JointType where x.JOTY_Name == addItem.JOTY_Name.Trim() && x.ProjectSoft == "2" select x).FirstOrDefault();
                        var st = (from x in db.HJGL_BS_SlopeType where x.JST_Code == addItem.JST_Name.Trim() select x).FirstOrDefault();
                        var weldMethod = db.HJGL_BS_WeldMethod.FirstOrDefault(z => z.WME_Code == addItem.WME_Name.Trim());
                        HJGL_PW_JointInfo newJot = new HJGL_PW_JointInfo();
                        newJot.ProjectId = project.ProjectId;
                        newJot.JOT_JointNo = addItem.JOT_JointNo.Trim();
                        newJot.ISO_ID = iso.ISO_ID;                        
                        newJot.IS_Proess = iso.IsHot;
                        newJot.ProessTypes = iso.IsHotType;
                        if (installation != null)
                        {
                            newJot.InstallationId = installation.InstallationId;
                        }
                        else
                        {
                            newJot.InstallationId = null;
                        }
                        // The joint type's group picks which of the drawing's rate and level pairs
                        // apply: group "1" takes the B pair, "2" the C pair and "3" the D pair.
                        // Any other group leaves NDTR_ID and JOT_QualifiedLevel unset.
                        if (joty != null)
                        {
                            newJot.JOTY_ID = joty.JOTY_ID;
                            //无损等级取自管线分类
                            if (joty.JOTY_Group == "1")
                            {
                                newJot.NDTR_ID = iso.Joty_B_Rate;
                                newJot.JOT_QualifiedLevel = iso.Joty_B_Level;
                            }
                            else if (joty.JOTY_Group == "2")
                            {
                                newJot.NDTR_ID = iso.Joty_C_Rate;
                                newJot.JOT_QualifiedLevel = iso.Joty_C_Level;
                            }
                            else if (joty.JOTY_Group == "3")
                            {
                                newJot.NDTR_ID = iso.Joty_D_Rate;
                                newJot.JOT_QualifiedLevel = iso.Joty_D_Level;
                            }
                        }
                        else
                        {
                            newJot.JOTY_ID = null;
                        }
                        // Each steel slot falls back to the other's match. If only STE_Name2 is
                        // found, both STE_ID and STE_ID2 take steel2; both stay null only when
                        // neither code matches.
                        if (steel1 != null)
                        {
                            newJot.STE_ID = steel1.STE_ID;
                        }
                        else
                        {
                            if (steel2 != null)
                            {
                                newJot.STE_ID = steel2.STE_ID;
                            }
                            else
                            {
                                newJot.STE_ID = null;
                            }
                        }
                        if (steel2 != null)
                        {
                            newJot.STE_ID2 = steel2.STE_ID;
                        }
                        else
                        {
                            if (steel1 != null)
                            {
                                newJot.STE_ID2 = steel1.STE_ID;
                            }
                            else
                            {
                                newJot.STE_ID2 = null;
                            }
                        }
                        if (st != null)
                        {
                            newJot.JST_ID = st.JST_ID;
                        }
                        else
                        {
                            newJot.JST_ID = null;
                        }
                        // Only the two listed attribute values are kept; anything else, including
                        // null or empty, becomes "活动".
                        if (addItem.JOT_JointAttribute == "固定" || addItem.JOT_JointAttribute == "活动")
                        {
                            newJot.JOT_JointAttribute = addItem.JOT_JointAttribute;
                        }
                        else
                        {
                            newJot.JOT_JointAttribute = "活动";
                        }
                        if (weldMethod != null)
                        {
                            newJot.WME_ID = weldMethod.WME_ID;
                        }
                        else
                        {
                            newJot.WME_ID = null;
                        }
                        newJot.JOT_Dia = addItem.Dia;
                        newJot.JOT_Sch = addItem.Sch;
                        newJot.IsSpecial = false;
                        // With Dia null, IsSpecial stays false and neither size nor description is
                        // set. The description is built only when Sch is also non-empty, as "Φ"
                        // followed by Dia, "×" and Sch.
                        if (addItem.Dia != null)
                        {
                            if (addItem.Dia >= specialSize)
                            {
                                newJot.IsSpecial = true;
                            }
                            // JOT_Size is set only when GetSizeByDia returns a value; otherwise it
                            // keeps its default.
                            var size = HJGL_ControlService.GetSizeByDia(addItem.Dia.Value);
                            if (size != null)
                            {
                                newJot.JOT_Size = size;
                            }
                            if (!string.IsNullOrEmpty(addItem.Sch))
                            {
                                newJot.JOT_JointDesc = "Φ" + addItem.Dia + "×" + addItem.Sch;
                            }
                        }
                        if (jot != null)
                        {
                            #region 更新焊口
                            // An existing joint is changed only when it has no hot-process trust
                            // items and its batch, if any, is not closed. Otherwise the imported
                            // values are dropped without notice.
                            var trustItems = HJGL_CH_HotProessTrustService.GetCH_HotProessTrustItemByJOT_ID(jot.JOT_ID);
                            // Takes the first batch that has a detail row for this joint; a joint
                            // in no batch counts as not closed.
                            var batchInfo = (from x in Funs.DB.HJGL_BO_Batch
                                             join y in Funs.DB.HJGL_BO_BatchDetail on x.BatchId equals y.BatchId
                                             where y.JOT_ID == jot.JOT_ID
                                             select x).FirstOrDefault();
                            bool isClosed = false;
                            if (batchInfo != null && batchInfo.BatchIsClosed == true)
                            {
                                isClosed = true;
                            }
                            //1、没有委托数据
                            //2、委托批已关闭,不能进行节点调整。
                            if (trustItems.Count == 0 && !isClosed)
                            {
                                
                                // Reusing the stored key makes the freshly built row stand for the
                                // existing joint in the update call.
                                newJot.JOT_ID = jot.JOT_ID;
                                HJGL_PW_JointInfoService.UpdateJointInfo(newJot);
                            }
                            #endregion
                        }
                        else
                        {
                            #region 新增焊口
                            // New joints get a fresh key and are written at once, so each item is
                            // its own commit.
                            newJot.JOT_ID = SQLHelper.GetNewID();
                            db.HJGL_PW_JointInfo.InsertOnSubmit(newJot);
                            db.SubmitChanges();
                            #endregion
                        }
                    }
                }

            }
        }

        /// <summary>
        /// An empty list does nothing and a null list throws. Items are saved one at a time in
        /// order, each with its own context, so an exception on one item stops the rest while
        /// earlier items stay saved.
        /// </summary>
        public static void SaveBatchJointInfo(List<JointInfoItem> addItems)
        {
            if (addItems.Count() > 0)
            {
                foreach (var addItem in addItems)
                {
                    SaveJointInfo(addItem);
                }
            }
        }
    }
}
