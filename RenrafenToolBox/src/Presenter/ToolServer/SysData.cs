/*
 * Adapter over ISysDataService for system information records. It forwards the plain lookups
 * unchanged. It also builds a list of name/id/image beans, loading one image per system id through
 * ToolServer.GetSysImg so lists can show system names with icons.
 */
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IService.ToolServer;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter.ToolServer
{
    class SysData : ISysData
    {
        #region (01) 属性

        /// <summary>
        /// 系统工具数据服务接口
        /// </summary>
        private ISysDataService _service = null;

        #endregion (01) 属性

        #region  (02) 构造函数

        /// <summary>
        /// The service is stored without a null check; every method below dereferences it.
        /// </summary>
        public SysData(ISysDataService service)
        {
            _service = service;
        }

        #endregion (02) 构造函数

        #region (03) 数据接口

        public IList<Sys_sysInfo> GetSysInfos()
        {
            return _service.GetSysInfos();
        }

        public Sys_sysInfo GetSysInfoById(int sysId)
        {
            return _service.GetSysInfoById(sysId);
        }

        public IList<Renrafen.CommonUtil.BeanWithImg> GetSysInfoBeanImgs()
        {
            // A new list is built on each call, so callers never share the returned collection.
            IList<Renrafen.CommonUtil.BeanWithImg> beanImgs = new List<Renrafen.CommonUtil.BeanWithImg>();

            IList<Sys_sysInfo> sysInfos = this._service.GetSysInfos();

            Renrafen.CommonUtil.BeanWithImg tempBeanImg = null;

            System.Drawing.Image image = null;

            // sysInfos is used without a null check; an empty list gives an empty result.
            for (int i = 0; i < sysInfos.Count; i++)
            {
                image = Renrafen.ToolBox.Tool.ToolServer.GetSysImg(sysInfos[i].Id);

                // The bean holds the name as display text and the id as a decimal string, e.g. id
                // 3 becomes "3", together with the loaded image.
                tempBeanImg = new Renrafen.CommonUtil.BeanWithImg(sysInfos[i].Name, sysInfos[i].Id.ToString(), image);

                beanImgs.Add(tempBeanImg);
            }

            return beanImgs;
        }

        #endregion (03) 数据接口
    }
}
