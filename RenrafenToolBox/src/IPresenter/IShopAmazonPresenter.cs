/*
 * Extends IShopPresenter with API fetching, registration and password-recovery actions.
 */
namespace Renrafen.ToolBox.IPresenter
{
    interface IShopAmazonPresenter : IShopPresenter
    {
        void OnManualGetApi();
        void OnRegister();
        void OnFindPwd();
    }
}
