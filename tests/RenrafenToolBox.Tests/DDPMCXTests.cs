/*
 * Drives the keyword ranking tool through its own view. ToolHost.Start starts the server, logs in
 * and adds the shop before the tool is opened, and the tool opens only on the first instance.
 * Every test then empties the category and item tables. Choose answers the goods-and-keywords
 * dialog from a list of ids and keywords. Search and History read the ranking grid back as sorted
 * strings, so assertions do not depend on the grid's order. ToolHost is shared with the goods
 * management tests and must run after platform.json has been copied, because it reads the shop
 * passwords from it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autofac;
using CyvoRix.RankingSearch.Common;
using CyvoRix.RankingSearch.DbEntity;
using CyvoRix.RankingSearch.IPresenter;
using CyvoRix.RankingSearch.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Common;
using Renrafen.ToolBox.IDao;
using Renrafen.ToolBox.IPresenter;
using Renrafen.ToolBox.Tool;
using Renrafen.ToolBox.ViewEntity;
using Xunit;

namespace RenrafenToolBox.Tests
{
    // DDPMCX (keyword ranking) opened as the host opens it, on a fresh copy of the platform data file.
    public class DDPMCXTests : IDisposable
    {
        /// <summary>
        /// The test output folder; its platform.json copy is edited by the tests and read by
        /// ToolHost.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Static, so the tool opens once and every later test reuses the same view.
        /// </summary>
        static ToolView _tool;
        static OrderListView _view;
        readonly Process _server;

        public DDPMCXTests()
        {
            // Walks up parent folders until one contains "stubs".
            string repo = Dir;
            while (!Directory.Exists(Path.Combine(repo, "stubs"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // Copied before ToolHost.Start, which reads the shops' passwords from this file.
            File.Copy(Path.Combine(repo, "stubs/TELBEVEL/data/platform.json"), Path.Combine(Dir, "platform.json"), true);
            _server = ToolHost.Start("DDPMCX", "蓝山服饰");
            if (_tool == null)
            {
                // Before the first open, any database file is replaced with an empty one.
                File.WriteAllBytes(Path.Combine(Dir, "DB/nsdata.sdf"), new byte[0]);
                _tool = new ToolView { Code = "DDPMCX" };
                new Form { Controls = { _tool } }.Show();
                IList<ToolBaseDataTypeEnum> list;
                _tool.InitialTool(out list);
                _tool.OpenTool();
                _view = ((OrderListAndDetailView)_tool.GetCurrentDisplayView()).GetOrderListView();
            }
            // Downloaded goods and stored categories are cleared for each test, so item counts and
            // keyword lists start from nothing.
            Session session = new Session(DbTypeEnum.SqlServerCe, CommonData.ConnString);
            session.ExecuteNonQuery("delete from Sp_pddCategory");
            session.ExecuteNonQuery("delete from sp_pddItem");
        }

        public void Dispose()
        {
            _server.Kill();
        }

        static int Lanshan
        {
            // Single throws unless exactly one shop has this name.
            get { return ToolServer.ShopData.GetShops().Single(s => s.Name == "蓝山服饰").Id; }
        }

        [Fact]
        public void DownloadingAShopsGoodsKeepsEachGoodsOnceWithItsKeywords()
        {
            IMoreKeyWordPresenter presenter = ObjectGetter.GetPresenter<IMoreKeyWordPresenter>();
            // DownloadItemsByShopId returns a value that is cast to an item list here.
            Sp_pddItem item = ((IList<Sp_pddItem>)presenter.DownloadItemsByShopId(Lanshan)).Single(i => i.commitId == "3100103");
            item.Ranking = "T恤";
            presenter.UpdateItem(item);

            // A second download after the keyword was saved.
            IList<Sp_pddItem> items = (IList<Sp_pddItem>)presenter.DownloadItemsByShopId(Lanshan);
            // Twelve goods, not twenty-four, so downloading again adds no duplicates.
            Assert.Equal(12, items.Count);
            // The saved keyword survives the second download.
            Assert.Equal("T恤", items.Single(i => i.commitId == "3100103").Ranking);
            // The filter value 0 matches only these two of the twelve goods.
            Assert.Equal(new[] { "3100103", "3100109" }, presenter.GetItemsByInfo(Lanshan, 0, "").Select(i => i.commitId).OrderBy(i => i));
        }

        [Fact]
        public void ChoosingGoodsAndKeywordsListsThemAndKeepsTheKeywords()
        {
            // A full-width comma splits one goods' keywords into separate ranking rows.
            Choose(("3100102", "T恤"), ("3100108", "连衣裙，小黑裙"));

            // Three rows: one for 3100102 and one for each of 3100108's two keywords.
            Assert.Equal(new[] { "3100102 T恤", "3100108 小黑裙", "3100108 连衣裙" }, Rows().Select(r => r.Cells[1].Value + " " + r.Cells[3].Value).OrderBy(s => s));
            // The keyword string is stored whole, and a search by one of its keywords still finds
            // the goods.
            Assert.Equal("连衣裙，小黑裙", ObjectGetter.GetPresenter<IMoreKeyWordPresenter>().GetItemsByInfo(Lanshan, 1, "小黑裙").Single().Ranking);
        }

        [Fact]
        public void SearchingShowsEachGoodsRankPerKeywordAndASecondSearchTheChange()
        {
            Choose(("3100102", "T恤"), ("3100108", "连衣裙"));
            // Fields are id, keyword, rank, change, single price, group price and sales; the first
            // search has no earlier rank, so the change is 0.
            Assert.Equal(new[] { "3100102 T恤 2 0 35.00 25.90 2140", "3100108 连衣裙 2 0 99.00 88.00 1260" }, Search());

            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(Dir, "platform.json")));
            data["goods"].First(g => (string)g["id"] == "3100102")["sales"] = 6000;
            File.WriteAllText(Path.Combine(Dir, "platform.json"), data.ToString());

            // The rank goes from 2 to 1, and the change is 2 − 1 = 1; the prices are untouched.
            Assert.Equal("3100102 T恤 1 1 35.00 25.90 6000", Search()[0]);
        }

        [Fact]
        public void TheHistoryListsTheLatestRanksAndFiltersThemByGoodsOrKeyword()
        {
            Choose(("3100102", "T恤"), ("3100108", "连衣裙，小黑裙"));
            // Two searches, yet the history lists only the latest rank of each goods and keyword:
            // three rows, not six.
            Search();
            Search();

            Assert.Equal(new[] { "3100102 T恤", "3100108 小黑裙", "3100108 连衣裙" }, History(""));
            Assert.Equal("第1/1页，共3条", Field<Label>(_view, "lblPage").Text);
            Assert.Equal(new[] { "3100102 T恤" }, History("3100102"));
            // A plain comma also separates filter words; each listed row matches one of them.
            Assert.Equal(new[] { "3100102 T恤", "3100108 小黑裙" }, History("小黑裙,T恤"));
        }

        [Fact]
        public void TheHistoryPagesFiftyRowsAtATime()
        {
            string[] ids = { "3100101", "3100102", "3100104", "3100105", "3100106", "3100107", "3100108", "3100110", "3100111", "3100112", "3100103" };
            // Eleven goods with five keywords each give 11 × 5 = 55 ranking rows.
            Choose(ids.Select(id => (id, "女，裙，衫，T恤，长")).ToArray());
            Search();

            // A page holds 50 rows, so page one has 50, and the five left over go to page two.
            Assert.Equal(50, History("").Length);
            Assert.Equal("第1/2页，共55条", Field<Label>(_view, "lblPage").Text);
            Call(_view, "btnNext_Click", null, EventArgs.Empty);
            Assert.Equal(5, Rows().Count);
        }

        [Fact]
        public void RemovingAKeywordDropsItFromTheGoodsListAndItsRank()
        {
            Choose(("3100108", "连衣裙，小黑裙"));
            Search();
            // The filter leaves one row, the one for this keyword.
            History("小黑裙");
            Rows().Single().Cells[0].Value = true;
            Call(_view, "btnDelKeyWord_Click", null, EventArgs.Empty);

            // Only the ticked keyword is removed from the goods' stored keywords.
            Assert.Equal("连衣裙", ObjectGetter.GetPresenter<IMoreKeyWordPresenter>().GetItemsByInfo(Lanshan, 1, "小黑裙").Single().Ranking);
            Assert.Equal(new[] { "3100108 连衣裙" }, History(""));
        }

        [Fact]
        public void DeletingCheckedRankRowsRemovesThem()
        {
            // Two goods, each with one keyword, so each has one ranking row.
            Choose(("3100102", "T恤"), ("3100108", "连衣裙"));
            Search();
            History("T恤");
            Rows().Single().Cells[0].Value = true;
            Call(_view, "btnDelete_Click", null, EventArgs.Empty);

            // Only the ticked row is gone; the other goods' rank stays.
            Assert.Equal(new[] { "3100108 连衣裙" }, History(""));
        }

        [Fact]
        public void ASearchWithNoKeywordGetsTheViewsOwnMessage()
        {
            string message = null;
            // Matched by type name, so the choose dialog that is also modal is not taken instead.
            OnDialog<Form>(f => { message = Field<string>(f, "msgbox_text"); f.Close(); }, "MessageBoxForm");
            // The empty keyword is refused in the choose dialog's OK handler, and the message
            // names the goods' title.
            Choose(("3100102", ""));

            Assert.Equal("请填写商品【冰丝圆领T恤女短袖修身打底衫】的关键词！", message);
        }

        // 在选择商品和关键词窗口下载蓝山服饰的商品，勾选商品并填写关键词
        static void Choose(params (string id, string keyWords)[] goods)
        {
            // Armed before btnChoose_Click opens the dialog.
            OnDialog<MoreKeyWordView>(v =>
            {
                ComboBox shops = Field<ComboBox>(v, "cmbShop");
                shops.SelectedIndex = shops.FindStringExact("蓝山服饰");
                // Downloading fills dgvItems with the shop's goods.
                Call(v, "btnDownload_Click", null, EventArgs.Empty);
                foreach (DataGridViewRow row in Field<DataGridView>(v, "dgvItems").Rows)
                {
                    // For goods not listed, FirstOrDefault gives a default tuple whose id and
                    // keywords are null, so those rows are unticked and left without keywords.
                    var chosen = goods.FirstOrDefault(g => g.id == (string)row.Cells[1].Value);
                    row.Cells[0].Value = chosen.id != null;
                    row.Cells[4].Value = chosen.keyWords;
                }
                Call(v, "btnOK_Click", null, EventArgs.Empty);
                // After a refused OK the dialog is still open, so it is cancelled here.
                if (goods.Any(g => g.keyWords == "")) v.DialogResult = DialogResult.Cancel; // 提示后关掉窗口
            });
            Call(_view, "btnChoose_Click", null, EventArgs.Empty);
        }

        // 商品ID 关键词 排名 排名变化 单买价 拼单价 销量
        static string[] Search()
        {
            Call(_view, "btnSearch_Click", null, EventArgs.Empty);
            // Cell 0 (the tick box) and cell 2 are left out; the sort makes the order independent
            // of the grid.
            return Rows().Select(r => string.Join(" ", new[] { 1, 3, 4, 5, 6, 7, 8 }.Select(i => r.Cells[i].Value))).OrderBy(s => s).ToArray();
        }

        static string[] History(string filter)
        {
            Field<TextBox>(_view, "txtFilter").Text = filter;
            Call(_view, "btnHistory_Click", null, EventArgs.Empty);
            // Each history row is reduced to goods id and keyword, then sorted.
            return Rows().Select(r => r.Cells[1].Value + " " + r.Cells[3].Value).OrderBy(s => s).ToArray();
        }

        static List<DataGridViewRow> Rows()
        {
            return Field<DataGridView>(_view, "dgvRanking").Rows.Cast<DataGridViewRow>().ToList();
        }

        // Acts on the next modal dialog of type T (or of the named type) once it shows (the caller then opens it).
        internal static void OnDialog<T>(Action<T> act, string typeName = null) where T : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Restricted to T and, when given, to the exact type name; the latest such modal
                // form is taken.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Modal && (typeName == null || f.GetType().Name == typeName));
                if (form != null)
                {
                    // Disposed first, so the action runs only once.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        static T Field<T>(object o, string name)
        {
            // Only private instance fields; a wrong name throws.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // A wrong name makes GetMethod return null, and the call throws.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }
    }

    // The host as the program starts it: the stand-in server, the user logged in and the host's services handed to
    // the tools; the tool's version as its download records it, and the shops added through the host's shop form.
    internal static class ToolHost
    {
        /// <summary>
        /// Sets up the host for one test and returns the server process, which the caller must
        /// kill.
        /// </summary>
        internal static Process Start(string toolCode, params string[] shops)
        {
            // The server listens on the port of the configured login address, so the host's
            // requests reach it.
            Process server = HostTests.StartServer(new Uri(AppConfig.GetConfig("AppConfig", "Domain", "Login")).Port);
            Type host = typeof(Renrafen.ToolBox.Presenter.ProgramPresenter);
            // A fresh install only happens when nothing is registered yet, that is, on the first
            // start in the process.
            if (!ObjectGetter.Container.IsRegistered<IProgramPresenter>())
            {
                HostTests.FreshInstall();
            }
            // A database and a login are made on every start.
            HostTests.CreateDbAndLogin();
            // The tools reach the upgrade service through this static property.
            ToolServer.UpgradeToolDb = ObjectGetter.Container.Resolve<IUpgradeToolDb>();
            IDownOrUpgradeToolDao tools = ObjectGetter.Container.Resolve<IDownOrUpgradeToolDao>();
            // A version is recorded only when none exists, so a version already recorded is kept.
            if (tools.GetToolVer(toolCode) == null)
            {
                tools.InsertOrUpdateToolVersion(toolCode, "1.00.00");
            }
            // Requires platform.json to have been copied into the output folder first.
            JObject platform = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "platform.json")));
            foreach (string name in shops)
            {
                // Each shop's password comes from the entry whose user_name equals the shop name;
                // First throws if there is none.
                string password = (string)platform["shops"].First(s => (string)s["user_name"] == name)["password"];
                ShopViewEntity shop = new ShopViewEntity { Acount = name, ShopName = name, AuthCode = password, SysId = 26 };
                Renrafen.ToolBox.IService.IShopTaobaoService service = ObjectGetter.GetService<Renrafen.ToolBox.IService.IShopTaobaoService>();
                // The shop is checked before it is saved.
                service.CheckShop(shop);
                service.InserOrUpdateShop(shop);
            }
            return server;
        }
    }
}
