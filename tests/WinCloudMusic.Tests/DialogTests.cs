/*
 * Drives the dialogs as UI tests. Each test starts Cloud, creates the main or init form under App
 * settings, and registers an app.On handler for a dialog before clicking the button that opens it.
 * It then asserts on control values captured in the handler, on the message texts collected in
 * app.Messages, and on the requests Cloud logged. Controls and buttons are referred to by their
 * names as strings, so renaming one means changing these strings too.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace WinCloudMusic.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test.
        /// </summary>
        public DialogTests() { Cloud.Start(); }

        [Fact]
        public void SysSetShowsAndSavesTheDongleAccount()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    frmMain main = app.Main();
                    string shown = null;
                    // The handler has to be registered before the click that opens the dialog.
                    app.On<frmSysSet>(f =>
                    {
                        shown = App.Control<TextBox>(f, "txtGuestName").Text + "|" + App.Control<TextBox>(f, "txtTelePhone").Text + "|" + App.Control<TextBox>(f, "txtAddress").Text;
                        App.Control<TextBox>(f, "txtTelePhone").Text = "13900000000";
                        App.Click(f, "btnSave");
                        f.Close();
                    });
                    App.Click(main, "toolStripBtnSysSet");
                    // These are the profile values the cloud side holds for the test dongle before
                    // any save.
                    Assert.Equal("测试门店|13800000000|某市某路1号", shown);
                    Assert.Equal("用户信息修改成功!", app.Messages.Last());

                    // Opening the dialog a second time queries again, so it shows the phone number
                    // saved by the first opening.
                    app.On<frmSysSet>(f =>
                    {
                        shown = App.Control<TextBox>(f, "txtTelePhone").Text;
                        f.Close();
                    });
                    App.Click(main, "toolStripBtnSysSet");
                    Assert.Equal("13900000000", shown);
                });
            }
        }

        [Fact]
        public void SysSetChecksThePasswordsBeforeSending()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    frmMain main = app.Main();
                    app.Messages.Clear();
                    // Log count taken before the dialog opens; the check below looks only at
                    // requests after it.
                    int requests = Cloud.Log.Count;
                    app.On<frmSysSet>(f =>
                    {
                        TextBox oldPass = App.Control<TextBox>(f, "txtOldPass"), newPass = App.Control<TextBox>(f, "txtNewPass"), newPass2 = App.Control<TextBox>(f, "txtNewPass2");
                        // A wrong old password, then an empty new one, then two differing new ones
                        // must each stop with their own message, and none of them may send
                        // ModifyPassword.
                        oldPass.Text = "wrong";
                        App.Click(f, "btnModifyPass");
                        oldPass.Text = "123456";
                        App.Click(f, "btnModifyPass");
                        newPass.Text = "654321";
                        newPass2.Text = "654320";
                        App.Click(f, "btnModifyPass");
                        Assert.DoesNotContain(Cloud.Since(requests), l => l.Contains("ModifyPassword"));
                        newPass2.Text = "654321";
                        App.Click(f, "btnModifyPass");
                        // Sets the password back to 123456. This passes only because the form now
                        // holds 654321 as the old password.
                        oldPass.Text = "654321";
                        newPass.Text = newPass2.Text = "123456";
                        App.Click(f, "btnModifyPass");
                        f.Close();
                    });
                    App.Click(main, "toolStripBtnSysSet");
                    // The last five messages must appear in exactly this order.
                    Assert.Equal(new[] { "原密码不正确!", "请输入新密码!", "两次输入的新密码不一致!", "密码修改成功!", "密码修改成功!" }, app.Messages.Skip(app.Messages.Count - 5));
                });
            }
        }

        [Fact]
        public void GuestMsgSendsOnlyAMessage()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    frmMain main = app.Main();
                    int requests = Cloud.Log.Count;
                    app.On<frmGuestMsg>(f =>
                    {
                        // The first click, with an empty box, must only warn. The text sent next
                        // contains & to check that it arrives as one field.
                        App.Click(f, "btnSend");
                        App.Control<TextBox>(f, "txtMsg").Text = "希望多加新歌 & 老歌";
                        App.Click(f, "btnSend");
                        f.Close();
                    });
                    App.Click(main, "toolStripBtnPostMsg");
                    Assert.Equal(new[] { "请输入反馈信息!", "信息发送成功，谢谢您的反馈!" }, app.Messages.Skip(app.Messages.Count - 2));
                    // The logged entry ends with the dongle number, account and message joined by
                    // tabs, with the & intact.
                    Assert.Contains(Cloud.Since(requests), l => l.EndsWith("10001\tadmin\t希望多加新歌 & 老歌"));
                });
            }
        }

        [Fact]
        public void DownHistoryListsTheDownloadedSongs()
        {
            using (App app = new App("ReChkDogMode=1"))
            {
                app.Run(() =>
                {
                    frmMain main = app.Main();
                    int rows = -1;
                    // Before any history file is written, the grid has no rows.
                    app.On<frmDownHistory>(f => { rows = App.Control<DataGridView>(f, "dgvHistory").Rows.Count; f.Close(); });
                    App.Click(main, "toolStripBtnHistory");
                    Assert.Equal(0, rows);

                    // Two tab-separated lines give two rows, and each row's four cells keep the
                    // file's column order.
                    File.WriteAllText(app.Down("song_h.txt"), "10000005\t光辉岁月\t黄家驹\t2026-12-13 10:00:00\r\n10000006\t后来\t刘若英\t2026-12-13 10:01:00\r\n", Encoding.UTF8);
                    string[] first = null;
                    app.On<frmDownHistory>(f =>
                    {
                        DataGridView grid = App.Control<DataGridView>(f, "dgvHistory");
                        rows = grid.Rows.Count;
                        first = grid.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => (string)c.Value).ToArray();
                        f.Close();
                    });
                    App.Click(main, "toolStripBtnHistory");
                    Assert.Equal(2, rows);
                    Assert.Equal(new[] { "10000005", "光辉岁月", "黄家驹", "2026-12-13 10:00:00" }, first);
                });
            }
        }

        [Fact]
        public void NetSetSavesTheNetworkCards()
        {
            // The second setting seeds the first card's address that the dialog is expected to
            // show.
            using (App app = new App("ReChkDogMode=1", "NetCardIP1=10.0.0.2"))
            {
                app.Run(() =>
                {
                    frmInit init = new frmInit();
                    string shown = null;
                    app.On<frmNetSet>(f =>
                    {
                        shown = App.Control<TextBox>(f, "txtNetCardIP1").Text;
                        App.Control<CheckBox>(f, "chkDoubleNetCard").Checked = true;
                        App.Control<TextBox>(f, "txtNetCardIP2").Text = "192.168.1.2";
                        App.Click(f, "btnOk");
                    });
                    // Once frmInit is shown, its private handler is called to open frmNetSet,
                    // whose handler above enables the second card and confirms.
                    app.On<frmInit>(f => App.Call(f, "btnSysSet_Click", null, System.EventArgs.Empty));
                    init.Show();
                    // The wait ends only after the network dialog has been seen and has closed, so
                    // the settings are read after it saved them.
                    App.Wait(() => shown != null && !Application.OpenForms.OfType<frmNetSet>().Any());
                    Assert.Equal("10.0.0.2", shown);
                    Assert.Equal("1", App.Setting("HasDoubleNetCard"));
                    Assert.Equal("192.168.1.2", App.Setting("NetCardIP2"));
                    init.Dispose();
                });
            }
        }
    }
}
