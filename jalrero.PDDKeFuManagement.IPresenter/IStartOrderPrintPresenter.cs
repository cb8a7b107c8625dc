/*
 * One-member presenter contract; ToolPresenter.OnOpenTool fetches it and calls Start each time the
 * tool opens.
 */
using Renrafen.ToolBox.Common;

namespace jalrero.PDDKeFuManagement.IPresenter
{
    public interface IStartOrderPrintPresenter : IPresenterBase
    {
        void Start();
    }
}
