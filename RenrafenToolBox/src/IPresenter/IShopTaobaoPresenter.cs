/*
 * Extends IShopPresenter with a parameterless Stop call.
 */
namespace Renrafen.ToolBox.IPresenter
{
    interface IShopTaobaoPresenter : IShopPresenter
    {
        void Stop();
    }
}
