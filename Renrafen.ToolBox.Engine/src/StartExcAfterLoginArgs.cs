/*
 * An immutable bundle of the values needed to resume step execution after a login: the step to
 * start from, whether the browser has already navigated to a blank page, the target URL and the
 * extra start steps. Each value is set once in the constructor behind a private setter.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
    internal class StartExcAfterLoginArgs
    {
        public StartExcAfterLoginArgs(BaseStep aimStep, bool hasNavToBlank, string aimUrl, IList<BaseStep> otherAimStepList)
        {
            this.AimStep = aimStep;
            this.HasNavToBlank = hasNavToBlank;
            this.AimUrl = aimUrl;
            // The list reference is stored as given, so later changes the caller makes to it show
            // through OtherAimStepList.
            this.OtherAimStepList = otherAimStepList; 
        }

        /// <summary>
        /// 起始执行步骤
        /// </summary>
        public BaseStep AimStep { get; private set; }
        /// <summary>
        /// 是否已经导航至空白页面
        /// </summary>
        public bool HasNavToBlank { get; private set; }
        /// <summary>
        /// 欲响应的目的Url
        /// </summary>
        public string AimUrl { get; private set; }
        /// <summary>
        /// 辅助起始步骤列表
        /// </summary>
        public IList<BaseStep> OtherAimStepList { get; private set; }


    }
}
