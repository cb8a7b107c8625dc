/*
 * Lays out one clickable tile per skin and passes the clicked tile's code to the presenter's
 * OnChangeSkin. ShowUseDialog copies the dictionary values in enumeration order, and SortSkins
 * places them row by row before the modal dialog is shown. Tiles stay live while the dialog is
 * open, so several skins can be tried in turn.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.ViewEntity;
using Renrafen.ToolBox.Controls;
using System.Drawing;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.View
{
    internal partial class SkinView : DevExpress.XtraEditors.XtraForm, Renrafen.ToolBox.IView.ISkinView, Renrafen.ToolBox.Common.IViewBase
    {
        /// <summary>
        /// Gap in pixels from the form edge and between neighbouring tiles.
        /// </summary>
        private const int INTERVAL = 20;
        public SkinView()
        {
            InitializeComponent();
            this.Icon = (System.Drawing.Icon)ToolServer.ToolBoxIcon;
        }
        #region ISkinView 成员

        public IPresenter.ISkinPresenter Presenter
        {
            get;
            set;
        }

        public void ShowUseDialog(System.Collections.Generic.Dictionary<string, ViewEntity.SkinViewEntity> dicSkin)
        {
            // A null or empty dictionary returns without showing the dialog.
            if (dicSkin == null || dicSkin.Count <= 0) return;
            IList<Renrafen.ToolBox.ViewEntity.SkinViewEntity> listSkin = new List<Renrafen.ToolBox.ViewEntity.SkinViewEntity>();
            foreach (var v in dicSkin)
            {
                listSkin.Add(v.Value);
            }
            SortSkins(listSkin);
            this.ShowDialog();
        }

        /// <summary>
        /// Clears every control on the form first. A tile wraps to a new row when it plus the gap
        /// would pass Width. Layout stops once a row would pass Height, so later skins get no tile.
        /// For example, with Width 460 and 100-wide tiles, lefts are 20, 140, 260 and 380, and the
        /// fifth tile wraps.
        /// </summary>
        private void SortSkins(IList<Renrafen.ToolBox.ViewEntity.SkinViewEntity> listSkin)
        {            
            this.Controls.Clear();
            if (listSkin == null || listSkin.Count <= 0) return;
            RenrafenTools tools = null;
            int curLeft = INTERVAL;
            int curTop = INTERVAL;
            Image preImage = null;
            for (int i = 0; i < listSkin.Count; i++)
            {
                tools = new RenrafenTools();
                if (curLeft + tools.Width + INTERVAL > this.Width)
                {
                    curTop = curTop + tools.Height + INTERVAL;
                    curLeft = INTERVAL;
                }
                if (curTop + tools.Height + INTERVAL > this.Height)
                {
                    return;
                }
                if (System.IO.File.Exists(listSkin[i].SkinPreImg))
                {
                    preImage = Image.FromFile(listSkin[i].SkinPreImg);
                }
                else
                {
                    // Resetting to null keeps a missing preview from reusing the previous skin's
                    // image.
                    preImage = null;
                }
                tools.Initial(listSkin[i].SkinCode, listSkin[i].SkinName, preImage, false, i + 1);
                tools.ToolsClicked += new RenrafenTools.ToolsClickedHandler(tools_ToolsClicked);
                
                this.Controls.Add(tools);
                tools.Top = curTop;
                tools.Left = curLeft;
                
                curLeft = curLeft + tools.Width + INTERVAL;
            }
        }

        void tools_ToolsClicked(string toolCode, string toolName)
        {
            // The name is ignored; only the code reaches the presenter.
            this.Presenter.OnChangeSkin(toolCode);
        }
        #endregion
    }
}
