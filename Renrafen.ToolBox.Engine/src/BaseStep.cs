/*
 * Models one step of a script as a node in a tree of steps, each holding an ordered list of
 * operations that can have child operations of their own. Setting Parent links a step into its
 * parent's ChildSteps, while ParentId and ParentOpeId are only stored. NextOperate chooses the
 * next operation from the HasOperate and LastOpeSuc flags. It resumes after the current
 * operation's top-level ancestor and falls back to a scan from the start. Other members find
 * operations by id or by matching the browser's current page, and reset or mark operations
 * finished for this step and its ancestors.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renrafen.CommonUtil;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Engine.DataUtil;
using System.Web;

namespace Renrafen.ToolBox.Engine
{
    /// <summary>
    /// A step holds run state (TmpData, CurOpe and the operation flags) beside the fixed script
    /// settings from the constructor; InitialStep and SetAllOpeOrdiry clear the run state.
    /// </summary>
    public class BaseStep
    {
        private IList<BaseStep> listChild;
        private IList<BaseOperate> listOperate;
        /// <summary>
        /// Scratch data for the current run; InitialStep replaces it with a fresh empty instance.
        /// </summary>
        private EntityCustom tmpdata;
        private int id;
        private int parentId;
        private int parentOpeId;
        private string url;
        private BaseStep parent;
        /// <summary>
        /// Starts null on each new step and only changes through the FactUrl setter.
        /// </summary>
        private string factUrl;
        private int overTimeDefaultStep;
        private int opeAfterStepLoaded;
        private bool downloadFrames;
        private bool downloadImage;
        /// <summary>
        /// Operation last handed out for this step; when it is null, NextOperate scans from the
        /// first operation.
        /// </summary>
        private BaseOperate curOpe;
        private int sysId = 1;
        private ContentTypeEnum dataType = ContentTypeEnum.DataSort;
        private bool urlFullMatch = true;

        public BaseStep(int sysId, int id, string name, int parentId, int parentOpeId,
            ContentTypeEnum dataType, DataOpeType dataOpeType,
            string url, bool urlFullMatch, int overTimeDefaultStep, int opeAfterStepLoaded,
            bool downloadFrames, bool downloadImage, bool clearCache)
        {
            this.sysId = sysId;
            this.id = id;
            this.Name = name;
            this.parentId = parentId;
            this.parentOpeId = parentOpeId;
            this.dataType = dataType;

            this.url = url;
            this.urlFullMatch = urlFullMatch;
            this.factUrl = null;

            this.overTimeDefaultStep = overTimeDefaultStep;
            this.opeAfterStepLoaded = opeAfterStepLoaded;
            this.downloadFrames = downloadFrames;
            this.DataOpeType = dataOpeType;
            this.downloadImage = downloadImage;
            this.ClearCache = clearCache;

            this.tmpdata = new EntityCustom();

            listChild = new List<BaseStep>();
            this.listOperate = new List<BaseOperate>();
        }

        private void AddChildStep(BaseStep step)
        {
            // Prevents a duplicate entry when Parent is assigned the same step more than once.
            if (!listChild.Contains(step))
            {
                this.listChild.Add(step);
            }
        }

        /// <summary>
        /// Resets the run state: a fresh TmpData, no current operation, and every top-level
        /// operation returned to its initial state through GoOrdiryState.
        /// </summary>
        internal void InitialStep()
        {
            this.tmpdata = new EntityCustom();
            this.CurOpe = null;
            IList<BaseOperate> opes = this.ListOperate;
            for (int i = 0; i < opes.Count; i++)
                opes[i].GoOrdiryState();
        }

        #region Public properties
        public EntityCustom TmpData
        {
            get { return tmpdata; }
        }

        public string Name { get; private set; }

        public virtual string OpeTypeName
        {
            get { return ""; }
        }

        public int OverTimeDefaultStep
        {
            get { return overTimeDefaultStep; }
        }

        public bool DownloadFrames
        {
            get { return downloadFrames; }
        }

        public bool DownloadImage
        {
            get { return this.downloadImage; }
        }

        public bool ClearCache
        {
            get;
            private set;
        }

        public bool OpeAfterStepLoaded
        {
            get
            {
                // Stored as an int and true only for 1, so 0, 2 or -1 all read as false.
                if (opeAfterStepLoaded == 1)
                    return true;
                return false;
            }
        }

        public int SysId
        {
            get { return sysId; }
        }

        public DataOpeType DataOpeType
        {
            get;
            private set;
        }

        public BaseStep Parent
        {
            get { return parent; }
            // Also registers this step in the new parent's ChildSteps.
            set
            {
                parent = value;
                if (parent != null)
                {
                    parent.AddChildStep(this);
                }
            }
        }

        /// <summary>
        /// True when step is this step or any ancestor, found by walking up through parent. A step
        /// without a parent matches only itself, and a null step matches any step that has a
        /// parent. For example, take C with parent B and grandparent A: IsMyParent(A) recurses from
        /// C to B, finds that B.parent equals A, and returns true.
        /// </summary>
        public bool IsMyParent(BaseStep step)
        {
            if (this.Equals(step))
                return true;
            if (parent == null)
                return false;
            if (step == null)
                return true;

            if (this.parent.Equals(step))
                return true;
            return this.parent.IsMyParent(step);
        }

        public int ID
        {
            get { return id; }
        }

        public int ParentId
        {
            get { return parentId; }
        }

        public int ParentOpeId
        {
            get { return parentOpeId; }
        }

        public IList<BaseStep> ChildSteps
        {
            get { return listChild; }
        }

        public IList<BaseOperate> ListOperate
        {
            get { return this.listOperate; }
        }

        public ContentTypeEnum DataType
        {
            get { return dataType; }
        }

        public string Url
        {
            get
            {
                // Decoded on every read, so a stored a%20b comes back as "a b", and a plus sign
                // also becomes a space.
                return System.Web.HttpUtility.UrlDecode(url);
            }
        }

        public bool UrlFullMatch
        {
            get { return false ; }
        }

        public string FactUrl
        {
            get { return factUrl; }
            set { factUrl = value; }
        }

        public BaseOperate CurOpe {
            get { return this.curOpe; }
            set {this.curOpe = value;}
        }
        #endregion

        /// <summary>
        /// Continues from CurOpe when it is set, and otherwise scans from the start. When testStep
        /// is not null, it limits plain operations to those that IsRightOpeToTestStep accepts.
        /// </summary>
        public BaseOperate NextOperate(BaseStep testStep)
        {
            if (CurOpe != null)
            {
                return NextOperate(testStep, CurOpe);
            }
            else
                return GetNextOperateFromStep(testStep);
        }

        /// <summary>
        /// Scans the top-level operations in order. A finished one acts only as a container, whose
        /// NextChildOpe is asked for pending children. The first unfinished one is returned when
        /// testStep is null or it accepts testStep, and rejected ones are skipped. Returns null
        /// when nothing is pending.
        /// </summary>
        private BaseOperate GetNextOperateFromStep(BaseStep testStep)
        {
            BaseOperate op = null;
            for (int i = 0; i < listOperate.Count; i++)
            {
                if (listOperate[i].HasOperate)
                {
                    op = listOperate[i].NextChildOpe(testStep);
                    if (op != null)
                    {
                        return op;
                    }
                    else
                        continue;
                }
                else
                {
                    if (testStep == null)
                        return listOperate[i];
                    if (listOperate[i].IsRightOpeToTestStep(testStep))
                        return listOperate[i];
                }
            }
            return null;
        }

        private BaseOperate NextOperate(BaseStep testStep, BaseOperate lastOpe)
        {
            if (lastOpe == null)
            {
                throw new Exception("参数lastope不能为空");
            }

            // An unfinished operation whose last attempt failed is returned again so that it is
            // retried.
            if (!lastOpe.HasOperate && !lastOpe.LastOpeSuc)
            {
                return lastOpe;
            }

            // Resuming works at the top level, so a nested last operation is replaced by its
            // top-level ancestor in this step.
            BaseOperate lastCurStepDirectOpe = GetCurStepDirectOperate(lastOpe);

            BaseOperate op = null;
            BaseOperate chdOpe = null;
            bool ifAfterLast = false;
            // For example, with operations A, B and C where lastOpe is a child of B,
            // B.NextChildOpe is tried first. If it yields nothing and B is not an unfinished
            // Circle, the result is C when C is unfinished and accepts testStep, or C's pending
            // child when C is finished.
            for (int i = 0; i < listOperate.Count; i++)
            {
                op = listOperate[i];
                if (op.Equals(lastCurStepDirectOpe))
                {
                    chdOpe = op.NextChildOpe(testStep);
                    if (chdOpe != null)
                    {
                        return chdOpe;
                    }
                    // An unfinished Circle operation is handed back to be repeated once its
                    // children are exhausted.
                    if (op.OperateType == OperateTypeEnum.Circle && !op.HasOperate)
                    {
                        return op;
                    }
                    ifAfterLast = true;
                    continue;
                }

                if (ifAfterLast)
                {
                    if (!op.HasOperate)
                    {
                        if (testStep == null || op.IsRightOpeToTestStep(testStep))
                        {
                            return op;
                        }
                        else
                            continue;
                    }
                    else
                    {
                        chdOpe = op.NextChildOpe(testStep);
                        if (chdOpe != null)
                            return chdOpe;
                    }
                }
            }
            // Nothing is pending after the last position, so the search wraps around to the first
            // operation and can pick up earlier operations that are still pending.
            return GetNextOperateFromStep(testStep);
        }

        /// <summary>
        /// Follows ParentOpe up to the operation that has no parent.
        /// </summary>
        private BaseOperate GetCurStepDirectOperate(BaseOperate lastope)
        {
            if (lastope.ParentOpe == null)
            {
                return lastope;
            }
            return GetCurStepDirectOperate(lastope.ParentOpe);
        }

        //.依据浏览器当前所在引擎脚本位置，获取跳转的脚本步骤
        private BaseOperate GetGoToOtherStepOpe(MyWebBrowser wb, string docUrl, string css, BaseOperate parentOpe)
        {
            // Recursive part of the search over parentOpe's children, using the same order and
            // matching rules as the public overload; a null parent ends the branch.
            if (parentOpe == null)
                return null;
            bool ifTheSamePage = false;
            for (int i = 0; i < parentOpe.ChildOpeList.Count; i++)
            {
                if (parentOpe.ChildOpeList[i].GoToOtherStep)
                {
                    if (parentOpe.ChildOpeList[i].FrameUrl == null || docUrl.IndexOf(parentOpe.ChildOpeList[i].FrameUrl) >= 0)
                    {
                        ifTheSamePage = JOperate.IfTheSameDom(wb, docUrl, css, parentOpe.ChildOpeList[i].CssSelection);
                        if (ifTheSamePage)
                            return parentOpe.ChildOpeList[i];
                        BaseOperate o1 = GetGoToOtherStepOpe(wb, docUrl, css, parentOpe.ChildOpeList[i]);
                        if (o1 != null)
                        {
                            return o1;
                        }
                        continue;
                    }
                }
                BaseOperate o2 = GetGoToOtherStepOpe(wb, docUrl, css, parentOpe.ChildOpeList[i]);
                if (o2 != null)
                    return o2;
            }
            return null;
        }

        //.依据浏览器当前所在引擎脚本位置，获取跳转的脚本步骤
        //.wb and docurl and css  为浏览器当前参数
        public BaseOperate GetGoToOtherStepOpe(MyWebBrowser wb, string docUrl, string css)
        {
            // Searches depth-first in list order, each parent before its children. An operation
            // marked GoToOtherStep whose FrameUrl is null or a substring of docUrl is returned
            // when JOperate.IfTheSameDom says the page matches its CssSelection; otherwise its
            // children are searched. For other operations only the children are searched. The
            // first match wins, and the result is null if there is none.
            bool ifTheSamePage = false;
            for (int i = 0; i < listOperate.Count; i++)
            {
                if (listOperate[i].GoToOtherStep)
                {
                    if (listOperate[i].FrameUrl == null || docUrl.IndexOf(listOperate[i].FrameUrl) >= 0)
                    {
                        ifTheSamePage = JOperate.IfTheSameDom(wb, docUrl, css, listOperate[i].CssSelection);
                        if (ifTheSamePage)
                            return listOperate[i];
                        BaseOperate o1 = GetGoToOtherStepOpe(wb, docUrl, css, listOperate[i]);
                        if (o1 != null)
                        {
                            return o1;
                        }
                        continue;
                    }
                }
                BaseOperate o2 = GetGoToOtherStepOpe(wb, docUrl, css, listOperate[i]);
                if (o2 != null)
                    return o2;
            }
            return null;
        }

        private BaseOperate GetOpeById(int opeId, BaseOperate parentOpe)
        {
            for (int i = 0; i < parentOpe.ChildOpeList.Count; i++)
            {
                if (parentOpe.ChildOpeList[i].ID == opeId)
                    return parentOpe.ChildOpeList[i];
                BaseOperate o = GetOpeById(opeId, parentOpe.ChildOpeList[i]);
                if (o != null)
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Searches each top-level operation and then its subtree, depth-first, and returns the
        /// first one with the id, or null. Duplicate ids resolve to the earlier one in that order.
        /// </summary>
        public BaseOperate GetOpeById(int opeId)
        {
            for (int i = 0; i < listOperate.Count; i++)
            {
                if (listOperate[i].ID == opeId)
                    return listOperate[i];
                BaseOperate o = GetOpeById(opeId, listOperate[i]);
                if (o != null)
                    return o;
            }
            return null;
        }

        /// <summary>
        /// Starts at the parent, so this step's own operations are left unchanged.
        /// </summary>
        public void SetParentFinish()
        {
            SetParentFinish(parent);
        }

        /// <summary>
        /// Marks every top-level operation of each ancestor as done, except those with
        /// ManualChangeOpeState, so that NextOperate on those steps only looks into their children.
        /// </summary>
        private void SetParentFinish(BaseStep parent)
        {
            if (parent == null)
                return;

            for (int i = 0; i < parent.listOperate.Count; i++)
            {
                if (!parent.listOperate[i].ManualChangeOpeState)
                    parent.listOperate[i].HasOperate = true;
            }
            SetParentFinish(parent.parent);
        }

        public bool CanOperate
        {
            get
            {
                // True when NextOperate yields something, which includes a failed current
                // operation waiting to be retried.
                BaseOperate op = NextOperate(null);
                if (op != null)
                    return true;
                return false;
            }
        }

        public void SetAllOpeOrdiry()
        {
            // The same reset as InitialStep, except that TmpData is kept.
            this.CurOpe = null;
            IList<BaseOperate> opes = this.ListOperate;
            for (int i = 0; i < opes.Count; i++)
                opes[i].GoOrdiryState();
        }

        public void SetAllOpeFinish(bool containChild)
        {
            // Marks the top-level operations done; with containChild, each one also finishes its
            // child steps and child operations through BaseOperate.
            IList<BaseOperate> opes = this.ListOperate;
            for (int i = 0; i < opes.Count; i++)
            {
                opes[i].HasOperate = true;
                if (containChild)
                {
                    opes[i].SetChildStepFinish();
                    opes[i].SetChildOpeFinish();
                }
            }
        }

        public void Dispose()
        {
        }
    }
}
