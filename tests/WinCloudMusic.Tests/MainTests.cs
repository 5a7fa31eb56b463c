/*
 * Exercises the main window's browsing and queue editing after a sync, with the download thread
 * idling through App.Hold. Each test writes the sync lists and opens the window, then clicks
 * buttons or calls private event handlers by reflection. It reads back the song grid, the queue
 * grid, the page label, the queue file song_u.txt and private fields. As the tests read them, the
 * song grid's column 0 holds the number, 3 the title, 4 the singer, 16 the link text and 17 the
 * tick value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace WinCloudMusic.Tests
{
    /// <summary>The main window behind the login, on the lists a sync leaves.</summary>
    public class MainTests
    {
        /// <summary>
        /// Cloud.Start returns early once the server runs, so the tests share one server.
        /// </summary>
        public MainTests() { Cloud.Start(); }

        private static DataGridView Grid(frmMain main) { return App.Control<DataGridView>(main, "dgvMain"); }
        private static DataGridView Queue(frmMain main) { return App.Control<DataGridView>(main, "dgvUnload"); }
        /// <summary>
        /// The label reads "current / total", for example "1 / 2".
        /// </summary>
        private static string Pages(frmMain main) { return App.Control<Label>(main, "lblPageCount").Text; }
        private static string[] Column(DataGridView grid, int column)
        {
            // Every cell in the column must hold a string, or the cast throws; values are trimmed
            // before comparing.
            return grid.Rows.Cast<DataGridViewRow>().Select(r => ((string)r.Cells[column].Value).Trim()).ToArray();
        }

        [Fact]
        public void LoadShowsTheNewSongsAndRestoresTheQueue()
        {
            // SongTxtVer=3 shows up as the "_3" ending of the window title.
            using (App app = new App("ReChkDogMode=1", "SongTxtVer=3"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    // Two numbers are preset in the queue file to check that loading rebuilds the
                    // queue from it in file order.
                    File.WriteAllText(app.Down("song_u.txt"), "10000005\r\n10000017\r\n");
                    frmMain main = app.Main(App.Hold);
                    Assert.StartsWith("云服务客户端 V", main.Text);
                    Assert.EndsWith("_3", main.Text);
                    // The grid starts on the new songs; they are sorted here because the display
                    // order is not asserted.
                    Assert.Equal(new[] { "10000017", "10000018", "10000019", "10000025", "10000026", "10000027" }, Column(Grid(main), 0).OrderBy(n => n));
                    Assert.Equal("1 / 1", Pages(main));
                    Assert.Equal(new[] { "10000005", "10000017" }, Column(Queue(main), 0));
                    // 10000017 is both new and queued, so its link cell shows the already-added
                    // text when the window opens.
                    Assert.Equal("已经加入", Grid(main).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "10000017").Cells[16].Value);
                });
            }
        }

        [Fact]
        public void AllSongsArePagedAndThePagesChecked()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    App.Click(main, "btnALL");
                    // The first page holds 22 rows and the second the remaining 4.
                    Assert.Equal(22, Grid(main).Rows.Count);
                    Assert.Equal("1 / 2", Pages(main));
                    App.Click(main, "btnNext");
                    Assert.Equal(4, Grid(main).Rows.Count);
                    Assert.Equal("2 / 2", Pages(main));
                    App.Click(main, "btnTop");
                    Assert.Equal("1 / 2", Pages(main));
                    App.Click(main, "btnFoot");
                    Assert.Equal("2 / 2", Pages(main));
                    App.Click(main, "btnBack");
                    Assert.Equal("1 / 2", Pages(main));

                    TextBox page = App.Control<TextBox>(main, "txtPageIndex");
                    App.Click(main, "btnGo");
                    page.Text = "二";
                    App.Click(main, "btnGo");
                    page.Text = "3";
                    App.Click(main, "btnGo");
                    // The invalid entries leave the page at 1; together they add exactly the two
                    // messages checked at the end.
                    Assert.Equal("1 / 2", Pages(main));
                    page.Text = "2";
                    App.Click(main, "btnGo");
                    Assert.Equal("2 / 2", Pages(main));
                    Assert.Equal(new[] { "请输入要跳转的页数!", "页数只能输入正数,且不能超过最大页数!" }, app.Messages.Skip(1));
                });
            }
        }

        [Fact]
        public void LanguageCategoryAndDanceListsFilterTheSongs()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    ListView list = App.Control<ListView>(main, "lvView");
                    // Clicks a list button to fill lvView, focuses one item, calls the click
                    // handler as the list would, and returns the titles now shown.
                    Func<string, int, string[]> pick = (button, index) =>
                    {
                        App.Click(main, button);
                        list.FocusedItem = list.Items[index];
                        App.Call(main, "lvView_Click", list, EventArgs.Empty);
                        return Column(Grid(main), 3);
                    };
                    Assert.Equal(new[] { "Hey Jude", "Yesterday" }, pick("btnLanguage", 3));
                    // Eleven entries are checked on the language list as it stood after the
                    // language button.
                    Assert.Equal(11, list.Items.Count);
                    Assert.Equal(new[] { "童年" }, pick("btnCategory", 8));
                    Assert.Equal(new[] { "小苹果", "最炫民族风" }, pick("btnDanceType", 1));
                });
            }
        }

        [Fact]
        public void SingersAreListedByAreaThenTheirSongs()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    TreeView tree = App.Control<TreeView>(main, "tvView");
                    App.Click(main, "btnArea");
                    Assert.Equal(10, tree.Nodes.Count);
                    // Ten areas are listed; the fifth holds three singers.
                    tree.SelectedNode = tree.Nodes[4];
                    Assert.Equal(new[] { "罗大佑", "周华健", "周杰伦" }, tree.Nodes[4].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    // Selecting the singer node alone refreshes the grid, with no click handler
                    // called.
                    tree.SelectedNode = tree.Nodes[4].Nodes[2];
                    Assert.Equal(6, Grid(main).Rows.Count);
                    Assert.All(Column(Grid(main), 4), s => Assert.Equal("周杰伦", s));
                });
            }
        }

        [Fact]
        public void SearchByButtonAndByEnter()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    TextBox search = App.Control<TextBox>(main, "txtSearch");
                    search.Text = "薛之谦";
                    App.Click(main, "btnSearch");
                    Assert.Equal(new[] { "丑八怪", "刚刚好", "演员" }, Column(Grid(main), 3).OrderBy(n => n));
                    search.Text = "QHC";
                    // KeyDown is called with Enter directly; the three letters match one title.
                    App.Call(main, "txtSearch_KeyDown", search, new KeyEventArgs(Keys.Enter));
                    Assert.Equal(new[] { "青花瓷" }, Column(Grid(main), 3));
                });
            }
        }

        [Fact]
        public void QueryDialogFiltersBySingerAndWordCount()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    // The handler is registered before the click because the dialog is modal, and
                    // the harness runs it from its timer once the dialog is up.
                    app.On<frmQueryTxt>(f =>
                    {
                        App.Control<TextBox>(f, "txtSinger").Text = "薛之谦";
                        App.Control<ComboBox>(f, "cboLanguage").SelectedIndex = 1;
                        App.Control<ComboBox>(f, "cboWordCount").SelectedIndex = 4;
                        App.Click(f, "btnOk");
                    });
                    App.Click(main, "toolStripBtnUpdateSong");
                    Assert.Equal(new[] { "丑八怪", "刚刚好" }, Column(Grid(main), 3).OrderBy(n => n));

                    // Cancel must leave the grid as the previous query left it, with two rows.
                    app.On<frmQueryTxt>(f => App.Click(f, "btnCancel"));
                    App.Click(main, "toolStripBtnUpdateSong");
                    Assert.Equal(2, Grid(main).Rows.Count);
                });
            }
        }
    
        private static void Link(frmMain main, int row)
        {
            DataGridView grid = Grid(main);
            grid.CurrentCell = grid.Rows[row].Cells[3];
            // Column 3 is made current before the link handler is called, as in DownloadTests.Add.
            App.Call(main, "dgvMain_CellContentClick", grid, new DataGridViewCellEventArgs(16, row));
        }

        [Fact]
        public void LinkQueuesASongWithItsChecks()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    App.Click(main, "btnALL");
                    // Numbers are read before linking because the link changes the grid's cells.
                    string[] numbers = Column(Grid(main), 0);
                    Link(main, 0);
                    Assert.Equal("已经加入", Grid(main).Rows[0].Cells[16].Value);
                    Assert.Equal(new[] { numbers[0] }, Column(Queue(main), 0));
                    // Queuing appends the number and CRLF to song_u.txt.
                    Assert.Equal(numbers[0] + "\r\n", File.ReadAllText(app.Down("song_u.txt")));

                    // These four links each hit a different check in turn: already queued, already
                    // in the download history, 500 songs queued, and 1 GiB left on the disk.
                    Link(main, 0);
                    ((Dictionary<string, string>)App.Get(main, "dicDownSongHistory")).Add(numbers[1], "");
                    Link(main, 1);
                    App.Set(main, "int_Count", 500);
                    Link(main, 2);
                    // The count is set back so that only the disk value decides the last link.
                    App.Set(main, "int_Count", 1);
                    ((Dictionary<string, long>)App.Get(main, "dicDisk"))["/"] = 1L << 30;
                    Link(main, 2);
                    Assert.Equal(new[] { "此歌曲已经加入下载列表！", "此歌曲已经下载！", "下载任务已满(500首)，请下载完成后再重新添加下载任务！", "D盘容量小于2G,请及时清除数据，否则无法继续下载歌曲！" }, app.Messages.Skip(1));
                    // Only the first link queued a song.
                    Assert.Single(Queue(main).Rows);
                });
            }
        }

        [Fact]
        public void BatchQueuesTheTickedRowsAndTheHeaderBoxTicksThePage()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    App.Click(main, "btnALL");
                    DataGridView grid = Grid(main);
                    // The tick column is read and written as the strings "true" and "false".
                    grid.Rows[3].Cells[17].Value = "true";
                    grid.Rows[5].Cells[17].Value = "true";
                    App.Click(main, "toolStripBtnNewSong");
                    Assert.Equal(new[] { grid.Rows[3].Cells[0].Value, grid.Rows[5].Cells[0].Value }, Column(Queue(main), 0));
                    Assert.Equal(2, File.ReadAllLines(app.Down("song_u.txt")).Length);

                    CheckBox all = App.Control<CheckBox>(main, "chkSelect");
                    // The header box writes the tick value into every row shown, and clearing it
                    // writes "false" back.
                    all.Checked = true;
                    Assert.All(Column(grid, 17), v => Assert.Equal("true", v));
                    all.Checked = false;
                    Assert.All(Column(grid, 17), v => Assert.Equal("false", v));

                    Panel panel = App.Control<Panel>(main, "panelDownLoad");
                    // The query button shows the download panel, and the close button hides it
                    // again.
                    App.Click(main, "toolStripBtnQuery");
                    Assert.True(panel.Visible);
                    App.Click(main, "btnClosePannel");
                    Assert.False(panel.Visible);
                });
            }
        }

        [Fact]
        public void QueueIsEditedAndSongUFollows()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    App.Click(main, "btnALL");
                    DataGridView queue = Queue(main);
                    for (int i = 0; i < 4; i++)
                        Grid(main).Rows[i].Cells[17].Value = "true";
                    App.Click(main, "toolStripBtnNewSong");
                    string[] n = Column(queue, 0);
                    // Reads the number list songNoManager keeps next to the queue grid, so the
                    // grid and that list can be compared after each move.
                    Func<string[]> order = () => ((List<string>)App.Get(App.Get(main, "songNoManager"), "songNoArray")).ToArray();
                    App.Click(main, "toolStripBtnQuery");

                    // With no current cell, delete only shows its message.
                    queue.CurrentCell = null;
                    App.Click(main, "btnDeleteSong");
                    Assert.Equal("请选中你要删除的歌曲!", app.Messages.Last());
                    queue.CurrentCell = queue.Rows[2].Cells[0];
                    App.Click(main, "btnDeleteSong");
                    // Removing queue row 2 drops n[2] from the grid and from song_u.txt, and puts
                    // back the link text on song-grid row 2.
                    Assert.Equal(new[] { n[0], n[1], n[3] }, Column(queue, 0));
                    Assert.Equal(new[] { n[0], n[1], n[3] }, File.ReadAllLines(app.Down("song_u.txt")));
                    Assert.Equal("加入下载列表", Grid(main).Rows[2].Cells[16].Value);

                    queue.CurrentCell = queue.Rows[2].Cells[0];
                    // Move up swaps the current row with the one above, and move down swaps it
                    // back.
                    App.Click(main, "btnMoveUp");
                    Assert.Equal(new[] { n[0], n[3], n[1] }, Column(queue, 0));
                    queue.CurrentCell = queue.Rows[1].Cells[0];
                    App.Click(main, "btnMoveDown");
                    Assert.Equal(new[] { n[0], n[1], n[3] }, Column(queue, 0));
                    Assert.Equal(new[] { n[0], n[1], n[3] }, order());
                    queue.CurrentCell = queue.Rows[2].Cells[0];
                    // btnSecond moves the current row to index 1, behind row 0, and the manager's
                    // list follows.
                    App.Click(main, "btnSecond");
                    Assert.Equal(new[] { n[0], n[3], n[1] }, Column(queue, 0));
                    Assert.Equal(new[] { n[0], n[3], n[1] }, order());
                    // the song being downloaded, or one not queued, keeps the order as it is
                    SongNoManager manager = (SongNoManager)App.Get(main, "songNoManager");
                    manager.YouXian(n[0]);
                    manager.YouXian("99999999");
                    Assert.Equal(new[] { n[0], n[3], n[1] }, order());

                    app.Answer = DialogResult.No;
                    // With No, all three rows stay; with Yes, the queue, the manager's list and
                    // song_u.txt are all cleared, and the link text returns on the four rows.
                    App.Click(main, "btnDeleteAll");
                    Assert.Equal(3, queue.Rows.Count);
                    app.Answer = DialogResult.Yes;
                    App.Click(main, "btnDeleteAll");
                    Assert.Equal("真的要全部删除吗？", app.Messages.Last());
                    Assert.Equal(0, queue.Rows.Count);
                    Assert.Empty(order());
                    Assert.False(File.Exists(app.Down("song_u.txt")));
                    Assert.All(Column(Grid(main), 16).Take(4), v => Assert.Equal("加入下载列表", v));
                });
            }
        }

        [Fact]
        public void ExitAsksThenBacksTheListsUp()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    File.WriteAllText(app.Vod("singer.txt"), "singers");
                    // An older backup folder is made, holding a song_8.txt of 101L << 20 =
                    // 105,906,176 bytes.
                    string old = Path.Combine(app.Work, "D:", "song.bak", "song_8 old");
                    Directory.CreateDirectory(old);
                    using (FileStream big = File.Create(Path.Combine(old, "song_8.txt")))
                        big.SetLength(101L << 20);
                    frmMain main = app.Main(App.Hold);

                    // Exit from the toolbar asks first; No leaves the window open.
                    app.Answer = DialogResult.No;
                    App.Click(main, "toolStripBtnExit");
                    Assert.Equal("确定要退出本系统吗？", app.Messages.Last());
                    Assert.True(main.Visible);

                    app.Answer = DialogResult.Yes;
                    FormClosingEventArgs closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
                    // The closing handler is called directly; with Yes, Cancel stays false.
                    App.Call(main, "frmMain_FormClosing", main, closing);
                    Assert.False(closing.Cancel);
                    // The backup folder name ends with today's long date, so the check assumes the
                    // date does not change during the test.
                    string bak = Path.Combine(app.Work, "D:", "song.bak", "song_8" + DateTime.Now.ToLongDateString());
                    Assert.Equal(new[] { "singer.txt", "song_8.txt" }, Directory.GetFiles(bak).Select(Path.GetFileName).OrderBy(f => f));
                    Assert.Equal(File.ReadAllBytes(app.Vod("song_8.txt")), File.ReadAllBytes(Path.Combine(bak, "song_8.txt")));
                    // After the close, the older backup folder no longer exists.
                    Assert.False(Directory.Exists(old));
                });
            }
        }

        [Fact]
        public void TrayMenuShowsTheWindowAndAsksBeforeExit()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(App.Hold);
                    ContextMenuStrip menu = ((NotifyIcon)App.Get(main, "notifyIcon1")).ContextMenuStrip;

                    main.WindowState = FormWindowState.Minimized;
                    // The first tray item restores a minimized window to Normal and visible.
                    menu.Items[0].PerformClick();
                    Assert.Equal(FormWindowState.Normal, main.WindowState);
                    Assert.True(main.Visible);

                    app.Answer = DialogResult.No;
                    // The second tray item asks the same exit question; No keeps the window open.
                    menu.Items[1].PerformClick();
                    Assert.Equal("确定要退出本系统吗？", app.Messages.Last());
                    Assert.True(main.Visible);
                });
            }
        }
    }
}
