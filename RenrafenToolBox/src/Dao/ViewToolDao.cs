/*
 * Turns a tool code into its function names in two queries. The first gets the sortCode values of
 * the tool's undeleted Tool_productSort rows. The second gets the names of the undeleted Tool_sort
 * rows whose code is in that set.
 */
using Renrafen.CommonUtil;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.IDao;

namespace Renrafen.ToolBox.Dao
{
    class ViewToolDao : BaseDao, IViewToolDao
    {
        /// <summary>
        /// 获取工具对应的逗号隔开的功能名称集合
        /// </summary>
        /// <param name="toolCode"></param>
        /// <returns></returns>
        public string GetToolProductSorts(string toolCode)
        {
            string where = "productCode={0} and del=0";
            var productSorts = Session.GetEntityListByWhere<Tool_productSort>(where, new object[] { toolCode }, new string[] { "sortCode" });
            string sortCodesStr = Tool_productSort.ConnectValuesWithChar(productSorts, "sortCode", WrapCharType.SingleQuote, true);
            // No linked sort codes yields an empty string, which also keeps the second query from
            // being built with an empty IN list.
            if (string.IsNullOrEmpty(sortCodesStr))
            {
                return string.Empty;
            }

            where = "code in (" + sortCodesStr + ") and del=0";
            var sorts = Session.GetEntityListByWhere<Tool_sort>(where, null, new string[] { "name" });
            string sortNameStr = Tool_sort.ConnectValuesWithChar(sorts, "name", WrapCharType.None, true);
            return sortNameStr;
        }
    }
}
