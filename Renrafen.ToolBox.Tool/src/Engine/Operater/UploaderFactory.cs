/*
 * Factory that returns a new BaseUploader for each requested system id, one per call.
 */
using Renrafen.ToolBox.Engine;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class UploaderFactory : BaseOperaterFactory
    {
        public override BaseOperater GetBaseOperater(int sysId)
        {
            return new BaseUploader(sysId);
        }
    }
}
