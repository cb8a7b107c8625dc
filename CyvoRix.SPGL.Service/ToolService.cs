/*
 * Supplies the base-data update step that ToolPresenter.OnInitialTool calls; the method body is
 * empty, so that call returns immediately.
 */
using CyvoRix.SPGL.IDao;
using CyvoRix.SPGL.IService;
using Renrafen.ToolBox.Common;

namespace CyvoRix.SPGL.Service
{
    public class ToolService : IToolService, IServiceBase
    {
        private IToolDao _dao;
        public ToolService(IToolDao dao)
        {
            _dao = dao;
        }

        /// <summary>
        /// 本工具没有要更新的基础数据
        /// </summary>
        public void StartUpdateBaseData()
        {
        }
    }
}
