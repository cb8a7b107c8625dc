/*
 * Starts the view and confirms, with a flag for sending the exception along with user feedback.
 */
using System;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IExceptionPresenter : IPresenterBase
    {
        void Start();
        void OnConfirm(bool sendErrMsg, Exception ex, string userFeedBack);
    }
}
