/*
 * Checks the login window under the settings file as shipped. It covers the advisory shown on load
 * and the three refusals an OK click gives as first the name, then the password, are filled in. It
 * also shows that a settings file lacking its last two entries still loads.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace WinCloudMusic.Tests
{
    public class LoginTests
    {
        // The shipped settings: the dongle is looked for and the stand-in finds none.
        [Fact]
        public void LoginWindowChecksNameThenPasswordThenDongle()
        {
            using (App app = new App())
            {
                app.Run(() =>
                {
                    frmInit init = new frmInit();
                    // Replaces the handler the App constructor registered, which fills in an
                    // account and closes the window, so this window stays up for the clicks below.
                    app.On<frmInit>(f => { });
                    init.Show();
                    App.Wait(() => app.Messages.Count == 1);
                    // the title carries the running program's version: 2.2.3 when WinCloudMusic.exe is the program
                    Assert.StartsWith("云服务客户端 V", init.Text);
                    // The title's prefix is checked on the form; the number itself is read from
                    // the assembly's file version info.
                    Assert.Equal("2.2.3", FileVersionInfo.GetVersionInfo(typeof(frmInit).Assembly.Location).ProductVersion);
                    Assert.Equal("建议在非营业情况下下载歌曲，以免影响正常营业！", app.Messages[0]);

                    App.Click(init, "btnOk");
                    App.Control<TextBox>(init, "txtUser").Text = "admin";
                    App.Click(init, "btnOk");
                    App.Control<TextBox>(init, "txtPassword").Text = "123456";
                    App.Click(init, "btnOk");
                    // Each click adds one message, so the three refusals follow the load advisory
                    // at index 0.
                    Assert.Equal(new[] { "请输入用户名!", "请输入密码!", "没有检测到加密狗，请插入加密狗!" }, app.Messages.GetRange(1, 3));
                    Assert.True(init.Visible);
                    init.Dispose();

                    // an older settings file ends at IsSystemSet: the window loads all the same
                    XmlDocument xml = new XmlDocument();
                    xml.Load(App.SettingsPath);
                    foreach (string name in new[] { "ReLoadTxtWhenLaunch", "ReChkDogMode" })
                        xml.DocumentElement.RemoveChild(xml.SelectSingleNode("config/" + name));
                    xml.Save(App.SettingsPath);
                    init = new frmInit();
                    init.Show();
                    // Messages still holds the first window's four, so a fifth is this window's
                    // advisory, and it must match the first one.
                    App.Wait(() => app.Messages.Count == 5);
                    Assert.Equal(app.Messages[0], app.Messages[4]);
                    init.Dispose();
                });
            }
        }
    }
}
