using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.IPresenter
{
    interface IToolBaseDataPresenter : IPresenterBase
    {
        /// <summary>
        /// 启动工具基础数据配置
        /// </summary>
        /// <param name="listBaseDataType"></param>
        void Start(IList<ToolBaseDataTypeEnum> listBaseDataType);

        /// <summary>
        /// 下载工具数据完毕
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="errMsg"></param>
        void OnFinish(bool suc, string errMsg);
    }
}
