/*
 * Keeps the Weld_Supplier table of suppliers, with their code, name and contact details, and turns
 * it into drop-down items. Update and delete load the row by SupplierId on the same local context
 * they submit on, and return quietly when the row is missing. IsExitSupplierCode checks whether
 * another supplier already uses a code.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;

namespace BLL
{
    public static class SupplierService
    {
        public static Model.Weld_Supplier GetSupplierById(string id)
        {
            return Funs.DB.Weld_Supplier.FirstOrDefault(e => e.SupplierId == id);
        }

        public static void AddSupplier(Model.Weld_Supplier supplier)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Supplier newSupplier = new Model.Weld_Supplier();
            newSupplier.SupplierId = supplier.SupplierId;
            newSupplier.SupplierCode = supplier.SupplierCode;
            newSupplier.SupplierName = supplier.SupplierName;
            newSupplier.ContactMan = supplier.ContactMan;
            newSupplier.ContactPhone = supplier.ContactPhone;
            db.Weld_Supplier.InsertOnSubmit(newSupplier);
            db.SubmitChanges();
        }

        public static void UpdateSupplier(Model.Weld_Supplier supplier)
        {
            Model.SGGLDB db = Funs.DB;
            // Every editable field is overwritten, so a null from the caller clears the stored
            // value.
            Model.Weld_Supplier newSupplier = db.Weld_Supplier.FirstOrDefault(e => e.SupplierId == supplier.SupplierId);
            if (newSupplier != null)
            {
                newSupplier.SupplierCode = supplier.SupplierCode;
                newSupplier.SupplierName = supplier.SupplierName;
                newSupplier.ContactMan = supplier.ContactMan;
                newSupplier.ContactPhone = supplier.ContactPhone;

                db.SubmitChanges();
            }

        }

        public static void DeleteSupplierById(string supplierId)
        {
            Model.SGGLDB db = Funs.DB;
            Model.Weld_Supplier supplier = db.Weld_Supplier.FirstOrDefault(e => e.SupplierId == supplierId);
            if (supplier != null)
            {
                db.Weld_Supplier.DeleteOnSubmit(supplier);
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
            // The record with this id is excluded, so an edited supplier that keeps its own code
            // does not count as a duplicate.
            Model.Weld_Supplier supplier = Funs.DB.Weld_Supplier.FirstOrDefault(x => x.SupplierCode == code && x.SupplierId != id);
            if (supplier != null)
            {
                return true;
            }
            return false;
        }

        public static ListItem[] GetSupplierList()
        {
            // Sorted by name, with SupplierName as item text and SupplierId as item value. An
            // empty table gives an empty array.
            List<Model.Weld_Supplier> sl = (from x in Funs.DB.Weld_Supplier
                                            orderby x.SupplierName
                                            select x).ToList();
            ListItem[] s = new ListItem[sl.Count];
            for (int i = 0; i < sl.Count; i++)
            {
                // A null name becomes empty item text instead of passing null to the ListItem.
                s[i] = new ListItem(sl[i].SupplierName ?? "", sl[i].SupplierId);
            }
            return s;
        }
    }
}
