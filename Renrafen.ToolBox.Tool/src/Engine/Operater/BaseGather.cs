/*
 * Base for gather operators. Special gathering of a content is routed to the VtGatherDataCustom
 * hook, which subclasses override and which throws by default. The current operation and step are
 * exposed cast to their gather types.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.Engine.Service;
using System.Windows.Forms;
using csExWB;

namespace Renrafen.ToolBox.Tool.Engine.Operater
{
    public class BaseGather : ParentOperater
    {
        public BaseGather(int sysId)
            : base(sysId)
        {

        }

        protected sealed override void GatherDataCustom(OperateContent content)
        {
            // Null content is skipped silently instead of reaching the hook.
            if (content == null)
            {
                return;
            }

            VtGatherDataCustom(content);
        }

        protected virtual void VtGatherDataCustom(OperateContent content)
        {
            throw new SysEngineException(OpeTypeEnum.Gather, "未定义" + content.Name + "(" + content.Code + ")的特殊采集方法");
        }

        protected GatherOperate CurGatherOpe
        {
            get {
                BaseOperate ope = base.CurOpe;
                if (ope != null)
                {
                    // The current operation must be a GatherOperate; any other operate type makes
                    // this cast throw InvalidCastException.
                    return (GatherOperate)ope;
                }
                return null;
            }
        }

        protected GatherStep CurGatherStep
        {
            get {
                BaseStep step = base.CurStep;
                if (step != null)
                {
                    return (GatherStep)step;
                }
                return null;
            }
        }
    }
}
