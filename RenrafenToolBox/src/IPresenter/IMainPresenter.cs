/*
 * Main-window presenter contract. Start takes a default tool code and a resetup flag, OpenTool
 * launches a tool by code, name and argument array, and the On handlers answer user commands.
 * OnGetShopDeadLines returns a string-to-DateTime map, and OnEixt returns an int.
 */
using System;
using System.Collections.Generic;
using Renrafen.ToolBox.Common;

namespace Renrafen.ToolBox.IPresenter
{
    interface IMainPresenter : IPresenterBase
    {
        void Start(string defaultToolCode,bool resetup);
        
        void OnAllToolPageClosed();

        void OnOpenStartPage();

        Dictionary<string, DateTime> OnGetShopDeadLines();

        void OnLinkToRenrafen();
        void OnOpenShopSet();

        void OpenTool(string toolCode,string toolName,string[] args);

        int OnEixt(bool useCanSelect);

        void OnSet();

        void OnAbout();

        void OnChangeSkin();

        void OnViewMsg();

        void OnHelp();

        void OnAsk();

        void OnChangePwd();

        bool OnExpressQuery();
    }
}
