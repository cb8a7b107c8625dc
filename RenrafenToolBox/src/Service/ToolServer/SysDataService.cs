/*
 * Exposes system information records by passing each request straight to the injected data-access
 * object, with no caching, filtering or checks.
 */
using System.Collections.Generic;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao.ToolServer;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.DbEntity;

namespace Renrafen.ToolBox.Service.ToolServer
{
    internal class SysDataService : ISysDataService, IServiceBase
    {
        private ISysDataDao _sysDataDao = null;

        /// <summary>
        /// The data-access object is supplied once here and used for every later lookup.
        /// </summary>
        public SysDataService(ISysDataDao sysDataDao)
        {
            _sysDataDao = sysDataDao;
        }

        public IList<Sys_sysInfo> GetSysInfos()
        {
            return _sysDataDao.GetSysInfos();
        }

        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return _sysDataDao.GetSysInfoById(sysId);
        }
    }
}
