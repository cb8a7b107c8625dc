/*
 * Backs the tool search. It builds filter lists whose first entry means no filter, reads the
 * chosen conditions into a keyword, a system id and a category code, and asks the DAO either for
 * all tools or for filtered ones. Each found tool becomes a view entity with its picture and one
 * icon per system it supports, which costs one DAO query per tool.
 */
using System.Collections.Generic;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// 查找工具服务
    /// </summary>
    class FindToolService : IFindToolService, IServiceBase
    {
        private IFindToolDao _findToolDao = null;

        public FindToolService(IFindToolDao findToolDao)
        {
            _findToolDao = findToolDao;
        }

        #region IFindToolService 成员

        public IList<Bean> GetToolSortList(out Bean defaultToolSort)
        {
            // The all entry carries an empty code, the same value GetConditions treats as no
            // category filter.
            defaultToolSort = new Bean("全部", string.Empty);
            IList<Bean> list = new List<Bean>();
            list.Add(defaultToolSort);
            foreach (Tool_sort sort in _findToolDao.GetToolSortList())
            {
                list.Add(new Bean(sort.Name, sort.Code));
            }
            return list;
        }

        public IList<Bean> GetToolSysList(out Bean defaultToolSys)
        {
            // The all entry uses id "0", because GetConditions counts only ids above 0 as a
            // filter.
            defaultToolSys = new Bean("全部", "0");
            IList<Bean> list = new List<Bean>();
            list.Add(defaultToolSys);
            foreach (Sys_sysInfo sys in _findToolDao.GetSysList())
            {
                list.Add(new Bean(sys.Name, sys.Id.ToString()));
            }
            return list;
        }

        public IList<ToolViewEntity> FindTool(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType, int page, out int totalPage)
        {
            string keys, sortCode;
            int sysId;
            if (!GetConditions(listCondition, out keys, out sysId, out sortCode))
            {
                // With no filter, the unfiltered count and list are used; totalPage comes from the
                // count call, not from the page query.
                _findToolDao.FindAllToolCount(out totalPage);
                return ConvertToViewEntity(_findToolDao.FindAllTool(page, (int)sortType));
            }
            _findToolDao.FindToolCount(keys, sysId, sortCode, out totalPage);
            // sortType is passed to the DAO as its int value.
            return ConvertToViewEntity(_findToolDao.FindTool(keys, sysId, sortCode, page, (int)sortType));
        }

        public IList<ToolViewEntity> FindToolNoPage(IList<ConditionViewEntity> listCondition, ToolSortTypeEnum sortType)
        {
            string keys, sortCode;
            int sysId;
            if (!GetConditions(listCondition, out keys, out sysId, out sortCode))
            {
                return ConvertToViewEntity(_findToolDao.FindAllToolNoPage((int)sortType));
            }
            return ConvertToViewEntity(_findToolDao.FindToolNoPage(keys, sysId, sortCode, (int)sortType));
        }

        #endregion

        /// <summary>
        /// 取出查找条件，没有条件时返回false
        /// </summary>
        private bool GetConditions(IList<ConditionViewEntity> listCondition, out string keys, out int sysId, out string sortCode)
        {
            keys = string.Empty;
            sysId = 0;
            sortCode = string.Empty;
            if (listCondition != null)
            {
                foreach (ConditionViewEntity condition in listCondition)
                {
                    if (condition.ConditionType == ConditionTypeEnum.Keys)
                    {
                        // If a condition type appears more than once, the last one wins.
                        keys = condition.ConditionValue;
                    }
                    else if (condition.ConditionType == ConditionTypeEnum.SysType)
                    {
                        sysId = DataConvert.ToInt(condition.ConditionValue);
                    }
                    else if (condition.ConditionType == ConditionTypeEnum.ToolSort)
                    {
                        sortCode = condition.ConditionValue;
                    }
                }
            }
            // Example: keyword empty, system "0" and category "" return false, and FindTool lists
            // everything; system "3" alone returns true with sysId 3.
            return !string.IsNullOrEmpty(keys) || sysId > 0 || !string.IsNullOrEmpty(sortCode);
        }

        private IList<ToolViewEntity> ConvertToViewEntity(IList<Tool_productsInfo> toolList)
        {
            IList<ToolViewEntity> list = new List<ToolViewEntity>();
            foreach (Tool_productsInfo tool in toolList)
            {
                ToolViewEntity entity = new ToolViewEntity();
                entity.Code = tool.Code;
                entity.Name = tool.Name;
                // Each tool needs its own GetToolSysInfo query, so conversion cost grows with the
                // number of tools.
                entity.Img = ImageUtil.ConvertBytesToImg(tool.Pic);
                entity.SysImgs = new List<System.Drawing.Image>();
                foreach (Tool_SysInfo sys in _findToolDao.GetToolSysInfo(tool.Code))
                {
                    entity.SysImgs.Add(Tool.ToolServer.GetSysImg(sys.Sysid));
                }
                // The DB entity is kept too, so the view can reach fields not copied above.
                entity.ToolInfo = tool;
                list.Add(entity);
            }
            return list;
        }
    }
}
