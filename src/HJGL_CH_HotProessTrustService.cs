/*
 * Static data-access helpers for heat-treatment trust records (headers) and their per-joint items,
 * working through the LINQ to SQL context returned by Funs.DB. Query methods read the trust tables
 * or views and return lists or single rows. Add, update and delete methods call SubmitChanges at
 * once. GetHotProessTrustAddItem builds unsaved view rows from a selection string so they can be
 * shown before saving. UpdateJOT_TrustFlag moves a joint's two-character trust flag one step up or
 * down a fixed sequence, and the process-type helpers map the codes "1" to "5" to display names
 * and back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    public class HJGL_CH_HotProessTrustService
    {
        /// <summary>
        /// 根据检测委托Id查询检测委托项信息
        /// </summary>
        /// <param name="trustId">检测委托记录Id</param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HotProessTrustItem> GetHotProessTrustItem(string projectId, string trustId)
        {
            // Filters on both project and trust id, so a trust id from another project yields an
            // empty list, not an error.
            return (from x in Funs.DB.HJGL_View_CH_HotProessTrustItem where x.ProjectId == projectId && x.HotProessTrustId == trustId select x).ToList();
        }

        /// <summary>
        /// 根据字符串Id，连接成字符显示在Grid中
        /// </summary>
        /// <param name="hdItemsString">ID</param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HotProessTrustItem> GetHotProessTrustAddItem(string hdItemsString)
        {
            // Both queries are deferred, so each FirstOrDefault inside the loop runs its own
            // lookup against the view.
            var getJointInfo = from x in Funs.DB.HJGL_View_JointInfo select x;
            var getJointInfoAndIsoInfo = from x in Funs.DB.HJGL_View_JointInfoAndIsoInfo select x;
            List<Model.HJGL_View_CH_HotProessTrustItem> newView_TrustItem = new List<Model.HJGL_View_CH_HotProessTrustItem>();
            if (!string.IsNullOrEmpty(hdItemsString))
            {
                // Each entry from the '|'-separated string is comma-separated: joint id, then an
                // optional hardness test result id, then an optional repair mark. For example
                // "J1,R1,R|J2" gives two entries.
                List<string> selectedIds = Funs.GetStrListByStr(hdItemsString, '|');
                foreach (var strInfo in selectedIds)
                {
                    var strs = strInfo.Split(',');
                    // Only the joint-and-iso lookup decides whether an item is built. The
                    // joint-info row supplies only the description and steel name.
                    var newJoint = getJointInfo.FirstOrDefault(x => x.JOT_ID == strs[0]);
                    var newJointAndIso = getJointInfoAndIsoInfo.FirstOrDefault(x => x.JOT_ID == strs[0]);
                    // An entry whose joint id is not found in the joint-and-iso view is skipped
                    // without any message.
                    if (newJointAndIso != null)
                    {
                        Model.HJGL_View_CH_HotProessTrustItem newTrustItem = new Model.HJGL_View_CH_HotProessTrustItem();
                        // A new id is generated for display only. Nothing is inserted here; saving
                        // is left to AddCH_HotProessTrustItem, which generates its own id.
                        newTrustItem.HotProessTrustItemId = SQLHelper.GetNewID(typeof(Model.HJGL_View_CH_HotProessTrustItem));
                        newTrustItem.JOT_ID = newJointAndIso.JOT_ID;
                        newTrustItem.ISO_IsoNo = newJointAndIso.ISO_IsoNo;
                        newTrustItem.JOT_JointNo = newJointAndIso.JOT_JointNo;
                        newTrustItem.JOT_JointDesc = newJoint.JOT_JointDesc;
                        newTrustItem.TrustDate = DateTime.Now;
                        newTrustItem.STE_Code = newJoint.STE_Name1;
                        // Trace for "J1,R1,R" with joint number "W5": HardTestResultId is "R1",
                        // HardRepairMark is "R", and the displayed joint number becomes "W5R". For
                        // "J1" alone, both stay null and the number stays "W5".
                        if (strs.Length >1)
                        {
                            newTrustItem.HardTestResultId = strs[1];
                        }
                        if (strs.Length > 2)
                        {
                            newTrustItem.HardRepairMark = strs[2];
                        }
                        // An empty third field, as in "J1,R1,", leaves the joint number without a
                        // suffix.
                        if (!string.IsNullOrEmpty(newTrustItem.HardRepairMark))
                        {
                            newTrustItem.JOT_JointNo = newJointAndIso.JOT_JointNo + newTrustItem.HardRepairMark;
                        }                        
                        newView_TrustItem.Add(newTrustItem);
                    }
                }
            }

            return newView_TrustItem;
        }

        /// <summary>
        /// 根据主键获取检测委托记录
        /// </summary>
        /// <param name="hotProessTrustID">检测委托记录Id</param>
        /// <returns></returns>
        public static Model.HJGL_CH_HotProessTrust GetCH_HotProessTrustByID(string hotProessTrustID)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns null when no header has this id.
            return db.HJGL_CH_HotProessTrust.FirstOrDefault(e => e.HotProessTrustId == hotProessTrustID);
        }

        /// <summary>
        /// 根据主键获取要修改的检测委托项信息
        /// </summary>
        /// <param name="hotProessTrustID">检测委托记录Id</param>
        /// <returns></returns>
        public static List<Model.HJGL_View_CH_HotProessTrustItem> GetView_CH_HotProessTrustItemByCH_HotProessTrustID(string hotProessTrustID)
        {
            Model.SGGLDB db = Funs.DB;
            return (from x in db.HJGL_View_CH_HotProessTrustItem where x.HotProessTrustId == hotProessTrustID select x).ToList();
        }

        /// <summary>
        /// 根据焊口Id获取检测委托项列表
        /// </summary>
        /// <param name="jot_id">焊口Id</param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HotProessTrustItem> GetCH_HotProessTrustItemByJOT_ID(string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns items from every trust that includes the joint, not just one trust.
            return (from x in db.HJGL_CH_HotProessTrustItem where x.JOT_ID == jot_id select x).ToList();
        }

        /// <summary>
        /// 根据检测委托记录Id，jot_id获取检测委托项
        /// </summary>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static Model.HJGL_CH_HotProessTrustItem GetCH_HotProessTrustItemByHotProessTrustIdAndJotId(string hotProessTrustID, string jot_id)
        {
            Model.SGGLDB db = Funs.DB;
            // Returns null when the joint is not part of the given trust.
            return db.HJGL_CH_HotProessTrustItem.FirstOrDefault(x => x.HotProessTrustId == hotProessTrustID && x.JOT_ID == jot_id);
        }

        /// <summary>
        /// 根据检测委托记录Id获取检测委托项列表
        /// </summary>
        /// <param name="hotProessTrustID">检测委托记录Id</param>
        /// <returns></returns>
        public static List<Model.HJGL_CH_HotProessTrustItem> GetCH_HotProessTrustItemByHotProessTrustID(string hotProessTrustID)
        {
            Model.SGGLDB db = Funs.DB;
            return (from x in db.HJGL_CH_HotProessTrustItem where x.HotProessTrustId == hotProessTrustID select x).ToList();
        }

        /// <summary>
        /// 根据焊口Id获取检测委托项
        /// </summary>
        /// <param name="jot_id"></param>
        /// <returns></returns>
        public static Model.HJGL_View_CH_HotProessTrustItem GetView_CH_HotProessTrustItemByJotID(string jot_id,string projectId)
        {
            // With no ordering, if the joint appears in several trusts in the project, which
            // matching row comes back is not fixed.
            return Funs.DB.HJGL_View_CH_HotProessTrustItem.FirstOrDefault(e => e.JOT_ID == jot_id && e.ProjectId == projectId);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="cH_Trust"></param>
        public static void AddCH_HotProessTrust(Model.HJGL_CH_HotProessTrust cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the listed fields are copied into a fresh entity. The caller must supply
            // HotProessTrustId, because none is generated here. CreateDate is always set to the
            // current time, and IsPrint is not copied.
            Model.HJGL_CH_HotProessTrust newCH_Trust = new Model.HJGL_CH_HotProessTrust();
            newCH_Trust.HotProessTrustId = cH_Trust.HotProessTrustId;
            newCH_Trust.ProjectId = cH_Trust.ProjectId;
            newCH_Trust.HotProessTrustCode = cH_Trust.HotProessTrustCode;
            newCH_Trust.ProjectName = cH_Trust.ProjectName;
            newCH_Trust.ConstructionNo = cH_Trust.ConstructionNo;
            newCH_Trust.TrustUnitId = cH_Trust.TrustUnitId;
            newCH_Trust.TrstManId = cH_Trust.TrstManId;
            newCH_Trust.CreateDate = DateTime.Now;
            newCH_Trust.TrustType = cH_Trust.TrustType;
            db.HJGL_CH_HotProessTrust.InsertOnSubmit(newCH_Trust);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <param name="cH_Trust"></param>
        public static void UpdateCH_HotProessTrust(Model.HJGL_CH_HotProessTrust cH_Trust)
        {
            Model.SGGLDB db = Funs.DB;
            // ProjectId, TrustType and CreateDate are left unchanged, while IsPrint is
            // overwritten. If no header has the id, nothing happens.
            Model.HJGL_CH_HotProessTrust newCH_Trust = db.HJGL_CH_HotProessTrust.FirstOrDefault(e => e.HotProessTrustId == cH_Trust.HotProessTrustId);
            if (newCH_Trust != null)
            {
                newCH_Trust.HotProessTrustCode = cH_Trust.HotProessTrustCode;
                newCH_Trust.ProjectName = cH_Trust.ProjectName;
                newCH_Trust.ConstructionNo = cH_Trust.ConstructionNo;
                newCH_Trust.TrustUnitId = cH_Trust.TrustUnitId;
                newCH_Trust.TrstManId = cH_Trust.TrstManId;
                newCH_Trust.IsPrint = cH_Trust.IsPrint;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据检测委托记录Id删除
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        public static void DeleteCH_HotProessTrustByCH_HotProessTrustID(string hotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            // Removes only the header row. Its items are removed separately by
            // DeleteCH_HotProessTrustItemByCH_HotProessTrustID.
            Model.HJGL_CH_HotProessTrust trust = db.HJGL_CH_HotProessTrust.FirstOrDefault(e => e.HotProessTrustId == hotProessTrustId);
            if (trust != null)
            {
                db.HJGL_CH_HotProessTrust.DeleteOnSubmit(trust);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据检测委托记录Id删除检测委托项
        /// </summary>
        /// <param name="hotProessTrustId"></param>
        public static void DeleteCH_HotProessTrustItemByCH_HotProessTrustID(string hotProessTrustId)
        {
            Model.SGGLDB db = Funs.DB;
            // When no items match, the loop and the delete do nothing, so calling this for an
            // empty trust is harmless.
            var trustItems = db.HJGL_CH_HotProessTrustItem.Where(x => x.HotProessTrustId == hotProessTrustId);
            if (trustItems != null)
            {
                foreach (var item in trustItems)
                {
                    // Before the items are deleted, each joint's written-back heat-treatment trust
                    // date is cleared by passing null.
                    HJGL_PW_JointInfoService.WriteBackHotProessTrustDate(item.JOT_ID, null);
                }
                db.HJGL_CH_HotProessTrustItem.DeleteAllOnSubmit(trustItems);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 添加检测委托项
        /// </summary>
        /// <param name="trustItem"></param>
        public static void AddCH_HotProessTrustItem(Model.HJGL_CH_HotProessTrustItem trustItem)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_CH_HotProessTrustItem newTrustItem = new Model.HJGL_CH_HotProessTrustItem();
            // A new id is always generated, and any id already on the incoming item is ignored.
            newTrustItem.HotProessTrustItemId = SQLHelper.GetNewID(typeof(Model.HJGL_CH_HotProessTrustItem));
            newTrustItem.HotProessTrustId = trustItem.HotProessTrustId;
            newTrustItem.JOT_ID = trustItem.JOT_ID;
            newTrustItem.ProessTypes = trustItem.ProessTypes;
            newTrustItem.TrustDate = trustItem.TrustDate;
            newTrustItem.IsComplete = trustItem.IsComplete;
            newTrustItem.Remark = trustItem.Remark;
            newTrustItem.TrustItemID = trustItem.TrustItemID;
            newTrustItem.HardTestResultId = trustItem.HardTestResultId;
            newTrustItem.HardRepairMark = trustItem.HardRepairMark;
            // Duplicates are judged by joint, trust and the exact ProessTypes string, so "1|2" and
            // "2|1" count as different. When a match exists, the method returns without inserting
            // or reporting anything.
            var getItem= Funs.DB.HJGL_CH_HotProessTrustItem.FirstOrDefault(x => x.JOT_ID == newTrustItem.JOT_ID && x.ProessTypes== newTrustItem.ProessTypes
                            && x.HotProessTrustId == newTrustItem.HotProessTrustId);
            if (getItem == null)
            {
                 db.HJGL_CH_HotProessTrustItem.InsertOnSubmit(newTrustItem);
                 db.SubmitChanges();
            }
        }
       
        /// <summary>
        /// 更新焊口热处理标记
        /// </summary>
        /// <param name="JOT_ID"></param>
        public static void UpdateJOT_TrustFlag(string JOT_ID, string type)
        {
            // With type "1", the flag advances null/"00" → "01" → "02" → "11" → "12" → "21" →
            // "22". "22" or any unlisted value stays as it is. Any other type steps back "22" →
            // "21" → "12" → "11" → "02" → "01", and everything else, including "01", becomes "00".
            // For example, "12" becomes "21" with type "1" and "11" otherwise.
            var item = Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(x => x.JOT_ID == JOT_ID);
            if (item != null)
            {
                if (type == "1")
                {
                    // A null or empty flag is treated like "00", so a joint's first forward step
                    // gives "01".
                    if (string.IsNullOrEmpty(item.JOT_TrustFlag) || item.JOT_TrustFlag == "00")
                    {
                        item.JOT_TrustFlag = "01";
                    }
                    else if (item.JOT_TrustFlag == "01")
                    {
                        item.JOT_TrustFlag = "02";
                    }
                    else if (item.JOT_TrustFlag == "02")
                    {
                        item.JOT_TrustFlag = "11";
                    }
                    else if (item.JOT_TrustFlag == "11")
                    {
                        item.JOT_TrustFlag = "12";
                    }
                    else if (item.JOT_TrustFlag == "12")
                    {
                        item.JOT_TrustFlag = "21";
                    }
                    else if (item.JOT_TrustFlag == "21")
                    {
                        item.JOT_TrustFlag = "22";
                    }
                }
                else
                {
                    if (item.JOT_TrustFlag == "22")
                    {
                        item.JOT_TrustFlag = "21";
                    }
                    else if (item.JOT_TrustFlag == "21")
                    {
                        item.JOT_TrustFlag = "12";
                    }
                    else if (item.JOT_TrustFlag == "12")
                    {
                        item.JOT_TrustFlag = "11";
                    }
                    else if (item.JOT_TrustFlag == "11")
                    {
                        item.JOT_TrustFlag = "02";
                    }
                    else if (item.JOT_TrustFlag == "02")
                    {
                        item.JOT_TrustFlag = "01";
                    }
                    else
                    {
                        item.JOT_TrustFlag = "00";
                    }
                }
            }

            // Runs even when no joint was found, so this method then has no change of its own to
            // commit.
            Funs.DB.SubmitChanges();
        }

        /// <summary>
        /// 判断委托编码是否已经存在
        /// </summary>
        /// <param name="trustCode"></param>
        /// <returns></returns>
        public static bool IsExistTrustCode(string trustCode, string trustID, string projectId)
        {
            // The record with trustID is excluded so that an edited record does not clash with its
            // own code. Codes are compared only within the given project.
            var q = Funs.DB.HJGL_CH_HotProessTrust.FirstOrDefault(x => x.HotProessTrustCode == trustCode && x.ProjectId == projectId && x.HotProessTrustId != trustID);
            if (q != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// //去掉已经进行的热处理选项
        /// </summary>
        /// <param name="jotId"></param>
        /// <returns></returns>
        public static ListItem[] GetNeedProessTypes(string jointProessTypes, List<string> doProessTypes, string hotProessTrustId, string jotId, string hotProessTrustItemId)
        {
            // Returns null when the joint has no process types (new-trust mode) or when the item
            // id is not found (existing-trust mode).
            ListItem[] getListItems = null;
            // With no trust id, the list comes from the joint's required types minus those already
            // done. With a trust id, it comes only from the stored item named by
            // hotProessTrustItemId.
            if (string.IsNullOrEmpty(hotProessTrustId))
            {
                if (!string.IsNullOrEmpty(jointProessTypes))
                {
                    // Example: jointProessTypes "1|2|4" with doProessTypes ["2"] leaves "1" and
                    // "4", which become the items ("预热", "1") and ("消应力热处理", "4").
                    List<string> needProessTypes = jointProessTypes.Split('|').ToList();
                    foreach (var proessType in doProessTypes)
                    {
                        // List.Remove drops only the first occurrence, and a done type that the
                        // joint does not list is simply ignored.
                        needProessTypes.Remove(proessType);
                    }
                    ListItem[] items = new ListItem[needProessTypes.Count()];
                    for (int i = 0; i < needProessTypes.Count(); i++)
                    {
                        // A code outside "1" to "5", including an empty piece from "1||2", gets an
                        // empty display text but keeps its code as the value.
                        items[i] = new ListItem(GetProessTypesName(needProessTypes[i]), needProessTypes[i]);
                    }
                                  
                    getListItems = items;
                }
            }
            else
            {
                // The lookup uses only the item id. hotProessTrustId serves only to choose this
                // branch.
                var getTrustItem = Funs.DB.HJGL_CH_HotProessTrustItem.Where(x => x.HotProessTrustItemId == hotProessTrustItemId).FirstOrDefault();
                if (getTrustItem != null)
                {
                    // Stored types are listed as they are, with no removal of completed types, so
                    // an existing item shows exactly what it was saved with.
                    List<string> needProessTypes = getTrustItem.ProessTypes.Split('|').ToList();
                    ListItem[] items = new ListItem[needProessTypes.Count()];
                    for (int i = 0; i < needProessTypes.Count(); i++)
                    {
                        items[i] = new ListItem(GetProessTypesName(needProessTypes[i]), needProessTypes[i]);
                    }
                    getListItems = items;
                }                
                else
                {
                    getListItems = null;
                }
            }           
            return getListItems;
        }
        /// <summary>
        /// //去掉已经进行的热处理选项
        /// </summary>
        /// <param name="jotId"></param>
        /// <returns></returns>
        public static ListItem[] GetWeldNeedProessTypes(string jointProessTypes, List<string> doProessTypes, string hotProessTrustId, string jotId, string hotProessTrustItemId)
        {
            // Works the same way as GetNeedProessTypes, except that in existing-trust mode it
            // reads PV_CH_HotProessTrustItem instead of the HJGL item table.
            ListItem[] getListItems = null;
            if (string.IsNullOrEmpty(hotProessTrustId))
            {
                if (!string.IsNullOrEmpty(jointProessTypes))
                {
                    // Example: "1|3" with doProessTypes ["1"] yields a single item ("后热", "3").
                    List<string> needProessTypes = jointProessTypes.Split('|').ToList();
                    foreach (var proessType in doProessTypes)
                    {
                        needProessTypes.Remove(proessType);
                    }
                    ListItem[] items = new ListItem[needProessTypes.Count()];
                    for (int i = 0; i < needProessTypes.Count(); i++)
                    {
                        items[i] = new ListItem(GetProessTypesName(needProessTypes[i]), needProessTypes[i]);
                    }

                    getListItems = items;
                }
            }
            else
            {
                // Returns null when the item id has no row in PV_CH_HotProessTrustItem.
                var getTrustItem = Funs.DB.PV_CH_HotProessTrustItem.Where(x => x.HotProessTrustItemId == hotProessTrustItemId).FirstOrDefault();
                if (getTrustItem != null)
                {
                    List<string> needProessTypes = getTrustItem.ProessTypes.Split('|').ToList();
                    ListItem[] items = new ListItem[needProessTypes.Count()];
                    for (int i = 0; i < needProessTypes.Count(); i++)
                    {
                        items[i] = new ListItem(GetProessTypesName(needProessTypes[i]), needProessTypes[i]);
                    }
                    getListItems = items;
                }
                else
                {
                    getListItems = null;
                }
            }
            return getListItems;
        }

        /// <summary>
        /// //通过热处理编码，获取热处理名称
        /// </summary>
        /// <param name="proessType"></param>
        /// <returns></returns>
        public static string GetProessTypesName(string proessType)
        {
            // The codes map to preheat, dehydrogenation, post-heat, stress-relief heat treatment
            // and stabilization. Any other code, including null, yields an empty string.
            string proessTypesName = string.Empty;
            if (proessType == "1")
            {
                proessTypesName = "预热";
            }
            else if (proessType == "2")
            {
                proessTypesName = "消氢";
            }
            else if (proessType == "3")
            {
                proessTypesName = "后热";
            }
            else if (proessType == "4")
            {
                proessTypesName = "消应力热处理";
            }
            else if (proessType == "5")
            {
                proessTypesName = "稳定化处理";
            }
            return proessTypesName;
        }

        /// <summary>
        /// The inverse of GetProessTypesName. The name must match exactly, and an unknown name
        /// yields an empty string, so GetProessTypesId(GetProessTypesName("3")) gives back "3".
        /// </summary>
        public static string GetProessTypesId(string proessTypesName)
        {
            string proessType = string.Empty;
            if (proessTypesName == "预热")
            {
                proessType = "1";
            }
            else if (proessTypesName == "消氢")
            {
                proessType = "2";
            }
            else if (proessTypesName == "后热")
            {
                proessType = "3";
            }
            else if (proessTypesName == "消应力热处理")
            {
                proessType = "4";
            }
            else if (proessTypesName == "稳定化处理")
            {
                proessType = "5";
            }
            return proessType;
        }


    }
}
