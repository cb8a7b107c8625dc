/*
 * Declares an abstract factory that returns a BaseDataOperate for a given ContentTypeEnum; one
 * concrete factory can be stored in the static, settable CurrentDataOperateFactory property.
 */
namespace Renrafen.ToolBox.Engine
{
    public abstract class BaseDataOperateFactory
    {
        protected BaseDataOperateFactory()
        {

        }

        /// <summary>
        /// 通过文章类型获取对应的操作类型
        /// </summary>
        /// <param name="contentType"></param>
        /// <returns></returns>
        public abstract BaseDataOperate GetBaseDataOperate(ContentTypeEnum contentType);

        public static BaseDataOperateFactory CurrentDataOperateFactory { get; set; }
    }
}
