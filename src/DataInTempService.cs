/*
 * Stores and maintains import staging rows in HJGL_Sys_DataInTemp. Each row is identified by
 * TempId, grouped by ProjectId, UserId and Type, and holds up to thirty-five cell values in Value1
 * to Value35 plus ToopValue. Every method takes its context from Funs.DB, does one lookup or
 * change, and commits that change with SubmitChanges before returning. Rows are added one at a
 * time and found or updated by TempId. They are removed either singly by TempId or in bulk for one
 * project, user and type.
 */
using System.Linq;

namespace BLL
{
    public static class DataInTempService
    {
        /// <summary>
        /// 根据TempId获取数据
        /// </summary>
        /// <param name="tempId"></param>
        /// <returns>导入临时数据模型</returns>
        public static Model.HJGL_Sys_DataInTemp GetDataInTempByTempId(string tempId)
        {
            // Returns the first row whose TempId matches, or null when none does, so callers must
            // check for null before reading the values.
            return Funs.DB.HJGL_Sys_DataInTemp.FirstOrDefault(x => x.TempId == tempId);
        }

        /// <summary>
        /// 添加导入临时数据
        /// </summary>
        /// <param name="dataInTemp"></param>
        public static void AddDataInTemp(Model.HJGL_Sys_DataInTemp dataInTemp)
        {
            // The context is read once into a local so the insert is queued and submitted on the
            // same instance; a row queued on one context instance is not written by SubmitChanges
            // on another.
            Model.SGGLDB db = Funs.DB;
            // A new entity is built field by field instead of inserting the caller's object, so
            // that object itself is never handed to InsertOnSubmit. TempId is copied as given, and
            // nothing here generates or checks it.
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
            // InsertOnSubmit only queues the row, which reaches the table when SubmitChanges
            // succeeds; an exception from SubmitChanges propagates to the caller.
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
            // The row is located by TempId and then edited in place; ProjectId, RowNo and Type are
            // not assigned below, so an update keeps their stored values even if the argument
            // holds others.
            Model.HJGL_Sys_DataInTemp newDataInTemp = db.HJGL_Sys_DataInTemp.FirstOrDefault(e => e.TempId == dataInTemp.TempId);
            // A TempId with no stored row makes the method return without inserting or reporting
            // anything.
            if (newDataInTemp != null)
            {
                newDataInTemp.UserId = dataInTemp.UserId;
                newDataInTemp.Time = dataInTemp.Time;
                newDataInTemp.Value1 = dataInTemp.Value1;
                newDataInTemp.Value2 = dataInTemp.Value2;
                newDataInTemp.Value3 = dataInTemp.Value3;
                newDataInTemp.Value4 = dataInTemp.Value4;
                newDataInTemp.Value5 = dataInTemp.Value5;
                newDataInTemp.Value6 = dataInTemp.Value6;
                newDataInTemp.Value7 = dataInTemp.Value7;
                newDataInTemp.Value8 = dataInTemp.Value8;
                newDataInTemp.Value9 = dataInTemp.Value9;
                newDataInTemp.Value10 = dataInTemp.Value10;
                newDataInTemp.Value11 = dataInTemp.Value11;
                newDataInTemp.Value12 = dataInTemp.Value12;
                newDataInTemp.Value13 = dataInTemp.Value13;
                newDataInTemp.Value14 = dataInTemp.Value14;
                newDataInTemp.Value15 = dataInTemp.Value15;
                newDataInTemp.Value16 = dataInTemp.Value16;
                newDataInTemp.Value17 = dataInTemp.Value17;
                newDataInTemp.Value18 = dataInTemp.Value18;
                newDataInTemp.Value19 = dataInTemp.Value19;
                newDataInTemp.Value20 = dataInTemp.Value20;
                newDataInTemp.Value21 = dataInTemp.Value21;
                newDataInTemp.Value22 = dataInTemp.Value22;
                newDataInTemp.Value23 = dataInTemp.Value23;
                newDataInTemp.Value24 = dataInTemp.Value24;
                newDataInTemp.Value25 = dataInTemp.Value25;
                newDataInTemp.Value26 = dataInTemp.Value26;
                newDataInTemp.Value27 = dataInTemp.Value27;
                newDataInTemp.Value28 = dataInTemp.Value28;
                newDataInTemp.Value29 = dataInTemp.Value29;
                newDataInTemp.Value30 = dataInTemp.Value30;
                newDataInTemp.Value31 = dataInTemp.Value31;
                newDataInTemp.Value32 = dataInTemp.Value32;
                newDataInTemp.Value33 = dataInTemp.Value33;
                newDataInTemp.Value34 = dataInTemp.Value34;
                newDataInTemp.Value35 = dataInTemp.Value35;
                newDataInTemp.ToopValue = dataInTemp.ToopValue;
                // Commits the assignments above to the row loaded through the same context.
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
            // Deleting a TempId that is not stored is a no-op, because SubmitChanges runs only
            // when a row was found.
            Model.HJGL_Sys_DataInTemp dataInTemp = db.HJGL_Sys_DataInTemp.FirstOrDefault(e => e.TempId == tempId);
            if (dataInTemp != null)
            {
                db.HJGL_Sys_DataInTemp.DeleteOnSubmit(dataInTemp);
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
            // The query is deferred: Count() sends one counting query, and DeleteAllOnSubmit runs
            // the filter again to load the rows it marks, so every row matching all three keys is
            // removed in one SubmitChanges. With no match, nothing is queued and the submit is
            // skipped.
            var dataInTempList = db.HJGL_Sys_DataInTemp.Where(x => x.ProjectId == projectId && x.UserId == userId && x.Type == type);
            if (dataInTempList.Count() > 0)
            {
                db.HJGL_Sys_DataInTemp.DeleteAllOnSubmit(dataInTempList);
                db.SubmitChanges();
            }
        }
    }
}
