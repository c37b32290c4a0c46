using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace BLL
{
    /// <summary>
    /// Static helpers for material suppliers, which are keyed by SupplierId and checked for
    /// duplicates by SupplierCode.
    /// </summary>
    public static class SupplierService
    {
        public static Model.Weld_Supplier GetSupplierById(string id)
        {
            return Funs.DB.Weld_Supplier.FirstOrDefault(e => e.SupplierId == id);
        }

        public static void AddSupplier(Model.Weld_Supplier supplier)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Supplier establishment = new Model.Weld_Supplier();
            establishment.SupplierId = supplier.SupplierId;
            establishment.SupplierCode = supplier.SupplierCode;
            establishment.SupplierName = supplier.SupplierName;
            establishment.ContactMan = supplier.ContactMan;
            establishment.ContactPhone = supplier.ContactPhone;
            // All supplied fields are inserted as given; the code is not checked here, so call
            // IsExitSupplierCode first.
            db.Weld_Supplier.InsertOnSubmit(establishment);
            db.SubmitChanges();
        }

        public static void UpdateSupplier(Model.Weld_Supplier supplier)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Supplier establishment = db.Weld_Supplier.FirstOrDefault(e => e.SupplierId == supplier.SupplierId);
            if (establishment != null)
            {
                establishment.SupplierCode = supplier.SupplierCode;
                establishment.SupplierName = supplier.SupplierName;
                establishment.ContactMan = supplier.ContactMan;
                establishment.ContactPhone = supplier.ContactPhone;

                db.SubmitChanges();
            }

        }

        public static void DeleteSupplierById(string supplierId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deleting an unknown id is a no-op.
            Model.Weld_Supplier gasSupplier = db.Weld_Supplier.FirstOrDefault(e => e.SupplierId == supplierId);
            if (gasSupplier != null)
            {
                db.Weld_Supplier.DeleteOnSubmit(gasSupplier);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 判断是否已存在SupplierCode一致的记录
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool IsExitSupplierCode(string code, string id)
        {
            // Codes are compared as stored in the database; the current record is skipped by its
            // id so it can be edited without clashing with itself.
            Model.Weld_Supplier gasSupplier = Funs.DB.Weld_Supplier.FirstOrDefault(x => x.SupplierCode == code && x.SupplierId != id);
            if (gasSupplier != null)
            {
                return true;
            }
            return false;
        }

        public static ListItem[] GetSupplierList()
        {
            List<Model.Weld_Supplier> sl = (from x in Funs.DB.Weld_Supplier
                                            orderby x.SupplierName
                                            select x).ToList();
            ListItem[] s = new ListItem[sl.Count];
            for (int i = 0; i < sl.Count; i++)
            {
                // A null name becomes an empty label, so the item still shows and keeps its
                // SupplierId value.
                s[i] = new ListItem(sl[i].SupplierName ?? "", sl[i].SupplierId);
            }
            return s;
        }
    }
}
