/*
 * Manages storeman records in Weld_Storeman and builds drop-down items for choosing a storeman. A
 * new record gets only its id, code, name and user. Identity card, signature, fingerprint data and
 * the face-training flag are filled in later by the update methods. Each update method loads the
 * row by StoremanId on the same local context it submits on, and does nothing when the id is
 * unknown. Records can be found by StoremanId, by linked UserId or by identity card, and
 * IsExitStoreName checks that a name is not already taken before a save.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace BLL
{
    public static class StoremanInfoService
    {
        public static Model.Weld_Storeman GetStoremanById(string id)
        {
            return Funs.DB.Weld_Storeman.FirstOrDefault(e => e.StoremanId == id);
        }

        public static Model.Weld_Storeman GetStoremanByUserId(string userId)
        {
            // Returns the first storeman linked to this user, or null.
            return Funs.DB.Weld_Storeman.FirstOrDefault(e => e.UserId == userId);
        }

        public static void AddStoreMan(Model.Weld_Storeman storeMan)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Storeman newStoreMan = new Model.Weld_Storeman();
            newStoreMan.StoremanId = storeMan.StoremanId;
            newStoreMan.StoreCode = storeMan.StoreCode;
            newStoreMan.StoreName = storeMan.StoreName;
            newStoreMan.UserId = storeMan.UserId;

            db.Weld_Storeman.InsertOnSubmit(newStoreMan);
            db.SubmitChanges();
        }

        public static void UpdateStoreMan(Model.Weld_Storeman storeMan)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Storeman newStoreMan = db.Weld_Storeman.FirstOrDefault(e => e.StoremanId == storeMan.StoremanId);
            if (newStoreMan != null)
            {
                newStoreMan.StoreCode = storeMan.StoreCode;
                newStoreMan.StoreName = storeMan.StoreName;
                // UserId is not updated here, so a storeman stays linked to the user set at
                // creation.
                newStoreMan.IdentityCard = storeMan.IdentityCard;
                newStoreMan.SignatureUrl = storeMan.SignatureUrl;
                db.SubmitChanges();
            }

        }

        public static void DeleteStoreManById(string id)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Storeman newStoreMan = db.Weld_Storeman.FirstOrDefault(e => e.StoremanId == id);
            if (newStoreMan != null)
            {
                db.Weld_Storeman.DeleteOnSubmit(newStoreMan);
                db.SubmitChanges();
            }
        }

        public static void StoremanFinger(string storemanId, string myFinger)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Storeman newStoreMan = db.Weld_Storeman.FirstOrDefault(e => e.StoremanId == storemanId);
            if (newStoreMan != null)
            {
                // Overwrites any fingerprint string already stored and leaves the other fields
                // untouched.
                newStoreMan.MyFinger = myFinger;
                db.SubmitChanges();
            }

        }

        /// <summary>
        /// 判断是否已存在同名的保管员
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static bool IsExitStoreName(string name, string id)
        {
            // The row whose StoremanId equals id is excluded, so a record saved with its own
            // current name passes the check.
            Model.Weld_Storeman storeMan = Funs.DB.Weld_Storeman.FirstOrDefault(x => x.StoreName == name && x.StoremanId != id);
            if (storeMan != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 下拉框显示用
        /// </summary>
        /// <returns></returns>
        public static ListItem[] GetStoremanList()
        {
            // Rows are ordered by StoreCode while the item text is StoreName, so the list follows
            // code order, not name order.
            List<Model.Weld_Storeman> sl = (from x in Funs.DB.Weld_Storeman
                                            orderby x.StoreCode
                                            select x).ToList();
            ListItem[] s = new ListItem[sl.Count];
            for (int i = 0; i < sl.Count; i++)
            {
                // The item value is StoremanId, unlike the overload below, whose item values are
                // user ids.
                s[i] = new ListItem(sl[i].StoreName, sl[i].StoremanId);
            }
            return s;
        }


        public static ListItem[] GetStoremanList(string projectId, string unitId)
        {
            // Draws from project users who hold Const.StoreManRole in the given project and whose
            // account belongs to the given unit, not from Weld_Storeman. The result is unordered,
            // and empty when nobody matches.
            var list = (from x in Funs.DB.Project_User
                        join y in Funs.DB.Sys_User on x.UserId equals y.UserId
                        where x.ProjectId == projectId && y.UnitId == unitId && x.RoleId == Const.StoreManRole
                        select new
                        {
                            UserId = x.UserId,
                            UserName = y.UserName
                        }).ToList();
            ListItem[] s = new ListItem[list.Count];
            for (int i = 0; i < list.Count; i++)
            {
                s[i] = new ListItem(list[i].UserName, list[i].UserId);
            }
            return s;
        }

        /// <summary>
        /// 根据身份证号码获取保管员信息
        /// </summary>
        /// <param name="identityCard"></param>
        /// <returns></returns>
        public static Model.Weld_Storeman GetStoremanByIdentityCard(string identityCard)
        {
            // If several records share a card number, the first match is returned.
            return Funs.DB.Weld_Storeman.FirstOrDefault(e => e.IdentityCard == identityCard);
        }

        public static void UpdateStoreManIsFaceTrain(Model.Weld_Storeman storeman)
        {
            Model.SGGLDB db = Funs.DB;
            var newStoreMan = db.Weld_Storeman.FirstOrDefault(e => e.StoremanId == storeman.StoremanId);
            if (newStoreMan != null)
            {
                // Only IsFaceTrain is copied from the argument, and its other fields are ignored.
                newStoreMan.IsFaceTrain = storeman.IsFaceTrain;
                db.SubmitChanges();
            }
        }
    }
}
