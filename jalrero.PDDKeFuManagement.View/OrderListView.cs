using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using jalrero.PDDKeFuManagement.DbEntity;
using jalrero.PDDKeFuManagement.IPresenter;
using jalrero.PDDKeFuManagement.IView;
using Renrafen.CommonUtil;

namespace jalrero.PDDKeFuManagement.View
{
    /// <summary>
    /// 多客服管理：客服账号列表，添加、打开、删除账号。每个账号在客服浏览器 melroVia 中打开；
    /// melroVia 把新登录的账号信息写进工具数据库的 message 表，把各账号的未读消息数写进 userCount 表
    /// </summary>
    public class OrderListView : UserControl, IStop
    {
        private Panel panelTop;
        private SimpleButton btnAdd;
        private SimpleButton btnOpen;
        private SimpleButton btnDelete;
        private CheckBox chkKf;
        private CheckBox chkHt;
        private DataGridView dgvUser;
        private DataGridViewTextBoxColumn colUserName;
        private DataGridViewTextBoxColumn colUserId;
        private DataGridViewTextBoxColumn colCount;

        private Thread _thread;
        private bool _isRun;
        //新添加的账号的浏览器缓存目录
        private string _newPath;

        public IOrderListPresenter OrderListPresenter { get; set; }

        public OrderListView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 显示账号列表，开始读取 melroVia 写回的消息和未读数
        /// </summary>
        public void InitTab()
        {
            BindUser();
            _isRun = true;
            _thread = new Thread(new ThreadStart(WatchMessage));
            _thread.IsBackground = true;
            _thread.Start();
        }

        public void SetThreadClose()
        {
            _isRun = false;
        }

        public void Stop()
        {
            SetThreadClose();
        }

        private string ToolDirectory
        {
            get { return Path.GetDirectoryName(typeof(OrderListView).Assembly.Location); }
        }

        /// <summary>
        /// melroVia 的窗口：第一位为1不开客服页，第二位为1不开管理后台
        /// </summary>
        private string TabSwitch
        {
            get { return (chkKf.Checked ? "0" : "1") + (chkHt.Checked ? "0" : "1"); }
        }

        private string GetCachePath(int id)
        {
            return Path.Combine(ToolDirectory, "CEF", id.ToString()) + Path.DirectorySeparatorChar;
        }

        private void BindUser()
        {
            dgvUser.Rows.Clear();
            foreach (dd_UserInfo user in OrderListPresenter.GetAllUser())
            {
                int index = dgvUser.Rows.Add(user.UserName, user.UserId, 0);
                dgvUser.Rows[index].Tag = user;
            }
        }

        /// <summary>
        /// 启动客服浏览器：缓存目录、账号（new 为登录新账号）、工具数据库、窗口开关
        /// </summary>
        private void StartBrowser(string cachePath, string userId)
        {
            string dbPath = Path.Combine(ToolDirectory, "DB", "nsdata.sdf");
            ProcessStartInfo info = new ProcessStartInfo(Path.Combine(ToolDirectory, "melroVia.exe"),
                string.Format("{0} {1} {2} {3}", Base64.ToBase64(cachePath), userId, Base64.ToBase64(dbPath), TabSwitch));
            info.UseShellExecute = false;
            Process.Start(info);
        }

        private void WatchMessage()
        {
            while (_isRun)
            {
                try
                {
                    MessageEntity message = OrderListPresenter.GetMessage();
                    if (message != null)
                    {
                        OrderListPresenter.UpdateMessage(message);
                        this.BeginInvoke(new Action<string>(AddUser), message.Message);
                    }
                    this.BeginInvoke(new Action<IList<UserCountEntity>>(ShowUserCount), OrderListPresenter.GetUserCount());
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }
                Thread.Sleep(1000);
            }
        }

        /// <summary>
        /// melroVia 登录成功后写回的账号信息：新账号加入列表，已有的账号更新
        /// </summary>
        private void AddUser(string json)
        {
            UserInfo info = OrderListPresenter.GetUserInfo(json, typeof(UserInfo));
            dd_UserInfo user = OrderListPresenter.GetUserInfpByUserId(info.ID);
            bool update = user != null;
            if (!update)
            {
                user = new dd_UserInfo();
                user.Id = OrderListPresenter.GetUserMaxId();
                user.Path = GetCachePath(user.Id);
            }
            if (_newPath != null)
            {
                user.Path = _newPath;
                _newPath = null;
            }
            user.UserId = info.ID;
            user.UserName = info.UserName;
            user.IsDelete = false;
            OrderListPresenter.InsertOrdUpdateUserInfo(user, update);
            BindUser();
            XtraMessageBox.Show("客服账号【" + user.UserName + "】登录成功，已加入账号列表", "消息提醒", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void ShowUserCount(IList<UserCountEntity> counts)
        {
            foreach (DataGridViewRow row in dgvUser.Rows)
            {
                int count = 0;
                foreach (UserCountEntity item in counts)
                {
                    if (item.UserId == ((dd_UserInfo)row.Tag).UserId)
                    {
                        count += item.Count;
                    }
                }
                row.Cells[colCount.Index].Value = count;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            _newPath = GetCachePath(OrderListPresenter.GetUserMaxId());
            StartBrowser(_newPath, "new");
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (dgvUser.CurrentRow == null)
            {
                XtraMessageBox.Show("请选择要打开的账号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dd_UserInfo user = (dd_UserInfo)dgvUser.CurrentRow.Tag;
            StartBrowser(user.Path, user.UserId);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvUser.CurrentRow == null)
            {
                XtraMessageBox.Show("请选择要删除的账号", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            dd_UserInfo user = (dd_UserInfo)dgvUser.CurrentRow.Tag;
            if (XtraMessageBox.Show("确定要删除账号【" + user.UserName + "】吗？", "删除提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
            {
                return;
            }
            OrderListPresenter.DeleteUserById(user.Id.ToString());
            //浏览器缓存目录一起删除：下一个添加的账号用同一个目录，不能带着这个账号的登录
            if (Directory.Exists(user.Path))
            {
                Directory.Delete(user.Path, true);
            }
            BindUser();
        }

        private void InitializeComponent()
        {
            this.panelTop = new System.Windows.Forms.Panel();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnOpen = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.chkKf = new System.Windows.Forms.CheckBox();
            this.chkHt = new System.Windows.Forms.CheckBox();
            this.dgvUser = new System.Windows.Forms.DataGridView();
            this.colUserName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUserId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).BeginInit();
            this.SuspendLayout();
            // 
            // panelTop
            // 
            this.panelTop.Controls.Add(this.btnAdd);
            this.panelTop.Controls.Add(this.btnOpen);
            this.panelTop.Controls.Add(this.btnDelete);
            this.panelTop.Controls.Add(this.chkKf);
            this.panelTop.Controls.Add(this.chkHt);
            this.panelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTop.Name = "panelTop";
            this.panelTop.Size = new System.Drawing.Size(965, 40);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(10, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(90, 23);
            this.btnAdd.Text = "添加账号";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnOpen
            // 
            this.btnOpen.Location = new System.Drawing.Point(110, 8);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(90, 23);
            this.btnOpen.Text = "打开账号";
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(210, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(90, 23);
            this.btnDelete.Text = "删除账号";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // chkKf
            // 
            this.chkKf.AutoSize = true;
            this.chkKf.Checked = true;
            this.chkKf.Location = new System.Drawing.Point(320, 12);
            this.chkKf.Name = "chkKf";
            this.chkKf.Text = "多多客服";
            // 
            // chkHt
            // 
            this.chkHt.AutoSize = true;
            this.chkHt.Checked = true;
            this.chkHt.Location = new System.Drawing.Point(410, 12);
            this.chkHt.Name = "chkHt";
            this.chkHt.Text = "多多管理后台";
            // 
            // dgvUser
            // 
            this.dgvUser.AllowUserToAddRows = false;
            this.dgvUser.AllowUserToDeleteRows = false;
            this.dgvUser.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colUserName, this.colUserId, this.colCount });
            this.dgvUser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvUser.MultiSelect = false;
            this.dgvUser.Name = "dgvUser";
            this.dgvUser.ReadOnly = true;
            this.dgvUser.RowHeadersVisible = false;
            this.dgvUser.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.colUserName.HeaderText = "客服账号";
            this.colUserId.HeaderText = "账号ID";
            this.colCount.HeaderText = "未读消息";
            // 
            // OrderListView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dgvUser);
            this.Controls.Add(this.panelTop);
            this.Name = "OrderListView";
            this.Size = new System.Drawing.Size(965, 583);
            this.panelTop.ResumeLayout(false);
            this.panelTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvUser)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
