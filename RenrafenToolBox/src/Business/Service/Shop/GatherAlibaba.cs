/*
 * Category gatherer built on BaseGather, which it constructs with the value 7. While inOperate is
 * set, each timer tick skips the base tick. An exception caught on that path is kept in
 * exInOtherThread and clears inOperate, so the next tick reaches base.VtTimerTick again.
 */
using System;
using Renrafen.ToolBox.Tool.Engine.Operater;

namespace Renrafen.ToolBox.Business.Service.Shop
{
    /// <summary>
    /// 阿里巴巴类目采集器
    /// </summary>
    class GatherAlibaba : BaseGather
    {
        private bool inOperate = false;
        private Exception exInOtherThread = null;
        public GatherAlibaba()
            : base(7)
        {
        }

        protected override void VtTimerTick()
        {
            if (inOperate)
            {

                try
                {
                }
                catch (Exception ex)
                {
                    exInOtherThread = ex;
                    inOperate = false; 

                }
                return;
            }
            base.VtTimerTick();
        }

    }
}
