/*
 * Maintains a reference table of pipe sizes through the shared LINQ to SQL context in Funs.DB,
 * with one wall-thickness column per schedule. Reads look up a row by ID, by nominal diameter or
 * by outer diameter, and the last two return only the inch size. Writes look the row up first and
 * then call SubmitChanges at once, so each add, update or delete is saved on its own.
 * IsExitBST_Dia lets callers reject an outer diameter that another row already uses before they
 * save.
 */
using System.Linq;
using Model;


namespace BLL
{
    public static class HJGL_ControlService
    {
        #region 焊接页公称管径壁厚表

        /// <summary>
        /// 根据焊接页公称管径壁厚表
        /// </summary>
        /// <param name="bst_id"></param>
        public static HJGL_BS_SchTab GetSchTabByBSTID(string bst_id)
        {
            // Returns null when no row has this ID.
            return Funs.DB.HJGL_BS_SchTab.FirstOrDefault(e => e.BST_ID == bst_id);
        }

        /// <summary>
        /// 根据焊接页公称管径壁厚表
        /// </summary>
        /// <param name="bst_dn"></param>
        /// <returns></returns>
        public static decimal? GetSizeByDn(string bst_dn)
        {
            // Only the first row with this nominal diameter is used, and no ordering is applied,
            // so duplicates give an unspecified match.
            var size = Funs.DB.HJGL_BS_SchTab.FirstOrDefault(x => x.BST_DN == bst_dn);
            if (size != null)
            {
                return size.BST_Inch;
            }
            else
            {
                // A missing nominal diameter gives null, not zero, so callers can tell "not found"
                // from a real size.
                return null;
            }
        }
        /// <summary>
        /// 根据焊接页公称管径壁厚表
        /// </summary>
        /// <param name="schTab"></param>
        public static void AddSchTab(Model.HJGL_BS_SchTab schTab)
        {
            // The context is read once into db so that InsertOnSubmit and SubmitChanges act on the
            // same instance.
            Model.SGGLDB db = Funs.DB;

            // The key is always generated here, so any BST_ID already set on the caller's object
            // is ignored.
            string newId = SQLHelper.GetNewID(typeof(Model.HJGL_BS_SchTab));
            // A fresh entity is built field by field instead of inserting schTab itself, so the
            // caller's object is never attached to the context.
            Model.HJGL_BS_SchTab newSchTab = new Model.HJGL_BS_SchTab
            {
                BST_ID = newId,
                BST_Code = schTab.BST_Code,
                BST_Dia = schTab.BST_Dia,
                BST_DN = schTab.BST_DN,
                BST_Inch = schTab.BST_Inch,

                BST_Sch5s = schTab.BST_Sch5s,
                BST_Sch10s = schTab.BST_Sch10s,
                BST_Sch10 = schTab.BST_Sch10,
                BST_Sch20 = schTab.BST_Sch20,
                BST_Sch30 = schTab.BST_Sch30,
                BST_Sch40s = schTab.BST_Sch40s,
                BST_STD = schTab.BST_STD,
                BST_Sch40 = schTab.BST_Sch40,
                BST_Sch60 = schTab.BST_Sch60,
                BST_Sch80s = schTab.BST_Sch80s,
                BST_XS = schTab.BST_XS,
                BST_Sch80 = schTab.BST_Sch80,
                BST_Sch100 = schTab.BST_Sch100,
                BST_Sch120 = schTab.BST_Sch120,
                BST_Sch140 = schTab.BST_Sch140,
                BST_Sch160 = schTab.BST_Sch160,
                BST_XXS = schTab.BST_XXS,
                BST_Remark = schTab.BST_Remark
            };
            db.HJGL_BS_SchTab.InsertOnSubmit(newSchTab);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据焊接页公称管径壁厚表
        /// </summary>
        /// <param name="schTab"></param>
        public static void UpdateSchTab(Model.HJGL_BS_SchTab schTab)
        {
            Model.SGGLDB db = Funs.DB;
            // The row is matched by BST_ID only. If no row matches, nothing is saved and no error
            // is raised.
            Model.HJGL_BS_SchTab newSchTab = db.HJGL_BS_SchTab.FirstOrDefault(e => e.BST_ID == schTab.BST_ID);
            if (newSchTab != null)
            {
                newSchTab.BST_Code = schTab.BST_Code;
                newSchTab.BST_Dia = schTab.BST_Dia;
                newSchTab.BST_DN = schTab.BST_DN;
                newSchTab.BST_Inch = schTab.BST_Inch;
                newSchTab.BST_Sch5s = schTab.BST_Sch5s;
                newSchTab.BST_Sch10s = schTab.BST_Sch10s;
                newSchTab.BST_Sch10 = schTab.BST_Sch10;
                newSchTab.BST_Sch20 = schTab.BST_Sch20;
                newSchTab.BST_Sch30 = schTab.BST_Sch30;
                newSchTab.BST_Sch40s = schTab.BST_Sch40s;
                newSchTab.BST_STD = schTab.BST_STD;
                newSchTab.BST_Sch40 = schTab.BST_Sch40;
                newSchTab.BST_Sch60 = schTab.BST_Sch60;
                newSchTab.BST_Sch80s = schTab.BST_Sch80s;
                newSchTab.BST_XS = schTab.BST_XS;
                newSchTab.BST_Sch80 = schTab.BST_Sch80;
                newSchTab.BST_Sch100 = schTab.BST_Sch100;
                newSchTab.BST_Sch120 = schTab.BST_Sch120;
                newSchTab.BST_Sch140 = schTab.BST_Sch140;
                newSchTab.BST_Sch160 = schTab.BST_Sch160;
                newSchTab.BST_XXS = schTab.BST_XXS;
                newSchTab.BST_Remark = schTab.BST_Remark;

                // The entity is tracked by this context, so SubmitChanges writes the assigned
                // values back.
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 删除焊接页公称管径壁厚表
        /// </summary>
        /// <param name="bst_id"></param>
        public static void DeleteSchTab(string bst_id)
        {
            Model.SGGLDB db = Funs.DB;
            Model.HJGL_BS_SchTab schTab = db.HJGL_BS_SchTab.FirstOrDefault(e => e.BST_ID == bst_id);
            // Deleting an unknown ID does nothing, so repeated deletes are harmless.
            if (schTab != null)
            {
                db.HJGL_BS_SchTab.DeleteOnSubmit(schTab);
                db.SubmitChanges();
            }
        }
        /// <summary>
        /// 排除存在重复的dia外径
        /// </summary>
        /// <param name="dia"></param>
        /// <param name="id"></param>
        public static bool IsExitBST_Dia(decimal dia, string id)
        {
            // The row with the given id is left out, so a record being edited does not clash with
            // its own diameter. Example: row A has 60.3; checking 60.3 with A's id gives false,
            // while checking with another row's id gives true. For a new record, pass an id that
            // matches no row.
            var schTab = Funs.DB.HJGL_BS_SchTab.FirstOrDefault(x => x.BST_Dia == dia && x.BST_ID !=id);
            if (schTab != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    
        /// <summary>
        /// 根据外径查询公称管径壁厚表
        /// </summary>
        /// <param name="dia"></param>
        /// <returns></returns>
        public static decimal? GetSizeByDia(decimal dia)
        {
            // As with the nominal-diameter lookup, the first match is taken without ordering.
            // IsExitBST_Dia is what keeps outer diameters unique.
            var size = Funs.DB.HJGL_BS_SchTab.FirstOrDefault(x => x.BST_Dia == dia);
            if (size != null)
            {
                return size.BST_Inch;
            }
            else
            {
                return null;
            }
        }
        #endregion
    }

}
