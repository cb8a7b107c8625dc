/*
 * Hosts the shop settings tool in a tool container. On open it gets the shared IShopSetPresenter,
 * has it initialise its view, and places ShopSetView in the container. It requests no base-data
 * refresh and never cancels closing.
 */
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.Tool;
using System.Collections.Generic;

namespace Renrafen.ToolBox.Presenter
{
    class ToolPresenter_ShopSet : IToolPresenter_ShopSet, IPresenterBase
    {
        #region (01) IToolPresenter_ShopSet 成员

        public void OnInitialTool(out IList<ToolBaseDataTypeEnum> needUpdateBaseDataTypeList)
        {
            needUpdateBaseDataTypeList = null;
        }

        public void OnOpenTool(ToolViewBase toolView)
        {
            IShopSetPresenter shopSetPresenter = ObjectGetter.GetPresenter<IShopSetPresenter>();

            // InitialView runs before DisplayView so the view is prepared each time the tool is
            // opened rather than only once.
            shopSetPresenter.InitialView();

            toolView.DisplayView(shopSetPresenter.ShopSetView);
        }

        public void OnCloseTool(out bool cancelClose)
        {
            cancelClose = false;
        }

        #endregion
    }
}
