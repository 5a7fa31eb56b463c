/*
 * Drives the login form frmInit against the local Cloud server. Each test builds an App with
 * starting settings and registers a handler that acts on the form once it is shown. It then shows
 * the form and checks the server's request log, the downloaded files, the stored settings or the
 * messages shown. Form internals are reached by name through App.Get, App.Set, App.Call and
 * App.Control, so renaming a private field or method in frmInit breaks these tests. Sync replays
 * the list steps of an accepted login directly, so list downloads are tested without the login
 * itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WinCloudMusic.Tests
{
    /// <summary>The login through the server, and what follows a login the server accepts (btnOk_Click, case 6).</summary>
    public class SyncTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so Cloud.Start runs before every test.
        /// </summary>
        public SyncTests() { Cloud.Start(); }

        [Fact]
        public void LoginIsRefusedByMainThenBothBackups()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    frmInit init = new frmInit();
                    // The log length is taken before the form is shown, so Cloud.Since returns
                    // only the requests made by this test.
                    int requests = Cloud.Log.Count;
                    app.On<frmInit>(f =>
                    {
                        App.Control<TextBox>(f, "txtUser").Text = "10001";
                        App.Control<TextBox>(f, "txtPassword").Text = "123456";
                        App.Click(f, "btnOk");
                    });
                    init.Show();
                    // Waits for two messages, because the one checked next is the second.
                    App.Wait(() => app.Messages.Count == 2);
                    Assert.Equal("加密狗未注册!", app.Messages[1]);
                    string[] logins = Cloud.Since(requests).Where(l => l.Contains("WCheckUserLogin")).ToArray();
                    // Field 1 of each log entry is the host, and its part before the first dot
                    // names the server, so the login must reach main, backup1 and backup2 in that
                    // order.
                    Assert.Equal(new[] { "main", "backup1", "backup2" }, logins.Select(l => l.Split(' ')[1].Split('.')[0]));
                    // Field 2 is the query. Every attempt carries the same dongle, account,
                    // password and IP, followed by a signature whose value is not checked.
                    Assert.All(logins, l => Assert.StartsWith("sUDongle=10001&sUAccount=10001&sUPassword=123456&IP=127.0.0.1&Signature=", l.Split(' ')[2]));
                    init.Dispose();
                });
            }
        }

        /// <summary>Case 6's steps as btnOk_Click runs them: both lists by version, then the downloadable list.</summary>
        private static void Sync(frmInit init, string dogNo = "10001")
        {
            init.strDogNo = dogNo;
            // mainSocket is set by name because Sync skips the login step that would otherwise be
            // in place before the list requests.
            App.Set(init, "mainSocket", new TcpSend(init.strServer, int.Parse(init.strPort)));
            string url = "http://" + init.strServer + "/WSongVersion.svc/SongVersion";
            // args[1] holds the current version and is read back after the call, so any new value
            // the call stored there is kept.
            object[] args = { false, init.strCurrentSongTextVer, "song_t.txt", "SongTxtVer", url, "number=1&sUDongle=" + dogNo + "&Vision=" + init.strCurrentSongTextVer };
            App.Call(init, "downloadSongTxt", args);
            init.strCurrentSongTextVer = (string)args[1];
            Application.DoEvents();
            // strNewSongTxtVer is read only after the first list step, so the second request uses
            // whatever value that step left.
            string newVer = (string)App.Get(init, "strNewSongTxtVer");
            args = new object[] { true, newVer, "song_n.txt", "NewsongTxtVer", url, "number=2&sUDongle=" + dogNo + "&Vision=" + newVer };
            App.Call(init, "downloadSongTxt", args);
            App.Set(init, "strNewSongTxtVer", args[1]);
            Application.DoEvents();
            // ReadData runs last, after both list steps have finished.
            App.Call(init, "ReadData");
        }

        private static string[] Numbers(byte[] list)
        {
            // Splits a list into 173-byte records and takes the first 8 bytes of each as ASCII. A
            // 346-byte list gives two numbers, from offsets 0 and 173. The integer division drops
            // any trailing partial record.
            return Enumerable.Range(0, list.Length / 173).Select(i => Encoding.ASCII.GetString(list, i * 173, 8)).ToArray();
        }

        [Fact]
        public void OlderListsAreDownloadedAndTheDownloadableListWritten()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    int progress = -1;
                    // The progress value is read inside the handler, while the form still exists.
                    app.On<frmInit>(f => { Sync(f); progress = App.Control<ProgressBar>(f, "progressBar1").Value; });
                    new frmInit().ShowDialog();
                    Assert.Equal(File.ReadAllBytes(Path.Combine(Cloud.Data, "files", "song_t.txt")), File.ReadAllBytes(app.Down("song_t.txt")));
                    Assert.Equal(File.ReadAllBytes(Path.Combine(Cloud.Data, "files", "song_n.txt")), File.ReadAllBytes(app.Down("song_n.txt")));
                    // The stored versions become 3 and 2, so these are the versions in effect
                    // after this sync.
                    Assert.Equal("3", App.Setting("SongTxtVer"));
                    Assert.Equal("2", App.Setting("NewsongTxtVer"));
                    Assert.Equal(100, progress);

                    byte[] downloadable = File.ReadAllBytes(app.Down("song_c.txt"));
                    Assert.Equal(0, downloadable.Length % 173);
                    string[] local = Numbers(File.ReadAllBytes(app.Vod("song_8.txt")));
                    // The downloadable list must hold exactly the numbers in song_t.txt that are
                    // missing from the local song_8.txt, without duplicates and in song_t.txt's
                    // order.
                    Assert.Equal(Numbers(File.ReadAllBytes(app.Down("song_t.txt"))).Except(local), Numbers(downloadable));
                    // Each record must end with CRLF at bytes 171 and 172.
                    Assert.All(Enumerable.Range(0, downloadable.Length / 173), i => Assert.Equal("\r\n", Encoding.ASCII.GetString(downloadable, i * 173 + 171, 2)));
                });
            }
        }

        [Fact]
        public void EqualListsStayAndNewerOnesAreAskedAgainFromZero()
        {
            // The stored versions 3 and 7 give an equal main list and a downloadable-list version
            // of 7, while the server's is 2.
            using (App app = new App("ReChkDogMode=1", "SongTxtVer=3", "NewsongTxtVer=7"))
            {
                app.Run(() =>
                {
                    int requests = Cloud.Log.Count;
                    app.On<frmInit>(f => Sync(f));
                    new frmInit().ShowDialog();
                    Assert.False(File.Exists(app.Down("song_t.txt")));
                    Assert.True(File.Exists(app.Down("song_n.txt")));
                    Assert.Equal("2", App.Setting("NewsongTxtVer"));
                    // The signature is cut off before comparing. Version 3 is sent once and
                    // song_t.txt is not fetched. Version 7 is followed by a repeat with version 0,
                    // and that repeat leaves song_n.txt downloaded and version 2 stored.
                    Assert.Equal(new[] { "number=1&sUDongle=10001&Vision=3", "number=2&sUDongle=10001&Vision=7", "number=2&sUDongle=10001&Vision=0" },
                        Cloud.Since(requests).Where(l => l.Contains("SongVersion")).Select(l => l.Split(' ')[2].Split(new[] { "&Signature" }, StringSplitOptions.None)[0]));
                });
            }
        }

        [Fact]
        public void ReloadAtLaunchFetchesBothListsAgain()
        {
            // The versions already match the server's, so ReLoadTxtWhenLaunch=1 is what makes both
            // lists download again.
            using (App app = new App("ReChkDogMode=1", "SongTxtVer=3", "NewsongTxtVer=2", "ReLoadTxtWhenLaunch=1"))
            {
                app.Run(() =>
                {
                    app.On<frmInit>(f => Sync(f));
                    new frmInit().ShowDialog();
                    Assert.True(File.Exists(app.Down("song_t.txt")));
                    Assert.True(File.Exists(app.Down("song_n.txt")));
                });
            }
        }

        [Fact]
        public void NoRegionAndNoListAreShown()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    string noRegion = null, noList = null;
                    string list = Path.Combine(Cloud.Data, "files", "song_n.txt");
                    app.On<frmInit>(f =>
                    {
                        App.Set(f, "mainSocket", new TcpSend(f.strServer, 80));
                        string url = "http://" + f.strServer + "/WSongVersion.svc/SongVersion";
                        // The empty sUDongle is what produces the tip read next.
                        App.Call(f, "downloadSongTxt", false, "0", "song_t.txt", "SongTxtVer", url, "number=1&sUDongle=&Vision=0");
                        noRegion = App.Control<Label>(f, "lblTips").Text;
                        // The server's song_n.txt is moved away only around the second call and
                        // put back right after, so later tests still find it.
                        File.Move(list, list + ".away");
                        App.Call(f, "downloadSongTxt", true, "0", "song_n.txt", "NewsongTxtVer", url, "number=2&sUDongle=10001&Vision=0");
                        File.Move(list + ".away", list);
                        noList = App.Control<Label>(f, "lblTips").Text;
                        f.Close();
                    });
                    new frmInit().ShowDialog();
                    Assert.Equal("此加密狗号未设置区域，无法获取歌单版本！", noRegion);
                    Assert.Equal("歌单文件不存在！", noList);
                    // Neither failure may leave a downloaded file behind.
                    Assert.False(File.Exists(app.Down("song_t.txt")) || File.Exists(app.Down("song_n.txt")));
                });
            }
        }

        [Fact]
        public void RememberedLoginFillsTheNextStart()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    app.On<frmInit>(f =>
                    {
                        App.Control<TextBox>(f, "txtUser").Text = "10001";
                        App.Control<TextBox>(f, "txtPassword").Text = "123456";
                        App.Control<CheckBox>(f, "chkIsRemember").Checked = true;
                        App.Click(f, "btnOk");
                        f.Close();
                    });
                    new frmInit().ShowDialog();
                    Assert.Equal("1", App.Setting("IsRemember"));
                    // The credentials are stored DES-encrypted, so they are compared against
                    // values freshly encrypted with the same key.
                    Assert.Equal(SecurityText.EncryptDES("123456", "CHANGEME"), App.Setting("P_Cloud"));
                    Assert.Equal(SecurityText.EncryptDES("10001", "CHANGEME"), App.Setting("U_Cloud"));

                    string shown = null;
                    app.On<frmInit>(f =>
                    {
                        // The second start must already show the remembered user and password.
                        shown = App.Control<TextBox>(f, "txtUser").Text + "/" + App.Control<TextBox>(f, "txtPassword").Text;
                        // Logging in with the box unchecked turns remembering off, as the next
                        // assertion checks.
                        App.Control<CheckBox>(f, "chkIsRemember").Checked = false;
                        App.Click(f, "btnOk");
                        f.Close();
                    });
                    new frmInit().ShowDialog();
                    Assert.Equal("10001/123456", shown);
                    Assert.Equal("0", App.Setting("IsRemember"));

                    app.On<frmInit>(f => { shown = App.Control<TextBox>(f, "txtUser").Text + "/" + App.Control<TextBox>(f, "txtPassword").Text; f.Close(); });
                    new frmInit().ShowDialog();
                    // With IsRemember at 0, the third start shows both fields empty.
                    Assert.Equal("/", shown);
                });
            }
        }

        [Fact]
        public void ListInTheWrongFormatIsNotLoaded()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    // 172 bytes is one byte short of a single 173-byte record, so the file cannot
                    // be split into whole records.
                    File.WriteAllBytes(app.Vod("songhd_8.txt"), new byte[172]);
                    int loaded = -1;
                    app.On<frmInit>(f =>
                    {
                        // SetSong8ToDataSet is called directly with a progress bar and tip text,
                        // and the rows of dtSonghd are counted afterwards.
                        App.Call(f, "SetSong8ToDataSet", @"D:\home\vod\songhd_8.txt", false, App.Control<ProgressBar>(f, "progressBar1"), "正在加载本地高清歌单......");
                        loaded = ((dsSong)App.Get(f, "dsSong1")).dtSonghd.Rows.Count;
                        f.Close();
                    });
                    new frmInit().ShowDialog();
                    // The last message must be the list-error text, and no row may have been
                    // loaded.
                    Assert.Equal("歌单出错，请与管理员联系！", app.Messages.Last());
                    Assert.Equal(0, loaded);
                });
            }
        }
    }
}
