// Tool DDSXJ (on/off shelf): the tool opened as the host opens it (ToolView.InitialTool/OpenTool, presenters
// from ObjectGetter) on the host's own services, its jobs driven through the view's own buttons, against a fresh
// copy of the platform's data file and a tool DB made by the tool's UpdateDbSql.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using CyvoRix.DDSSJ.IPresenter;
using CyvoRix.DDSSJ.View;
using Renrafen.CommonUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using TELBEVEL;
using Xunit;

namespace RenrafenToolBox.Tests
{
    public class DDSXJTests : IDisposable
    {
        /// <summary>
        /// Cookie sent with each direct platform query in PlatformGoods, so the tests can check
        /// what the platform itself holds after a batch job.
        /// </summary>
        private const string Cookie = "PDNOweeihUkikt=7F4O7S3M7R7F9747K0";
        /// <summary>
        /// Directory the test assembly runs from: the platform data file is copied into it and the
        /// tool DB file is deleted from it.
        /// </summary>
        private static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory;
        private readonly Form _form = new Form { Width = 1000, Height = 700 };
        /// <summary>
        /// The view under test; xUnit makes a new test class instance for each test, so each test
        /// gets a new view and form.
        /// </summary>
        private readonly ToolView _tool = new ToolView { Code = "DDSXJ", Caption = "商品上下架" };

        /// <summary>
        /// The steps run in a fixed order: the platform file is copied before the host starts, so
        /// the two shops are added against a fresh copy; the tool DB file is removed after that;
        /// the view is docked and shown before OpenTool runs; DoEvents then handles the messages
        /// queued while the tool was opening, before any test looks at its controls.
        /// </summary>
        public DDSXJTests()
        {
            File.Copy(Path.Combine(Bin, "../../../../../stubs/TELBEVEL/data/platform.json"), Path.Combine(Bin, "platform.json"), true);
            StartHost("DDSXJ", "蓝山服饰", "果园食品");
            // The tool DB file is removed so that the tool builds a new one through its
            // UpdateDbSql and does not keep rows from an earlier test.
            File.Delete(Path.Combine(Bin, "DB/nsdata.sdf"));
            IList<ToolBaseDataTypeEnum> baseDataTypes;
            // The base data types the tool asks for come back here; the tests do not use them.
            _tool.InitialTool(out baseDataTypes);
            _tool.Dock = DockStyle.Fill;
            _form.Controls.Add(_tool);
            _form.Show();
            _tool.OpenTool();
            Application.DoEvents();
        }

        public void Dispose()
        {
            ObjectGetter.GetPresenter<IOrderListPresenter>().Dispose();
            _form.Dispose();
        }

        /// <summary>
        /// 工具箱新装后登录，设好工具箱的服务（如 ProgramPresenter），工具已下载（版本如下载时记入），
        /// 再经工具箱添加平台的网店（账号、密码成对给出；店铺ID依次为1、2）
        /// </summary>
        internal static void StartHost(string toolCode, params string[] shops)
        {
            HostTests.FreshInstall();
            ToolHost.Start(toolCode, shops).Kill();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches every nested control of the tool view and casts the first match; it throws
            // if no control has that name or if the control is of another type.
            return (T)_tool.Controls.Find(name, true)[0];
        }

        private DataGridView Grid
        {
            get { return Find<DataGridView>("dgvItems"); }
        }

        /// <summary>
        /// 点击后出现的对话框交给handle（返回true表示已处理）
        /// </summary>
        private static void OnDialog(Action click, Func<Form, bool> handle)
        {
            // A Windows Forms timer ticks on this thread, so it still runs while click is inside a
            // modal dialog's message loop; the timer is disposed once click returns, which also
            // ends it if no form was ever handled.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied to a list first, because handle may close a form
                    // and so change Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        if (form.Visible && handle(form))
                        {
                            timer.Stop();
                            return;
                        }
                    }
                };
                timer.Start();
                click();
            }
        }

        /// <summary>
        /// 点击后弹出的提示框的内容
        /// </summary>
        private string Message(string button)
        {
            // Stays null if no shown form with a msgbox_text field turns up before the click
            // returns.
            string text = null;
            OnDialog(() => Find<Button>(button).PerformClick(), form =>
            {
                // Only message box forms carry the private msgbox_text field; other forms are
                // passed over and the timer keeps looking.
                FieldInfo field = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (field == null)
                {
                    return false;
                }
                text = (string)field.GetValue(form);
                form.Close();
                return true;
            });
            return text;
        }

        private void Download()
        {
            Find<Button>("btnDownload").PerformClick();
        }

        private IList<string> Column(int column)
        {
            // Gives one string per grid row, in grid order, each read through
            // DataConvert.ToString.
            return Grid.Rows.Cast<DataGridViewRow>().Select(r => DataConvert.ToString(r.Cells[column].Value)).ToList();
        }

        private string Batch(string button, params string[] goodsIds)
        {
            // Column 0 is the check box and column 1 the goods id: each listed row is ticked and
            // every other row is cleared, so only the given goods are selected. For example,
            // Batch("btnOffSale", "3100101", "3100102") ticks two rows and returns the text of the
            // tool's message box.
            foreach (DataGridViewRow row in Grid.Rows)
            {
                row.Cells[0].Value = goodsIds.Contains(DataConvert.ToString(row.Cells[1].Value));
            }
            return Message(button);
        }

        private string Status(string goodsId)
        {
            // Column 3 holds the status text; Single throws unless exactly one row has this goods
            // id.
            return DataConvert.ToString(Grid.Rows.Cast<DataGridViewRow>().Single(r => DataConvert.ToString(r.Cells[1].Value) == goodsId).Cells[3].Value);
        }

        private static IList<string> PlatformGoods(string isOnsale)
        {
            // Asks the platform directly, not through the tool; the shelf test reads Is_onsale "1"
            // as goods on sale and "0" as goods off sale, and only the first page of 50 is read.
            GetShopItemRequest request = new GetShopItemRequest { cookie = Cookie, Is_onsale = isOnsale, Page = 1, Size = 50 };
            return request.GetShopItem().ShopItemData.goodsList.Select(g => g.id).ToList();
        }

        [Fact]
        public void OpeningTheToolShowsTheShops()
        {
            ComboBox shops = Find<ComboBox>("cmbShop");
            Assert.Equal(new[] { "蓝山服饰", "果园食品" }, shops.Items.Cast<object>().Select(s => s.ToString()));
        }

        [Fact]
        public void DownloadListsTheShopsGoodsWithPrices()
        {
            Download();
            // All twelve goods of the selected shop are listed, and columns 4 and 5 show their
            // prices as low-high ranges.
            Assert.Equal(12, Grid.Rows.Count);
            DataGridViewRow row = Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "3100102");
            Assert.Equal("25.9-26.9", row.Cells[4].Value);
            Assert.Equal("35-36", row.Cells[5].Value);
        }

        [Fact]
        public void FilterByStatusAndName()
        {
            Download();
            // Status index 2 narrows the grid to two goods; with the status back at index 0, a
            // part of a name matches three goods.
            Find<ComboBox>("cmbStatus").SelectedIndex = 2;
            Find<Button>("btnSearch").PerformClick();
            Assert.Equal(new[] { "3100103", "3100109" }, Column(1).OrderBy(s => s));
            Find<ComboBox>("cmbStatus").SelectedIndex = 0;
            Find<TextBox>("txtGoodsName").Text = "衬衫";
            Find<Button>("btnSearch").PerformClick();
            Assert.Equal(new[] { "3100104", "3100105", "3100106" }, Column(1).OrderBy(s => s));
        }

        [Fact]
        public void OffShelfTwoThenOnShelfOne()
        {
            Download();
            // Each message gives the number of goods changed; the grid status and the platform's
            // own on-sale and off-sale lists must then agree.
            Assert.Equal("下架成功2个商品", Batch("btnOffSale", "3100101", "3100102"));
            Assert.Equal("上架成功1个商品", Batch("btnOnSale", "3100101"));
            Assert.Equal("在售", Status("3100101"));
            Assert.Equal("已下架", Status("3100102"));
            Assert.Contains("3100101", PlatformGoods("1"));
            Assert.Contains("3100102", PlatformGoods("0"));
        }

        [Fact]
        public void DeleteMarksTheGoodsDeleted()
        {
            Download();
            Assert.Equal("删除成功1个商品", Batch("btnDelGoods", "3100112"));
            Assert.Equal("已删除", Status("3100112"));
            Assert.DoesNotContain("3100112", PlatformGoods(""));
        }

        [Fact]
        public void OffShelfOfAGoodsGoneFromThePlatformReportsIt()
        {
            Download();
            // The goods are deleted first, so the off-shelf request below names goods the platform
            // no longer has; the message then has a count of zero and one line for each goods that
            // failed.
            Batch("btnDelGoods", "3100112");
            Assert.Equal("下架成功0个商品" + Environment.NewLine + "商品3100112下架失败：商品不存在", Batch("btnOffSale", "3100112"));
        }

        [Fact]
        public void BatchButtonsWithNoGoodsSelectedSayHowToSelect()
        {
            Download();
            // With no row ticked, each batch button only explains how to select and changes
            // nothing.
            Assert.Equal("请先勾选要上架的商品！", Message("btnOnSale"));
            Assert.Equal("请先勾选要下架的商品！", Message("btnOffSale"));
            Assert.Equal("请先勾选要删除的商品！", Message("btnDelGoods"));
        }

        [Fact]
        public void DownloadSettingsAddSalesToTheDownload()
        {
            // The settings dialog is modal: its check box for sales counts is ticked and saved
            // from the timer, and the next download then fills column 6 with sales.
            OnDialog(() => Find<Button>("btnDownloadSet").PerformClick(), form =>
            {
                if (!(form is DownloadSetView))
                {
                    return false;
                }
                ((CheckBox)form.Controls.Find("ckbDownloadSellNum", true)[0]).Checked = true;
                ((Button)form.Controls.Find("btnSave", true)[0]).PerformClick();
                return true;
            });
            Download();
            Assert.Equal("5230", Grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "3100101").Cells[6].Value);
        }
    }
}
