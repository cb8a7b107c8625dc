/*
 * Holds every UploadStep in insertion order and answers lookups over them: by id, by data and
 * operation type, by URL, and by whether a step still has work left. URL lookups first pass the
 * URL through UrlUtil.RemoveParmFromUrl and check the current step's children before the full
 * list. GetStepEqualUrl falls back from exact matching to substring matching. Most filters compare
 * DataOpeType by its Value, while GetSteps compares it with ==. The finish and reset methods
 * change the operation state kept inside each step, which the CanOperate and NextOperate checks in
 * the lookups then read.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    public class UploadStepCollection
    {
        /// <summary>
        /// Insertion order is search order: every lookup returns, or lists first, the earliest
        /// matching step.
        /// </summary>
        IList<UploadStep> stepList = new List<UploadStep>();

        public void Add(UploadStep step)
        {
            // A null step is rejected with an argument exception.
            if (step == null)
            {
                throw new ArgumentNullException("step", "参数不能为空");
            }
            // Duplicates are not checked, so the same step can sit in the list more than once.
            this.stepList.Add(step);
        }

        /// <summary>
        /// Linear scan that returns the first step with that ID, or null when no step has it.
        /// </summary>
        public UploadStep GetStepById(int stepId)
        {
            UploadStep theStep = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                theStep = stepList[i];
                if (theStep.ID == stepId)
                {
                    return theStep;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first step in insertion order whose data type and DataOpeType.Value match;
        /// parents and URLs play no part.
        /// </summary>
        public UploadStep GetFirstStep(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            UploadStep theStep = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                theStep = stepList[i];
                if (dataType == theStep.DataType && dataOpeType.Value == theStep.DataOpeType.Value)
                {
                    return theStep;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds an ordered list of candidate steps for a page. Steps whose
        /// IsMyParent(lastAutoExcStep) is true come first, then every other matching step in
        /// insertion order, and Contains keeps a step from being listed twice. A step matches when
        /// its data type and DataOpeType equal the arguments and the page URL is null or contains
        /// the step's Url, ignoring case.
        /// </summary>
        public IList<BaseStep> GetSteps(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, BaseStep lastAutoExcStep)
        {
            // The URL is normalised before any comparison, so both passes match against the same
            // text.
            url = UrlUtil.RemoveParmFromUrl(url);
            IList<BaseStep> listResult = new List<BaseStep>();
            BaseStep theStep = null;
            if (lastAutoExcStep != null)
            {
                for (int i = 0; i < this.stepList.Count; i++)
                {
                    theStep = stepList[i];
                    if (dataType == theStep.DataType && dataOpeType == theStep.DataOpeType)
                    {
                        if (url == null || (theStep.Url != null && url.IndexOf(theStep.Url, StringComparison.OrdinalIgnoreCase) >= 0))
                        {
                            if (theStep.IsMyParent(lastAutoExcStep))
                            {
                                listResult.Add(theStep);
                            }
                        }
                    }
                }
            }

            // The second pass repeats the same filters without the parent check and appends the
            // remaining matches after the priority ones.
            for (int i = 0; i < this.stepList.Count; i++)
            {
                theStep = stepList[i];
                if (dataType == theStep.DataType && dataOpeType == theStep.DataOpeType)
                {
                    if (url == null || (theStep.Url != null && url.IndexOf(theStep.Url, StringComparison.OrdinalIgnoreCase) >= 0))
                    {
                        if (!listResult.Contains(theStep))
                        {
                            listResult.Add(theStep);
                        }
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// 服务期实行自动识别，获取默认的采集数据或上传数据步骤
        /// </summary>
        /// <param name="dataType">数据类型：采集或者上传</param>
        /// <returns>返回顶层的步骤列表，如果没有，则返回空列表</returns>
        public IList<BaseStep> GetStepOfTopLevel(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            // A top-level step is one whose Parent is null. It is listed when it has no operations
            // at all or when CanOperate reports true.
            IList<BaseStep> listResult = new List<BaseStep>();
            UploadStep theStep = null;
            for (int i = 0; i < this.stepList.Count; i++)
            {
                theStep = stepList[i];

                if (dataOpeType.Value == theStep.DataOpeType.Value && dataType == theStep.DataType
                        && dataOpeType.Value == theStep.DataOpeType.Value
                        && theStep.Parent == null)
                {
                    if (theStep.ListOperate.Count <= 0 || theStep.CanOperate)
                    {
                        listResult.Add(theStep);
                    }
                }
            }
            return listResult;
        }

        /// <summary>
        /// Returns the first parent-less step, not marked UrlFullMatch, whose Url is a
        /// case-insensitive substring of the trimmed page URL and which has no operations or can
        /// operate. A null, empty or blank URL returns null before any step is examined.
        /// </summary>
        private UploadStep GetStepInUrlOfTopLevel(ContentTypeEnum dataType, DataOpeType dataOpeType, string url)
        {
            if (url == null || url.Trim().Length <= 0) { return null; }
            url = UrlUtil.RemoveParmFromUrl(url);
            UploadStep result = null;
            for (int i = 0; i < this.stepList.Count; i++)
            {
                result = stepList[i];

                if (dataOpeType.Value == result.DataOpeType.Value && dataType == result.DataType
                        && dataOpeType.Value == result.DataOpeType.Value
                        && (!result.UrlFullMatch) && url.ToLower().Trim().IndexOf(result.Url.ToLower().Trim()) >= 0
                        && result.Parent == null)
                {
                    if (result.ListOperate.Count <= 0 || result.CanOperate)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Finds the step for a page in three stages: children of curStep whose URL equals the page
        /// URL, then the whole list with the same test, then GetStepInUrl's substring search.
        /// Without testStep, a candidate must have no operations or CanOperate true. With testStep,
        /// that check is skipped and testStep.IsMyParent(candidate) must hold instead.
        /// </summary>
        public UploadStep GetStepEqualUrl(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, UploadStep curStep, UploadStep testStep)
        {
            if (url == null || url.Trim().Length <= 0) { return null; }
            url = UrlUtil.RemoveParmFromUrl(url);

            UploadStep result = null;
            // Children are checked first so that, when two steps share a URL, the one under the
            // current step is returned.
            if (curStep != null && curStep.ChildSteps.Count > 0)
            {
                for (int j = curStep.ChildSteps.Count, i = 0; i < j; i++)
                {
                    result = (UploadStep)curStep.ChildSteps[i];

                    if (dataType == result.DataType && dataOpeType.Value == result.DataOpeType.Value
                        && result.Url != null && url.ToLower().Trim() == result.Url.ToLower().Trim())
                    {
                        // When testStep is set this condition is always true, so the only filter
                        // left is the IsMyParent call below.
                        if (testStep != null || result.ListOperate.Count <= 0 || result.CanOperate)
                        {
                            if (testStep == null)
                            {
                                return result;
                            }
                            else if (testStep.IsMyParent(result))
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < this.stepList.Count; i++)
            {
                result = stepList[i];

                // An exact match ignores case and surrounding spaces. A step without a URL is
                // skipped here.
                if (dataType == result.DataType && dataOpeType.Value == result.DataOpeType.Value
                    && result.Url != null && url.ToLower().Trim() == result.Url.ToLower().Trim())
                {
                    if (testStep != null || result.ListOperate.Count <= 0 || result.CanOperate)
                    {
                        if (testStep == null)
                        {
                            return result;
                        }
                        else if (testStep.IsMyParent(result))
                        {
                            return result;
                        }
                    }
                }
            }
            // With no exact match anywhere, fall back to substring matching, which normalises the
            // already normalised URL a second time.
            return GetStepInUrl(dataType, dataOpeType, url, curStep, testStep);
        }

        private UploadStep GetStepInUrl(ContentTypeEnum dataType, DataOpeType dataOpeType, string url, UploadStep curStep, UploadStep testStep)
        {
            if (url == null || url.Trim().Length <= 0) { return null; }
            url = UrlUtil.RemoveParmFromUrl(url);

            UploadStep result = null;
            if (curStep != null && curStep.ChildSteps.Count > 0)
            {
                for (int j = curStep.ChildSteps.Count, i = 0; i < j; i++)
                {
                    result = (UploadStep)curStep.ChildSteps[i];

                    if (dataType == result.DataType && dataOpeType.Value == result.DataOpeType.Value
                        && (!result.UrlFullMatch) && result.Url != null && url.ToLower().Trim().IndexOf(result.Url.ToLower().Trim()) >= 0)
                    {
                        if (testStep != null || result.ListOperate.Count <= 0 || result.CanOperate)
                        {
                            if (testStep == null)
                            {
                                return result;
                            }
                            else if (testStep.IsMyParent(result))
                            {
                                return result;
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < this.stepList.Count; i++)
            {
                result = stepList[i];

                if (dataType == result.DataType && dataOpeType.Value == result.DataOpeType.Value
                    && (!result.UrlFullMatch) && result.Url != null && url.ToLower().Trim().IndexOf(result.Url.ToLower().Trim()) >= 0)
                {
                    if (testStep != null || result.ListOperate.Count <= 0 || result.CanOperate)
                    {
                        if (testStep == null)
                        {
                            return result;
                        }
                        else if (testStep.IsMyParent(result))
                        {
                            return result;
                        }
                    }
                }
            }
            // Null means no step matches even by substring.
            return null;
        }

        /// <summary>
        /// Finds the step that should run next. It returns curStep itself if NextOperate(testStep)
        /// gives an operation, otherwise the nearest ancestor that does, otherwise the first step
        /// in the list with matching data type and DataOpeType.Value that does. The checks on
        /// curStep and its ancestors ignore data type. Returns null when no step has a next
        /// operation.
        /// </summary>
        public UploadStep GetStepCanOperate(ContentTypeEnum dataType, DataOpeType dataOpeType, UploadStep curStep, UploadStep testStep)
        {
            UploadStep result = null;
            BaseOperate baseOpe = null;
            if (curStep != null)
            {
                result = curStep;
                //在本步骤中搜索
                baseOpe = result.NextOperate(testStep);

                if (baseOpe != null)
                {
                    return result;
                }

                // Walks up one level per pass, and the casts assume every parent is an UploadStep.
                // The walk ends at a step with no Parent.
                while (curStep.Parent != null)//在父步骤中搜索
                { 
                    baseOpe = curStep.Parent.NextOperate(testStep);

                    if (baseOpe != null)
                    {
                        return (UploadStep)curStep.Parent;
                    }
                    curStep = (UploadStep)curStep.Parent;
                }
            }
            //正常向下搜索
            for (int i = 0; i < this.stepList.Count; i++)
            {
                result = stepList[i];

                // Steps already tried above are examined again here if they pass this type filter.
                if (result.DataType == dataType && dataOpeType.Value == result.DataOpeType.Value)
                {
                    baseOpe = result.NextOperate(testStep);

                    if (baseOpe != null)
                    {
                        return result;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Calls InitialStep on every step of the given data type. A null dataOpeType resets all
        /// operation types of that data type; a non-null one resets only steps with the same Value.
        /// </summary>
        public void ClearStepOperateState(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            UploadStep theStep = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                theStep = stepList[i];
                if (theStep.DataType == dataType)
                {
                    if (dataOpeType == null || dataOpeType.Value == theStep.DataOpeType.Value)
                    {
                        theStep.InitialStep();
                    }
                }
            }
        }

        /// <summary>
        /// Drops the steps without disposing them, whereas Dispose disposes each step first and
        /// then empties the list.
        /// </summary>
        public void Clear()
        {
            this.stepList.Clear();
        }

        public void Dispose()
        {
            for (int i = 0; i < stepList.Count; i++)
            {
                stepList[i].Dispose();
            }
            this.stepList.Clear();
        }

        /// <summary>
        /// Marks every operation of each matching step as done by setting HasOperate to true.
        /// </summary>
        public void SetAllStepFinish(ContentTypeEnum dataType, DataOpeType dataOpeType)
        {
            UploadStep theStep = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                theStep = stepList[i];
                if (theStep.DataType == dataType && dataOpeType.Value == theStep.DataOpeType.Value)
                {
                    for (int j = 0; j < theStep.ListOperate.Count; j++)
                    {
                        theStep.ListOperate[j].HasOperate = true;
                    }
                }
            }
        }
        /// <summary>
        /// Works like the two-argument form, but leaves besidesStep and every step for which
        /// IsMyParent(besidesStep) is true in their current state. A null besidesStep falls back to
        /// marking all matching steps.
        /// </summary>
        public void SetAllStepFinish(ContentTypeEnum dataType, DataOpeType dataOpeType, UploadStep besidesStep)
        {
            if (besidesStep == null)
            {
                SetAllStepFinish(dataType, dataOpeType);
                return;
            }
            UploadStep theStep = null;
            for (int i = 0; i < stepList.Count; i++)
            {
                theStep = stepList[i];
                if (theStep.DataType == dataType
                    && dataOpeType.Value == theStep.DataOpeType.Value
                    && (!theStep.Equals(besidesStep))
                    && (!theStep.IsMyParent(besidesStep)))
                {
                    for (int j = 0; j < theStep.ListOperate.Count; j++)
                    {
                        theStep.ListOperate[j].HasOperate = true;
                    }
                }
            }
        }
    }
}
