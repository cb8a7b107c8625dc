/*
 * Skin presenter: start, stop, change the skin by code, expose a SkinChanged event, and report the
 * current skin's background file.
 */
using System;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface ISkinPresenter : IPresenterBase
    {
        void Start();

        void OnChangeSkin(string skinCode);

        void StartChangeSkin();

        void Stop();

        event EventHandler SkinChanged;

        string GetCurSkinBackFile();
    }
}
