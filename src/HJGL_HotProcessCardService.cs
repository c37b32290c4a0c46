/*
 * Stores and edits post-weld heat treatment cards in HJGL_Base_HotProcessCard, one row per HpcId.
 * AddHotProcessCard and UpdateHotProcessCard copy the same twenty-three columns from the caller's
 * entity, so a new card column must be copied in both places or one path will drop it. Update and
 * delete look the card up by HpcId first and do nothing when it is missing. The list is returned
 * whole, ordered by Shejiwj.
 */
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    /// <summary>
    /// 焊接热处理卡工艺信息服务类
    /// </summary>
    public static class HJGL_HotProcessCardService
    {
        #region  根据ID获取焊接热处理卡信息
        /// <summary>
        /// 根据ID获取焊接热处理卡信息
        /// </summary>
        /// <param name="hpcId">焊接热处理卡主键</param>
        public static Model.HJGL_Base_HotProcessCard GetHotProcessCardById(string hpcId)
        {
            // Returns null when no card has this HpcId.
            return Funs.DB.HJGL_Base_HotProcessCard.FirstOrDefault(e => e.HpcId == hpcId);
        }
        #endregion

        #region 增加
        /// <summary>
        /// 增加方法
        /// </summary>
        /// <param name="hotProcessCard">焊接热处理卡实体</param>
        public static void AddHotProcessCard(Model.HJGL_Base_HotProcessCard hotProcessCard)
        {
            Model.SGGLDB db = Funs.DB;
            // A new entity receives every value field by field, so the caller's object is never
            // attached to the context. HpcId is taken from the caller and is not generated here.
            Model.HJGL_Base_HotProcessCard newHotProcessCard = new Model.HJGL_Base_HotProcessCard();
            newHotProcessCard.HpcId = hotProcessCard.HpcId;
            newHotProcessCard.Shejiwj = hotProcessCard.Shejiwj;
            newHotProcessCard.Guandaocz = hotProcessCard.Guandaocz;
            newHotProcessCard.Guandaogg = hotProcessCard.Guandaogg;
            newHotProcessCard.Jietouxs = hotProcessCard.Jietouxs;
            newHotProcessCard.Yijuhanpin = hotProcessCard.Yijuhanpin;
            newHotProcessCard.Kzxtxh = hotProcessCard.Kzxtxh;
            newHotProcessCard.Jiareqixh = hotProcessCard.Jiareqixh;
            newHotProcessCard.Cewenyq = hotProcessCard.Cewenyq;
            newHotProcessCard.Buchangdx = hotProcessCard.Buchangdx;
            newHotProcessCard.Jiaredaigd = hotProcessCard.Jiaredaigd;
            newHotProcessCard.Bwkuandu = hotProcessCard.Bwkuandu;
            newHotProcessCard.Bwcailao = hotProcessCard.Bwcailao;
            newHotProcessCard.Bwdianshu = hotProcessCard.Bwdianshu;
            newHotProcessCard.Cewendianshc = hotProcessCard.Cewendianshc;
            newHotProcessCard.Hanhouchl = hotProcessCard.Hanhouchl;
            newHotProcessCard.Jiaresd = hotProcessCard.Jiaresd;
            newHotProcessCard.Bwwendu = hotProcessCard.Bwwendu;
            newHotProcessCard.Bwshijian = hotProcessCard.Bwshijian;
            newHotProcessCard.Lenquesd = hotProcessCard.Lenquesd;
            newHotProcessCard.Ewailq = hotProcessCard.Ewailq;
            newHotProcessCard.Lilunhanhou = hotProcessCard.Lilunhanhou;
            newHotProcessCard.Qishuyq = hotProcessCard.Qishuyq;
            newHotProcessCard.Qitashc = hotProcessCard.Qitashc;
            // InsertOnSubmit only queues the row. Nothing reaches the database until SubmitChanges
            // on the next line, which runs on the same db context.
            db.HJGL_Base_HotProcessCard.InsertOnSubmit(newHotProcessCard);
            db.SubmitChanges();
        }
        #endregion

        #region 修改
        /// <summary>
        /// 修改方法
        /// </summary>
        /// <param name="hotProcessCard">焊接热处理卡实体</param>
        public static void UpdateHotProcessCard(Model.HJGL_Base_HotProcessCard hotProcessCard)
        {
            Model.SGGLDB db = Funs.DB;
            // The card is loaded through db, so that context tracks the assignments below and its
            // SubmitChanges saves them.
            Model.HJGL_Base_HotProcessCard newHotProcessCard = db.HJGL_Base_HotProcessCard.FirstOrDefault(e => e.HpcId == hotProcessCard.HpcId);
            if (newHotProcessCard != null)
            {
                // Every column except the key HpcId is overwritten, even with null values from the
                // caller. A partly filled entity therefore clears the columns it leaves empty.
                newHotProcessCard.Shejiwj = hotProcessCard.Shejiwj;
                newHotProcessCard.Guandaocz = hotProcessCard.Guandaocz;
                newHotProcessCard.Guandaogg = hotProcessCard.Guandaogg;
                newHotProcessCard.Jietouxs = hotProcessCard.Jietouxs;
                newHotProcessCard.Yijuhanpin = hotProcessCard.Yijuhanpin;
                newHotProcessCard.Kzxtxh = hotProcessCard.Kzxtxh;
                newHotProcessCard.Jiareqixh = hotProcessCard.Jiareqixh;
                newHotProcessCard.Cewenyq = hotProcessCard.Cewenyq;
                newHotProcessCard.Buchangdx = hotProcessCard.Buchangdx;
                newHotProcessCard.Jiaredaigd = hotProcessCard.Jiaredaigd;
                newHotProcessCard.Bwkuandu = hotProcessCard.Bwkuandu;
                newHotProcessCard.Bwcailao = hotProcessCard.Bwcailao;
                newHotProcessCard.Bwdianshu = hotProcessCard.Bwdianshu;
                newHotProcessCard.Cewendianshc = hotProcessCard.Cewendianshc;
                newHotProcessCard.Hanhouchl = hotProcessCard.Hanhouchl;
                newHotProcessCard.Jiaresd = hotProcessCard.Jiaresd;
                newHotProcessCard.Bwwendu = hotProcessCard.Bwwendu;
                newHotProcessCard.Bwshijian = hotProcessCard.Bwshijian;
                newHotProcessCard.Lenquesd = hotProcessCard.Lenquesd;
                newHotProcessCard.Ewailq = hotProcessCard.Ewailq;
                newHotProcessCard.Lilunhanhou = hotProcessCard.Lilunhanhou;
                newHotProcessCard.Qishuyq = hotProcessCard.Qishuyq;
                newHotProcessCard.Qitashc = hotProcessCard.Qitashc;
                // The save runs only when the card was found, so an unknown HpcId raises no error
                // and writes nothing.
                db.SubmitChanges();
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除方法
        /// </summary>
        /// <param name="hpcId">焊接热处理卡主键</param>
        public static void DeleteHotProcessCardById(string hpcId)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown hpcId skips both the delete and the submit, so a second call for the same
            // card does nothing.
            Model.HJGL_Base_HotProcessCard delHotProcessCard = db.HJGL_Base_HotProcessCard.FirstOrDefault(e => e.HpcId == hpcId);
            if (delHotProcessCard != null)
            {
                db.HJGL_Base_HotProcessCard.DeleteOnSubmit(delHotProcessCard);
                db.SubmitChanges();
            }
        }
        #endregion

        /// <summary>
        /// 获取焊接热处理卡列表
        /// </summary>
        /// <returns>按设计文件排序的热处理卡列表</returns>
        public static List<Model.HJGL_Base_HotProcessCard> GetHotProcessCardList()
        {
            // Loads the whole table in one query and materialises it, sorted by Shejiwj.
            return Funs.DB.HJGL_Base_HotProcessCard.OrderBy(x => x.Shejiwj).ToList();
        }
    }
}
