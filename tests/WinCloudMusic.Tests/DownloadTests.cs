/*
 * Drives the main window through its download work against the server process that Cloud starts,
 * while the harness answers every message box. Each test builds a fresh App with its own settings
 * and writes the sync lists with Lists. It then opens the main window and queues songs the way a
 * user does, through Add. It waits on the queue grid or on private fields read by reflection, then
 * compares files in the library, download and vod folders with the server's data folder. Server
 * log lines counted before an action show which HTTP range requests that action made.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace WinCloudMusic.Tests
{
    /// <summary>What the main window does against the server: background download, disk watch, software update.</summary>
    public class DownloadTests
    {
        /// <summary>
        /// Cloud.Start returns at once when its process is already running, so every test in the
        /// run shares one server and one growing Log.
        /// </summary>
        public DownloadTests() { Cloud.Start(); }

        /// <summary>
        /// dgvUnload is the download queue; tests take a row count of zero as the sign that every
        /// queued song has been handled.
        /// </summary>
        private static DataGridView Queue(frmMain main) { return App.Control<DataGridView>(main, "dgvUnload"); }

        /// <summary>Queues the songs through the search box and the 操作 link, as a user does.</summary>
        private static void Add(frmMain main, params string[] names)
        {
            // Each name goes through its own search, so the grid holds only that search's hits
            // when the row is looked up.
            DataGridView grid = App.Control<DataGridView>(main, "dgvMain");
            foreach (string name in names)
            {
                App.Control<TextBox>(main, "txtSearch").Text = name;
                App.Click(main, "btnSearch");
                // Titles are compared after trimming, and First throws if the search shows no row
                // with exactly this title.
                DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().First(r => ((string)r.Cells[3].Value).Trim() == name);
                grid.CurrentCell = row.Cells[3];
                // Column 16 is the link column; the handler is called directly with the current
                // cell already set, as a real click would leave it.
                App.Call(main, "dgvMain_CellContentClick", grid, new DataGridViewCellEventArgs(16, row.Index));
            }
        }

        private static string Song(string number)
        {
            // Single throws unless exactly one file in the server's songs folder has this number,
            // whatever its extension.
            return Directory.GetFiles(Path.Combine(Cloud.Data, "files", "songs"), number + ".*").Single();
        }

        private static byte[] Record(string number)
        {
            byte[] all = File.ReadAllBytes(Path.Combine(Cloud.Data, "files", "song_t.txt"));
            // song_t.txt is read as fixed records of 173 bytes whose first 8 bytes are the ASCII
            // song number; record 2 starts at 2 × 173 = 346. A trailing partial record is ignored
            // because the division floors, and Single throws on a missing or repeated number.
            int i = Enumerable.Range(0, all.Length / 173).Single(r => Encoding.ASCII.GetString(all, r * 173, 8) == number) * 173;
            return all.Skip(i).Take(173).ToArray();
        }

        private static bool EndsWith(string file, byte[] tail)
        {
            byte[] bytes = File.ReadAllBytes(file);
            // Only the file's tail is compared because the program appends to lists that already
            // hold records; a file shorter than the tail gives false.
            return bytes.Length >= tail.Length && bytes.Skip(bytes.Length - tail.Length).SequenceEqual(tail);
        }

        [Fact]
        public void QueuedSongsGoIntoTheLibraryAndTheBoxesAreTold()
        {
            // ReChkDogMode=1 is written into the settings file before the window starts.
            using (App app = new App("ReChkDogMode=1"))
            using (UdpClient boxes = new UdpClient(new IPEndPoint(IPAddress.Any, 7012)))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main();
                    // Four songs are queued; the assertions below check the library for only three
                    // of them.
                    Add(main, "光辉岁月", "十年", "鸿雁", "没有文件的歌");
                    App.Wait(() => Queue(main).Rows.Count == 0);

                    // Lib prefixes "Song", so the paths give D:\Song\10\00\00\10000005.mpg for
                    // this song and D:\Songhd\...\10000028.mp4 for the next one. 00012345 becomes
                    // \1\23\12345.mpg, with its leading zeros dropped.
                    Assert.Equal(File.ReadAllBytes(Song("10000005")), File.ReadAllBytes(app.Lib(@"\10\00\00\10000005.mpg")));
                    Assert.Equal(File.ReadAllBytes(Song("10000028")), File.ReadAllBytes(app.Lib(@"hd\10\00\00\10000028.mp4")));
                    Assert.Equal(File.ReadAllBytes(Song("00012345")), File.ReadAllBytes(app.Lib(@"\1\23\12345.mpg")));
                    // Files are moved out of the download folder, not copied: no song file is left
                    // there.
                    Assert.Empty(Directory.GetFiles(app.Down("")).Where(f => f.Contains("100000") || f.Contains("00012345")));

                    // SD records are appended to song_8.txt in queue order, while 10000028 goes to
                    // songhd_8.txt; songCloud.txt holds exactly the three records and nothing
                    // else.
                    Assert.True(EndsWith(app.Vod("song_8.txt"), Record("10000005").Concat(Record("00012345")).ToArray()));
                    Assert.True(EndsWith(app.Vod("songhd_8.txt"), Record("10000028")));
                    Assert.Equal(Record("10000005").Concat(Record("10000028")).Concat(Record("00012345")), File.ReadAllBytes(app.Vod("songCloud.txt")));
                    Assert.Equal(new[] { "10000005", "10000028", "00012345" }, File.ReadAllLines(app.Vod("new_add_song_8.txt")));
                    // Only the first two tab-separated fields of each song_h.txt line are
                    // compared: number and title.
                    Assert.Equal(new[] { "10000005\t光辉岁月", "10000028\t十年", "00012345\t鸿雁" },
                        File.ReadAllLines(app.Down("song_h.txt")).Select(l => string.Join("\t", l.Split('\t').Take(2)).Trim()));
                    // The queue file is removed once the queue empties, and a downloaded song
                    // leaves the dataset's song table while 10000030 stays in it.
                    Assert.False(File.Exists(app.Down("song_u.txt")));
                    Assert.Null(((dsSong)App.Get(main, "dsSong1")).dtSong.FindByNumber("10000005"));
                    Assert.NotNull(((dsSong)App.Get(main, "dsSong1")).dtSong.FindByNumber("10000030"));

                    IPEndPoint from = null;
                    boxes.Client.ReceiveTimeout = 5000;
                    // Receive throws after the 5 s timeout if nothing arrives, failing the test.
                    Assert.Equal("9999#", Encoding.ASCII.GetString(boxes.Receive(ref from)));

                    // a second network card set without an address: the broadcast fails quietly, the connection binds nothing
                    new UdpSend(true, "").SendMessage();
                    Assert.True(new TcpSend(frmMain.strServer, 80, true, "").Connect());
                });
            }
        }

        [Fact]
        public void PartialFileIsResumedFromWhereItStopped()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    byte[] song = File.ReadAllBytes(Song("10000006"));
                    // The first 1000 bytes of the real song are left in the download folder as a
                    // partial file.
                    File.WriteAllBytes(app.Down("10000006.mpg"), song.Take(1000).ToArray());
                    // a resume the server answers with an error leaves the partial file free
                    Assert.ThrowsAny<Exception>(() => new TcpSend("main.songhost.example", 80).OpenDownload("http://main.songhost.example/songs/99999999.mpg", app.Down("10000006.mpg"), true));
                    // File.Open with only a mode asks for no sharing, so this succeeds only if the
                    // failed download released the file.
                    File.Open(app.Down("10000006.mpg"), FileMode.Open).Close();
                    // Counting the log first lets Since return only the requests made from here
                    // on.
                    int requests = Cloud.Log.Count;
                    frmMain main = app.Main();
                    // Setting the count to 499 makes this the 500th song; the wait below holds
                    // until the count drops back to 499.
                    App.Set(main, "int_Count", 499);
                    Add(main, "后来");
                    // the queue row goes first; the move into the library and the count's decrement come after it
                    App.Wait(() => Queue(main).Rows.Count == 0 && (int)App.Get(main, "int_Count") == 499);
                    Assert.Equal(song, File.ReadAllBytes(app.Lib(@"\10\00\00\10000006.mpg")));
                    // The resumed request must ask for bytes=1000-, the length of the partial
                    // file.
                    Assert.Contains(Cloud.Since(requests), l => l.StartsWith("GET main.songhost.example/songs/10000006.mpg") && l.EndsWith("bytes=1000-"));

                    // the finished song gave back its place among the 500
                    Add(main, "光辉岁月");
                    // Had the finished song kept its place, the count would still be 500 and
                    // adding this one would show the queue-full message.
                    Assert.DoesNotContain("下载任务已满(500首)，请下载完成后再重新添加下载任务！", app.Messages);
                    App.Wait(() => Queue(main).Rows.Count == 0);
                });
            }
        }

        [Fact]
        public void PauseStopsTheDownloadPlayResumesItAndDeleteDropsThePartialFile()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    // 3 << 20 = 3,145,728 bytes, each byte the low 8 bits of its index; the size
                    // keeps the download running long enough to pause midway.
                    byte[] song = Enumerable.Range(0, 3 << 20).Select(i => (byte)i).ToArray();
                    File.WriteAllBytes(Path.Combine(Cloud.Data, "files", "songs", "10000007.mpg"), song);
                    File.WriteAllBytes(Path.Combine(Cloud.Data, "files", "songs", "10000008.mpg"), song);
                    frmMain main = app.Main();
                    ProgressBar progress = App.Control<ProgressBar>(main, "progressBar1");
                    // This button shows the download panel that holds the progress bar.
                    App.Click(main, "toolStripBtnQuery");
                    int requests = Cloud.Log.Count;
                    Add(main, "成都");
                    App.Wait(() => progress.Value > 0);
                    App.Click(main, "btnPauseOrPlay");
                    // The pause has taken effect once the socket's cancel flag is set back to
                    // false.
                    App.Wait(() => !(bool)App.Get(App.Get(main, "mainSocket"), "bl_CancelDownLoad"));
                    long stopped = new FileInfo(app.Down("10000007.mpg")).Length;
                    Thread.Sleep(1000);
                    Application.DoEvents();
                    // The partial file must not grow while paused, and must hold neither nothing
                    // nor the whole song.
                    Assert.Equal(stopped, new FileInfo(app.Down("10000007.mpg")).Length);
                    Assert.InRange(stopped, 1, song.Length - 1);
                    Assert.Single(Queue(main).Rows);

                    App.Click(main, "btnPauseOrPlay");
                    App.Wait(() => Queue(main).Rows.Count == 0);
                    Assert.Equal(song, File.ReadAllBytes(app.Lib(@"\10\00\00\10000007.mpg")));
                    // Play resumes with a range starting at the size the file had when paused.
                    Assert.Contains(Cloud.Since(requests), l => l.StartsWith("GET main.songhost.example/songs/10000007.mpg") && l.EndsWith("bytes=" + stopped + "-"));

                    Add(main, "平凡之路");
                    App.Wait(() => progress.Value > 0);
                    Queue(main).CurrentCell = Queue(main).Rows[0].Cells[0];
                    // Deleting the row being downloaded must remove the partial file, and the 2 s
                    // sleep gives a late move into the library time to show.
                    App.Click(main, "btnDeleteSong");
                    App.Wait(() => !File.Exists(app.Down("10000008.mpg")));
                    Thread.Sleep(2000);
                    Assert.False(File.Exists(app.Lib(@"\10\00\00\10000008.mpg")));
                });
            }
        }

        [Fact]
        public void LowDiskPausesTheDownloads()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    frmMain main = app.Main(m =>
                    {
                        // Both fields are set before the window is shown, so the first disk check
                        // reads this value rather than the real free space.
                        App.Set(m, "mainSocket", new TcpSend(frmMain.strServer, 80));
                        // 2L << 30 = 2,147,483,648 bytes, exactly 2 GiB, is enough to raise both
                        // warnings below.
                        App.Set(m, "dicDisk", new Dictionary<string, long> { { "/", 2L << 30 } });
                    });
                    // The first message is skipped in the comparison; the two disk warnings follow
                    // it.
                    App.Wait(() => app.Messages.Count == 3);
                    Assert.Equal(new[] { "D盘容量不足2G，请及时清除数据，否则无法继续下载歌曲！", "当前的加歌歌库盘容量不足2G，请重新设定一个加歌歌库盘！" }, app.Messages.Skip(1));
                    Assert.False((bool)App.Get(main, "bl_RunDownLoadSong"));
                    Assert.Equal(EnumDownLoadState.Pasuse, App.Get(main, "enumDownLoadState"));
                });
            }
        }

        [Fact]
        public void FreeSpaceIsReadAgainForTheNextCheck()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.Lists();
                    // Starting from long.MaxValue, any real reading is smaller, and the 40 s limit
                    // covers a check 30 s after the first.
                    frmMain main = app.Main(m => App.Set(m, "dicDisk", new Dictionary<string, long> { { "/", long.MaxValue } }));
                    // the check 30 s later sees what the disk has now, not what it had at the first
                    App.Wait(() => ((Dictionary<string, long>)App.Get(main, "dicDisk"))["/"] < long.MaxValue, 40);
                });
            }
        }

        [Fact]
        public void UpdateIsDownloadedWhenTheVersionsDiffer()
        {
            // softVer=2 is the version the client runs as; the update button compares it with the
            // server's.
            using (App app = new App("ReChkDogMode=1", "softVer=2"))
            {
                app.Run(() =>
                {
                    // Hold keeps the download thread idle so only the update button touches the
                    // connection.
                    frmMain main = app.Main(App.Hold);
                    App.Click(main, "toolStripBtnUpdateSystem");
                    Assert.Equal("云服务客户端已经是最新版本了！", app.Messages.Last());

                    // A different version makes the program ask before updating; answering No must
                    // leave no softwareUpdate folder.
                    App.Set(main, "strSoftVer", "1");
                    app.Answer = DialogResult.No;
                    App.Click(main, "toolStripBtnUpdateSystem");
                    Assert.Equal("你现在要进行软件升级吗？", app.Messages.Last());
                    Assert.False(Directory.Exists(app.Down("softwareUpdate")));

                    // no link to the package: the user is told, nothing is applied, and the next try asks again
                    string package = Path.Combine(Cloud.Data, "files", "WinCloudMusic.exe.zip");
                    // The server's package is moved aside so the download fails, and it is put
                    // back before the next click.
                    File.Move(package, package + ".away");
                    app.Answer = DialogResult.Yes;
                    App.Click(main, "toolStripBtnUpdateSystem");
                    File.Move(package + ".away", package);
                    Assert.Equal("下载软件最新版本中断，请检查网络连接异常!", app.Messages.Last());

                    App.Click(main, "toolStripBtnUpdateSystem");
                    Assert.Equal("已经下载完毕，云服务客户端必须退出才能完成更新,是否继续操作？", app.Messages.Last());
                    // The package downloaded in full, the progress bar reached 100, and the
                    // setting now holds the server's version.
                    Assert.Equal(File.ReadAllBytes(Path.Combine(Cloud.Data, "files", "WinCloudMusic.exe.zip")), File.ReadAllBytes(app.Down(@"softwareUpdate\WinCloudMusic.exe.zip")));
                    Assert.Equal(100, App.Control<ProgressBar>(main, "progressBar2").Value);
                    Assert.Equal("2", App.Setting("softVer"));
                });
            }
        }
    }
}
