/*
 * Manages the application's DevExpress skin. It keeps a table of ten selectable skins keyed by
 * DevExpress skin name, each with a display name, a background image path and a preview image path
 * under the Skins folder of the application directory. The constructor fills that table and
 * switches DevExpress editor, bar, grid, layout, nav bar and tree list text to Chinese localizers.
 * Start registers extra skin sets and applies a fixed starting skin. OnChangeSkin applies a user's
 * choice, raises SkinChanged and saves it to user config, and Stop turns form skinning off again.
 */
using System;
using System.Collections.Generic;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using Renrafen.ToolBox.Common;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.IView;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.IPresenter;

namespace Renrafen.ToolBox.Presenter
{
    class SkinPresenter : ISkinPresenter
    {
        #region 成员变量
        private ISkinView _skinView = null;
        private Dictionary<string, SkinViewEntity> _dicSkin = null;
        /// <summary>
        /// The folder path ends in a backslash, so skin file names are appended to it directly.
        /// </summary>
        private readonly string _skinPath = AppConfig.CurrentDomainDirectory + @"Skins\";
        #endregion

        #region 构造函数
        public SkinPresenter(ISkinView skinView)
        {
            this._skinView = skinView;
            this._skinView.Presenter = this;
            this._dicSkin = new Dictionary<string, SkinViewEntity>();
            InitalSkinData(); 
            Localization();
        }
        #endregion

        #region 成员方法
        public string GetCurSkinBackFile()
        {
            // Looks up the active skin's background image; a skin that is active but not in the
            // table returns null.
            string skinCode = UserLookAndFeel.Default.SkinName;
            if (this._dicSkin.ContainsKey(skinCode))
                return this._dicSkin[skinCode].SkinFile;
            return null;
        }
        private void InitalSkinData()
        {
            InitalSkinData("Glass Oceans", "海洋之心", this._skinPath + "Glass Oceans_back.png", this._skinPath + @"Glass Oceans.png");
            InitalSkinData("Money Twins", "蓝色情怀", this._skinPath + "Money Twins_back.png", this._skinPath + @"Money Twins.png");
            InitalSkinData("Liquid Sky", "明亮天空", this._skinPath + "Liquid Sky_back.png", this._skinPath + @"Liquid Sky.png");
            InitalSkinData("Office 2007 Blue", "清新自然", this._skinPath + "Office 2007 Blue_back.png", this._skinPath + @"Office 2007 Blue.png");
            InitalSkinData("iMaginary", "虚空遐想", this._skinPath + "iMaginary_back.png", this._skinPath + @"iMaginary.png");
            InitalSkinData("Stardust", "星际幻觉", this._skinPath + "Stardust_back.png", this._skinPath + @"Stardust.png");
            InitalSkinData("Lilian", "纯洁百合", this._skinPath + "Lilian_back.png", this._skinPath + @"Lilian.png");
            InitalSkinData("Caramel", "糖果味道", this._skinPath + "Caramel_back.png", this._skinPath + @"Caramel.png");
            InitalSkinData("Coffee", "咖啡情调", this._skinPath + "Coffee_back.png", this._skinPath + @"Coffee.png");
            InitalSkinData("Black", "暗夜精灵", this._skinPath + "Black_back.png", this._skinPath + @"Black.png");
        }
        private void InitalSkinData(string code, string name, string file, string img)
        {
            SkinViewEntity skinInfo=new SkinViewEntity ();
            skinInfo.SkinCode = code;
            skinInfo.SkinFile = file;
            skinInfo.SkinName=name;
            skinInfo.SkinPreImg = img;
            // Indexer assignment, so a repeated code replaces the earlier entry instead of
            // throwing as Add would.
            this._dicSkin[code] = skinInfo;
        }
        private void Localization()
        {
            DevExpress.XtraEditors.Controls.Localizer.Active = new DevExpress.LocalizationCHS.XtraEditorsLocalizer();
            DevExpress.XtraBars.Localization.BarLocalizer.Active = new DevExpress.LocalizationCHS.XtraBarsLocalizer();
            DevExpress.XtraGrid.Localization.GridLocalizer.Active = new DevExpress.LocalizationCHS.XtraGridLocalizer();
            DevExpress.XtraLayout.Localization.LayoutLocalizer.Active = new DevExpress.LocalizationCHS.XtraLayoutLocalizer();
            DevExpress.XtraNavBar.NavBarLocalizer.Active = new DevExpress.LocalizationCHS.XtraNavBarLocalizer();
            DevExpress.XtraTreeList.Localization.TreeListLocalizer.Active = new DevExpress.LocalizationCHS.XtraTreeListLocalizer();
        }
        #endregion

        #region ISkinPresenter 成员
        public event EventHandler SkinChanged;

        /// <summary>
        /// The extra skin sets are registered before SkinName is set, so skin names from those sets
        /// can resolve.
        /// </summary>
        public void Start()
        {
            string skinCode = "iMaginary";
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.UserSkins.OfficeSkins.Register();
            UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
            UserLookAndFeel.Default.SkinName = skinCode;
            UserLookAndFeel.Default.UseDefaultLookAndFeel = false;
            UserLookAndFeel.Default.UseWindowsXPTheme = false;
            // Form skinning lets the skin reach form title bars and borders; Stop reverses it.
            SkinManager.EnableFormSkins();
        }

        public void OnChangeSkin(string skinCode)
        {
            // Case-insensitive compare; choosing the current skin again does nothing, with no
            // event raised and no config written.
            if (string.Compare(UserLookAndFeel.Default.SkinName, skinCode, true) != 0)
            {
                // Only codes in the table are accepted, and unknown codes are silently ignored.
                if (this._dicSkin.ContainsKey(skinCode))
                {
                    UserLookAndFeel.Default.Style = LookAndFeelStyle.Skin;
                    UserLookAndFeel.Default.SkinName = skinCode;
                    UserLookAndFeel.Default.UseDefaultLookAndFeel = false;
                    UserLookAndFeel.Default.UseWindowsXPTheme = false;
                    // Makes controls pick up the new look and feel before SkinChanged listeners
                    // run.
                    LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
                    if (null != this.SkinChanged)
                        this.SkinChanged(this, new System.EventArgs());
                    // Saves the choice under the AppConfig, Basic, Skin keys of the user
                    // configuration.
                    Tool.ToolServer.ConfigData.SetUserConfig("AppConfig", "Basic", "Skin", skinCode);
                }
            }
        }

        public void StartChangeSkin()
        {
            // The dialog receives the whole skin table so it can show display names and preview
            // images.
            this._skinView.ShowUseDialog(this._dicSkin);
        }
        public void Stop()
        {
            SkinManager.DisableFormSkins();
        }
        #endregion
    }
}
