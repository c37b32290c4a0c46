/*
 * Manages rows that match a welding procedure to a pair of base materials, together with size,
 * welding method and heat-treatment data. Besides plain get, add, update and delete by id,
 * InsertMatchedProcedureMaterial builds a candidate row from a joint. It adds that row through
 * AddMatchedProcedureMaterial only when no row already exists with the same project, materials,
 * description, method, thickness, diameter and heat-treatment flag.
 * GetJointInfoByMatchedProcedureMaterialId works the other way and finds a joint that fits a
 * stored row. Reads use Funs.DB directly, while writes keep one context for both the lookup and
 * SubmitChanges.
 */
namespace BLL
{
    using Model;
    using System.Linq;

    public static class HJGL_MatchedProcedureMaterialService
    {
        /// <summary>
        /// 根据焊接工艺母材关系ID得到实体对象
        /// </summary>
        /// <param name="matchedProcedureMaterialId">焊接工艺母材关系ID</param>
        /// <returns></returns>
        public static Model.HJGL_WeldingProcedure_MatchedProcedureMaterial GetMatchedProcedureMaterialById(string matchedProcedureMaterialId)
        {
            return Funs.DB.HJGL_WeldingProcedure_MatchedProcedureMaterial.FirstOrDefault(e => e.MatchedProcedureMaterialId == matchedProcedureMaterialId);
        }

        /// <summary>
        /// 根据焊接工艺母材关系ID得到实体对象View
        /// </summary>
        /// <param name="matchedProcedureMaterialId">焊接工艺母材关系ID</param>
        /// <returns></returns>
        public static Model.HJGL_View_MatchedProcedureMaterial GetMatchedProcedureMaterialViewById(string matchedProcedureMaterialId)
        {
            // Uses the same key as GetMatchedProcedureMaterialById but reads from the view
            // HJGL_View_MatchedProcedureMaterial; it returns null when no row is found.
            return Funs.DB.HJGL_View_MatchedProcedureMaterial.FirstOrDefault(e => e.MatchedProcedureMaterialId == matchedProcedureMaterialId);
        }

        /// <summary>
        /// 增加焊接工艺母材关系
        /// </summary>
        /// <param name="matchedProcedureMaterial">焊接工艺母材关系实体</param>
        public static void AddMatchedProcedureMaterial(Model.HJGL_WeldingProcedure_MatchedProcedureMaterial matchedProcedureMaterial)
        {
            Model.SGGLDB db = Funs.DB;
            // A new entity is filled from the argument and inserted. MatchedProcedureMaterialId
            // must already be set by the caller, as InsertMatchedProcedureMaterial does with
            // SQLHelper.GetNewID. No duplicate check happens here, so calling this directly can
            // create rows with identical content.
            Model.HJGL_WeldingProcedure_MatchedProcedureMaterial newMatchedProcedureMaterial = new Model.HJGL_WeldingProcedure_MatchedProcedureMaterial();
            newMatchedProcedureMaterial.MatchedProcedureMaterialId = matchedProcedureMaterial.MatchedProcedureMaterialId;
            newMatchedProcedureMaterial.ProjectId = matchedProcedureMaterial.ProjectId;
            newMatchedProcedureMaterial.STE_ID1 = matchedProcedureMaterial.STE_ID1;
            newMatchedProcedureMaterial.STE_ID2 = matchedProcedureMaterial.STE_ID2;
            newMatchedProcedureMaterial.Specifications = matchedProcedureMaterial.Specifications;
            newMatchedProcedureMaterial.WeldingProcedureId = matchedProcedureMaterial.WeldingProcedureId;
            newMatchedProcedureMaterial.Remark = matchedProcedureMaterial.Remark;
            newMatchedProcedureMaterial.WeldingMethodId = matchedProcedureMaterial.WeldingMethodId;
            newMatchedProcedureMaterial.Thickness = matchedProcedureMaterial.Thickness;
            newMatchedProcedureMaterial.Dia = matchedProcedureMaterial.Dia;
            newMatchedProcedureMaterial.IsHotTreatment = matchedProcedureMaterial.IsHotTreatment;
            newMatchedProcedureMaterial.WeldingPosition = matchedProcedureMaterial.WeldingPosition;
            newMatchedProcedureMaterial.WeldingProcessCardId = matchedProcedureMaterial.WeldingProcessCardId;
            newMatchedProcedureMaterial.Flag = matchedProcedureMaterial.Flag;
            db.HJGL_WeldingProcedure_MatchedProcedureMaterial.InsertOnSubmit(newMatchedProcedureMaterial);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改工艺母材关系
        /// </summary>
        /// <param name="matchedProcedureMaterial">工艺母材关系实体</param>
        public static void UpdateMatchedProcedureMaterial(Model.HJGL_WeldingProcedure_MatchedProcedureMaterial matchedProcedureMaterial)
        {
            Model.SGGLDB db = Funs.DB;
            // Every field except the id and Flag is overwritten, including with null values from
            // the argument. Flag keeps the value it had when the row was inserted. An unknown id
            // is ignored.
            Model.HJGL_WeldingProcedure_MatchedProcedureMaterial newMatchedProcedureMaterial = db.HJGL_WeldingProcedure_MatchedProcedureMaterial.FirstOrDefault(e => e.MatchedProcedureMaterialId == matchedProcedureMaterial.MatchedProcedureMaterialId);
            if (newMatchedProcedureMaterial != null)
            {
                newMatchedProcedureMaterial.ProjectId = matchedProcedureMaterial.ProjectId;
                newMatchedProcedureMaterial.STE_ID1 = matchedProcedureMaterial.STE_ID1;
                newMatchedProcedureMaterial.STE_ID2 = matchedProcedureMaterial.STE_ID2;
                newMatchedProcedureMaterial.Specifications = matchedProcedureMaterial.Specifications;
                newMatchedProcedureMaterial.WeldingProcedureId = matchedProcedureMaterial.WeldingProcedureId;
                newMatchedProcedureMaterial.Remark = matchedProcedureMaterial.Remark;
                newMatchedProcedureMaterial.WeldingMethodId = matchedProcedureMaterial.WeldingMethodId;
                newMatchedProcedureMaterial.Thickness = matchedProcedureMaterial.Thickness;
                newMatchedProcedureMaterial.Dia = matchedProcedureMaterial.Dia;
                newMatchedProcedureMaterial.IsHotTreatment = matchedProcedureMaterial.IsHotTreatment;
                newMatchedProcedureMaterial.WeldingPosition = matchedProcedureMaterial.WeldingPosition;
                newMatchedProcedureMaterial.WeldingProcessCardId = matchedProcedureMaterial.WeldingProcessCardId;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据工艺母材关系ID删除一条工艺母材关系
        /// </summary>
        /// <param name="matchedProcedureMaterialId">工艺母材关系ID</param>
        public static void DeleteMatchedProcedureMaterialById(string matchedProcedureMaterialId)
        {
            Model.SGGLDB db = Funs.DB;
            // An unknown id is ignored, and SubmitChanges only runs when a row was found.
            Model.HJGL_WeldingProcedure_MatchedProcedureMaterial matchedProcedureMaterial = db.HJGL_WeldingProcedure_MatchedProcedureMaterial.FirstOrDefault(e => e.MatchedProcedureMaterialId == matchedProcedureMaterialId);
            if (matchedProcedureMaterial != null)
            {
                db.HJGL_WeldingProcedure_MatchedProcedureMaterial.DeleteOnSubmit(matchedProcedureMaterial);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 工艺母材关系新增
        /// </summary>
        /// <param name="newJointInfo"></param>
        public static void InsertMatchedProcedureMaterial(Model.HJGL_PW_JointInfo newJointInfo)
        {
            // The candidate takes the joint's STE_ID and STE_ID2 as its two materials, the joint
            // description as Specifications and the joint location as WeldingPosition.
            // WeldingProcedureId, Remark, WeldingProcessCardId and Flag stay unset, so an added
            // row has no procedure assigned yet.
            Model.HJGL_WeldingProcedure_MatchedProcedureMaterial jotMatched = new Model.HJGL_WeldingProcedure_MatchedProcedureMaterial();
            jotMatched.ProjectId = newJointInfo.ProjectId;
            jotMatched.STE_ID1 = newJointInfo.STE_ID;
            jotMatched.STE_ID2 = newJointInfo.STE_ID2;
            jotMatched.Specifications = newJointInfo.JOT_JointDesc;
            jotMatched.WeldingMethodId = newJointInfo.WME_ID;
            // Thickness is the joint's JOT_Sch converted by Funs.GetNewDecimal, so the duplicate
            // check below compares that converted value rather than the raw text.
            jotMatched.Thickness = Funs.GetNewDecimal(newJointInfo.JOT_Sch);
            jotMatched.Dia = newJointInfo.JOT_Dia;
            jotMatched.WeldingPosition = newJointInfo.JOT_Location;
            // 判断热处理标志
            if (newJointInfo.IS_Proess == "1")
            {
                // Only the exact string "1" in IS_Proess sets heat treatment. For example, "0",
                // null or any other value all give false.
                jotMatched.IsHotTreatment = true;
            }
            else
            {
                jotMatched.IsHotTreatment = false;
            }
            // 查询原有材质是否存在
            var m = Funs.DB.HJGL_WeldingProcedure_MatchedProcedureMaterial.FirstOrDefault(x => x.ProjectId == jotMatched.ProjectId
                                                                                               && x.STE_ID1 == jotMatched.STE_ID1 && object.Equals(x.STE_ID2, jotMatched.STE_ID2)
                                                                                               && object.Equals(x.Specifications, jotMatched.Specifications) && object.Equals(x.WeldingMethodId, jotMatched.WeldingMethodId)
                                                                                               && object.Equals(x.Thickness, jotMatched.Thickness) && object.Equals(x.Dia, jotMatched.Dia) && x.IsHotTreatment == jotMatched.IsHotTreatment);
            // m is any existing row equal on project, both materials, description, method,
            // thickness, diameter and heat-treatment flag. object.Equals on the nullable columns
            // lets a null in the candidate match a null column in the translated SQL.
            // WeldingPosition is not compared, so joints that differ only in location reuse one
            // row and the first location stays stored. When m is found, nothing is written at all.
            if (m == null)
            {
                // A new id is generated only when a row will actually be added.
                jotMatched.MatchedProcedureMaterialId = SQLHelper.GetNewID(typeof(Model.HJGL_WeldingProcedure_MatchedProcedureMaterial));
                AddMatchedProcedureMaterial(jotMatched); //增加焊接工艺母材关系
            }
        }

        /// <summary>
        /// 根据工艺母材关系Id得到焊口
        /// </summary>
        /// <param name="matchedProcedureMaterialId"></param>
        /// <returns></returns>
        public static Model.HJGL_PW_JointInfo GetJointInfoByMatchedProcedureMaterialId(string matchedProcedureMaterialId)
        {
            // The result starts as an empty joint, so an unknown id returns a blank object rather
            // than null. When the row exists but no joint fits, FirstOrDefault below replaces it
            // with null, so callers can receive either.
            Model.HJGL_PW_JointInfo newJoint = new HJGL_PW_JointInfo();
            var matched = GetMatchedProcedureMaterialById(matchedProcedureMaterialId);
            if (matched != null)
            {
                // A joint fits when its project, first material, welding method and description
                // equal the row's and its JOT_WeldMat is set. STE_ID2, thickness, diameter and
                // heat treatment are not compared, and the first fitting joint is returned with no
                // ordering applied.
                newJoint = Funs.DB.HJGL_PW_JointInfo.FirstOrDefault(x => x.ProjectId == matched.ProjectId && x.STE_ID == matched.STE_ID1
                                                                         && x.WME_ID == matched.WeldingMethodId && x.JOT_JointDesc == matched.Specifications && x.JOT_WeldMat != null);
            }
            return newJoint;
        }
    }
}
