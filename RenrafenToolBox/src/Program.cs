/*
 * Entry point: passes the command-line arguments to IProgramPresenter.Start; STAThread puts the UI
 * thread in a single-threaded apartment.
 */
using System;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            ObjectGetter.GetPresenter<IProgramPresenter>().Start(args);
        }
    }
}
