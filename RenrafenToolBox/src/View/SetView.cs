/*
 * Shows a settings dialog with two tabs: the system page holds the exit choices, the BackData
 * alert and interval, and auto-login; the picture page holds the picture options. ShowUseDialog
 * copies the values of the given SetViewEntity into the two pages. OK copies them back into the
 * same entity, hands it to the presenter and closes the dialog, while Cancel closes it without
 * writing anything back.
 */
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Business.View.SetUcl;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.View.SetUcl;
using Renrafen.ToolBox.ViewEntity;

namespace Renrafen.ToolBox.View
{
    /// <summary>
    /// 系统设置：系统设置页（SysSetUcl）和图片设置页（PicSetUcl），确定时交表示类保存
    /// </summary>
    class SetView : XtraForm, Renrafen.ToolBox.IView.ISetView
    {
        private SysSetUcl _sysSet = new SysSetUcl();
        private PicSetUcl _picSet = new PicSetUcl();
        /// <summary>
        /// Kept from ShowUseDialog until Save. Save writes into this same object, so the caller's
        /// entity is changed in place.
        /// </summary>
        private SetViewEntity _viewEntity = null;

        public SetView()
        {
            this.Text = "系统设置";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.ClientSize = new Size(460, 340);
            TabControl tabs = new TabControl();
            tabs.SetBounds(5, 5, 450, 290);
            AddPage(tabs, "系统设置", _sysSet);
            AddPage(tabs, "图片设置", _picSet);
            SimpleButton btnOk = new SimpleButton();
            btnOk.Text = "确定";
            btnOk.SetBounds(290, 305, 75, 25);
            btnOk.Click += delegate { Save(); };
            SimpleButton btnCancel = new SimpleButton();
            btnCancel.Text = "取消";
            btnCancel.SetBounds(375, 305, 75, 25);
            // Cancel closes without calling Save, so the entity keeps the values it had before the
            // dialog opened.
            btnCancel.Click += delegate { this.Close(); };
            this.Controls.AddRange(new Control[] { tabs, btnOk, btnCancel });
        }

        /// <summary>
        /// Docking with Fill makes each page's content fill its tab.
        /// </summary>
        private static void AddPage(TabControl tabs, string text, Control content)
        {
            TabPage page = new TabPage(text);
            content.Dock = DockStyle.Fill;
            page.Controls.Add(content);
            tabs.TabPages.Add(page);
        }

        public ISetPresenter Presenter { get; set; }

        public void ShowUseDialog(SetViewEntity setViewEntity)
        {
            _viewEntity = setViewEntity;
            // ExitApp, BackData and PicSetData must not be null, or these lines throw before the
            // dialog opens.
            _sysSet.SelectOpeWhenExit = setViewEntity.ExitApp.SelectOpe;
            _sysSet.NoRemindNextTimeWhenExit = setViewEntity.ExitApp.NoRemindNextTime;
            _sysSet.AlertBackWhenExit = setViewEntity.BackData.AlertBackWhenExit;
            _sysSet.AlertBackWhenExitInterval = setViewEntity.BackData.Interval;
            _sysSet.AutoLogin = setViewEntity.AutoLogin;
            _picSet.KeepHighQuality = setViewEntity.PicSetData.KeepHighQuality;
            _picSet.SaveInOneDirectory = setViewEntity.PicSetData.SaveInOneDirectory;
            _picSet.DownloadSeepUp = setViewEntity.PicSetData.DownloadSeepUp;
            this.ShowDialog();
        }

        private void Save()
        {
            // Every field that was loaded in ShowUseDialog is written back here, one for one.
            _viewEntity.ExitApp.SelectOpe = _sysSet.SelectOpeWhenExit;
            _viewEntity.ExitApp.NoRemindNextTime = _sysSet.NoRemindNextTimeWhenExit;
            _viewEntity.BackData.AlertBackWhenExit = _sysSet.AlertBackWhenExit;
            _viewEntity.BackData.Interval = _sysSet.AlertBackWhenExitInterval;
            _viewEntity.AutoLogin = _sysSet.AutoLogin;
            _viewEntity.PicSetData.KeepHighQuality = _picSet.KeepHighQuality;
            _viewEntity.PicSetData.SaveInOneDirectory = _picSet.SaveInOneDirectory;
            _viewEntity.PicSetData.DownloadSeepUp = _picSet.DownloadSeepUp;
            // The presenter receives the same instance the caller passed in.
            Presenter.OnSave(_viewEntity);
            // DialogResult is set only after OnSave returns, so if saving throws, the dialog stays
            // open.
            this.DialogResult = DialogResult.OK;
        }
    }
}
