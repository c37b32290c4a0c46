/*
 * Keeps the rows that link a component to a pipeline together with its needed and used counts, and
 * works out how much of each unmet need the current stock can cover. GetViewMatchPipeMaterial
 * loads the project's stock rows that have a positive balance. It then walks the view rows whose
 * need is not yet met, in ISO_IsoNo order, and hands stock out to them in memory. The result is
 * saved in the session, and GetViewMatchPipeMaterialList later reads it back from there. Both
 * methods need an HttpContext with a session. The allocation only changes OutCount on the loaded
 * stock objects, and this file never submits those changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Model;

namespace BLL
{
    public static class HJGL_Match_PipeMaterialService
    {
        /// <summary>
        /// 根据ID获取对象
        /// </summary>
        /// <param name="pipeMaterialId"></param>
        /// <returns></returns>
        public static Model.HJGL_Match_PipeMaterial GetHJGL_Match_PipeMaterialByPipeMaterialId(string pipeMaterialId)
        {
            return Funs.DB.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.PipeMaterialId == pipeMaterialId);
        }

        /// <summary>
        /// 根据组件Id获取对象
        /// </summary>
        /// <param name="materialId"></param>
        /// <returns></returns>
        public static Model.HJGL_Match_PipeMaterial GetHJGL_Match_PipeMaterialByMaterialIdpipelineId(string materialId, string pipelineId)
        {
            // pipelineId is compared with ISO_ID. Returns null when no row links this component to
            // this pipeline.
            return Funs.DB.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.MaterialId == materialId && e.ISO_ID == pipelineId);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="pipeMaterial"></param>
        public static void AddHJGL_Match_PipeMaterial(Model.HJGL_Match_PipeMaterial pipeMaterial)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_PipeMaterial newItem = new Model.HJGL_Match_PipeMaterial();
            // The key always comes from SQLHelper.GetNewID, and any PipeMaterialId the caller set
            // is ignored.
            newItem.PipeMaterialId = SQLHelper.GetNewID(typeof(Model.HJGL_Match_PipeMaterial));
            newItem.ProjectId = pipeMaterial.ProjectId;
            newItem.MaterialId = pipeMaterial.MaterialId;
            newItem.ISO_ID = pipeMaterial.ISO_ID;
            newItem.NeedCount = pipeMaterial.NeedCount;
            newItem.UsedCount = pipeMaterial.UsedCount;
            db.HJGL_Match_PipeMaterial.InsertOnSubmit(newItem);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="pipeMaterial"></param>
        public static void UpdateHJGL_Match_PipeMaterial(Model.HJGL_Match_PipeMaterial pipeMaterial)
        {
            Model.SGGLDB db = Funs.DB;
            // Copies only MaterialId, ISO_ID and the two counts, so ProjectId keeps its stored
            // value. When no row matches, nothing is saved.
            Model.HJGL_Match_PipeMaterial newItem = db.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.PipeMaterialId == pipeMaterial.PipeMaterialId);
            if (newItem != null)
            {
                newItem.MaterialId = pipeMaterial.MaterialId;
                newItem.ISO_ID = pipeMaterial.ISO_ID;
                newItem.NeedCount = pipeMaterial.NeedCount;
                newItem.UsedCount = pipeMaterial.UsedCount;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据根据ID删除
        /// </summary>
        /// <param name="PipeMaterialId"></param>
        public static void DeleteHJGL_Match_PipeMaterial(string PipeMaterialId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_Match_PipeMaterial pipeMaterial = db.HJGL_Match_PipeMaterial.FirstOrDefault(e => e.PipeMaterialId == PipeMaterialId);
            if (pipeMaterial != null)
            {
                db.HJGL_Match_PipeMaterial.DeleteOnSubmit(pipeMaterial);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="materialId"></param>
        /// <param name="pipelineId"></param>
        /// <returns></returns>
        public static bool IsExitHJGL_Match_PipeMaterialCode(string materialId, string pipelineId)
        {
            Model.SGGLDB db = Funs.DB;
            // This check is not filtered by project: it is true if any row links this component to
            // this pipeline.
            var x = from y in db.HJGL_Match_PipeMaterial where y.MaterialId == materialId && y.ISO_ID == pipelineId select y;
            if (x.Count() > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 配料是否可以通过的参数
        /// </summary>
        private static List<Model.HJGL_View_MatchPipeMaterial> ViewMatchPipeMaterialList
        {
            // Holds the result of the last GetViewMatchPipeMaterial call in the user's session; it
            // is null until the first call.
            get { return HttpContext.Current.Session["ViewMatchPipeMaterialList"] as List<Model.HJGL_View_MatchPipeMaterial>; }
            set { HttpContext.Current.Session["ViewMatchPipeMaterialList"] = value; }
        }

        /// <summary>
        /// 获取待配料组件列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_View_MatchPipeMaterial> GetViewMatchPipeMaterialList()
        {
            // Returns the same list and item objects, with MatchCount set, that the last
            // GetViewMatchPipeMaterial call in this session stored.
            return ViewMatchPipeMaterialList;
        }

        /// <summary>
        /// 获取可以待配料组件列表
        /// </summary>
        /// <returns></returns>
        public static List<Model.HJGL_View_MatchPipeMaterial> GetViewMatchPipeMaterial(string projectId, string rbMatch)
        {
            List<Model.HJGL_View_MatchPipeMaterial> viewMatchPipeMaterialList = new List<Model.HJGL_View_MatchPipeMaterial>();

            // A stock row's balance is InCount minus OutCount, with null read as 0. For example,
            // InCount 10 with OutCount null gives 10 and the row is kept, while InCount 5 with
            // OutCount 5 gives 0 and the row is dropped. ToList loads the rows into memory so the
            // loop can change and reorder them.
            var storageList = Funs.DB.HJGL_Match_Storage.Where(x => x.ProjectId == projectId && ((x.InCount == null ? 0 : x.InCount) - (x.OutCount == null ? 0 : x.OutCount) > 0)).ToList();          //库存量大于出库量
            // With no stock at all, the view is never queried and an empty list is stored and
            // returned.
            if (storageList.Count() > 0)
            {
                var view = Funs.DB.HJGL_View_MatchPipeMaterial.OrderBy(x => x.ISO_IsoNo);     //待配料量大于已配料量
                // Only rows with NeedCount above UsedCount are kept. Because of the ISO_IsoNo
                // ordering, earlier isos are served first when stock runs short.
                var rmList = view.Where(x => x.ProjectId == projectId && (x.NeedCount - x.UsedCount > 0)).ToList();
                // "1" passes an item only when its full NowNeedCount can be covered. Any other
                // value, null included, also allows partial amounts.
                if (rbMatch == "1")   //全部通过
                {
                    foreach (var viewItem in rmList)
                    {
                        // A single stock row must cover the whole need; the balances of several
                        // rows for one component are not added up. For example, rows with balances
                        // 3 and 4 against a need of 5 give no match, so the item is left out.
                        var checkStorage = storageList.FirstOrDefault(x => x.MaterialId == viewItem.MaterialId && ((x.InCount==null?0:x.InCount) - (x.OutCount==null?0:x.OutCount)) >= viewItem.NowNeedCount);       //检测库存量是否大于当前待配量
                        if (checkStorage != null)
                        {
                            // Getting here means NowNeedCount passed a >= comparison, which a null
                            // never does, so Value always has a value.
                            viewItem.MatchCount = viewItem.NowNeedCount.Value;                       //把当前待配量赋值给可配量
                            viewMatchPipeMaterialList.Add(viewItem);
                            // Removing and re-adding the row moves it to the end of the list and
                            // raises its OutCount by the amount given out. For example, a balance
                            // of 10 with a need of 4 leaves a balance of 6 for later items of the
                            // same component.
                            storageList.Remove(checkStorage);
                            checkStorage.OutCount = (checkStorage.OutCount==null?0:checkStorage.OutCount) + viewItem.MatchCount;
                            storageList.Add(checkStorage);
                        }
                    }
                }
                else     //部分通过
                {
                    foreach (var viewItem in rmList)
                    {
                        // This takes the first stock row of the component that still has a balance
                        // above 0; rows drained by earlier components are passed over.
                        var checkStorage = storageList.FirstOrDefault(x => x.MaterialId == viewItem.MaterialId && ((x.InCount == null ? 0 : x.InCount) - (x.OutCount == null ? 0 : x.OutCount)) > 0);       //检测库存是否大于0
                        if (checkStorage != null )
                        {
                           // Null counts count as 0.
                           decimal count = checkStorage.InCount.GetValueOrDefault()- checkStorage.OutCount.GetValueOrDefault();
                           // When the first row with stock can cover the whole need, it is handled
                           // just as in the all-pass branch.
                           if (count >= viewItem.NowNeedCount)    //出库量大于等于待配数
                            {
                                viewItem.MatchCount = viewItem.NowNeedCount.Value;                       //把当前待配量赋值给可配量
                                viewMatchPipeMaterialList.Add(viewItem);
                                storageList.Remove(checkStorage);
                                checkStorage.OutCount = (checkStorage.OutCount == null ? 0 : checkStorage.OutCount) + viewItem.MatchCount;
                                storageList.Add(checkStorage);
                            }
                            else
                            {
                                // Otherwise the item gets whatever is left, so a balance of 3
                                // against a need of 5 gives MatchCount 3. The row is then removed
                                // rather than re-added, so later items cannot draw on it, and its
                                // OutCount is left unchanged.
                                viewItem.MatchCount = count;                       //出库量
                                viewMatchPipeMaterialList.Add(viewItem);
                                storageList.Remove(checkStorage);
                            }
                        }
                    }
                }
            }
         
            // The session's cached result is replaced on every call, even when no stock was found.
            ViewMatchPipeMaterialList = viewMatchPipeMaterialList;
            // The list is empty when nothing could be allocated.
            return viewMatchPipeMaterialList;
        }
    }
}
