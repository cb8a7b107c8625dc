/*
 * Drives the DDKTTX tool's views the way a user would. The tool is opened once per run, on host
 * services started by DDSXJTests.StartHost and on a deleted database. Each test first empties the
 * watched goods and shop lists, then types into private controls and invokes handlers by
 * reflection, reading back the GroupItemView rows placed in flpInfo. Modal dialogs are handled by
 * timers that OnDialog sets up before the click, and waits rely on Pump running the message loop.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvoRix.GroupRemind.DbEntity;
using CyvoRix.GroupRemind.IPresenter;
using CyvoRix.GroupRemind.View;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace RenrafenToolBox.Tests
{
    // DDKTTX (group-buy reminder) opened as the host opens it, on the host's own services and a fresh copy of the platform data file.
    public class DDKTTXTests
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Static so that all tests share the one opened tool, since xUnit makes a new instance for
        /// each test.
        /// </summary>
        static ToolView _tool;
        static OrderListView _view;

        public DDKTTXTests()
        {
            string repo = Dir;
            while (!Directory.Exists(Path.Combine(repo, "stubs"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // Each test starts from a fresh copy of the platform data.
            File.Copy(Path.Combine(repo, "stubs/TELBEVEL/data/platform.json"), Path.Combine(Dir, "platform.json"), true);
            if (_tool == null)
            {
                // Starts the host services with two shops; the tests below refer to the shop ids 1
                // and 2.
                DDSXJTests.StartHost("DDKTTX", "蓝山服饰", "果园食品");
                // The tool opens on a missing database, so the first test can check the tables
                // that opening creates.
                File.Delete(Path.Combine(Dir, "DB/nsdata.sdf"));
                Directory.CreateDirectory(Path.Combine(Dir, "Tool/DDKTTX"));
                // The tool reads its sounds from Tool/DDKTTX; the sound test later places 提示音2.wav
                // there itself.
                File.Copy(Path.Combine(Dir, "提示音1.wav"), Path.Combine(Dir, "Tool/DDKTTX/提示音1.wav"), true);
                ToolView tool = new ToolView { Code = "DDKTTX" };
                new Form { Controls = { tool } }.Show();
                IList<ToolBaseDataTypeEnum> list;
                tool.InitialTool(out list);
                tool.OpenTool();
                _tool = tool;
                _view = ((OrderListAndDetailView)tool.GetCurrentDisplayView()).GetOrderListView();
            }
            // each test starts with nothing watched
            Call(_view, "ClearFlp");
            _view.showView();
            // Without clearing it, a shop left watched by the timed refresh test would keep adding
            // rows to later tests.
            Field<IList<string>>(_view, "RemindShopIdList").Clear();
        }

        [Fact]
        public void OpeningTheToolCreatesItsDbAndShowsTheMonitor()
        {
            // the set-up opened the tool on a deleted database
            Assert.IsType<OrderListAndDetailView>(_tool.GetCurrentDisplayView());
            DataTable tables = new Session(DbTypeEnum.SqlServerCe, CyvoRix.GroupRemind.Common.CommonData.ConnString).GetDataTable("select TABLE_NAME from INFORMATION_SCHEMA.TABLES");
            // The names are sorted before comparing, so the order that INFORMATION_SCHEMA returns
            // them in does not matter.
            Assert.Equal(new[] { "group_task", "sp_pddItem" }, tables.Rows.Cast<DataRow>().Select(r => (string)r[0]).OrderBy(t => t));
        }

        [Fact]
        public void AddingAGoodsIdShowsItsGroupsWithBuyerCityAndTimeLeft()
        {
            GroupItemView item = AddItem("3100101");

            Assert.Equal("开团人数：2", Field<Label>(item, "lblGroupNum").Text);
            GroupPersonView person = item.GroupPersonViewList[0];
            Assert.Equal("杭州", Field<Label>(person, "lblCity").Text);
            Assert.Equal("小鱼儿", Field<Label>(person, "lblNickName").Text);
            // The time left begins with 00:3, that is, under an hour.
            Assert.StartsWith("00:3", Field<Label>(person, "lblEndTime").Text);
        }

        [Fact]
        public void AGroupUnderTheAlertHoursHandsTheChosenSoundToThePlayer()
        {
            SysSetView set = new SysSetView();
            set.InitView();
            Field<CheckBox>(set, "ckbSound").Checked = true;
            // Index 1 is the second sound, 提示音2, in the same way that index 2 reads back as 提示音3
            // in the settings test.
            Field<ComboBox>(set, "cmbSoundsList").SelectedIndex = 1;
            Call(set, "btnOK_Click", null, EventArgs.Empty);
            // the chosen sound is a pipe: its writer ends once the player has read it
            string sound = Path.Combine(Dir, "Tool/DDKTTX/提示音2.wav");
            File.Delete(sound);
            // The chosen sound is replaced by a named pipe made with mkfifo.
            Process.Start("mkfifo", "\"" + sound + "\"").WaitForExit();
            // The writer blocks on the pipe until a reader opens it, so it ends with code 0 only
            // once the player has read the whole sound.
            Process writer = Process.Start("sh", "-c \"cat '" + Path.Combine(Dir, "提示音1.wav") + "' > '" + sound + "'\"");
            try
            {
                AddItem("3100101");
                Assert.True(writer.WaitForExit(5000) && writer.ExitCode == 0);
            }
            finally
            {
                // Kills the writer if the player never read the pipe, and removes the pipe so that
                // no later test finds it in place of a sound.
                if (!writer.HasExited) writer.Kill();
                File.Delete(sound);
            }
        }

        [Fact]
        public void AGoodsIdThePlatformDoesNotKnowGetsTheViewsOwnMessage()
        {
            GroupItemView item = AddItem("999999");

            Assert.Equal("该商品暂无团购信息。", Field<FlowLayoutPanel>(item, "flpGroupInfo").Controls[0].Text);
        }

        [Fact]
        public void DownloadingAShopsGoodsKeepsItsGoodsOnSale()
        {
            IOrderListPresenter presenter = _view.OrderListPresenter;
            // Downloading the same shop twice must still leave 10 items, both in the result and in
            // the stored list.
            presenter.ReflushItemsByShopId(1);
            IList<Sp_pddItem> items = (IList<Sp_pddItem>)presenter.ReflushItemsByShopId(1);

            Assert.Equal(10, items.Count);
            Assert.Equal(10, presenter.GetItemsByShopId(1).Count);
            Assert.Contains(items, i => i.commitId == "3100101" && i.Goods_name.StartsWith("纯棉"));
        }

        [Fact]
        public void PickingGoodsOfAShopChecksTheTickedOnes()
        {
            AddItemView pick = new AddItemView { _orderListPresenter = _view.OrderListPresenter };
            pick.Show();
            Call(pick, "btnDownload_Click", null, EventArgs.Empty);
            DataGridView dgv = Field<DataGridView>(pick, "dgvItem");
            // Column 0 holds the tick and column 1 the goods id.
            dgv.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells[1].Value == "3100102").Cells[0].Value = true;
            Call(pick, "btnOK_Click", null, EventArgs.Empty);
            Assert.Equal(new[] { "3100102" }, pick._GoodIDList);

            // The outer array becomes Invoke's argument list, so AddItemView receives one
            // argument, an object[] that holds the picked id list.
            Call(_view, "AddItemView", new object[] { new object[] { pick._GoodIDList } });
            Call(_view, "ReflushItem");

            Assert.Equal("3100102", Rows().Single().Tag);
            // Applying the picks leaves no group task behind.
            Assert.Empty(_view.OrderListPresenter.GetGroupTask());
        }

        [Fact]
        public void ShowingTheWatchedGoodsCancelsTheTickedOne()
        {
            AddItem("3100101");
            AddItem("3200201");
            OnDialog<ShowCheckItemListView>(v =>
            {
                DataGridView dgv = Field<DataGridView>(v, "dgvItem");
                // Row 1 is the second goods added, and its name is in column 2.
                Assert.StartsWith("烟台红富士", (string)dgv.Rows[1].Cells[2].Value);
                // Ticking row 0 and pressing OK cancels the first goods, leaving only 3200201
                // watched.
                dgv.Rows[0].Cells[0].Value = true;
                Call(v, "btnOK_Click", null, EventArgs.Empty);
            });
            Call(_view, "btnShowItem_Click", null, EventArgs.Empty);

            Assert.Equal(new[] { "3200201" }, Field<IList<string>>(_view, "RemindItemIdList"));
        }

        [Fact]
        public void ChoosingAShopAndScanningListsItsGoodsWithGroupsAboutToExpire()
        {
            // a task left by a pass that never finished: the scan drops all old tasks first
            _view.OrderListPresenter.InsertGroupTask(new Group_task { Itemid = "3100102", ShopId = "1", Task = "Add" });
            OnDialog<ChoiceShopView>(v =>
            {
                Field<DataGridView>(v, "dgvShop").Rows[0].Cells[0].Value = true;
                Call(v, "btnOK_Click", null, EventArgs.Empty);
            });
            Call(_view, "btnChoiceShop_Click", null, EventArgs.Empty);

            // Of shop 1's goods, only these three have groups about to expire; the stale Add task
            // for 3100102 adds nothing.
            Assert.Equal(new[] { "3100101", "3100104", "3100107" }, Rows().Select(r => (string)r.Tag).OrderBy(t => t));
            Assert.Equal("店铺:蓝山服饰", Field<Label>(Rows()[0], "lblShop").Text);
        }

        [Fact]
        public void TheTimedRefreshRunsOnItsIntervalAndStops()
        {
            Field<IList<string>>(_view, "RemindShopIdList").Add("2");
            // Shop 2 is watched with an interval of 2, and 4.5 s later its goods with groups about
            // to expire are listed.
            Field<TextBox>(_view, "txbTime").Text = "2";
            Call(_view, "btnStartWork_Click", null, EventArgs.Empty);
            Pump(4500);
            Assert.Equal(new[] { "3200201", "3200202", "3200204", "3200207" }, Rows().Select(r => (string)r.Tag).OrderBy(t => t));

            Call(_view, "btnStopWork_Click", null, EventArgs.Empty);
            Call(_view, "ClearFlp");
            // After the stop, the list is cleared and 3 s are pumped; a refresh still scheduled
            // would have refilled it.
            Pump(3000);
            Assert.Empty(Rows());
        }

        [Fact]
        public void RemovingAGoodsRowTakesItOffTheMonitor()
        {
            GroupItemView item = AddItem("3100101");
            // The link itself is passed as sender, as its click would pass it.
            Call(item, "linkDel_LinkClicked", Field<LinkLabel>(item, "linkDel"), null);

            Assert.Empty(Rows());
            Assert.Empty(Field<IList<string>>(_view, "RemindItemIdList"));
        }

        [Fact]
        public void AGroupsLinkShowsItsQrCodeAndTheGoodsIdIsCopied()
        {
            GroupItemView item = AddItem("3100101");
            // Registered first: the group link opens the QR code dialog modally, and this timer
            // checks it and closes it.
            OnDialog<QrCodeView>(v =>
            {
                Assert.NotNull(Field<PictureBox>(v, "picQrCode").Image);
                Assert.EndsWith("group_order_id=G310010101", Field<TextBox>(v, "txbUrl").Text);
                v.Close();
            });
            Call(item.GroupPersonViewList[0], "linkLabel1_LinkClicked", null, null);

            // The copy link shows a modal form; whatever form that is gets closed so that the
            // handler returns.
            OnDialog<Form>(f => f.Close());
            Call(item, "linkCopy_LinkClicked", null, null);
            Assert.Equal("3100101", Clipboard.GetText());
        }

        [Fact]
        public void AGoodsRowsNameLinkHandsOnTheGoodsPage()
        {
            GroupItemView item = AddItem("3100101");
            // no browser here: UrlUtil logs the address it was handed
            File.Delete(Log.LogFile);
            Call(item, "linkName_LinkClicked", Field<LinkLabel>(item, "linkName"), null);
            // The log must hold the goods page address for id 3100101.
            Assert.Contains("打开地址失败:http://mobile.yangkeduo.com/goods.html?goods_id=3100101", File.ReadAllText(Log.LogFile));
        }

        [Fact]
        public void SettingsAreKeptAfterReopening()
        {
            SysSetView set = new SysSetView();
            set.InitView();
            // A fresh settings view shows 24 as its time.
            Assert.Equal("24", Field<TextBox>(set, "txbTime").Text);
            Field<TextBox>(set, "txbTime").Text = "2.5";
            Field<CheckBox>(set, "ckbSound").Checked = false;
            Field<ComboBox>(set, "cmbSoundsList").SelectedIndex = 2;
            Call(set, "btnOK_Click", null, EventArgs.Empty);

            SysSetView again = new SysSetView();
            again.InitView();
            // A new view reloads every saved value: the time text as typed, the sound switch off,
            // and index 2 as 提示音3.
            Assert.Equal("2.5", Field<TextBox>(again, "txbTime").Text);
            Assert.False(Field<CheckBox>(again, "ckbSound").Checked);
            Assert.Equal("提示音3", Field<ComboBox>(again, "cmbSoundsList").Text);
        }

        GroupItemView AddItem(string itemId)
        {
            Field<TextBox>(_view, "txbItemId").Text = itemId;
            Call(_view, "btnAddItem_Click", null, EventArgs.Empty);
            // The added goods is the last row in flpInfo.
            return Rows().Last();
        }

        IList<GroupItemView> Rows()
        {
            return Field<FlowLayoutPanel>(_view, "flpInfo").Controls.OfType<GroupItemView>().ToList();
        }

        static void Pump(int ms)
        {
            // Runs DoEvents every 20 ms so that timers and posted callbacks fire during the wait.
            for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        // Acts on the next dialog of type T once it shows (the caller then opens it modally).
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Picks the newest modal form of type T; the timer is disposed before act, so
                // act's own dialogs are not caught by a later tick.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal);
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        static T Field<T>(object o, string name)
        {
            // Looks up the field on the runtime type only, public or not.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static object Call(object o, string name, params object[] args)
        {
            // as on the program's UI thread: the progress dialog's worker reports back through the message loop
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Looks up the method by name alone, so an overloaded name throws
            // AmbiguousMatchException; exceptions thrown by the handler come back wrapped in
            // TargetInvocationException.
            return o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, args);
        }
    }
}
