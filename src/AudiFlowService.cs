/*
 * Reads and maintains the approval steps of a workflow module; each row holds a step number, a
 * role, a next-step value and an end flag. Queries order rows by AudiFlowStep, so the first step
 * is the lowest number and later steps are the higher numbers. End steps are found by IsFlowEnd
 * rather than by position. Every method uses the shared Funs.DB context, and the add, update and
 * delete methods submit their change at once.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BLL
{
    public static class AudiFlowService
    {
        /// <summary>
        /// 根据业务模块编码获取审批流程列表
        /// </summary>
        /// <param name="flowModule"></param>
        /// <returns></returns>
        public static List<Model.AudiFlow> GetAudiFlowsByFlowModule(string flowModule)
        {
            // Returns an empty list for an unknown module.
            return Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule).OrderBy(x => x.AudiFlowStep).ToList();
        }

        /// <summary>
        /// 根据业务模块编码及审批ID号获取审批流程信息
        /// </summary>
        /// <param name="flowModule"></param>
        /// <returns></returns>
        public static Model.AudiFlow GetAudiFlowsByFlowModuleAndAudiFlowId(string flowModule, string audiFlowId)
        {
            return Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.AudiFlowId == audiFlowId).FirstOrDefault();
        }

        /// <summary>
        /// 根据业务模块编码获取第一步审批
        /// </summary>
        /// <param name="flowModule"></param>
        /// <returns></returns>
        public static Model.AudiFlow GetFristAuditFlowStep(string flowModule)
        {
            // The first step is the one with the lowest step number, whatever its value; the
            // result is null when the module has no steps.
            return Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule).OrderBy(x => x.AudiFlowStep).FirstOrDefault();
        }

        /// <summary>
        ///  根据当前审批步骤号获取下一步审批
        /// </summary>
        /// <param name="flowModule">业务模块编码</param>
        /// <param name="audiFlowStep">当前审批步骤号</param>
        /// <returns></returns>
        public static List<Model.AudiFlow> GetNextAuditFlowStep(string flowModule, int audiFlowStep)
        {
            // Returns all later steps, not just the next one: with steps 1 to 4 and current step 2
            // it gives steps 3 and 4 in order. It returns null, not an empty list, when no step
            // follows.
            var audiFlows = Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.AudiFlowStep > audiFlowStep).OrderBy(x => x.AudiFlowStep);
            if (audiFlows.Count() > 0)
            {
                return audiFlows.ToList();                
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 根据审核步骤获取审核流程
        /// </summary>
        /// <param name="flowModule"></param>
        /// <param name="audiFlowStep"></param>
        /// <returns></returns>
        public static Model.AudiFlow GetAuditFlow(string flowModule, int audiFlowStep)
        {
            // Null when no step in the module has this number.
            return Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.AudiFlowStep == audiFlowStep).FirstOrDefault();
        }

        /// <summary>
        /// 获取最后一步流程
        /// </summary>
        /// <param name="flowModule">流程模板</param>
        /// <returns></returns>
        public static Model.AudiFlow GetEndAuditFlowStep(string flowModule)
        {
            // With several end steps this returns whichever row comes first, in no set order;
            // GetEndAuditFlowStepList returns all of them.
            return Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.IsFlowEnd == true).FirstOrDefault();
        }

        /// <summary>
        /// 获取最后一步流程(可多个)
        /// </summary>
        /// <param name="flowModule">流程模板</param>
        /// <returns></returns>
        public static List<Model.AudiFlow> GetEndAuditFlowStepList(string flowModule)
        {
            return Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.IsFlowEnd == true).ToList();
        }
        /// <summary>
        /// 获取最后一步的前一步骤号
        /// </summary>
        /// <param name="flowModule"></param>
        /// <returns></returns>
        public static int? GetPreStepOfEndStep(string flowModule)
        {
            var flows = Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.IsFlowEnd == true);
            if (flows.Count() > 0)
            {
                // Takes the first end row found and subtracts one, so an end step of 4 gives 3;
                // the result is null when the module has no end step.
                var preStep = flows.First().AudiFlowStep - 1;
                return preStep;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 是否流程结束
        /// </summary>
        /// <param name="flowModule"></param>
        /// <returns></returns>
        public static bool IsAuditFlowEnd(string flowModule, string audiFlowId)
        {
            // Tells whether an end step already exists. With no id, any end step in the module
            // counts. With an id, the step with that id is left out, so when that step is the only
            // end step the result is false.
            bool isEnd = false;
            if (audiFlowId == null)
            {
                var flows = Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.IsFlowEnd == true);
                if (flows.Count() > 0)
                {
                    isEnd = true;
                }
            }
            else
            {
                var flows = Funs.DB.AudiFlow.Where(x => x.FlowModule == flowModule && x.AudiFlowId != audiFlowId && x.IsFlowEnd == true);
                if (flows.Count() > 0)
                {
                    isEnd = true;
                }
            }
            return isEnd;
        }

        /// <summary>
        /// 添加审批信息
        /// </summary>
        /// <param name="flow"></param>
        public static void AddAuditFlow(Model.AudiFlow flow)
        {
            Model.SGGLDB db = Funs.DB;
            // Only the fields copied below are taken from flow; its own AudiFlowId is ignored and
            // a new key is generated.
            string audiFlowId = SQLHelper.GetNewID(typeof(Model.AudiFlow));
            Model.AudiFlow newFlow = new Model.AudiFlow();
            newFlow.AudiFlowId = audiFlowId;
            newFlow.AudiFlowStep = flow.AudiFlowStep;
            newFlow.AuditFlowName = flow.AuditFlowName;
            newFlow.FlowModule = flow.FlowModule;
            newFlow.NextAuditFlow = flow.NextAuditFlow;
            newFlow.RoleId = flow.RoleId;
            newFlow.IsFlowEnd = flow.IsFlowEnd;
            db.AudiFlow.InsertOnSubmit(newFlow);
            db.SubmitChanges();
        }

        /// <summary>
        /// 修改审批信息
        /// </summary>
        /// <param name="flow"></param>
        public static void UpdateAuditFlow(Model.AudiFlow flow)
        {
            Model.SGGLDB db = Funs.DB;
            Model.AudiFlow newFlow = db.AudiFlow.FirstOrDefault(e => e.AudiFlowId == flow.AudiFlowId);
            // An unknown AudiFlowId makes the call do nothing.
            if (newFlow != null)
            {
                newFlow.AudiFlowStep = flow.AudiFlowStep;
                newFlow.AuditFlowName = flow.AuditFlowName;
                newFlow.FlowModule = flow.FlowModule;
                newFlow.NextAuditFlow = flow.NextAuditFlow;
                newFlow.RoleId = flow.RoleId;
                newFlow.IsFlowEnd = flow.IsFlowEnd;
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// 根据流程主键删除审批信息
        /// </summary>
        /// <param name="audiFlowId"></param>
        public static void DeleteAuditFlow(string audiFlowId)
        {
            Model.SGGLDB db = Funs.DB;
            // First throws InvalidOperationException when no row has this id, so deleting a
            // missing step fails before anything is submitted.
            Model.AudiFlow flow = db.AudiFlow.First(e => e.AudiFlowId == audiFlowId);
            db.AudiFlow.DeleteOnSubmit(flow);
            db.SubmitChanges();
        }
    }
}
