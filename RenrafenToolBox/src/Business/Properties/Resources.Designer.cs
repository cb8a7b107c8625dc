namespace Renrafen.ToolBox.Business.Properties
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
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Renrafen.ToolBox.Business.Properties.Resources", typeof(Resources).Assembly);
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

        internal static System.Drawing.Bitmap Caramel_back
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Caramel_back", resourceCulture); }
        }

        internal static System.Drawing.Bitmap DDSXJ
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("DDSXJ", resourceCulture); }
        }

        internal static System.Drawing.Bitmap Kefu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Kefu", resourceCulture); }
        }

        internal static System.Drawing.Bitmap SPGL
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("SPGL", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _14_主图视频
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_14_主图视频", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _14_制作数据包
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_14_制作数据包", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _14_手机详情
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_14_手机详情", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _14_批量删除
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_14_批量删除", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _14_批量编辑
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_14_批量编辑", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _14_重复商品
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_14_重复商品", resourceCulture); }
        }

        internal static System.Drawing.Bitmap _new
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("_new", resourceCulture); }
        }

        internal static System.Drawing.Bitmap alibaba
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("alibaba", resourceCulture); }
        }

        internal static System.Drawing.Bitmap amazon
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("amazon", resourceCulture); }
        }

        internal static System.Drawing.Bitmap dangdang
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("dangdang", resourceCulture); }
        }

        internal static System.Drawing.Bitmap goOperate
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("goOperate", resourceCulture); }
        }

        internal static System.Drawing.Bitmap group
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("group", resourceCulture); }
        }

        internal static System.Drawing.Bitmap gys
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("gys", resourceCulture); }
        }

        internal static System.Drawing.Bitmap huifu
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("huifu", resourceCulture); }
        }

        internal static System.Drawing.Bitmap importTool_old
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("importTool_old", resourceCulture); }
        }

        internal static System.Drawing.Bitmap itemcopy_common
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("itemcopy_common", resourceCulture); }
        }

        internal static System.Drawing.Bitmap jingdong
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("jingdong", resourceCulture); }
        }

        internal static System.Drawing.Bitmap letter16_16
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("letter16_16", resourceCulture); }
        }

        internal static System.Drawing.Bitmap lmpm
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("lmpm", resourceCulture); }
        }

        internal static System.Drawing.Bitmap mgj
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("mgj", resourceCulture); }
        }

        internal static System.Drawing.Bitmap orderprint_common
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("orderprint_common", resourceCulture); }
        }

        internal static System.Drawing.Bitmap paiming
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("paiming", resourceCulture); }
        }

        internal static System.Drawing.Bitmap paipai_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("paipai_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap run32_32
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("run32_32", resourceCulture); }
        }

        internal static System.Drawing.Bitmap set
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("set", resourceCulture); }
        }

        internal static System.Drawing.Bitmap suning14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("suning14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap taobao_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("taobao_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap weidian1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("weidian1", resourceCulture); }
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

        internal static System.Drawing.Bitmap ztc
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("ztc", resourceCulture); }
        }

        internal static System.Drawing.Bitmap zyorder
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("zyorder", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 主菜单
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("主菜单", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 亮灯提示
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("亮灯提示", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 升
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("升", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 商品管理
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("商品管理", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 图片搬家
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("图片搬家", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 已安装
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("已安装", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 批量修改_old
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("批量修改_old", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 日志
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("日志", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 未安装
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("未安装", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 物流查询
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("物流查询", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 美丽说_14
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("美丽说_14", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 荐
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("荐", resourceCulture); }
        }

        internal static System.Drawing.Bitmap 浏览器_关闭1
        {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("浏览器_关闭1", resourceCulture); }
        }
    }
}
