/*
 * Resolves the ordered workflow steps for a business record and flow type, and finds the step
 * before or after a given state. GetAssignSysFlowStep first reads enabled, active steps for that
 * record from the database. Only when none come back does it fall back to the FlowStep section of
 * flowstep.config whose key matches the flow type, keeping the enabled entries. Both sources are
 * sorted by StepIndex. The two GetFrontAndBackFlowStep overloads find the current state by
 * comparing StepValue with the state's text and then move one position back or forward. One
 * overload loads the list itself; the other reuses a list the caller already holds, which saves a
 * second lookup.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using BraveRel.DAL;
using BraveRel.Model;
using System.Linq;
using System.Data;
using BraveRel.Comm;

namespace BraveRel.BLL
{
    /// <summary>
    /// 业务逻辑类SysFlowStepBll 的摘要说明
    /// </summary>
    public class SysFlowStepBll : ReturnBill
    {
        /// <summary>
        /// Kept so the model-level query in GetAssignSysFlowStep targets the same database as _dal;
        /// the parameterless constructor leaves it empty.
        /// </summary>
        string _dbName = string.Empty;
        BraveRel.DAL.SysFlowStep _dal;
        public SysFlowStepBll()
            : base()
        {
            _dbName = string.Empty;
            _dal = new BraveRel.DAL.SysFlowStep();
        }
        public SysFlowStepBll(string dbName)
            : base(dbName)
        {
            _dbName = dbName;
            _dal = new BraveRel.DAL.SysFlowStep(dbName);
        }
        /// <summary>
        /// Static readonly, so the config file path is resolved once when the type is initialised
        /// and shared by all instances.
        /// </summary>
        private static readonly string _flowStepPath = SystemPath.ConfigurationFilePath("flowstep.config");
        /// <summary>
        /// 获得指定参数的流程
        /// </summary>
        /// <param name="gQuarazoDataId">关联业务单Id</param>
        /// <param name="strFlowType">流程类型编号</param>
        public List<BraveRel.Model.SysFlowStep> GetAssignSysFlowStep(Guid gQuarazoDataId, string strFlowType)
        {
            // Filters on CustomerId equal to the record id, IsEnabled 1, DataState 1 and the flow
            // type; a null flow type becomes an empty string, and single quotes are doubled so the
            // value stays one SQL string literal.
            List<BraveRel.Model.SysFlowStep> listSysFlowStep = new SysFlowStep(this._dbName).GetModelList(string.Format("CustomerId='{0}' and IsEnabled={1} and DataState={2} and FlowType='{3}'", gQuarazoDataId, 1, 1, (strFlowType ?? string.Empty).Replace("'", "''"))).OrderBy(n => n.StepIndex).ToList();
            if (listSysFlowStep != null && listSysFlowStep.Count > 0)
            {
                return listSysFlowStep;
            }
            else
            {
                if (listSysFlowStep == null)
                {
                    listSysFlowStep = new List<BraveRel.Model.SysFlowStep>();
                }
                try
                {
                    // Config fallback, reached only when the database returned no steps for this
                    // record and flow type.
                    XmlDocument xmlDoc = ConfigHelper.GetXmlDocument(_flowStepPath);
                    if (xmlDoc != null)
                    {
                        // Selects the FlowStep element under configuration whose key attribute
                        // equals the flow type; if there is none, the empty list is returned.
                        var stepParentNode = xmlDoc.SelectSingleNode(string.Format("/configuration/FlowStep[@key='" + strFlowType + "']"));
                        if (stepParentNode != null)
                        {
                            foreach (XmlNode item in stepParentNode.ChildNodes)
                            {
                                BraveRel.Model.SysFlowStep sysFlowStep = new BraveRel.Model.SysFlowStep();
                                // A step counts as enabled only when the attribute is numeric and
                                // exactly "1": "2" is numeric but gives false, and "yes" gives
                                // false. A child without the attribute throws, and the catch below
                                // then returns the steps gathered so far.
                                sysFlowStep.IsEnabled = item.Attributes["IsEnabled"].Value.IsNumber() ? (item.Attributes["IsEnabled"].Value == "1" ? 1 : 0) == 1 : false;
                                if (sysFlowStep.IsEnabled)
                                {
                                    sysFlowStep.StepValue = item.Attributes["StepValue"].Value;
                                    sysFlowStep.StepName = item.Attributes["StepName"].Value;
                                    // A non-numeric StepIndex becomes 0, so that step sorts to the
                                    // front.
                                    sysFlowStep.StepIndex = item.Attributes["StepIndex"].Value.IsNumber() ? Convert.ToInt32(item.Attributes["StepIndex"].Value) : 0;
                                    listSysFlowStep.Add(sysFlowStep);
                                }
                            }
                            if (listSysFlowStep.Count > 0)
                            {
                                // OrderBy is a stable sort, so steps with equal StepIndex keep the
                                // order they have in the file.
                                listSysFlowStep = listSysFlowStep.OrderBy(n => n.StepIndex).ToList();
                            }
                        }
                    }
                    return listSysFlowStep;
                }
                catch (Exception ex)
                {
                    // The exception is reported through ExceptionHandler and not rethrown; the
                    // caller receives whatever steps were added before the failure, possibly none.
                    ExceptionHandler.HandleException(ex);
                    return listSysFlowStep;
                }
            }
        }
        /// <summary>
        /// 获得参数流程中指定单前状态的前一步或下一步
        /// </summary>
        /// <param name="gQuarazoDataId">关联业务单Id</param>
        /// <param name="strFlowType">流程类型编号</param>
        /// <param name="thisFlowState">当前状态</param>
        /// <param name="iType">1上一步，2下一步</param>
        public BraveRel.Model.SysFlowStep GetFrontAndBackFlowStep(Guid gQuarazoDataId, string strFlowType, int thisFlowState, int iType)
        {
            List<BraveRel.Model.SysFlowStep> listSysFlowStep = GetAssignSysFlowStep(gQuarazoDataId, strFlowType);
            try
            {
                // FindIndex gives -1 when no step has the state's value. Back from -1 is clamped
                // to 0, and forward from -1 gives 0, so an unknown state yields the first step in
                // both directions.
                int thisStepIndex = listSysFlowStep.FindIndex(n => n.StepValue == thisFlowState.ToString());
                if (iType == 1)
                {
                    // Previous step, clamped at the start: from index 0 the index stays 0, so the
                    // current first step itself is returned.
                    thisStepIndex = thisStepIndex - 1 < 0 ? 0 : thisStepIndex - 1;
                }
                else
                {
                    // Any iType other than 1 moves forward; for example, with three steps and the
                    // current state at index 1, the result is the step at index 2.
                    thisStepIndex = thisStepIndex + 1 > listSysFlowStep.Count ? thisStepIndex : thisStepIndex + 1;
                }
                return listSysFlowStep[thisStepIndex];
            }
            catch
            {
                // Any failure, such as an index outside the list or an empty list, returns null
                // instead of throwing.
                return null;
            }
        }
        /// <summary>
        /// 获得参数流程中指定单前状态的前一步或下一步
        /// </summary>
        /// <param name="listSysFlowStep">系统流程集合</param>
        /// <param name="thisFlowState">当前状态</param>
        /// <param name="iType">1上一步，2下一步</param>
        public BraveRel.Model.SysFlowStep GetFrontAndBackFlowStep(List<BraveRel.Model.SysFlowStep> listSysFlowStep, int thisFlowState, int iType)
        {
            // Same index logic as the other overload, applied to a list the caller supplies; a
            // null list throws inside the try and so yields null.
            try
            {
                int thisStepIndex = listSysFlowStep.FindIndex(n => n.StepValue == thisFlowState.ToString());
                if (iType == 1)
                {
                    thisStepIndex = thisStepIndex - 1 < 0 ? 0 : thisStepIndex - 1;
                }
                else
                {
                    thisStepIndex = thisStepIndex + 1 > listSysFlowStep.Count ? thisStepIndex : thisStepIndex + 1;
                }
                return listSysFlowStep[thisStepIndex];
            }
            catch
            {
                return null;
            }
        }
    }
}
