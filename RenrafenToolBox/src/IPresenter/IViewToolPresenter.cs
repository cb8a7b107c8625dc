/*
 * Exposes a UserControl view started for one tool code, with handlers to open a tool or send a
 * suggestion.
 */
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IViewToolPresenter : IPresenterBase
    {
        System.Windows.Forms.UserControl View { get; }

        void Start(string toolCode);

        void OnOpenTool(string toolCode,string toolName);

        void OnSuggest(string toolCode, string toolName);
    }
}
