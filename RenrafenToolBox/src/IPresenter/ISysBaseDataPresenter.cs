using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface ISysBaseDataPresenter : IPresenterBase
    {
        /// <summary>
        /// 启动同步基础数据配置
        /// </summary>
        void Start();

        /// <summary>
        /// 下载基础数据完成
        /// </summary>
        /// <param name="suc"></param>
        /// <param name="errMsg"></param>
        void OnFinish(bool suc, string errMsg);

        /// <summary>
        /// 更新后台数据
        /// </summary>
        void OnUpdateBackground();
    }
}
