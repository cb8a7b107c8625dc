/*
 * Presenter for the tool-detail view. Start loads the tool's entity, sort text and product
 * questions from the service and hands all three to the view. The view calls back through
 * OnOpenTool, to open the tool via the main presenter, and OnSuggest, to open the feedback page in
 * the browser with user and tool parameters.
 */
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using System;
using System.Collections.Generic;
using System.Web;

namespace Renrafen.ToolBox.Presenter
{
    class ViewToolPresenter : IViewToolPresenter, IPresenterBase
    {
        private IViewToolView _viewToolView = null;

        private IViewToolService _viewToolService = null;

        public ViewToolPresenter(IViewToolView viewToolView,IViewToolService viewToolService)
        {
            _viewToolView = viewToolView;
            // The view gets a back-reference so its UI actions can call OnOpenTool and OnSuggest
            // on this presenter.
            _viewToolView.Presenter = this;
            _viewToolService = viewToolService;
        }

        public System.Windows.Forms.UserControl View
        {
            // Yields null when the injected view is not a UserControl.
            get { return this._viewToolView as System.Windows.Forms.UserControl; }
        }

        /// <summary>
        /// The three service results are passed to the view without null checks; the view decides
        /// how to show missing data.
        /// </summary>
        public void Start(string toolCode)
        {
            ToolViewEntity toolViewEntity = this._viewToolService.GetToolByCode(toolCode);

            //获取属性所属行业
            string toolSorts = this._viewToolService.GetToolSorts(toolCode);

            IList<ProductAskViewEntity> productAskViewEntitys = this._viewToolService.GetProductAsks(toolCode);

            this._viewToolView.ShowTool(toolViewEntity, toolSorts, productAskViewEntitys);
        }

        public void OnOpenTool(string toolCode, string toolName)
        {
            // A null or empty tool code is ignored, so nothing is opened.
            if (string.IsNullOrEmpty(toolCode))
            {
                return;
            }

            IMainPresenter mainPresenter = ObjectGetter.GetPresenter<IMainPresenter>();

            mainPresenter.OpenTool(toolCode, toolName, null);
        }

        public void OnSuggest(string toolCode, string toolName)
        {
            // The feedback URL from config gets three query parameters: the login sequence, then
            // the URL-encoded tool code and tool name.
            String url = AppConfig.GetConfig("AppConfig", "Url", "FeedBack");

            url = UrlUtil.AddParmToUrl(url, "secId", CurrentLoginUser.Sequence);

            // UrlEncode escapes characters such as spaces and & in the code and name so they
            // cannot break the query string.
            url = UrlUtil.AddParmToUrl(url, "proCode", HttpUtility.UrlEncode(toolCode));

            url = UrlUtil.AddParmToUrl(url, "proName", HttpUtility.UrlEncode(toolName));
            
            UrlUtil.OpenUrlUseDefaultBrowser(url);
        }
    }
}
