/*
 * A settable holder pairing the step to start from with the extra start steps for the target page.
 */
using System.Collections.Generic;

namespace Renrafen.ToolBox.Engine
{
    public class StartFirstStepArgs
    {
        /// <summary>
        /// 起始步骤
        /// </summary>
        public BaseStep StartStep { get; set; }
        /// <summary>
        /// 目标网页下的辅助起始步骤
        /// </summary>
        public IList<BaseStep> AimSteps { get; set; }
    }
}
