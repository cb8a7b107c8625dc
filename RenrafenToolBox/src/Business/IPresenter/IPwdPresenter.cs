/*
 * Presenter contract: Start, then OnSave checks three password entries and reports a message
 * through msg.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.Business.IPresenter
{
    interface IPwdPresenter : IPresenterBase
    {
        void Start();

        bool OnSave(string oldPwd, string newPwd1, string newPwd2, out string msg);
    }
}
