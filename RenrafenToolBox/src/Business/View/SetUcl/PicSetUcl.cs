/*
 * User control that exposes three picture-download options as boolean properties, and each
 * property reads and writes its checkbox directly. The speed-up checkbox stays hidden unless the
 * system config value AppConfig/PicSet/CanDownloadSeepUp converts to true.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.Business;
using static Renrafen.ToolBox.Tool.ToolServer;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Tool;

namespace Renrafen.ToolBox.Business.View.SetUcl
{
    public partial class PicSetUcl : DevExpress.XtraEditors.XtraUserControl
    {
        public PicSetUcl()
        {
            this.InitializeComponent();

            try
            {
                // Defaults to "false" when the key is missing. If reading or converting throws,
                // the error is logged and the checkbox stays hidden as set in the designer.
                bool can = DataConvert.ToBoolean(ConfigData.GetSysConfig("AppConfig", "PicSet", "CanDownloadSeepUp", "false"));
                chkDownloadSeepUp.Visible = can;
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }
        }

        public bool KeepHighQuality
        {
            get
            {
                return this.chkKeepHighQuality.Checked;
            }
            set
            {
                this.chkKeepHighQuality.Checked = value;
            }
        }

        public bool SaveInOneDirectory
        {
            get
            {
                return this.chkSaveInOneDirectory.Checked;
            }
            set
            {
                this.chkSaveInOneDirectory.Checked = value;
            }
        }

        /// <summary>
        /// Keeps and returns its checked state even while the checkbox is hidden.
        /// </summary>
        public bool DownloadSeepUp
        {
            get
            {
                return this.chkDownloadSeepUp.Checked;
            }
            set
            {
                this.chkDownloadSeepUp.Checked = value;
            }
        }
    }
}
