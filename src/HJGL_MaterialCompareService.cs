/*
 * Reads and writes HJGL_BS_MaterialCompare rows. Each row links a steel grade (STE_ID) to a
 * material group (WME_ID) and two material type ids (WMT_ID1, WMT_ID2). Besides fetching,
 * inserting, updating and deleting rows, it checks for duplicate STE_ID/WME_ID pairs and counts
 * how many links point at a given group, steel or type. It also supplies the one search option
 * used when searching by steel name. The duplicate check is separate from the write methods, which
 * do not enforce uniqueness themselves.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using Model;

namespace BLL
{
    /// <summary>
    /// 材料相关
    /// </summary>
    public static class HJGL_MaterialCompareService
    {
        /// <summary>
        /// 根据Id获取
        /// </summary>
        /// <param name="materialCompareId">Id</param>
        public static Model.HJGL_BS_MaterialCompare getMaterialCompare(string materialCompareId)
        {
            // Looks up by primary key and returns null if no row matches; the overload below with
            // a capital G looks up by the steel/group pair instead.
            return Funs.DB.HJGL_BS_MaterialCompare.FirstOrDefault(e => e.MaterialCompareId == materialCompareId);
        }

        #region 根据Id判断是否存在
        /// <summary>
        /// 判断材质与材料组的对应是否已存在
        /// </summary>
        /// <param name="steId">材质Id</param>
        /// <param name="wmeId">材料组Id</param>
        /// <param name="id">Id</param>
        public static bool IsExistMaterialCompare(string steId, string wmeId, string id)
        {
            // The pair counts as taken only if some other row has it. Excluding id lets an edited
            // record keep its own pair: if row "5" holds (S1,W1), then (S1,W1,"5") gives false and
            // (S1,W1,"6") gives true.
            Model.HJGL_BS_MaterialCompare t = Funs.DB.HJGL_BS_MaterialCompare.FirstOrDefault(x => x.STE_ID == steId && x.WME_ID == wmeId && x.MaterialCompareId != id);
            if (t != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the first row with this steel and group pair, or null if there is none; no row
        /// is excluded.
        /// </summary>
        public static Model.HJGL_BS_MaterialCompare GetMaterialCompare(string steId, string wmeId)
        {
            return Funs.DB.HJGL_BS_MaterialCompare.FirstOrDefault(x => x.STE_ID == steId && x.WME_ID == wmeId);
        }
        #endregion

        #region 添加信息
        /// <summary>
        /// 添加材料相关
        /// </summary>
        /// <param name="mc">材料相关</param>
        public static void AddMaterialCompare(Model.HJGL_BS_MaterialCompare mc)
        {
            Model.SGGLDB db = Funs.DB;
            // Unlike the other services, the key here is generated and any MaterialCompareId on
            // the input is ignored, so callers cannot learn the new Id from their own object.
            string MaterialCompareId = SQLHelper.GetNewID(typeof(Model.HJGL_BS_MaterialCompare));
            Model.HJGL_BS_MaterialCompare newMaterialCompare = new Model.HJGL_BS_MaterialCompare
            {
                MaterialCompareId = MaterialCompareId,
                STE_ID = mc.STE_ID,
                WME_ID = mc.WME_ID,
                WMT_ID1 = mc.WMT_ID1,
                WMT_ID2 = mc.WMT_ID2,
                Remark = mc.Remark
            };
            db.HJGL_BS_MaterialCompare.InsertOnSubmit(newMaterialCompare);
            db.SubmitChanges();
        }
        #endregion

        #region 修改信息
        /// <summary>
        /// 修改材料相关
        /// </summary>
        /// <param name="mc">材料相关</param>
        public static void updateMaterialCompare(Model.HJGL_BS_MaterialCompare mc)
        {

            Model.SGGLDB db = Funs.DB;
            // Looks up the stored row by the caller's Id and overwrites all four link ids and the
            // remark; when no row matches, nothing is saved.
            Model.HJGL_BS_MaterialCompare newMaterialCompare = db.HJGL_BS_MaterialCompare.FirstOrDefault(e => e.MaterialCompareId == mc.MaterialCompareId);
            if (newMaterialCompare != null)
            {
                newMaterialCompare.STE_ID = mc.STE_ID;
                newMaterialCompare.WME_ID = mc.WME_ID;
                newMaterialCompare.WMT_ID1 = mc.WMT_ID1;
                newMaterialCompare.WMT_ID2 = mc.WMT_ID2;
                newMaterialCompare.Remark = mc.Remark;
                db.SubmitChanges();
            }
        }
        #endregion

        /// <summary>
        /// 删除材料相关
        /// </summary>
        /// <param name="materialCompareId">Id</param>
        public static void DeleteMaterialCompare(string materialCompareId)
        {
            Model.SGGLDB db = Funs.DB;
            // A missing Id is a silent no-op.
            Model.HJGL_BS_MaterialCompare materialCompare = db.HJGL_BS_MaterialCompare.FirstOrDefault(e => e.MaterialCompareId == materialCompareId);
            if (materialCompare != null)
            {
                db.HJGL_BS_MaterialCompare.DeleteOnSubmit(materialCompare);
                db.SubmitChanges();
            }
        }

        #region 材料牌号查询
        /// <summary>
        /// 材料牌号查询
        /// </summary>
        public static ListItem[] SearchList()
        {
            // Returns a single option with the text 材质 and the value "STE_Name", which is the name
            // of a property on HJGL_BS_Steel.
            return new ListItem[] { new ListItem("材质", "STE_Name") };
        }
        #endregion

        #region 材料组下是否有记录
        /// <summary>
        /// 材料组下是否有记录
        /// </summary>
        public static int GetMaterialCompareCountByWME(string wme_Id)
        {
            // Loads every matching row into a list and counts it in memory; the result is 0 when
            // the group has no links.
            List<Model.HJGL_BS_MaterialCompare> materialCompare = Funs.DB.HJGL_BS_MaterialCompare.Where(x => x.WME_ID == wme_Id).ToList();
            return materialCompare.Count();
        }
        #endregion

        #region 材质下是否有记录
        /// <summary>
        /// 材质下是否有记录
        /// </summary>
        public static int GetMaterialCompareCountByste(string ste_Id)
        {
            List<Model.HJGL_BS_MaterialCompare> materialCompare = Funs.DB.HJGL_BS_MaterialCompare.Where(x => x.STE_ID == ste_Id).ToList();
            return materialCompare.Count();
        }
        #endregion

        #region 材料类别下是否有记录
        /// <summary>
        /// 材料类别下是否有记录
        /// </summary>
        public static int GetMaterialCompareCountByWMT(string wmt_Id)
        {
            // A row matches if either type slot holds the id; a row with the id in both slots is
            // still counted once.
            List<Model.HJGL_BS_MaterialCompare> materialCompare = Funs.DB.HJGL_BS_MaterialCompare.Where(x => x.WMT_ID1 == wmt_Id || x.WMT_ID2 == wmt_Id).ToList();
            return materialCompare.Count();
        }
        #endregion
    }
}
