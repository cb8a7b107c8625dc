/*
 * Upgrades the toolbox's own database. The public UpdateDb runs the private worker under a
 * progress bar. The worker gets the connection string and SQL XML from the upgrade service, then
 * applies the schema update followed by the data update. Schema repair is forwarded to the update
 * service unchanged.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;

namespace Renrafen.ToolBox.Presenter
{
    class UpdateDbPresenter : IUpdateDbPresenter, IPresenterBase
    {
        #region (01) 属性

        private IUpdateDbService _updateDbService = null;

        private IUpgradeToolBoxService _upgradeToolBoxService = null;

        #endregion

        #region (02) 构造方法

        public UpdateDbPresenter(IUpdateDbService updateDbService,IUpgradeToolBoxService upgradeToolBoxService)
        {
            this._updateDbService = updateDbService;
            this._upgradeToolBoxService = upgradeToolBoxService;
        }

        #endregion

        #region (03) IUpdateDbPresenter 成员

        public void UpdateDb()
        {
            // The method group resolves to the private params overload below, which
            // ExcuteUseProgessBar runs while showing the caption.
            ExcuteUseProgessBar.Excute("升级数据库", UpdateDb);
        }

        public void RepaireDbSchema()
        {
            this._updateDbService.RepaireDbSchema();
        }

        /// <summary>
        /// The signature matches the progress-bar runner's delegate; parms is ignored and the
        /// return is always null.
        /// </summary>
        private object UpdateDb(params object[] parms)
        {
            string xmlConnString = string.Empty;

            string sqlXml = string.Empty;

            // Only the two out values are used here.
            string toolCode = this._upgradeToolBoxService.GetToolBoxCode(out xmlConnString, out sqlXml);

            // The schema update runs before the data update, so data scripts can rely on the
            // upgraded tables.
            this._updateDbService.UpdateDb(xmlConnString, sqlXml);

            this._updateDbService.UpdateData(xmlConnString, sqlXml);

            return null;
        }

        #endregion
    }
}
