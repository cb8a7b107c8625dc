/*
 * Implements IToolService. StartUpdateBaseData has an empty body, so the call to it in
 * ToolPresenter.OnInitialTool starts no update work.
 */
using CyvoRix.DDSSJ.IDao;
using CyvoRix.DDSSJ.IService;
using Renrafen.ToolBox.Common;

namespace CyvoRix.DDSSJ.Service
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
