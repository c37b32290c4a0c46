using System.Linq;

namespace BLL
{
    /// <summary>
    /// Stores spreadsheet import rows temporarily, keyed by TempId and grouped by project, user and
    /// Type. Every method reads Funs.DB and submits on its own, so no two calls share a
    /// transaction.
    /// </summary>
    public static class DataInTempService
    {
        /// <summary>
        /// 根据TempId获取数据
        /// </summary>
        /// <param name="tempId"></param>
        /// <returns>导入临时数据模型</returns>
        public static Model.HJGL_Sys_DataInTemp GetDataInTempByTempId(string tempId)
        {
            // Returns null when no row has this TempId. If several rows share the id, only the
            // first one is returned.
            return Funs.DB.HJGL_Sys_DataInTemp.FirstOrDefault(x => x.TempId == tempId);
        }

        /// <summary>
        /// 添加导入临时数据
        /// </summary>
        /// <param name="dataInTemp"></param>
        public static void AddDataInTemp(Model.HJGL_Sys_DataInTemp dataInTemp)
        {
            // The context is kept in a local so that the insert and the SubmitChanges run on the
            // same instance.
            Model.SGGLDB db = Funs.DB;
            // A new entity is built field by field rather than attaching the caller's object, so
            // that object is never tracked by this context. Any column added to the table must be
            // copied here too, or it is stored as its default.
            Model.HJGL_Sys_DataInTemp newDataInTemp = new Model.HJGL_Sys_DataInTemp
            {
                TempId = dataInTemp.TempId,
                ProjectId = dataInTemp.ProjectId,
                UserId = dataInTemp.UserId,
                Time = dataInTemp.Time,
                RowNo = dataInTemp.RowNo,
                Type = dataInTemp.Type,
                Value1 = dataInTemp.Value1,
                Value2 = dataInTemp.Value2,
                Value3 = dataInTemp.Value3,
                Value4 = dataInTemp.Value4,
                Value5 = dataInTemp.Value5,
                Value6 = dataInTemp.Value6,
                Value7 = dataInTemp.Value7,
                Value8 = dataInTemp.Value8,
                Value9 = dataInTemp.Value9,
                Value10 = dataInTemp.Value10,
                Value11 = dataInTemp.Value11,
                Value12 = dataInTemp.Value12,
                Value13 = dataInTemp.Value13,
                Value14 = dataInTemp.Value14,
                Value15 = dataInTemp.Value15,
                Value16 = dataInTemp.Value16,
                Value17 = dataInTemp.Value17,
                Value18 = dataInTemp.Value18,
                Value19 = dataInTemp.Value19,
                Value20 = dataInTemp.Value20,
                Value21 = dataInTemp.Value21,
                Value22 = dataInTemp.Value22,
                Value23 = dataInTemp.Value23,
                Value24 = dataInTemp.Value24,
                Value25 = dataInTemp.Value25,
                Value26 = dataInTemp.Value26,
                Value27 = dataInTemp.Value27,
                Value28 = dataInTemp.Value28,
                Value29 = dataInTemp.Value29,
                Value30 = dataInTemp.Value30,
                Value31 = dataInTemp.Value31,
                Value32 = dataInTemp.Value32,
                Value33 = dataInTemp.Value33,
                Value34 = dataInTemp.Value34,
                Value35 = dataInTemp.Value35,
                ToopValue = dataInTemp.ToopValue,
            };
            // The row is written only by the SubmitChanges below; InsertOnSubmit alone writes
            // nothing.
            db.HJGL_Sys_DataInTemp.InsertOnSubmit(newDataInTemp);
            db.SubmitChanges();
        }

        /// <summary>
        /// 根据TempId修改方法
        /// </summary>
        /// <param name="dataInTemp"></param>
        public static void UpdateDataInTemp(Model.HJGL_Sys_DataInTemp dataInTemp)
        {
            Model.SGGLDB db = Funs.DB;
            // Looked up by TempId only. ProjectId, RowNo and Type are not copied below, so an
            // update never moves a row to another project or import batch.
            Model.HJGL_Sys_DataInTemp newUnitType = db.HJGL_Sys_DataInTemp.FirstOrDefault(e => e.TempId == dataInTemp.TempId);
            // A missing TempId is silently ignored and nothing is written.
            if (newUnitType != null)
            {
                newUnitType.UserId = dataInTemp.UserId;
                newUnitType.Time = dataInTemp.Time;
                newUnitType.Value1 = dataInTemp.Value1;
                newUnitType.Value2 = dataInTemp.Value2;
                newUnitType.Value3 = dataInTemp.Value3;
                newUnitType.Value4 = dataInTemp.Value4;
                newUnitType.Value5 = dataInTemp.Value5;
                newUnitType.Value6 = dataInTemp.Value6;
                newUnitType.Value7 = dataInTemp.Value7;
                newUnitType.Value8 = dataInTemp.Value8;
                newUnitType.Value9 = dataInTemp.Value9;
                newUnitType.Value10 = dataInTemp.Value10;
                newUnitType.Value11 = dataInTemp.Value11;
                newUnitType.Value12 = dataInTemp.Value12;
                newUnitType.Value13 = dataInTemp.Value13;
                newUnitType.Value14 = dataInTemp.Value14;
                newUnitType.Value15 = dataInTemp.Value15;
                newUnitType.Value16 = dataInTemp.Value16;
                newUnitType.Value17 = dataInTemp.Value17;
                newUnitType.Value18 = dataInTemp.Value18;
                newUnitType.Value19 = dataInTemp.Value19;
                newUnitType.Value20 = dataInTemp.Value20;
                newUnitType.Value21 = dataInTemp.Value21;
                newUnitType.Value22 = dataInTemp.Value22;
                newUnitType.Value23 = dataInTemp.Value23;
                newUnitType.Value24 = dataInTemp.Value24;
                newUnitType.Value25 = dataInTemp.Value25;
                newUnitType.Value26 = dataInTemp.Value26;
                newUnitType.Value27 = dataInTemp.Value27;
                newUnitType.Value28 = dataInTemp.Value28;
                newUnitType.Value29 = dataInTemp.Value29;
                newUnitType.Value30 = dataInTemp.Value30;
                newUnitType.Value31 = dataInTemp.Value31;
                newUnitType.Value32 = dataInTemp.Value32;
                newUnitType.Value33 = dataInTemp.Value33;
                newUnitType.Value34 = dataInTemp.Value34;
                newUnitType.Value35 = dataInTemp.Value35;
                newUnitType.ToopValue = dataInTemp.ToopValue;
                db.SubmitChanges();
            }
        }

        /// <summary>
        ///根据Id删除
        /// </summary>
        /// <param name="tempId"></param>
        public static void DeleteDataInTempByDataInTempID(string tempId)
        {
            Model.SGGLDB db = Funs.DB;
            // Deleting an id that is not present does nothing and raises no error.
            Model.HJGL_Sys_DataInTemp unitType = db.HJGL_Sys_DataInTemp.FirstOrDefault(e => e.TempId == tempId);
            if (unitType != null)
            {
                db.HJGL_Sys_DataInTemp.DeleteOnSubmit(unitType);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据项目ID、用户Id，类型，删除此记录中所有的数据
        /// </summary>
        /// <param name="projectId"></param>
        /// <param name="userId"></param>
        /// <param name="type"></param>
        public static void DeleteDataInTempByProjectIdUserId(string projectId, string userId, string type)
        {
            Model.SGGLDB db = Funs.DB;
            // All three keys must match exactly. A null argument only matches rows whose column is
            // null, and an empty string matches only empty values.
            var dataInTempList = db.HJGL_Sys_DataInTemp.Where(x => x.ProjectId == projectId && x.UserId == userId && x.Type == type);
            // Count runs its own query before the delete. Skipping it only avoids a SubmitChanges
            // with nothing to do.
            if (dataInTempList.Count() > 0)
            {
                db.HJGL_Sys_DataInTemp.DeleteAllOnSubmit(dataInTempList);
                db.SubmitChanges();
            }
        }
    }
}
