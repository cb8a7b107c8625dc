namespace Renrafen.ToolBox.Tool.Properties
{
    [System.CodeDom.Compiler.GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCode]
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Renrafen.ToolBox.Tool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap _0Gou_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_0Gou_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap alibaba
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alibaba", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dangdang
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dangdang", resourceCulture); }
        }

        internal static System.Drawing.Bitmap gys
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gys", resourceCulture); }
        }

        internal static System.Drawing.Bitmap jingdong
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("jingdong", resourceCulture); }
        }

        internal static System.Drawing.Bitmap mgj
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mgj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap paipai_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("paipai_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap pinju
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("pinju", resourceCulture); }
        }

        internal static System.Drawing.Bitmap qqbuy
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("qqbuy", resourceCulture); }
        }

        internal static System.Drawing.Bitmap suning14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("suning14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap taobao_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("taobao_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap tmall
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tmall", resourceCulture); }
        }

        internal static System.Drawing.Icon TrayIcon
        {
            get { return (System.Drawing.Icon)ResourceManager.GetObject("TrayIcon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap vip
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("vip", resourceCulture); }
        }

        internal static System.Drawing.Bitmap weidian
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("weidian", resourceCulture); }
        }

        internal static System.Drawing.Bitmap yamaxun
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("yamaxun", resourceCulture); }
        }

        internal static System.Drawing.Bitmap yhd
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("yhd", resourceCulture); }
        }

        internal static System.Drawing.Bitmap youzan_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("youzan_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zhe800_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zhe800_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zyorder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zyorder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 全部任务
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("全部任务", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 美丽说_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("美丽说_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 通
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("通", resourceCulture); }
        }
    }
}
