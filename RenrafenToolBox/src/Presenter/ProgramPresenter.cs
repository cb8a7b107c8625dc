/*
 * Runs application start-up in a fixed order and stops at the first step that ends it. The steps
 * are: read the restart arguments, start the exception presenter, register COM and the skin, let a
 * toolbox upgrade take over, update the database, and log in. Only after login are the ToolServer
 * data adapters wired, the saved skin applied, the engines and base data started and message
 * fetching hooked up. The main window opens last, with any requested tool.
 */
using System.Collections.Generic;
using Autofac;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Engine;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.IService;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.Tool.Engine.DataOperate;
using Renrafen.ToolBox.Tool.Engine.Operater;

namespace Renrafen.ToolBox.Presenter
{
    /// <summary>
    /// 系统主程序表示类：依次完成启动的各步，最后打开主界面
    /// </summary>
    class ProgramPresenter : IProgramPresenter
    {
        private IProgramService _programService = null;

        public ProgramPresenter(IProgramService programService)
        {
            _programService = programService;
        }

        /// <summary>
        /// 启动
        /// </summary>
        /// <param name="args">重新启动时的参数：用户名 加密后的序列号 工具编码 restart|resetup</param>
        public void Start(string[] args)
        {
            string defaultToolCode = null;
            bool resetup = false;
            // With fewer than two arguments nothing is preset. For {"u", "x", "t1", "resetup"} the
            // tool is t1 and resetup is true; a fourth value of "restart", or no fourth value,
            // leaves it false.
            if (args != null && args.Length >= 2)
            {
                CurrentLoginUser.UserName = args[0];
                CurrentLoginUser.Sequence = RijndaelCrypt.DecryptTo(args[1]);
                if (args.Length >= 3)
                {
                    defaultToolCode = args[2];
                }
                resetup = args.Length >= 4 && args[3] == "resetup";
            }

            ObjectGetter.GetPresenter<IExceptionPresenter>().Start();
            _programService.RegisterCom();
            ObjectGetter.GetPresenter<ISkinPresenter>().Start();

            //开始升级工具箱时退出，由升级程序完成升级
            if (ObjectGetter.GetPresenter<IUpgradeToolBoxPresenter>().Start())
            {
                return;
            }

            ObjectGetter.GetPresenter<IUpdateDbPresenter>().UpdateDb();

            // If LoginUseForm returns false, Start returns, and so does Main.
            if (!ObjectGetter.GetPresenter<ILoginPresenter>().LoginUseForm())
            {
                return;
            }

            IContainer container = ObjectGetter.Container;
            // ToolServer is initialised here because the skin lookup below and MainPresenter both
            // read from Tool.ToolServer.
            Tool.ToolServer.Initial(container.Resolve<IBaseData>(), container.Resolve<IProductData>(), container.Resolve<IShopData>(),
                container.Resolve<IConfigData>(), container.Resolve<ISysData>(), container.Resolve<IRenrafenData>());
            Tool.ToolServer.UpgradeToolDb = container.Resolve<IUpgradeToolDb>();
            // 登录后换回用户保存的皮肤
            ObjectGetter.GetPresenter<ISkinPresenter>().OnChangeSkin(Tool.ToolServer.ConfigData.GetUserConfig("AppConfig", "Basic", "Skin", "iMaginary"));

            WebBrowserDisposer.StartWebBrowserDisposer();
            BaseEngine.Initial(new DataOperateFactory(), new UploaderFactory(), new GatherFactory());

            ObjectGetter.GetPresenter<ISysBaseDataPresenter>().Start();

            IMsgGetService msgGetService = ObjectGetter.GetService<IMsgGetService>();
            // The handler is attached before Start so it is in place before the service begins
            // fetching.
            msgGetService.HaveGetMsg += delegate(IList<Sys_msg> msgList)
            {
                ObjectGetter.GetPresenter<IMsgRemindPresenter>().ShowMsg(msgList);
            };
            msgGetService.Start();

            ObjectGetter.GetPresenter<IMainPresenter>().Start(defaultToolCode, resetup);
        }
    }
}
