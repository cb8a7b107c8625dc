/*
 * Checks for a toolbox upgrade and acts on it. Start runs the check under a progress bar, through
 * NeedUpgrade, which packs the service's answers into an UpgradeInfo. A mandatory upgrade is
 * announced and started at once; an optional one is started only if the user agrees in the view's
 * dialog. Start returns true only when an upgrade was launched, and false on no upgrade, refusal
 * or error.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using System;

namespace Renrafen.ToolBox.Presenter
{
    class UpgradeToolBoxPresenter : IUpgradeToolBoxPresenter, IPresenterBase
    {
        #region (01) 属性

        //升级工具界面接口
        private IUpgradeToolBoxView _upgradeToolBoxView = null;

        /// <summary>
        /// 升级工具服务接口
        /// </summary>
        private IUpgradeToolBoxService _upgradeToolBoxService = null;

        #endregion (01) 属性

        #region (02) 构造方法

        public UpgradeToolBoxPresenter(IUpgradeToolBoxService upgradeToolBoxService, IUpgradeToolBoxView upgradeToolBoxView)
        {
            this._upgradeToolBoxService = upgradeToolBoxService;
            this._upgradeToolBoxView = upgradeToolBoxView;
        }

        #endregion (02) 构造方法

        #region (03) 升级检测

        public bool Start()
        {
            //升级检测
            try
            {
                // The progress-bar runner returns object, so the result is cast with as. A null
                // result leaves both flags false and Start returns false.
                UpgradeInfo upgradeInfo = ExcuteUseProgessBar.Excute("进行升级检测", NeedUpgrade) as UpgradeInfo;

                //是否必须立刻升级
                bool mustUpgradeNow = false;

                //是否需要升级
                bool needUpgrade = false;

                if (upgradeInfo != null)
                {
                    mustUpgradeNow = upgradeInfo.MustUpgradeNow;

                    needUpgrade = upgradeInfo.NeedUpgrade;
                }

                // When no upgrade is needed the code falls to the final false; mustUpgradeNow is
                // only considered when needUpgrade is true.
                if (needUpgrade)
                {
                    //强制升级
                    if (mustUpgradeNow)
                    {
                        // For a mandatory upgrade the user is only informed; there is no choice to
                        // decline.
                        DevExpress.XtraEditors.XtraMessageBox.Show("检测到多多管家重要升级版本，需要立即进行升级");

                        //立刻升级工具
                        this._upgradeToolBoxService.Upgrade();

                        return true;
                    }

                    // The user's answer decides: true starts the upgrade, false leaves it for
                    // later and returns false.
                    bool result = this._upgradeToolBoxView.ShowUseDialog();

                    if (result)
                    {
                        //立刻升级工具
                        this._upgradeToolBoxService.Upgrade();

                        return true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the check, the dialog or Upgrade are logged and end in a false
                // result rather than reaching the caller.
                Renrafen.CommonUtil.Log.WriteLog("获取升级信息时出现异常", ex);
            }

            return false;
        }

        /// <summary>
        /// Always returns an UpgradeInfo. If the service throws, the error is logged and both flags
        /// stay false, so a failed check looks like "no upgrade needed".
        /// </summary>
        private object NeedUpgrade(params object[] parms)
        {
            UpgradeInfo upgradeInfo = new UpgradeInfo();

            try
            {
                bool mustUpgradeNow = false;

                bool needUpgrade = this._upgradeToolBoxService.NeedUpgrade(out mustUpgradeNow);

                upgradeInfo.NeedUpgrade = needUpgrade;
                upgradeInfo.MustUpgradeNow = mustUpgradeNow;
            }
            catch (Exception ex)
            {
                Renrafen.CommonUtil.Log.WriteLog("升级版本检测失败", ex);
            }

            return upgradeInfo;
        }

        /// <summary>
        /// Carries both answers out of the progress-bar callback, which can return only one object.
        /// </summary>
        private class UpgradeInfo
        {
            public bool MustUpgradeNow;

            public bool NeedUpgrade;
        }

        #endregion (03) 升级检测
    }
}
