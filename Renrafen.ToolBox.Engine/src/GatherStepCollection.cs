/*
 * Holds an ordered list of gather steps and answers lookups over it. Steps are matched by data
 * type and operation type, and often by page URL, and the first match in insertion order wins. The
 * URL lookups chain: GetStepEqualUrl tries exact URL matches, first among the current step's
 * children and then across the whole list, and falls back to GetStepInUrl, which repeats that
 * search with substring matching. GetStepCanOperate picks the step whose operations are next to
 * run. SetAllStepFinish marks the HasOperate state of the steps' operations, and
 * ClearStepOperateState calls InitialStep on steps, so callers pass the same data type and
 * operation type to all of these.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class GatherStepCollection
    {
        /// <summary>
        /// Steps in insertion order. Every lookup scans from the start, so when several steps
        /// match, the one added first is returned. Duplicates are not rejected.
        /// </summary>
        IList<GatherStep> stepList = new List<GatherStep>();

        /// <summary>
        /// Rejects null with a plain Exception so the scans below can read step members without
        /// null checks. The same step may still be added twice.
        /// </summary>
        public void Add(GatherStep step)
        {
            if (step == null)
            {
                throw new Exception("参数不能为空");
            }
            stepList.Add(step);
        }
        /// <summary>
        /// Linear scan by ID. It returns the first step with that ID, or null when none matches or
        /// the list is empty.
        /// </summary>
        public GatherStep GetStepById(int stepId)
        {
            GatherStep step = null;
            for (int i = 0, len = stepList.Count; i < len; i++)
            {
                step = stepList[i];
                if (step.ID == stepId)
                {
                    return step;
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first step, in insertion order, whose data type and operation-type Value
        /// both match. There is no URL or parent check. Returns null if nothing matches.
        /// </summary>
        public GatherStep GetFirstStep(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            GatherStep step = null;
            for (int i = 0, len = stepList.Count; i < len; i++)
            {
                step = stepList[i];
                if (dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value)
                {
                    return step;
                }
            }
            return null;
        }
        /// <summary>
        /// 获取UR或者URL符合、将要操作的步骤集合
        /// 如果存在其父步骤，而且父步骤是最后一个自动操作的步骤，那么
        /// 会将相应的父步骤放在集合的最前面
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="url"></param>
        /// <param name="lastAutoExcStep"></param>
        /// <returns></returns>
        public IList<BaseStep> GetSteps(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, BaseStep lastAutoExcStep)
        {
            // Both passes match against this reduced URL. When the result is null, every step of
            // the right types matches. Otherwise the step's Url must occur in it, ignoring case,
            // and steps without a Url are left out.
            url = UrlUtil.RemoveParmFromUrl(url);
            IList<BaseStep> steps = new List<BaseStep>();
            BaseStep step = null;
            // In the first pass, matching steps for which IsMyParent(lastAutoExcStep) is true go
            // to the front. Example: with list [A, B, C] all matching and only B true, the result
            // is [B, A, C].
            if (lastAutoExcStep != null)
            {
                for (int i = 0; i < stepList.Count; i++)
                {
                    step = stepList[i];
                    if (dataType == step.DataType && dataOpeType == step.DataOpeType)
                    {
                        if (url == null || (step.Url != null && url.IndexOf(step.Url, StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            if (step.IsMyParent(lastAutoExcStep))
                            {
                                steps.Add(step);
                            }
                        }
                    }
                }
            }
            // The second pass appends every other matching step in list order. The Contains check
            // keeps steps added in the first pass from appearing twice.
            for (int i = 0; i < stepList.Count; i++)
            {
                step = stepList[i];
                if (dataType == step.DataType && dataOpeType == step.DataOpeType)
                {
                    if (url == null || (step.Url != null && url.IndexOf(step.Url, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        if (!steps.Contains(step))
                        {
                            steps.Add(step);
                        }
                    }
                }
            }
            return steps;
        }

        /// <summary>
        /// Returns matching steps that have no Parent and either no operations or CanOperate true,
        /// in list order. The list is empty when none qualify.
        /// </summary>
        public IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            IList<BaseStep> steps = new List<BaseStep>();
            GatherStep step = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                step = stepList[i];
                if (dataOpeType.Value == step.DataOpeType.Value && dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value && step.Parent == null)
                {
                    if (step.ListOperate.Count<=0 || step.CanOperate)
                    {
                        steps.Add(step);
                    }
                }
            }
            return steps;
        }

        /// <summary>
        /// Works like the list pass of GetStepInUrl, but only for parentless steps. It skips steps
        /// marked UrlFullMatch and returns null at once for a null or blank URL.
        /// </summary>
        private GatherStep GetStepInUrlOfTopLevel(ContentTypeEnum dataType, DataOpeType dataOpeType, string url)
        {
            if (url == null || url.Trim().Length <= 0)
            {
                return null;
            }
            url = UrlUtil.RemoveParmFromUrl(url);
            GatherStep step = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                step = stepList[i];
                if (dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value)
                {
                    // A step without a URL is skipped here.
                    if (!step.UrlFullMatch && step.Url != null && url.ToLower().Trim().IndexOf(step.Url.ToLower().Trim()) >= 0)
                    {
                        if (step.Parent == null)
                        {
                            if (step.ListOperate.Count<=0 || step.CanOperate)
                            {
                                return step;
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取完全与当前URL相匹配的步骤
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="url"></param>
        /// <param name="curStep"></param>
        /// <param name="testStep"></param>
        /// <returns></returns>
        public GatherStep GetStepEqualUrl(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, GatherStep curStep, GatherStep testStep)
        {
            // A null or blank URL yields null before any search, so the substring fallback is not
            // reached either.
            if (url == null || url.Trim().Length <= 0)
            {
                return null;
            }
            url = UrlUtil.RemoveParmFromUrl(url);
            GatherStep step = null;
            // Children of curStep are searched before the whole list, so a child with an equal URL
            // wins over an earlier unrelated step.
            if (curStep != null && curStep.ChildSteps.Count > 0)
            {
                for (int i = 0, len = curStep.ChildSteps.Count; i < len; i++)
                {
                    step = (GatherStep)curStep.ChildSteps[i];
                    if (dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value)
                    {
                        if (step.Url != null && url.ToLower().Trim() == step.Url.ToLower().Trim())
                        {
                            // Without testStep, a step qualifies only if it has no operations or
                            // CanOperate is true. With testStep, that check is skipped and
                            // testStep.IsMyParent(step) must hold instead.
                            if (testStep != null || step.ListOperate.Count <= 0 || step.CanOperate)
                            {
                                if (testStep == null)
                                {
                                    return step;
                                }
                                else
                                {
                                    if (testStep.IsMyParent(step))
                                    {
                                        return step;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The second pass runs over the whole list with the same rules.
            for (int i = 0, len = stepList.Count; i < len; i++)
            {
                step = stepList[i];
                if (dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value)
                {
                    if (step.Url != null && url.ToLower().Trim() == step.Url.ToLower().Trim())
                    {
                        if (testStep != null || step.ListOperate.Count <= 0 || step.CanOperate)
                        {
                            if (testStep == null)
                            {
                                return step;
                            }
                            else
                            {
                                if (testStep.IsMyParent(step))
                                {
                                    return step;
                                }
                            }
                        }
                    }
                }
            }
            // When there is no exact match, this falls back to substring matching with the same
            // curStep and testStep rules.
            return GetStepInUrl(dataType, dataOpeType, url, curStep, testStep);
        }
        /// <summary>
        /// 获取URL部分与当前URL相匹配的步骤
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="url"></param>
        /// <param name="curStep"></param>
        /// <param name="testStep"></param>
        /// <returns></returns>
        private GatherStep GetStepInUrl(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, GatherStep curStep, GatherStep testStep)
        {
            if (url == null || url.Trim().Length <= 0)
            {
                return null;
            }
            url = UrlUtil.RemoveParmFromUrl(url);
            GatherStep step = null;
            if (curStep != null && curStep.ChildSteps.Count > 0)
            {
                for (int i = 0, len = curStep.ChildSteps.Count; i < len; i++)
                {
                    step = (GatherStep)curStep.ChildSteps[i];
                    if (dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value)
                    {
                        if (!step.UrlFullMatch && step.Url != null && url.ToLower().Trim().IndexOf(step.Url.ToLower().Trim()) >= 0)
                        {
                            if (testStep != null || step.ListOperate.Count <= 0 || step.CanOperate)
                            {
                                if (testStep == null)
                                {
                                    return step;
                                }
                                else
                                {
                                    if (testStep.IsMyParent(step))
                                    {
                                        return step;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            for (int i = 0, len = stepList.Count; i < len; i++)
            {
                step = stepList[i];
                if (dataType == step.DataType && dataOpeType.Value == step.DataOpeType.Value)
                {
                    if (!step.UrlFullMatch && step.Url != null && url.ToLower().Trim().IndexOf(step.Url.ToLower().Trim()) >= 0)
                    {
                        if (testStep != null || step.ListOperate.Count <= 0 || step.CanOperate)
                        {
                            if (testStep == null)
                            {
                                return step;
                            }
                            else
                            {
                                if (testStep.IsMyParent(step))
                                {
                                    return step;
                                }
                            }
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取当前步骤或其父步骤中、尚存有可操作子步骤的步骤
        /// 默认以未操作者为优先
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="curStep"></param>
        /// <param name="testStep"></param>
        /// <returns></returns>
        public GatherStep GetStepCanOperate(ContentTypeEnum dataType, DataOpeType dataOpeType, GatherStep curStep, GatherStep testStep)
        {
            // Climbs from curStep through its Parent chain and returns the first step whose
            // NextOperate(testStep) is not null. Neither curStep nor its ancestors are filtered by
            // data type or operation type.
            GatherStep step = null;
            BaseOperate ope = null;
            if (curStep != null)
            {
                step = curStep;
                ope = step.NextOperate(testStep);
                if (ope != null)
                {
                    return step;
                }
                else if (step.Parent == null)
                {
                    // A parentless curStep with nothing left to run returns null at once, without
                    // scanning the list.
                    return null;
                }
                else
                {
                    // Example: take curStep C with parent B and grandparent A. If C and B have
                    // nothing left but A does, A is returned. If no ancestor has work, control
                    // falls through to the list scan.
                    while (step.Parent != null)
                    {
                        ope = step.Parent.NextOperate(testStep);
                        if (ope != null)
                        {
                            return (GatherStep)step.Parent;
                        }
                        else
                        {
                            step = (GatherStep)step.Parent;
                        }
                    }
                }
            }
            // Reached when curStep is null or its whole ancestor chain is exhausted. Returns the
            // first step of the requested types that has a next operation.
            for (int i = 0; i < stepList.Count; i++)
            {
                step = stepList[i];
                if (step.DataType == dataType && dataOpeType.Value == step.DataOpeType.Value)
                {
                    ope = step.NextOperate(testStep);
                    if (ope != null)
                    {
                        return step;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Sets HasOperate on every operation of each step of the given types. The overload below
        /// exempts one step and the steps related to it.
        /// </summary>
        public void SetAllStepFinish(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            GatherStep step = null;
            for (int i = 0, len = stepList.Count; i < len; i++)
            {
                step = stepList[i];

                if (step.DataType == dataType && dataOpeType.Value == step.DataOpeType.Value)
                {
                    for (int j = 0, opeLen = step.ListOperate.Count; j < opeLen; j++)
                    {
                        step.ListOperate[j].HasOperate = true;
                    }
                }
            }
        }

        /// <summary>
        /// 将除此步骤及其父步骤外的所有步骤中的操作全置为已完成
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType"></param>
        /// <param name="besidesStep"></param>
        public void SetAllStepFinish(ContentTypeEnum dataType, DataOpeType dataOpeType, GatherStep besidesStep)
        {
            // A null besidesStep means nothing is exempt, so the simpler overload is used.
            if (besidesStep == null)
            {
                SetAllStepFinish(dataType, dataOpeType);
                return;
            }
            GatherStep step = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                step = stepList[i];
                // Skips besidesStep itself (compared by Equals) and every step for which
                // IsMyParent(besidesStep) returns true. All other steps of the given types get
                // every operation marked done.
                if (step.DataType == dataType && dataOpeType.Value == step.DataOpeType.Value && !step.Equals(besidesStep) && !step.IsMyParent(besidesStep))
                {
                    for (int j = 0, opeLen = step.ListOperate.Count; j < opeLen; j++)
                    {
                        step.ListOperate[j].HasOperate = true;
                    }
                }
            }
        }

        /// <summary>
        /// 清除对应数据类型的采集步骤中操作的完成状态，
        /// 以便于再次采集。
        /// </summary>
        /// <param name="dataType"></param>
        /// <param name="dataOpeType">如果为null则清除所有操作类型的。</param>
        public void ClearStepOperateState(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            GatherStep step = null;
            for (int i = 0, len = stepList.Count; i < len; i++)
            {
                step = stepList[i];
                // The data type must always match. A null dataOpeType widens the match to every
                // operation type, so the null check has to come before Value is read.
                if (step.DataType == dataType)
                {
                    if (dataOpeType == null || dataOpeType.Value == step.DataOpeType.Value)
                    {
                        step.InitialStep();
                    }
                }
            }
        }
        /// <summary>
        /// 清除集合中所有的记录
        /// </summary>
        public void Clear()
        {
            // Drops the steps without disposing them. Use Dispose when the steps themselves are to
            // be released.
            stepList.Clear();
        }
        /// <summary>
        /// 注销集合中所有的记录
        /// </summary>
        public void Dispose()
        {
            // Disposes each step, then empties the list. The collection can be refilled with Add
            // afterwards.
            for (int i = 0; i < stepList.Count; i++)
            {
                stepList[i].Dispose();
            }
            stepList.Clear();
        }
    }
}
