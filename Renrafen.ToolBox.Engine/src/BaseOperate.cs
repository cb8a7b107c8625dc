/*
 * Models one node in a step's tree of browser operations and tracks how far it has run through the
 * page elements it matches. Initial(wb) counts matching elements through JOperate and applies the
 * position rules to set totalCount and the starting opeIndex. AddOpeIndex then moves the index
 * after each run and marks the node finished; the HasOperate setter can finish other operations
 * that follow this one. NextChildOpe walks the child operations to choose the next node to run.
 * GoOrdiryState and the SetChild*Ordiry/SetChild*Finish helpers reset or finish whole subtrees,
 * including child steps whose ParentOpeId equals this ID.
 */
using System;
using System.Collections.Generic;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// A node holds its configuration, which is fixed at construction, and per-run state that
    /// Initial, AddOpeIndex and GoOrdiryState change. Child nodes sit in childOpeList, and child
    /// steps are linked through their ParentOpeId.
    /// </summary>
    public class BaseOperate
    {
        private string cssSelection;
        private OperateTypeEnum operateType = OperateTypeEnum.Click;
        private string frameUrl;
        private bool manualChangeOpeState;
        private int id;
        private BaseStep step;
        private int opeContentId;
        private string defaultValue;
        private int dataType;
        private int pos;
        /// <summary>
        /// Defaults to 1, but the constructor always overwrites it. A negative value makes Initial
        /// run the node once with opeIndex -1, and makes AddOpeIndex jump straight to TotalCount.
        /// </summary>
        private int customPos = 1;
        private string property;
        private string prefix;
        private string suffix;
        private bool goToOtherStep;
        private bool fixExist;
        private DesElementPosEnum desPos;
        private int finishFollowBrother;
        private bool gatherFromParent;
        private int parentLevels;
        private bool waitToExcOther;
        /// <summary>
        /// Filled only by AddChildOpe, which also sets each child's parentOpe. List order is the
        /// order that NextChildOpe, Index and the first/last gather checks use.
        /// </summary>
        private IList<BaseOperate> childOpeList = new List<BaseOperate>();
        private string customErrInfo;
        private bool gatherAccordingIndex;
        private bool isExcRs;
        private bool keyInSelected;
        private int keyType;
        private string keyCustom;
        private string judgeCondition;
        private int inOneTrWithOpe;
        private int maxCount;
        private BaseOperate parentOpe;
        

        /// <summary>
        /// Copies the configuration and then puts the node in its not-yet-run state. The step
        /// argument is needed at once, because GoOrdiryState reads step.ChildSteps.
        /// </summary>
        protected BaseOperate(BaseStep step, int id, string name, string cssSelection, OperateTypeEnum operateType,
            string frameUrl, bool manualChangeOpeState, int opeContentId, string defaultValue, int dataType, int pos,
            string property, string prefix, string suffix, bool goToOtherStep, bool fixExist, DesElementPosEnum desPos,
            int finishFollowBrother, bool gatherFromParent, int parentLevels, bool waitToExcOther,
            int customPos, string customErrInfo, bool needReplacePro, string replaceProName, string replaceProText,
            bool needReplaceEvent, string replaceEventName, string replaceEventMethod, bool keyInSelected, int keyType,
            string keyCustom, int inOneTrWithOpe, int maxCount, bool gatherAccordingIndex, bool isExcRs, string judgeCondition,
            bool isFinishWhenErr, bool isFinishWhenSuc, bool gatherWithRegular, int groupIndex)
        {
            this.step = step;
            this.id = id;
            this.Name = name;
            this.operateType = operateType;
            this.frameUrl = frameUrl;
            this.cssSelection = cssSelection;
            this.defaultValue = defaultValue;
            this.manualChangeOpeState = manualChangeOpeState;
            this.opeContentId = opeContentId;
            // Content is loaded only for a positive id. Otherwise operateContent stays null, and
            // AddOpeIndex checks for that before reading NeedSplit.
            if (this.opeContentId > 0)
            {
                this.operateContent = OperateContentGetter.GetContentById(this.opeContentId);
            }

            // A node starts as top-level in its step. AddChildOpe on another node is the only way
            // to give it a parent.
            this.parentOpe = null;
            this.dataType = dataType;
            this.pos = pos;
            this.property = property;
            this.prefix = prefix;
            this.suffix = suffix;
            this.goToOtherStep = goToOtherStep;
            this.fixExist = fixExist;
            this.desPos = desPos;
            this.customPos = customPos;
            this.finishFollowBrother = finishFollowBrother;
            this.gatherFromParent = gatherFromParent;
            this.parentLevels = parentLevels;
            this.waitToExcOther = waitToExcOther;
            this.customErrInfo = customErrInfo;
            this.needReplacePro = needReplacePro;
            this.replaceProName = replaceProName;
            this.replaceProText = replaceProText;
            this.needReplaceEvent = needReplaceEvent;
            this.replaceEventName = replaceEventName;
            this.replaceEventMethod = replaceEventMethod;
            this.keyInSelected = keyInSelected;
            this.keyType = keyType;
            this.keyCustom = keyCustom;
            this.inOneTrWithOpe = inOneTrWithOpe;
            this.maxCount = maxCount;            
            this.gatherAccordingIndex = gatherAccordingIndex;
            this.isExcRs = isExcRs;
            this.judgeCondition = judgeCondition;            
            this.IsFinishWhenErr = isFinishWhenErr;
            this.IsFinishWhenSuc = isFinishWhenSuc;
            this.GatherWithRegular = gatherWithRegular;
            // The group index is stored one lower than the value passed in. For example,
            // groupIndex 1 is stored as 0, and 0 is stored as -1.
            this.GroupIndex = groupIndex - 1;

            // Must come after step is assigned. It resets the run state and clears the state of
            // child steps attached to this ID.
            this.GoOrdiryState();
        }

        public string Name
        {
            get;
            private set;
        }

        public bool IsFinishWhenErr
        {
            get;
            private set;
        }

        public bool IsFinishWhenSuc
        {
            get;
            private set;
        }

        /// <summary>
        /// 是否以正则表达式采集
        /// </summary>
        public bool GatherWithRegular
        {
            get;
            private set;
        }

        /// <summary>
        /// 按正则匹配采集时，取第几组内容，默认0
        /// </summary>
        public int GroupIndex
        {
            get;
            private set;
        }

        /// <summary>
        /// Run state: hasInitial stops Initial from counting twice in one run. totalCount and
        /// opeIndex describe the element range still to process. hasOperate marks the node
        /// finished. lastOpeSuc and lastOpeIndexAdded record what the last AddOpeIndex did.
        /// </summary>
        private bool hasInitial = false;
        private int totalCount = 0;
        private int opeIndex = 0;
        private bool hasOperate = false;
        private string opeResult;
        private bool lastOpeSuc;
        private bool lastOpeIndexAdded;

        /// <summary>
        /// Resets the counters for a new range and marks the node as initialised. Callers may set
        /// opeIndex again afterwards to choose where processing starts.
        /// </summary>
        private void InitialFact(int totalCount)
        {
            this.totalCount = totalCount;
            this.opeIndex = 0;
            this.hasOperate = false;
            this.hasInitial = true;
            this.curChildOpe = null;
            this.lastOpeIndexAdded = false;
        }

        /// <summary>
        /// Returns keyCustom only when keyInSelected is set and keyCustom is not empty; otherwise
        /// it returns null. The result is passed to JOperate as the key argument for counting and
        /// gathering.
        /// </summary>
        public virtual string GetKeyInSelected()
        {
            if (this.keyInSelected)
            {
                if (this.keyCustom != null && keyCustom.Length > 0)
                {
                    return this.keyCustom;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The back-link set here is what Level, Index, IsFirstGatherOperate and GetOpeWhereInOneTr
        /// use to find the sibling list. Adding the same child twice is not rejected.
        /// </summary>
        public void AddChildOpe(BaseOperate childOpe)
        {
            if (childOpe == null)
            {
                throw new Exception("参数不能为空");
            }
            childOpe.parentOpe = this;
            this.childOpeList.Add(childOpe);
        }

        /// <summary>
        /// 测试节点是否属于当前操作
        /// </summary>
        /// <param name="ope"></param>
        /// <returns></returns>
        private bool IsRightOpeToTestStep(BaseStep testStep, BaseOperate ope)
        {
            if (testStep.ParentOpeId == ope.ID)
            {
                return true;
            }
            else
            {
                BaseOperate childOpe = null;
                for (int i = 0; i < ope.ChildOpeList.Count; i++)
                {
                    childOpe = ope.ChildOpeList[i];
                    if (childOpe.IsRightOpeToTestStep(testStep, childOpe))
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Decides whether this node leads to testStep or to one of its ancestor steps, so that
        /// NextChildOpe can skip nodes unrelated to the step under test.
        /// </summary>
        public bool IsRightOpeToTestStep(BaseStep testStep)
        {
            // A leaf that does not jump to another step matches any test step, including null.
            if (!this.goToOtherStep && this.childOpeList.Count <= 0)
            {
                return true;
            }

            if (testStep == null)
            {
                return false;
            }

            if (this.IsRightOpeToTestStep(testStep, this))
            {
                return true;
            }

            // Walks up the step chain. When testStep.Parent is null, the next call returns false
            // at the null check.
            return this.IsRightOpeToTestStep(testStep.Parent);
        }

        /// <summary>
        /// 是否为操作列表的第一个操作
        /// </summary>
        public bool IsFirstGatherOperate
        {
            get
            {
                if (this.OperateType != OperateTypeEnum.GatherData)
                {
                    return false;
                }

                IList<BaseOperate> opeList = null;
                if (this.ParentOpe == null)
                {
                    opeList = this.Step.ListOperate;
                }
                else
                {
                    opeList = this.ParentOpe.ChildOpeList;
                }

                // Scans in list order, so this node counts as first only if no other GatherData
                // sibling comes before it. For example, with [Click, GatherA, GatherB], GatherA is
                // first and GatherB is not.
                for (int i = 0; i < opeList.Count; i++)
                {
                    if (opeList[i].Equals(this))
                    {
                        return true;
                    }
                    if (opeList[i].OperateType == OperateTypeEnum.GatherData)
                    {
                        return false;
                    }
                }

                // Also reached when this node is not found in its own sibling list.
                return false;
            }
        }

        /// <summary>
        /// 是否为操作列表的最后一个操作
        /// </summary>
        public bool IsLastGatherOperate
        {
            get
            {
                if (this.OperateType != OperateTypeEnum.GatherData)
                {
                    return false;
                }

                bool isLast = true;
                bool hasPassed = false;
                IList<BaseOperate> opeList = null;
                if (this.ParentOpe == null)
                {
                    opeList = this.Step.ListOperate;
                }
                else
                {
                    opeList = this.ParentOpe.ChildOpeList;
                }
                for (int i = 0; i < opeList.Count; i++)
                {
                    if (opeList[i].Equals(this))
                    {
                        hasPassed = true;
                        continue;
                    }
                    else if (hasPassed && opeList[i].OperateType == OperateTypeEnum.GatherData)
                    {
                        if (!opeList[i].HasOperate)
                        {
                            isLast = false;
                            break;
                        }
                    }
                }

                return isLast;
            }
        }

        /// <summary>
        /// Scans ope's children in order. It returns the first unfinished child that fits testStep
        /// (any child when testStep is null). For a finished child, it looks inside that child
        /// through its public NextChildOpe. Unfinished children that do not fit testStep are
        /// skipped.
        /// </summary>
        private BaseOperate NextChildOpe(BaseOperate ope, BaseStep testStep)
        {
            BaseOperate childOpe = null;
            BaseOperate nextOpe = null;
            for (int i = 0; i < ope.ChildOpeList.Count; i++)
            {
                childOpe = ope.ChildOpeList[i];
                if (!childOpe.hasOperate)
                {
                    if (testStep == null || (testStep != null && childOpe.IsRightOpeToTestStep(testStep)))
                    {
                        return childOpe;
                    }
                }
                else
                {
                    nextOpe = childOpe.NextChildOpe(testStep);
                    if (nextOpe != null)
                    {
                        return nextOpe;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 获取第一个需操作的子操作
        /// 若为空，则看其兄弟节点，再往上看其父节点的兄弟节点
        /// </summary>
        /// <returns></returns>
        public BaseOperate NextChildOpe(BaseStep testStep)
        {
            BaseOperate childOpe = null;
            BaseOperate nextOpe = null;
            if (this.curChildOpe == null)
            {
                return NextChildOpe(this, testStep);
            }
            else if (!this.curChildOpe.HasOperate && !this.curChildOpe.lastOpeSuc)
            {
                return this.curChildOpe;
            }
            else
            {
                bool passed = false;
                for (int i = 0; i < this.childOpeList.Count; i++)
                {
                    childOpe = this.childOpeList[i];
                    if (childOpe.Equals(this.curChildOpe))
                    {
                        nextOpe = childOpe.NextChildOpe(testStep);
                        if (nextOpe != null)
                        {
                            return nextOpe;
                        }
                        // An unfinished Circle child with nothing left inside it is returned
                        // itself, so its body can be run again.
                        if (childOpe.OperateType == OperateTypeEnum.Circle && !childOpe.HasOperate)
                        {
                            return childOpe;
                        }

                        passed = true;
                        continue;
                    }
                    else if (passed)
                    {
                        if (!childOpe.HasOperate)
                        {
                            if (testStep == null || (testStep != null && childOpe.IsRightOpeToTestStep(testStep)))
                            {
                                return childOpe;
                            }
                        }
                        else
                        {
                            nextOpe = childOpe.NextChildOpe(testStep);
                            if (nextOpe != null)
                            {
                                return nextOpe;
                            }
                        }
                    }
                }

                // None of the later siblings produced a node, so the search starts again from the
                // first child. It returns null when the whole subtree is finished or does not fit
                // testStep.
                return NextChildOpe(this, testStep);
            }
        }

        public IList<BaseOperate> ChildOpeList
        {
            get
            {
                return childOpeList;
            }
        }

        /// <summary>
        /// Works out the number of iterations for an OperateList node. With at least one matching
        /// element, text is gathered with count - 1 as its index argument and converted to an int.
        /// Any result of 0 or less becomes 1, so the list always runs at least once.
        /// </summary>
        private int GetOperateListCount(MyWebBrowser wb, int count)
        {
            if (count > 0)
            {
                count = DataConvert.ToInt(JOperate.GatherText(wb, this.FrameUrl, this.GatherWithRegular, this.CssSelection,
                this.GetKeyInSelected(), this.DefaultValue, this.Pos, this.Property, this.Prefix, this.Suffix, count - 1, false, 0, null,
                null, 0, false, this.GroupIndex));
            }

            if (count <= 0)
            {
                count = 1;
            }

            return count;
        }

        /// <summary>
        /// OperateList nodes always start at index 0. Other nodes with at least one element start
        /// at the last index unless their position is All. For example, a count of 3 with CustomAsc
        /// starts at index 2.
        /// </summary>
        private void Initial(MyWebBrowser wb, int count)
        {
            if (this.OperateType == OperateTypeEnum.OperateList)
            {
                count = this.GetOperateListCount(wb, count);
                this.InitialFact(count);
                this.opeIndex = 0;
                return;
            }

            this.InitialFact(count);            
            if (this.totalCount > 0 && this.DesElementPos != DesElementPosEnum.All)
            {
                this.opeIndex = this.totalCount - 1;
            }
            else
            {
                this.opeIndex = 0;
            }
        }

        public bool LastOpeSuc
        {
            get
            {
                return this.lastOpeSuc;
            }
        }

        /// <summary>
        /// Sets up the node before it runs. Registering as the parent's current child, and
        /// resetting children and attached child steps, happen on every call. Counting the elements
        /// happens only once, until GoOrdiryState clears hasInitial.
        /// </summary>
        public void Initial(MyWebBrowser wb)
        {
            this.curChildOpe = null;

            //ope如果有子ope，需设置为当前子ope
            if (this.ParentOpe != null)
            {
                this.ParentOpe.curChildOpe = this;
            }

            this.SetChildOpeOrdiry();
            this.SetChildStepOrdiry();
            this.lastOpeSuc = false;

            if (this.HasInitial)
            {
                return;
            }
            
            // When the first count returns 0, the page is asked once more before any fallback
            // applies.
            int count = this.GetHtmlElementCount(wb);
            if (count == 0)
            {
                count = this.GetHtmlElementCount(wb);
            }

            if (count <= 0)
            {
                // Condition and Judge nodes run once even when no element matches.
                if (this.OperateType == OperateTypeEnum.Condition || this.OperateType == OperateTypeEnum.Judge)
                {
                    count = 1;
                }
                else if (this.OperateType == OperateTypeEnum.GatherData && !string.IsNullOrEmpty(this.DefaultValue))
                {
                    // A GatherData node with a default value runs once on that default. If it
                    // follows a brother, it runs once only when that brother (initialised here if
                    // needed) has at least one element.
                    if (this.FinishFollowBrother <= 0)
                    {
                        count = 1;                        
                    }
                    else
                    {
                        BaseOperate brother = this.step.GetOpeById(this.FinishFollowBrother);
                        if (brother != null)
                        {
                            if (!brother.HasInitial)
                            {
                                brother.Initial(wb);
                            }
                            if (brother.TotalCount > 0)
                            {
                                count = 1;
                            }
                        }
                    }
                }
            }

            // After this step, Condition and default-valued GatherData nodes always have a count
            // of at least 1, whatever the brother check decided. Only other types can still reach
            // the positions below with 0.
            if (count <= 0)
            {
                if (this.OperateType == OperateTypeEnum.Condition || 
                    (this.OperateType == OperateTypeEnum.GatherData && !string.IsNullOrEmpty(this.DefaultValue)))
                {
                    count = 1;
                }
            }

            // A node marked FixExist that still has no elements raises HtmlElementNotFindException
            // instead of being skipped.
            if (this.FixExist && count <= 0)
            {
                throw new HtmlElementNotFindException(this);
            }

            // CustomAsc keeps elements up to customPos, and the start index is then the last of
            // these. For example, 10 elements with customPos 3 give count 3 and index 2 (the third
            // element). With fewer elements than customPos, count is 0 and there is nothing to
            // process.
            if (this.desPos == DesElementPosEnum.CustomAsc)
            {
                if (count >= this.customPos)
                {
                    count = this.customPos;
                }
                else
                {
                    count = 0;
                }
                this.Initial(wb, count);
            }
            else if (this.desPos == DesElementPosEnum.CustomDesc)
            {
                count = count - this.customPos + 1;
                if (count < 0)
                {
                    count = 0;
                }
                this.Initial(wb, count);
            }
            else
            {
                // A negative CustomPos gives one pass with opeIndex -1. Initial(wb, 1) first sets
                // the index to 0 or to 0 as the last index, and this line then overrides it.
                if (this.CustomPos < 0)
                {
                    this.Initial(wb, 1);
                    this.opeIndex = -1;    
                }
                else
                {
                    this.Initial(wb, count);
                }                
            }
        }

        /// <summary>
        /// Returns 1 without asking the page when there is no selector, when the position is
        /// UrlParm, or when the node is a Navigate or ManualOpe node. Otherwise JOperate counts the
        /// matches, capped by MaxCount.
        /// </summary>
        public int GetHtmlElementCount(MyWebBrowser wb)
        {
            if (this.CssSelection == null || this.Pos == GatherPosEnum.UrlParm
                || this.OperateType == OperateTypeEnum.Navigate || this.OperateType == OperateTypeEnum.ManualOpe)
            {
                return 1;
            }
            else
            {
                return JOperate.GetHtmlElementCount(wb, this.FrameUrl, this.GatherWithRegular, this.Pos, this.CssSelection,
                    this.GetKeyInSelected(), this.MaxCount);
            }
        }

        /// <summary>
        /// Top-level nodes are level 1, and each ancestor adds one. For example, a grandchild of a
        /// top-level node is level 3.
        /// </summary>
        public int Level
        {
            get
            {
                if (this.ParentOpe == null)
                {
                    return 1;
                }
                else
                {
                    return this.ParentOpe.Level + 1;
                }
            }
        }        

        /// <summary>
        /// Position in the sibling list, found by Equals. A node not found in its list also returns
        /// 0, which cannot be told apart from the first position.
        /// </summary>
        public int Index
        {
            get
            {
                if (this.ParentOpe == null)
                {
                    for (int i = 0; i < this.Step.ListOperate.Count; i++)
                    {
                        if (this.Step.ListOperate[i].Equals(this))
                        {
                            return i;
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < this.ParentOpe.ChildOpeList.Count; i++)
                    {
                        if (this.ParentOpe.ChildOpeList[i].Equals(this))
                        {
                            return i;
                        }
                    }
                }

                return 0;
            }
        }

        public virtual string OpeTypeName
        {
            get
            {
                return "";
            }
        }

        public virtual bool IsSimpleOperate
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Puts this node and its whole subtree back into the not-yet-run state. Child steps
        /// attached to this ID are reset too, and their TmpData is cleared. lastOpeSuc is not
        /// touched here; Initial(wb) clears it.
        /// </summary>
        public void GoOrdiryState()
        {
            this.hasInitial = false;
            this.hasOperate = false;
            this.totalCount = 0;
            this.opeIndex = 0;
            this.opeResult = null;
            this.curChildOpe = null;

            this.lastOpeIndexAdded = false;
            this.SetChildStepOrdiry();
            this.SetChildOpeOrdiry();            
        }

        /// <summary>
        /// 使操作前已经完成的测试步骤完成
        /// </summary>
        internal void SetChildStepFinish()
        {
            IList<BaseStep> childSteps = this.step.ChildSteps;            
            IList<BaseOperate> childStepOpes = null;
            BaseStep testStep = null;            
            for (int i = 0; i < childSteps.Count; i++)
            {
                testStep = childSteps[i];
                if (testStep.ParentOpeId == this.ID)
                {
                    childStepOpes = testStep.ListOperate;
                    for (int j = 0; j < childStepOpes.Count; j++)
                    {
                        childStepOpes[j].HasOperate = true;
                        childStepOpes[j].SetChildOpeFinish();
                        childStepOpes[j].SetChildStepFinish();
                    }

                    this.SetChildStepFinish(testStep);
                }
            }
        }

        /// <summary>
        /// Unlike the internal overload, this one does not filter by ParentOpeId. Every descendant
        /// step of parentStep is finished.
        /// </summary>
        private void SetChildStepFinish(BaseStep parentStep)
        {
            if (parentStep == null || parentStep.ChildSteps.Count <= 0)
            {
                return;
            }
            IList<BaseStep> childSteps = parentStep.ChildSteps;
            IList<BaseOperate> childStepOpes = null;
            BaseStep testStep = null;
            for (int i = 0; i < childSteps.Count; i++)
            {
                testStep = childSteps[i];
                childStepOpes = testStep.ListOperate;
                for (int j = 0; j < childStepOpes.Count; j++)
                {
                    childStepOpes[j].HasOperate = true;
                    childStepOpes[j].SetChildOpeFinish();
                    childStepOpes[j].SetChildStepFinish();
                }

                this.SetChildStepFinish(testStep);
            }
        }

        /// <summary>
        /// Marks all descendants as finished. Each assignment of HasOperate = true also runs the
        /// brother cascade in that child's setter.
        /// </summary>
        internal void SetChildOpeFinish()
        {
            BaseOperate childOpe = null;
            for (int i = 0; i < this.childOpeList.Count; i++)
            {
                childOpe = this.childOpeList[i];
                childOpe.HasOperate = true;
                childOpe.SetChildOpeFinish();
                childOpe.SetChildStepFinish();
            }
        }

        /// <summary>
        /// Resets each child recursively through GoOrdiryState, which in turn resets that child's
        /// own children and attached steps.
        /// </summary>
        private void SetChildOpeOrdiry()
        {
            for (int i = 0; i < this.childOpeList.Count; i++)
            {
                this.childOpeList[i].GoOrdiryState();
            }
        }

        /// <summary>
        /// Only child steps whose ParentOpeId is this ID are reset, and their temporary data is
        /// emptied along with their operations.
        /// </summary>
        private void SetChildStepOrdiry()
        {
            IList<BaseStep> childSteps = this.step.ChildSteps;
            IList<BaseOperate> childStepOpes = null;
            BaseStep testStep = null;            
            for (int i = 0; i < childSteps.Count; i++)
            {
                testStep = childSteps[i];
                if (testStep.ParentOpeId == this.ID)
                {
                    childStepOpes = testStep.ListOperate;
                    for (int j = 0; j < childStepOpes.Count; j++)
                    {
                        childStepOpes[j].GoOrdiryState();
                    }
                    testStep.TmpData.ClearField();
                }                
            }
        }

        public BaseOperate ParentOpe
        {
            get
            {
                return this.parentOpe;
            }
        }

        public int OpeContentId
        {
            get
            {
                return this.opeContentId;
            }
        }

        #region 内容库
        private OperateContent operateContent;

        public OperateContent OperateContent
        {
            get
            {
                return this.operateContent;
            }
        }
        #endregion

        /// <summary>
        /// 默认值
        /// </summary>
        public string DefaultValue
        {
            get
            {
                return this.defaultValue;
            }
        }

        /// <summary>
        /// 自定义的错误信息（若操作节点未找到）
        /// </summary>
        public string CustomErrInfo
        {
            get
            {
                return this.customErrInfo;
            }
        }

        public int DataType
        {
            get
            {
                return this.dataType;
            }
        }

        /// <summary>
        /// The stored int is mapped to GatherPosEnum through GatherPosGetter on every read.
        /// </summary>
        public GatherPosEnum Pos
        {
            get
            {
                return GatherPosGetter.GetGatherPos(this.pos);
            }
        }

        /// <summary>
        /// 操作属性
        /// </summary>
        public string Property
        {
            get
            {
                return this.property;
            }
        }

        /// <summary>
        /// 前缀字符
        /// </summary>
        public string Prefix
        {
            get
            {
                return this.prefix;
            }
        }

        /// <summary>
        /// 后缀字符
        /// </summary>
        public string Suffix
        {
            get
            {
                return this.suffix;
            }
        }

        /// <summary>
        /// 定位后节点位置：前，中，后
        /// </summary>
        public DesElementPosEnum DesElementPos
        {
            get
            {
                return this.desPos;
            }
        }

        public int FinishFollowBrother
        {
            get
            {
                return this.finishFollowBrother;
            }
        }

        public BaseStep Step
        {
            get
            {
                return this.step;
            }
        }

        public bool ManualChangeOpeState
        {
            get
            {
                return this.manualChangeOpeState;
            }
            set
            {
                this.manualChangeOpeState = value;
            }
        }

        public bool GatherAccordingIndex
        {
            get
            {
                return this.gatherAccordingIndex;
            }
        }

        public bool IsExcRs
        {
            get
            {
                return this.isExcRs;
            }
        }

        public bool GatherFromParent
        {
            get
            {
                return this.gatherFromParent;
            }
        }

        public bool WaitToExcOther
        {
            get
            {
                return this.waitToExcOther;
            }
        }

        public int ParentLevels
        {
            get
            {
                return this.parentLevels;
            }
        }

        /// <summary>
        /// Set by a child's Initial(wb) to that child, and cleared by InitialFact, GoOrdiryState
        /// and this node's own Initial(wb). NextChildOpe uses it as the point to continue from.
        /// </summary>
        private BaseOperate curChildOpe;

        public BaseOperate CurChildOpe
        {
            get
            {
                return this.curChildOpe;
            }
            set
            {
                this.curChildOpe = value;
            }
        }

        public bool HasOperate
        {
            get
            {
                return this.hasOperate;
            }
            // Setting false only stores the value. Setting true also finishes every brother whose
            // finishFollowBrother names this ID, together with that brother's children and
            // attached steps.
            set
            {
                this.hasOperate = value;

                if (!this.hasOperate)
                {
                    return;
                }

                //若指定使某个Ope完成时，则其兄弟节点也应随着完成
                BaseOperate brother = null;
                if (this.ParentOpe != null)
                {
                    for (int i = 0; i < this.ParentOpe.ChildOpeList.Count; i++)
                    {
                        brother = this.ParentOpe.ChildOpeList[i];
                        // A brother that this node itself follows is skipped, so two nodes that
                        // name each other do not set each other in an endless loop.
                        if (brother.finishFollowBrother == this.ID && this.finishFollowBrother != brother.ID)
                        {
                            // The brother is finished only when it sits before this node and this
                            // node had elements, or when this node had no elements at all.
                            if ((this.BrotherBeforeThis(brother) && totalCount > 0) || totalCount <= 0)
                            {
                                brother.HasOperate = true;
                                brother.SetChildOpeFinish();
                                brother.SetChildStepFinish();
                            }
                        }
                    }
                }

                // Top-level operations of the step are checked as well, even when this node has a
                // parent, so a top-level node can follow a nested one.
                for (int i = 0; i < this.Step.ListOperate.Count; i++)
                {
                    brother = this.Step.ListOperate[i];
                    if (brother.finishFollowBrother == this.ID && this.finishFollowBrother != brother.ID)
                    {
                        if ((this.BrotherBeforeThis(brother) && this.totalCount > 0) || this.totalCount <= 0)
                        {
                            brother.HasOperate = true;
                            brother.SetChildOpeFinish();
                            brother.SetChildStepFinish();
                        }    
                    }
                }
            }
        }

        /// <summary>
        /// 操作ID
        /// </summary>
        public int ID
        {
            get
            {
                return this.id;
            }
        }

        /// <summary>
        /// 所在框架url
        /// </summary>
        public string FrameUrl
        {
            get
            {
                return this.frameUrl;
            }
        }

        /// <summary>
        /// 元素选择器，css表达式
        /// </summary>
        public string CssSelection
        {
            get
            {
                return this.cssSelection;
            }
        }

        public string JudgeCondition
        {
            get
            {
                return this.judgeCondition;
            }
        }

        public bool GoToOtherStep
        {
            get
            {
                return this.goToOtherStep;
            }
        }

        public bool FixExist
        {
            get
            {
                return this.fixExist;
            }
        }

        /// <summary>
        /// 操作类型
        /// </summary>
        public OperateTypeEnum OperateType
        {
            get
            {
                return this.operateType;
            }
        }

        public bool HasInitial
        {
            get
            {
                return this.hasInitial;
            }
        }

        /// <summary>
        /// 此次Ope所对应的采集数据个数
        /// </summary>
        public int TotalCount
        {
            get
            {
                return this.totalCount;
            }
        }

        public int CustomPos
        {
            get
            {
                return this.customPos;
            }
        }

        public int OpeIndex
        {
            get
            {
                return this.opeIndex;
            }
        }

        #region 替换默认产品库
        private bool needReplacePro;
        private string replaceProName;
        private string replaceProText;
        private bool needReplaceEvent;
        private string replaceEventName;
        private string replaceEventMethod;

        public bool NeedReplacePro
        {
            get
            {
                return this.needReplacePro;
            }
        }
        public string ReplaceProName
        {
            get
            {
                return this.replaceProName;
            }
        }
        public string ReplaceProText
        {
            get
            {
                return this.replaceProText;
            }
        }
        public bool NeedReplaceEvent
        {
            get
            {
                return this.needReplaceEvent;
            }
        }
        public string ReplaceEventName
        {
            get
            {
                return this.replaceEventName;
            }
        }
        public string ReplaceEventMethod
        {
            get
            {
                return this.replaceEventMethod;
            }
        }
        #endregion

        #region 跳转至该页面前输入框值提交方式

        public bool KeyInSelected
        {
            get
            {
                return this.keyInSelected;
            }
        }

        public int KeyType
        {
            get
            {
                return this.keyType;
            }
        }

        #endregion

        public int MaxCount
        {
            get
            {
                return this.maxCount;
            }
        }

        public string KeyCustom
        {
            get
            {
                return this.keyCustom;
            }
        }
        
        /// <summary>
        /// 同一行操作
        /// </summary>
        public BaseOperate GetOpeWhereInOneTr()
        {
            if (this.inOneTrWithOpe == 0)
            {
                return null;
            }

            //若同行的父节点
            if (this.ParentOpe != null && this.inOneTrWithOpe == this.ParentOpe.ID)
            {
                return this.ParentOpe;
            }

            IList<BaseOperate> list = null;
            if (this.ParentOpe != null)
            {
                list = this.ParentOpe.ChildOpeList;
            }
            else
            {
                list = this.Step.ListOperate;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].ID == this.inOneTrWithOpe)
                {
                    return list[i];
                }
            }            

            return null;
        }

        public string CssOfOpeWhereInOneTr
        {
            get
            {
                BaseOperate ope = this.GetOpeWhereInOneTr();
                if (ope == null)
                {
                    return null;
                }
                else
                {
                    return ope.CssSelection;
                }
            }
        }

        /// <summary>
        /// Finds the nearest OperateList node. It checks this node, then its ancestors, and then
        /// moves across steps to the operation named by Step.ParentOpeId in the parent step. It
        /// returns null at the top step or when a lookup gives null.
        /// </summary>
        public static BaseOperate GetOperateListOpe(BaseOperate ope)
        {
            if (ope == null)
            {
                return null;
            }

            if (ope.OperateType == OperateTypeEnum.OperateList)
            {
                return ope;
            }

            if (ope.ParentOpe != null && ope.ParentOpe.OperateType == OperateTypeEnum.OperateList)
            {
                return ope.ParentOpe;
            }

            if (ope.ParentOpe != null && ope.ParentOpe.OperateType != OperateTypeEnum.OperateList)
            {
                return GetOperateListOpe(ope.ParentOpe);
            }

            if (ope.ParentOpe == null && (ope.Step.Parent == null))
            {
                return null;
            }

            if (ope.ParentOpe == null && ope.Step.Parent != null)
            {
                return GetOperateListOpe(ope.Step.Parent.GetOpeById(ope.Step.ParentOpeId));
            }

            return null;
        }

        public string KeyOfOpeWhereInOneTr
        {
            get
            {
                BaseOperate ope = this.GetOpeWhereInOneTr();
                if (ope == null)
                {
                    return null;
                }
                else
                {
                    return ope.GetKeyInSelected();
                }
            }
        }

        /// <summary>
        /// When the partner comes earlier in the sibling list, its index minus one is used, but
        /// never below 0. For example, 3 gives 2 and 0 gives 0. When the partner comes later or is
        /// not a sibling, its index is used as it is.
        /// </summary>
        public int IndexOfOpeWhereInOneTr
        {
            get
            {
                BaseOperate ope = this.GetOpeWhereInOneTr();
                if (ope == null)
                {
                    return 0;
                }
                else
                {
                    //判断是否在ope采集之前
                    if (this.BrotherBeforeThis(ope))
                    {
                        //不能超过ope本应采集最小个数
                        if (ope.OpeIndex > 0)
                        {
                            return ope.OpeIndex - 1;
                        }
                        else
                        {
                            return ope.OpeIndex;
                        }
                    }
                    else
                    {
                        return ope.OpeIndex;
                    }
                }
            }
        }        

        /// <summary>
        /// 每次操作的结果
        /// </summary>
        public string OpeResult
        {
            get
            {
                return this.opeResult;
            }
            set
            {
                this.opeResult = value;
            }
        }

        /// <summary>
        /// Records one finished run and moves the index. It also decides whether the node is now
        /// finished, and can hold the node open until its followed brother finishes.
        /// </summary>
        public void AddOpeIndex(int index)
        {
            int oldOpeIndex = this.OpeIndex;
            this.lastOpeSuc = true;
            //采集个数为0，若是采集所有内容，则将者及所有子节点标记为已完成
            if (this.TotalCount <= 0)
            {
                this.SetChildOpeFinish();
                if (this.GoToOtherStep)
                {
                    this.SetChildStepFinish();
                }
            }

            // A negative CustomPos, or content that needs splitting, jumps straight to TotalCount,
            // so a single call finishes the node.
            if (this.CustomPos < 0 || (this.OperateContent != null && this.OperateContent.NeedSplit))
            {
                this.opeIndex = this.TotalCount;
            }
            else
            {
                // The step can be negative. For example, index 0 with a step of -3 gives -3, which
                // is clamped to -1.
                this.opeIndex += index;
                if (this.opeIndex < -1)
                {
                    this.opeIndex = -1;
                }
            }

            //当操作节点下标超过应有下标最大值时（customPos的值，因为可以指定），标记为已完成
            if (!this.manualChangeOpeState)
            {
                // Unless the state is changed by hand, reaching totalCount finishes the node. For
                // example, with total 3 and index 3, the node is finished.
                if (this.opeIndex >= this.totalCount)
                {
                    this.HasOperate = true;
                }
            }

            //要求先完成某兄弟节点，才可完成当前节点
            if (this.finishFollowBrother > 0)
            {
                BaseOperate opeFollowFinish = this.step.GetOpeById(this.finishFollowBrother);
                if (opeFollowFinish != null)
                {
                    //若兄弟节点已被标记为完成，则当前节点为完成                        
                    if (opeFollowFinish.HasOperate)
                    {
                        this.HasOperate = true;
                    }
                    else
                    {
                        // Overrides any finish set above while the followed brother is still open.
                        // An index past the end is pulled back to the last element (or -1 for a
                        // negative CustomPos), so that element repeats. For example, with total 3,
                        // index 3 becomes 2.
                        this.HasOperate = false;
                        if (this.opeIndex >= this.totalCount && this.totalCount > 0)
                        {
                            if (this.CustomPos < 0)
                            {
                                this.opeIndex = -1;
                            }
                            else
                            {
                                this.opeIndex = this.totalCount - 1;
                            }
                        }
                    }
                }
            }

            // True only when the index actually grew. A pull-back, or a jump that does not
            // increase the index, leaves it false.
            if (this.OpeIndex > oldOpeIndex)
            {
                lastOpeIndexAdded = true;
            }
            else
            {
                lastOpeIndexAdded = false;
            }
        }
                
        /// <summary>
        /// 上一次是否为自动计算下标
        /// </summary>
        public bool LastOpeIndexAdded
        {
            get
            {
                return this.lastOpeIndexAdded;
            }
        }

        /// <summary>
        /// 兄弟节点位于当前节点前面
        /// </summary>
        /// <param name="brother"></param>
        /// <returns></returns>
        private bool BrotherBeforeThis(BaseOperate brother)
        {
            bool beforeThis = false;

            BaseOperate parentOpe = brother.ParentOpe;
            if (parentOpe != null)
            {
                for (int i = 0; i < parentOpe.ChildOpeList.Count; i++)
                {
                    if (parentOpe.ChildOpeList[i].Equals(this))
                    {
                        break;
                    }
                    if (parentOpe.ChildOpeList[i].Equals(brother))
                    {
                        beforeThis = true;
                        break;
                    }
                }
            }

            if (beforeThis)
            {
                return beforeThis;
            }

            for (int i = 0; i < this.step.ListOperate.Count; i++)
            {
                if (this.step.ListOperate[i].Equals(this))
                {
                    break;
                }
                if (this.step.ListOperate[i].Equals(brother))
                {
                    beforeThis = true;
                    break;
                }
            }

            return beforeThis;
        }
    }
}
