/*
 * Factory that returns a new BaseGather for each requested system id.
 */
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class GatherFactory : BaseOperaterFactory
    {
        public override BaseOperater GetBaseOperater(int sysId)
        {
            return new BaseGather(sysId);
        }
    }
}
