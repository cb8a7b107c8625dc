/*
 * Drives the category ranking tool end to end through its own view. The constructor copies the
 * platform data file afresh and starts a server process for every test. On the first instance
 * only, it also starts the host, deletes the local database file and builds the ToolView. The
 * opened order list view is kept in static fields, so all tests in the class share it. Each test
 * then empties Sp_pddQueryRecord and works the view by setting private controls and invoking
 * private click handlers through reflection. Results are read back from the grid and the combo
 * data sources. Modal dialogs are answered with OnDialog, which must be armed before the call that
 * opens the dialog.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CyvoRix.RankingCategory.DbEntity;
using CyvoRix.RankingCategory.IPresenter;
using CyvoRix.RankingCategory.View;
using Newtonsoft.Json.Linq;
using Renrafen.CommonUtil;
using Renrafen.DataUtil;
using Renrafen.ToolBox.Tool;
using Xunit;

namespace RenrafenToolBox.Tests
{
    // DDLMPMCX (category ranking) opened as the host opens it: category pages from the stand-in server through the
    // proxy setting, rankings through TELBEVEL on a fresh copy of the platform data file.
    public class DDLMPMCXTests : IDisposable
    {
        /// <summary>
        /// Test output folder; platform.json is copied here, and the tests edit only this copy.
        /// </summary>
        static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;
        /// <summary>
        /// Static, so the tool opens once per test run and later instances reuse it; each test
        /// therefore inherits the selections and grid rows left by the previous one, which is why
        /// Search sets every combo.
        /// </summary>
        static ToolView _tool;
        static OrderListView _view;
        /// <summary>
        /// One server process per test, killed in Dispose.
        /// </summary>
        readonly Process _server;

        public DDLMPMCXTests()
        {
            // Walks up parent folders from the output folder until one contains "stubs".
            string repo = Dir;
            while (!Directory.Exists(Path.Combine(repo, "stubs"))) repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            // Overwrite is on, so each test starts from the unedited data even after a test raised
            // sales or changed a price.
            File.Copy(Path.Combine(repo, "stubs/TELBEVEL/data/platform.json"), Path.Combine(Dir, "platform.json"), true);
            _server = HostTests.StartServer(17083, " . 17082");
            // A constructor that throws leaves no instance to dispose, so Dispose would never kill
            // the server; the catch kills it and rethrows.
            try
            {
                if (_tool == null)
                {
                    DDSXJTests.StartHost("DDLMPMCX");
                    // Deleted before the tool opens, so a database file from an earlier run is not
                    // reused.
                    File.Delete(Path.Combine(Dir, "DB/nsdata.sdf"));
                    _tool = new ToolView { Code = "DDLMPMCX" };
                    // Hosting the ToolView in a shown Form creates its controls, so the reflected
                    // handlers and combos work as in the program.
                    new Form { Controls = { _tool } }.Show();
                    IList<ToolBaseDataTypeEnum> list;
                    // InitialTool must run before OpenTool; the returned list is not used.
                    _tool.InitialTool(out list);
                    _tool.OpenTool();
                    // The cast fails if the tool opens a different kind of view.
                    _view = ((OrderListAndDetailView)_tool.GetCurrentDisplayView()).GetOrderListView();
                }
                // History assertions count rows, so the query record table is emptied before every
                // test.
                new Session(DbTypeEnum.SQLSERVER, CyvoRix.RankingCategory.Common.CommonData.ConnString).ExecuteNonQuery("delete from Sp_pddQueryRecord");
            }
            catch
            {
                _server.Kill();
                throw;
            }
        }

        public void Dispose()
        {
            _server.Kill();
        }

        [Fact]
        public void OpeningTheToolLoadsLevelsOneAndTwoFromThePlatformPageIntoTheLists()
        {
            IOrderListPresenter presenter = _view.OrderListPresenter;
            // Parent key 0 yields the top level; 15 is the parent key whose children are the
            // second top-level entry's.
            Assert.Equal(new[] { "女装", "食品" }, presenter.getCategoryItemByParentKey(0).Select(c => c.name));
            Assert.Equal(new[] { "水果", "零食" }, presenter.getCategoryItemByParentKey(15).Select(c => c.name));
            // Right after opening, each lower combo shows the children of the first entry above
            // it.
            Assert.Equal(new[] { "女装", "食品" }, Items("cmbCategory1"));
            Assert.Equal(new[] { "上衣", "裙装" }, Items("cmbCategory2"));
            Assert.Equal(new[] { "T恤", "衬衫" }, Items("cmbCategory3"));
        }

        [Fact]
        public void ChoosingALevelTwoFetchesItsLevelThreeOnce()
        {
            // Nothing is stored under 1501 yet; it is only fetched when its parent is chosen.
            Assert.Equal(0, _view.OrderListPresenter.getCategoryCountByParentKey(1501));
            // Setting SelectedIndex raises the change event, which reloads both lower combos.
            Field<ComboBox>(_view, "cmbCategory1").SelectedIndex = 1;

            Assert.Equal(new[] { "水果", "零食" }, Items("cmbCategory2"));
            Assert.Equal(new[] { "苹果", "柑橘" }, Items("cmbCategory3"));
            // Two stored children, the same two that are shown, so the fetch stored no duplicates.
            Assert.Equal(2, _view.OrderListPresenter.getCategoryCountByParentKey(1501));
        }

        [Fact]
        public void APlatformPageWithoutItsCategoryDataKeepsTheCategoriesAndAddsNone()
        {
            // 平台页面改版，没有 operations、opt_infos 的数据
            HttpListener page = new HttpListener { Prefixes = { "http://*:17084/" } };
            // A local listener answers every request with a page that has no category data.
            page.Start();
            // The loop serves requests on a pool thread; page.Close makes GetContext throw, and
            // the empty catch ends the loop.
            System.Threading.ThreadPool.QueueUserWorkItem(s =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = page.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("<html><body>拼多多</body></html>");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception)
                {
                }
            });
            IWebProxy proxy = WebRequest.DefaultWebProxy;
            // Requests now reach the listener instead of the usual server; the old proxy is
            // restored in finally so later tests are unaffected.
            WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", 17084);
            try
            {
                _view.OrderListPresenter.AddCategoryTop(0);
                // The page without category data yields an empty list rather than an exception.
                Assert.Empty(_view.OrderListPresenter.AddCategoryByParentKey("cmbCategory3", 1502));
            }
            finally
            {
                WebRequest.DefaultWebProxy = proxy;
                page.Close();
            }
            // The top-level categories already stored stay as they were.
            Assert.Equal(new[] { "女装", "食品" }, _view.OrderListPresenter.getCategoryItemByParentKey(0).Select(c => c.name));
        }

        [Fact]
        public void SearchingAGoodsIdShowsItsRanksAndPricesAndASecondSearchTheTrend()
        {
            // First search of this goods: plain ranks with no arrow, group price 25.9, single
            // price 35, sales 2140.
            Assert.Equal(new object[] { 3100102, "5", "3", "2", 25.9m, 35m, 2140 }, Cells(Search("3100102", 0, 0).Single()));

            // 销量升到第一，拼团价 25.05 元
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(Dir, "platform.json")));
            JToken goods = data["goods"].First(g => (string)g["id"] == "3100102");
            goods["sales"] = 6000;
            // Prices are stored in hundredths, so 2505 shows as 25.05.
            goods["skus"][0]["group_price"] = 2505;
            File.WriteAllText(Path.Combine(Dir, "platform.json"), data.ToString());

            // The second search compares with the recorded ranks: 5, 3 and 2 all become 1, each
            // marked ↑.
            Assert.Equal(new object[] { 3100102, "1 ↑", "1 ↑", "1 ↑", 25.05m, 35m, 6000 }, Cells(Search("3100102", 0, 0).Single()));
        }

        [Fact]
        public void SearchingANameFindsTheGoodsContainingItAndAWrongCategorySaysSo()
        {
            // Category-three index 1 holds the goods whose name contains the word.
            Assert.Equal(new object[] { 3100104, "6", "4", "2", 45.9m, 59m, 1780 }, Cells(Search("雪纺", 0, 1, true).Single()));
            // With the wrong third-level category, the rank cell holds this message instead of a
            // number.
            Assert.Equal("排名超过1万，或分类选错", Search("雪纺", 0, 0, true).Single().Cells[1].Value);
        }

        [Fact]
        public void SearchingANameWithSeveralGoodsGivesEachItsOwnRanksAndTrend()
        {
            // The first search records each goods' ranks, so the next one can show a trend.
            Search("T", 0, 0, true);
            // 3100102 的销量升到第一
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(Dir, "platform.json")));
            data["goods"].First(g => (string)g["id"] == "3100102")["sales"] = 6000;
            File.WriteAllText(Path.Combine(Dir, "platform.json"), data.ToString());

            // Raising 3100102's sales moves it to first place and 3100101 down to second, each
            // with its own arrow.
            Assert.Equal(new[] { new object[] { 3100102, "1 ↑", "1 ↑", "1 ↑" }, new object[] { 3100101, "2 ↓", "2 ↓", "2 ↓" } },
                Search("T", 0, 0, true).Select(r => Cells(r).Take(4).ToArray()));
        }

        [Fact]
        public void TheHistoryListsTheSearchesAndFiltersThemByKeywords()
        {
            Search("3100101", 0, 0);
            Search("3100105", 0, 1);
            // An empty keyword lists every record, the latest search first.
            Assert.Equal(new object[] { 3100105, 3100101 }, Filter(""));
            Assert.Equal(new object[] { 3100101 }, Filter("3100101"));
            // A full-width comma separates keywords; a record matching either one is listed.
            Assert.Equal(new object[] { 3100105, 3100101 }, Filter("3100101，3100105"));
            Assert.Equal("第1/1页，共2条", Field<Label>(_view, "lblPage").Text);
        }

        [Fact]
        public void DeletingAHistoryRowRemovesIt()
        {
            Search("3100101", 0, 0);
            Filter("");
            DataGridView dgv = Field<DataGridView>(_view, "dgvRecord");
            // The delete handler acts on the current row.
            dgv.CurrentCell = dgv.Rows[0].Cells[0];
            // Armed before the click, so the confirmation dialog that opens is answered OK.
            OnDialog(f => f.DialogResult = DialogResult.OK);
            Call(_view, "btnDelete_Click", null, EventArgs.Empty);

            Assert.Empty(dgv.Rows);
            Assert.Empty(_view.OrderListPresenter.GetQueryRecordHistory(1, 20));
        }

        [Fact]
        public void ASearchWithNoGoodsGivenGetsTheViewsOwnMessage()
        {
            string message = null;
            // The text is read from the dialog's private field before the dialog is closed.
            OnDialog(f => { message = Field<string>(f, "msgbox_text"); f.Close(); });
            // A blank entry counts as no goods given.
            Search(" ", 0, 0);

            Assert.Equal("请输入要查询的商品ID或商品名称！", message);
            // The refused search leaves no record.
            Assert.Empty(_view.OrderListPresenter.GetQueryRecordHistory(1, 20));
        }

        static List<DataGridViewRow> Search(string ranking, int category2, int category3, bool byName = false)
        {
            // Level one is always the first entry; only levels two and three vary.
            Field<ComboBox>(_view, "cmbCategory1").SelectedIndex = 0;
            Field<ComboBox>(_view, "cmbCategory2").SelectedIndex = category2;
            Field<ComboBox>(_view, "cmbCategory3").SelectedIndex = category3;
            Field<RadioButton>(_view, byName ? "rdoGoodsName" : "rdoGoodsId").Checked = true;
            Field<TextBox>(_view, "txtRanking").Text = ranking;
            // The handler runs synchronously, so the grid is filled once the call returns.
            Call(_view, "btnSearch_Click", null, EventArgs.Empty);
            return Field<DataGridView>(_view, "dgvRecord").Rows.Cast<DataGridViewRow>().ToList();
        }

        static object[] Filter(string keyWord)
        {
            Field<TextBox>(_view, "txtKeyWord").Text = keyWord;
            Call(_view, "btnFilter_Click", null, EventArgs.Empty);
            // Returns the goods id in the first cell of each row, in the grid's order.
            return Field<DataGridView>(_view, "dgvRecord").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value).ToArray();
        }

        // 商品ID，一、二、三级排名（带趋势），拼团价，单买价，销量
        static object[] Cells(DataGridViewRow row)
        {
            // Cells 1 and 2 are skipped.
            return new[] { 0, 3, 4, 5, 6, 7, 8 }.Select(i => row.Cells[i].Value).ToArray();
        }

        static IEnumerable<string> Items(string combo)
        {
            // The combos are bound to category lists, so names are read from the data source, not
            // from the drawn items.
            return ((IList<Sp_pddCategory>)Field<ComboBox>(_view, combo).DataSource).Select(c => c.name);
        }

        // Acts on the next modal dialog once it shows (the caller then opens it).
        static void OnDialog(Action<Form> act)
        {
            // A Forms timer ticks through the message loop, which ShowDialog keeps running, so the
            // action runs while the dialog is open.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The most recently opened modal form is taken.
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (form != null)
                {
                    // Disposed before acting, so the action runs only once, even if it shows
                    // another dialog.
                    timer.Dispose();
                    act(form);
                }
            };
            timer.Start();
        }

        static T Field<T>(object o, string name)
        {
            // Only private instance fields are found; a wrong name makes GetField return null and
            // the call throw.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Handlers are called with the sender and event args they would get from a click.
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }
    }
}
