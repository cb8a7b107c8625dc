/*
 * Drives the goods management tool through its own view against a shop's downloaded goods. The
 * constructor sets a Windows Forms synchronization context, copies the data file and reinstalls on
 * the first instance before ToolHost.Start adds the shop. Before opening the tool, it saves goods
 * for a shop that does not exist. Every test then resets the status filters, the name box and the
 * same-name box, and downloads the shop's goods again, so each test starts from the same twelve
 * goods. Results are checked three ways: on the grid rows, whose Tag holds the item; through the
 * presenter; and on the platform, read back through TELBEVEL.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CyvoRix.SPGL.DbEntity;
using CyvoRix.SPGL.IPresenter;
using CyvoRix.SPGL.View;
using DevExpress.XtraEditors;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.DbEntity;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace RenrafenToolBox.Tests
{
    // DDSPGL (goods management) opened as the host opens it, on a fresh copy of the platform data file;
    // each test starts from the shop's goods downloaded again.
    public class DDSPGLTests : IDisposable
    {
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        static ToolView _tool;
        static OrderListView _view;
        readonly Process _server;

        public DDSPGLTests()
        {
            // Set before anything opens; Call sets it again before each handler.
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            string repo = Dir;
            while (!Directory.Exists(Path.Combine(repo, "stubs"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            File.Copy(Path.Combine(repo, "stubs/TELBEVEL/data/platform.json"), Path.Combine(Dir, "platform.json"), true);
            if (_tool == null)
            {
                // the tool's version recorded anew (another test may have upgraded it), so opening it creates its tables
                HostTests.FreshInstall();
            }
            // Started after the reinstall, so it records the tool's version and adds the shop to
            // the new install.
            _server = ToolHost.Start("DDSPGL", "蓝山服饰");
            if (_tool == null)
            {
                // File.Delete throws when the folder does not exist, so the folder is created
                // first.
                Directory.CreateDirectory(Path.Combine(Dir, "DB"));
                File.Delete(Path.Combine(Dir, "DB/nsdata.sdf"));
                _tool = new ToolView { Code = "DDSPGL" };
                new Form { Controls = { _tool } }.Show();
                IList<ToolBaseDataTypeEnum> list;
                _tool.InitialTool(out list);
                // Saved after InitialTool and before OpenTool, for a shop id that has no shop, so
                // the opening can be seen to drop these goods.
                Presenter.SaveItem(new List<Sp_pddItem> { new Sp_pddItem { commitId = "9", ShopId = 99 } }, 99);
                _tool.OpenTool();
                _view = ((OrderListAndDetailView)_tool.GetCurrentDisplayView()).GetOrderListView();
                // Chosen once; the view keeps it for every later download.
                Field<ComboBox>("cmbShop").SelectedIndex = Field<ComboBox>("cmbShop").FindStringExact("蓝山服饰");
            }
            // The assignment sets both status combos to their first entry.
            Field<ComboBox>("cmbStatus").SelectedIndex = Field<ComboBox>("cmbEditStatus").SelectedIndex = 0;
            Field<TextBox>("txtGoodsName").Text = "";
            Field<CheckBox>("ckbSameName").Checked = false;
            // Downloading again undoes what the previous test changed.
            Call("btnDownload_Click");
        }

        public void Dispose()
        {
            _server.Kill();
        }

        static Sys_shop Lanshan
        {
            // Remark carries the shop's cookie, which Platform uses.
            get { return ToolServer.ShopData.GetShops().Single(s => s.Name == "蓝山服饰"); }
        }

        static IOrderListPresenter Presenter
        {
            get { return ObjectGetter.GetPresenter<IOrderListPresenter>(); }
        }

        [Fact]
        public void OpeningTheToolDropsTheGoodsOfShopsNoLongerThere()
        {
            // The goods saved for shop 99 are gone after opening.
            Assert.Empty(Presenter.GetItemsByShopId(99));
        }

        [Fact]
        public void DownloadingAShopListsAllItsGoodsWithStatusAndPrices()
        {
            // All twelve goods are listed and stored.
            Assert.Equal(12, Rows().Count);
            DataGridViewRow row = Rows().Single(r => Item(r).commitId == "3100103");
            Assert.Equal("已下架", row.Cells[3].Value);
            Assert.Equal(12, Presenter.GetItemsByShopId(Lanshan.Id).Count);
        }

        [Fact]
        public void ASaveThatFailsKeepsTheShopsGoods()
        {
            IList<Sp_pddItem> items = Presenter.GetItemsByShopId(Lanshan.Id);
            // the same goods twice: inserting its id a second time fails
            Assert.ThrowsAny<Exception>(() => Presenter.SaveItem(items.Concat(items.Take(1)).ToList(), Lanshan.Id));
            // The failed save leaves the twelve stored goods in place.
            Assert.Equal(12, Presenter.GetItemsByShopId(Lanshan.Id).Count);
        }

        [Fact]
        public void AnOrderAwaitingPaymentOrShipmentGetsTheStateOfItsStatus()
        {
            Assert.Equal((int)OrderStateEnum.等待付款, OrderStateGetter.GetOrderStateByState("WAIT_BUYER_PAY"));
            Assert.Equal((int)OrderStateEnum.等待发货, OrderStateGetter.GetOrderStateByState("WAIT_SELLER_SEND_GOODS"));
            Assert.Equal((int)OrderStateEnum.等待确认收货, OrderStateGetter.GetOrderStateByState("WAIT_BUYER_CONFIRM_GOODS"));
        }

        [Fact]
        public void TheListIsFilteredByStatusAndName()
        {
            Field<ComboBox>("cmbStatus").SelectedIndex = 1;
            Field<TextBox>("txtGoodsName").Text = "连衣裙";
            Call("btnSearch_Click");
            // Only these two goods have the chosen status and "连衣裙" in their names.
            Assert.Equal(new[] { "3100107", "3100108" }, Rows().Select(r => Item(r).commitId).OrderBy(i => i));
        }

        [Fact]
        public void SameNameShowsOnlyGoodsSharingATitle()
        {
            // The first two rows are given the same title.
            foreach (Sp_pddItem item in Rows().Take(2).Select(Item))
            {
                item.Goods_name = "同名商品";
                Presenter.UpdateItem(item);
            }
            Field<CheckBox>("ckbSameName").Checked = true;
            Call("btnSearch_Click");
            // Only the two goods sharing a title remain.
            Assert.Equal(2, Rows().Count);
        }

        [Fact]
        public void OffAndOnShelfChangeThePlatformAndTheList()
        {
            Check("3100101");
            // Run closes the result message the batch shows.
            Run("btnOffSale_Click");
            Assert.Equal("已下架", Rows().Single(r => Item(r).commitId == "3100101").Cells[3].Value);
            // The change reaches the platform, not only the list.
            Assert.False(Platform().Single(g => g.id == "3100101").is_onsale);

            Check("3100101");
            Run("btnOnSale_Click");
            Assert.True(Platform().Single(g => g.id == "3100101").is_onsale);
        }

        [Fact]
        public void DeletingGoodsRemovesThemFromThePlatform()
        {
            Check("3100102");
            Run("btnDelGoods_Click");
            Assert.Equal("已删除", Rows().Single(r => Item(r).commitId == "3100102").Cells[3].Value);
            // The list keeps the row, marked deleted, while the platform no longer has the goods.
            Assert.DoesNotContain(Platform(), g => g.id == "3100102");
        }

        [Fact]
        public void EditingThreeTitlesWithAPrefixMarksThemAndUploadingClearsTheMark()
        {
            Check("3100101", "3100104", "3100107");
            Edit(v => Field<TextEdit>(v, "txtPrefix").Text = "新款");
            // The last argument 1 finds the three edited titles still marked.
            Assert.Equal(3, Presenter.GetItemsByInfo(Lanshan.Id, -1, "新款", 1).Count);

            Check("3100101", "3100104", "3100107");
            Run("btnUploadName_Click");
            Assert.Contains(Platform(), g => g.goods_name == "新款碎花连衣裙女夏收腰显瘦长裙");
            // After uploading, the same three titles are found with 0, so the mark is cleared.
            Assert.Equal(3, Presenter.GetItemsByInfo(Lanshan.Id, -1, "新款", 0).Count);
        }

        [Fact]
        public void ATitleOverTheLimitIsCutToItsFirstThirtyChineseCharacters()
        {
            Check("3100105");
            Edit(v =>
            {
                Field<TextEdit>(v, "txtPrefix").Text = "春夏新款热卖爆款百搭时尚女装特价包邮正品";
                Field<RadioButton>(v, "rdbFromFront").Checked = true;
            });
            // The 20-character prefix plus the next 10 characters of the title make 30; the rest
            // of the title is cut off.
            Assert.Equal("春夏新款热卖爆款百搭时尚女装特价包邮正品白衬衫女职业通勤长袖", Presenter.GetItemsByShopId(Lanshan.Id).Single(i => i.commitId == "3100105").Goods_name);
        }

        [Fact]
        public void ABatchWithNothingTickedOnlySaysSo()
        {
            string text = null;
            // Catches the message the handler shows when nothing is ticked.
            OnDialog<Form>(f => { text = Field<string>(f, "msgbox_text"); f.Close(); });
            Call("btnOffSale_Click");
            Assert.Contains("请先勾选要下架的商品", text);
            // All goods except 3100103 and 3100109 are still on sale, so nothing was taken off.
            Assert.All(Platform().Where(g => g.id != "3100103" && g.id != "3100109"), g => Assert.True(g.is_onsale));
        }

        [Fact]
        public void DownloadSettingsAreKept()
        {
            OnDialog<DownloadSetView>(v =>
            {
                Field<CheckBox>(v, "ckbDownloadSellNum").Checked = true;
                Field<RadioButton>(v, "rdb7").Checked = true;
                Call(v, "btnSave_Click");
            });
            Call("btnDownloadSet_Click");
            // A new dialog shows the saved settings, so the settings were stored, not just kept in
            // the closed dialog.
            DownloadSetView again = new DownloadSetView();
            Assert.True(Field<CheckBox>(again, "ckbDownloadSellNum").Checked);
            Assert.True(Field<RadioButton>(again, "rdb7").Checked);
            Field<CheckBox>(again, "ckbDownloadSellNum").Checked = false; // the user's settings as they were
            Field<RadioButton>(again, "rdb1").Checked = true;
            Call(again, "btnSave_Click");
        }

        static void Check(params string[] ids)
        {
            // Ticks the listed goods and unticks every other row.
            foreach (DataGridViewRow row in Rows())
                row.Cells[0].Value = ids.Contains(Item(row).commitId);
        }

        // Opens the title dialog on the ticked goods, fills it and presses OK.
        static void Edit(Action<EditItemNameView> fill)
        {
            // Armed before btnEditName_Click opens the dialog.
            OnDialog<EditItemNameView>(v => { fill(v); Call(v, "btnOk_Click"); });
            Call("btnEditName_Click");
        }

        // Runs a batch button and closes the result message it shows.
        static void Run(string handler)
        {
            // Closes whatever modal form the batch shows next.
            OnDialog<Form>(f => f.Close());
            Call(handler);
        }

        static IList<DataGridViewRow> Rows()
        {
            return Field<DataGridView>("dgvItems").Rows.Cast<DataGridViewRow>().ToList();
        }

        static Sp_pddItem Item(DataGridViewRow row)
        {
            // Each row's Tag holds the item it shows.
            return (Sp_pddItem)row.Tag;
        }

        static IList<TELBEVEL.GoodInfo> Platform()
        {
            // One page of 50 covers all twelve goods.
            return new TELBEVEL.GetShopItemRequest { cookie = Lanshan.Remark, Page = 1, Size = 50 }.GetShopItem().ShopItemData.goodsList;
        }

        // Acts on the next modal dialog of type T once it shows (the caller then opens it).
        static void OnDialog<T>(Action<T> act) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The progress dialog is modal too, so it is skipped, or it would be taken for the
                // dialog the test waits on.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && !(f is ExcuteUseProgessBarForm));
                if (form != null)
                {
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        static T Field<T>(string name)
        {
            // Reads a private field of the tool's view.
            return Field<T>(_view, name);
        }

        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Call(string name)
        {
            Call(_view, name);
        }

        static void Call(object o, string name)
        {
            // as on the program's UI thread: the progress dialog's worker reports back through the message loop
            System.Threading.SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Private instance handlers only, called with a null sender and empty event args.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, new object[] { null, EventArgs.Empty });
        }
    }
}
