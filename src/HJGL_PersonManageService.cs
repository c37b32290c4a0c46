/*
 * Reads and writes welder records in the HJGL_BS_Welder table through the data context returned by
 * Funs.DB, and builds ListItem arrays for web drop-down lists. The write methods share one
 * pattern: take Funs.DB once, load the tracked row by WED_ID, copy the chosen fields, then call
 * SubmitChanges. An ID that matches no row is silently ignored. The list methods join
 * Project_Welder to HJGL_BS_Welder and label each item as "Name(Code)". They differ in filters, in
 * whether the value is WED_ID or WED_Code, and in whether an empty result gives null or an empty
 * array.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    public class HJGL_PersonManageService
    {
        /// <summary>
        /// 身份证精确查取焊工信息
        /// </summary>
        /// <param name="identityCard"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Welder GetWelderByIdentityCard(string identityCard)
        {
            // Only welders whose WED_IfOnGuard is true can match, so a card held only by off-guard
            // rows gives null. When several on-guard rows share the card, the first one the
            // database returns wins.
            return Funs.DB.HJGL_BS_Welder.FirstOrDefault(e => (e.IdentityCard == identityCard) && e.WED_IfOnGuard == true);
        }


        /// <summary>
        /// 增加焊工信息
        /// </summary>
        /// <param name="welder"></param>
        public static void AddBSWelder(Model.HJGL_BS_Welder welder)
        {
            // The context is read once into db, so the insert is queued and submitted on the same
            // object.
            Model.SGGLDB db = Funs.DB;
            // The key always comes from SQLHelper.GetNewID, and any WED_ID already on the argument
            // is ignored. The new ID is not written back to the caller's object.
            string newId = SQLHelper.GetNewID(typeof(Model.HJGL_BS_Welder));
            // AttachUrl, MyFinger and IsFaceTrain are not copied here, so a new row gets whatever
            // the table or entity defaults them to. They are set later through the update methods.
            db.HJGL_BS_Welder.InsertOnSubmit(new HJGL_BS_Welder
            {
                WED_ID = newId,
                WED_Code = welder.WED_Code,
                WED_Name = welder.WED_Name,
                WED_Unit = welder.WED_Unit,
                EDU_ID = welder.EDU_ID,                
                WED_Sex = welder.WED_Sex,
                RecordDate = welder.RecordDate,
                WED_Birthday = welder.WED_Birthday,
                LimitDate = welder.LimitDate,
                WED_WorkCode = welder.WED_WorkCode,
                WED_Class = welder.WED_Class,
                WED_IfOnGuard = welder.WED_IfOnGuard,
                WED_Remark = welder.WED_Remark,
                ThicknessMin = welder.ThicknessMin,
                ThicknessMax = welder.ThicknessMax,
                SizesMax = welder.SizesMax,
                SizesMin = welder.SizesMin,
                ProjectId = welder.ProjectId,
                IdentityCard = welder.IdentityCard,
                SignatureUrl = welder.SignatureUrl,
                MaxHanTiao = welder.MaxHanTiao,
                MaxWeldingWire = welder.MaxWeldingWire,
                IsOAM = welder.IsOAM
            });

            db.SubmitChanges();
        }

        /// <summary>
        /// 更新焊工信息
        /// </summary>
        /// <param name="welder"></param>
        public static void UpdateBSWelder(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is loaded through the same db that later submits, so the field changes below
            // are tracked and saved together in one SubmitChanges call.
            Model.HJGL_BS_Welder newWelder = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welder.WED_ID);
            if (newWelder != null)
            {
                // Every listed field is overwritten, including with nulls from the argument.
                // ProjectId and MyFinger are not in the list and keep their stored values.
                newWelder.WED_Code = welder.WED_Code;
                newWelder.WED_Name = welder.WED_Name;
                newWelder.WED_Unit = welder.WED_Unit;
                newWelder.EDU_ID = welder.EDU_ID;
                newWelder.WED_Sex = welder.WED_Sex;
                newWelder.RecordDate = welder.RecordDate;
                newWelder.WED_Birthday = welder.WED_Birthday;
                newWelder.LimitDate = welder.LimitDate;
                newWelder.WED_WorkCode = welder.WED_WorkCode;
                newWelder.WED_Class = welder.WED_Class;
                newWelder.WED_IfOnGuard = welder.WED_IfOnGuard;
                newWelder.WED_Remark = welder.WED_Remark;
                newWelder.ThicknessMin = welder.ThicknessMin;
                newWelder.ThicknessMax = welder.ThicknessMax;
                newWelder.SizesMax = welder.SizesMax;
                newWelder.SizesMin = welder.SizesMin;
                newWelder.IdentityCard = welder.IdentityCard;
                newWelder.AttachUrl = welder.AttachUrl;
                newWelder.SignatureUrl = welder.SignatureUrl;
                newWelder.IsFaceTrain = welder.IsFaceTrain;
                newWelder.MaxHanTiao = welder.MaxHanTiao;
                newWelder.MaxWeldingWire = welder.MaxWeldingWire;
                newWelder.IsOAM = welder.IsOAM;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 更新焊工信息(只更新厚度、尺寸信息)
        /// </summary>
        /// <param name="welder"></param>
        public static void UpdateBSWelderItem(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            // A partial update: only the thickness and size limits and AttachUrl change, and all
            // other columns keep their stored values.
            Model.HJGL_BS_Welder newWelder = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welder.WED_ID);
            if (newWelder != null)
            {
                newWelder.ThicknessMin = welder.ThicknessMin;
                newWelder.ThicknessMax = welder.ThicknessMax;
                newWelder.SizesMax = welder.SizesMax;
                newWelder.SizesMin = welder.SizesMin;
                newWelder.AttachUrl = welder.AttachUrl;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 录入焊工数据
        /// </summary>
        /// <param name="welderId">焊工Id</param>
        /// <param name="myFinger">指纹</param>
        public static void WelderFinger(string welderId, string myFinger)
        {
            Model.SGGLDB db = Funs.DB;
            // Stores the fingerprint string as given. Passing null clears it, which removes the
            // welder from GetFingerWelderList.
            Model.HJGL_BS_Welder newWelder = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welderId);
            if (newWelder != null)
            {
                newWelder.MyFinger = myFinger;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据编号查询焊工信息
        /// </summary>
        /// <param name="wed_Code"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExistWEDCode(string wed_Code, string id)
        {
            // A null id becomes "", so the filter WED_ID != "" excludes no real row. For a new
            // welder pass null, and any row with the code counts. When editing, pass the welder's
            // own ID so its own row is skipped. For example, if only welder A holds code C01,
            // IsExistWEDCode("C01", A) is false, while IsExistWEDCode("C01", null) is true.
            if (id == null)
            {
                id = "";
            }
            // Unlike GetWelderByIdentityCard, this check ignores WED_IfOnGuard, so off-guard
            // welders also block a code.
            var welder = Funs.DB.HJGL_BS_Welder.FirstOrDefault(x => x.WED_Code == wed_Code && x.WED_ID != id);
            if (welder != null)
            {               
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 根据身份证查询焊工信息
        /// </summary>
        /// <param name="identityCard"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        public static bool IsExistIdentityCard(string identityCard, string id)
        {
            // Same exclusion rule as IsExistWEDCode, applied to IdentityCard. Again, rows of every
            // on-guard state are counted.
            if (id == null)
            {
                id = "";
            }
            var welder = Funs.DB.HJGL_BS_Welder.FirstOrDefault(x => x.IdentityCard == identityCard && x.WED_ID != id);
            if (welder != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除焊工信息
        /// </summary>
        /// <param name="WED_ID"></param>
        public static void DeleteBSWelder(string WED_ID)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_Welder welder = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == WED_ID);
            if (welder != null)
            {
                // The attachment file is removed after the row, so a failed delete keeps it.
                db.HJGL_BS_Welder.DeleteOnSubmit(welder);
                db.SubmitChanges();
                // The deleted entity object still holds its AttachUrl in memory, so the path can
                // be read after SubmitChanges has removed the row.
                UploadFileService.DeleteFile(Funs.RootPath, welder.AttachUrl);
            }
        }

        /// <summary>
        /// 依据Id查询焊工信息
        /// </summary>
        /// <param name="wenid"></param>
        /// <returns></returns>
        public static Model.HJGL_BS_Welder GetWelderByWenId(string wenid)
        {
            return Funs.DB.HJGL_BS_Welder.FirstOrDefault(x => x.WED_ID == wenid);
        }

        /// <summary>
        /// 依据使用计划书获取焊工数据
        /// </summary>
        /// <param name="usingPlanId"></param>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetWelderByUsingPlan(string usingPlanId)
        {
            // This query is deferred. Count() and each First() below send a separate query to the
            // database.
            var weldingUsingPlan = from x in Funs.DB.Weld_UsingPlan
                                   where x.UsingPlanId == usingPlanId
                                   select x;
            // No plan with this ID gives null rather than an empty array, so callers must test for
            // null.
            if (weldingUsingPlan.Count() > 0)
            {
                // UsingManOne is expected to name an existing welder, because worker1's fields are
                // read without a null check.
                Model.HJGL_BS_Welder worker1 = GetWelderByWenId(weldingUsingPlan.First().UsingManOne);
                // A second welder is added only when UsingManTwo is non-empty. The result has two
                // items for a plan with two welders, and one item otherwise.
                if (!string.IsNullOrEmpty(weldingUsingPlan.First().UsingManTwo))
                {
                    Model.HJGL_BS_Welder worker2 = GetWelderByWenId(weldingUsingPlan.First().UsingManTwo);
                    ListItem[] item = new ListItem[2];
                    // Each item's text is the name, or "" when the name is null, and its value is
                    // WED_ID.
                    item[0] = new ListItem(worker1.WED_Name ?? "", worker1.WED_ID);
                    item[1] = new ListItem(worker2.WED_Name ?? "", worker2.WED_ID);
                    return item;
                }
                else
                {
                    ListItem[] item = new ListItem[1];
                    item[0] = new ListItem(worker1.WED_Name ?? "", worker1.WED_ID); 
                    return item;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 依据单位Id获取焊工数据
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetWelderByUnit(string unitId)
        {

            // A welder linked to several projects appears once per Project_Welder row here. The
            // Distinct below merges rows whose WED_ID, code and name are all equal.
            var pro_Welders = (from x in Funs.DB.Project_Welder
                               join y in Funs.DB.HJGL_BS_Welder
                              on x.WED_ID equals y.WED_ID
                               where y.WED_Unit == unitId
                               select new
                               {
                                   x.WED_ID,
                                   y.WED_Code,
                                   y.WED_Name,
                               });
            // No match returns null rather than an empty array.
            if (pro_Welders.Count() > 0)
            {
                // ToList runs the query a second time and fixes the count that sizes the array.
                // For example, three link rows for one welder plus one for another give two items.
                var hjgl_Personnels = pro_Welders.Distinct().ToList();
                ListItem[] item = new ListItem[hjgl_Personnels.Count];
                for (int i = 0; i < hjgl_Personnels.Count(); i++)
                {
                    // Text is "Name(Code)" and value is WED_ID. A null name or code becomes an
                    // empty part of the string, for example "(W01)".
                    item[i] = new ListItem(hjgl_Personnels[i].WED_Name + "(" + hjgl_Personnels[i].WED_Code + ")", hjgl_Personnels[i].WED_ID);
                }
                return item;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据项目获取焊工列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetProjectWelderCodeList(string projectId)
        {
            // Only links that are both selected and approved for the project are listed, and they
            // are sorted by welder code.
            var pro_Welders = (from x in Funs.DB.Project_Welder
                               join y in Funs.DB.HJGL_BS_Welder
                              on x.WED_ID equals y.WED_ID
                              where x.ProjectId == projectId && x.IsSelected == true && x.IsApprove == true
                               orderby y.WED_Code
                               select new
                               {
                                   x.WED_ID,
                                   y.WED_Code,
                                   y.WED_Name,
                               });
            
            // The array is sized by one query and filled by a second enumeration. If rows are
            // added or removed between the two queries, the count and the filled entries can
            // differ.
            System.Web.UI.WebControls.ListItem[] resultItem = new ListItem[pro_Welders.Count()];
            int m = 0;
            foreach (var item in pro_Welders)
            {
                // Unlike GetProjectWelderList, the item value here is WED_Code, not WED_ID. No
                // match gives an empty array, not null.
                resultItem[m] = new ListItem(item.WED_Name + "(" + item.WED_Code + ")", item.WED_Code);
                m++;
            }
            return resultItem;
        }

        /// <summary>
        /// 根据项目获取焊工列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetProjectWelderList(string projectId)
        {
            // The same filter and order as GetProjectWelderCodeList; only the item value differs.
            var pro_Welders = (from x in Funs.DB.Project_Welder
                               join y in Funs.DB.HJGL_BS_Welder
                              on x.WED_ID equals y.WED_ID
                               where x.ProjectId == projectId && x.IsSelected == true && x.IsApprove == true
                               orderby y.WED_Code
                               select new
                               {
                                   x.WED_ID,
                                   y.WED_Code,
                                   y.WED_Name,
                               });
            
            System.Web.UI.WebControls.ListItem[] resultItem = new ListItem[pro_Welders.Count()];
            int m = 0;
            foreach (var item in pro_Welders)
            {
                // The value is WED_ID, so a selected item can be passed straight to
                // GetWelderByWenId.
                resultItem[m] = new ListItem(item.WED_Name + "(" + item.WED_Code + ")", item.WED_ID);
                m++;
            }
            return resultItem;
        }

        /// <summary>
        /// 根据项目获取焊工列表
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static System.Web.UI.WebControls.ListItem[] GetProjectWelderCodeListByUnitId(string projectId, string unitId)
        {
            // Adds a unit filter on the welder's WED_Unit to the project, selected and approved
            // filters.
            var pro_Welders = (from x in Funs.DB.Project_Welder
                               join y in Funs.DB.HJGL_BS_Welder
                              on x.WED_ID equals y.WED_ID
                               where x.ProjectId == projectId && x.IsSelected == true && x.IsApprove == true
                              && y.WED_Unit == unitId
                               orderby y.WED_Code
                               select new
                               {
                                   x.WED_ID,
                                   y.WED_Code,
                                   y.WED_Name,
                               });

            System.Web.UI.WebControls.ListItem[] resultItem = new ListItem[pro_Welders.Count()];
            int m = 0;
            foreach (var item in pro_Welders)
            {
                // Despite the method's name, the item value is WED_ID, as in GetProjectWelderList.
                resultItem[m] = new ListItem(item.WED_Name + "(" + item.WED_Code + ")", item.WED_ID);
                m++;
            }
            return resultItem;
        }
        
        /// <summary>
        /// 获取录入指纹的焊工人员列表
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static List<Model.HJGL_BS_Welder> GetFingerWelderList(string unitId)
        {
            // Welders count as having a fingerprint when MyFinger is not null. An empty string
            // stored by WelderFinger still counts.
            return Funs.DB.HJGL_BS_Welder.Where(x => x.WED_Unit == unitId && x.MyFinger != null).ToList();
        }

        /// <summary>
        /// 按单位不同，计算单位的人员数量（通过焊工表Unit字段查）
        /// </summary>
        /// <param name="unitId"></param>
        /// <returns></returns>
        public static int GetPersonByUnitId(string unitId)
        {
            // All matching rows are loaded into memory and counted there. The result equals the
            // number of welder rows whose WED_Unit matches, and is 0 when none do.
            var personList = Funs.DB.HJGL_BS_Welder.Where(x => x.WED_Unit == unitId).ToList();
            return personList.Count();
        }

        /// <summary>
        /// 按学历不同，计算人员数量（通过焊工表eduId查）
        /// </summary>
        /// <param name="eduId"></param>
        /// <returns></returns>
        public static int GetPersonByeduId(string eduId)
        {
            // Counts every welder row with this EDU_ID in the same way, regardless of unit or
            // on-guard state.
            var personList = Funs.DB.HJGL_BS_Welder.Where(x => x.EDU_ID == eduId).ToList();
            return personList.Count();
        }


        /// <summary>
        /// 更新焊工是否做过人脸（用于测试拍摄省略步骤）
        /// </summary>
        /// <param name="welder"></param>
        public static void UpdateBSWelderIsFaceTrain(Model.HJGL_BS_Welder welder)
        {
            Model.SGGLDB db = Funs.DB;
            // The flag is saved for this welder first. The raw update below runs only after that
            // submit has succeeded.
            Model.HJGL_BS_Welder newWelder = db.HJGL_BS_Welder.FirstOrDefault(e => e.WED_ID == welder.WED_ID);
            if (newWelder != null)
            {
                newWelder.IsFaceTrain = welder.IsFaceTrain;
                db.SubmitChanges();
                // After saving this welder's own flag as trained, every row sharing the same
                // IdentityCard is marked as face-trained, so other registrations of one person follow
                // along; a welder without a card marks no other row.
                if (newWelder.IsFaceTrain == true && !string.IsNullOrEmpty(newWelder.IdentityCard))
                {
                    // DataContext.ExecuteCommand sends {0} as a SQL parameter, not as pasted text.
                    // SQL Server converts the string 'true' to bit 1. This update goes straight to
                    // the table, so entities already loaded in this context keep their old
                    // IsFaceTrain value.
                    db.ExecuteCommand("update HJGL_BS_Welder  set IsFaceTrain='true' where IdentityCard={0}", newWelder.IdentityCard);
                }
            }
        }
    }
}
