/*
 * Shows the about dialog with the tool box name, obtained from the upgrade service, and a web site
 * address read from the application config under AppConfig/Domain/WebSite.
 */
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.DbEntity;
using Renrafen.CommonUtil;

namespace Renrafen.ToolBox.Presenter
{
    class AboutPresenter : IAboutPresenter
    {
        private IUpgradeToolBoxService _upgradeToolService = null;
        private IAboutView _aboutView = null;

        public AboutPresenter(IAboutView aboutView, IUpgradeToolBoxService upgradeToolService)
        {
            _upgradeToolService = upgradeToolService;
            _aboutView = aboutView;
        }

        public void Start()
        {
            string webSite = AppConfig.GetConfig("AppConfig", "Domain", "WebSite");
            // An empty or missing config value falls back to the fixed default address on the next
            // line.
            if (string.IsNullOrEmpty(webSite))
            {
                webSite = "http://www.toolhome.example";
            }
            string toolName = null, toolVer = null;
            string toolCode = _upgradeToolService.GetToolBoxCode(out toolName, out toolVer);
            _aboutView.ShowUseDialog(toolName, webSite);
        }
    }
}
