// Test harness: runs the program's forms on a UI thread of their own, in a working folder of
// their own (D:\... paths land there under MONO_IOMAP=all), with the settings file the program
// reads beside its host, answers the message boxes it shows and acts where a user would.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinCloudMusic.Tests
{
    public sealed class App : IDisposable
    {
        public static readonly string Root = FindRoot();
        public static string SettingsPath { get { return Path.Combine(Application.StartupPath, "XMLSelectDisk.xml"); } }
        public readonly string Work = Path.Combine(Path.GetTempPath(), "wcm-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        private readonly Dictionary<Type, Action<Form>> handlers = new Dictionary<Type, Action<Form>>();
        private readonly HashSet<Form> handled = new HashSet<Form>();
        private readonly List<Form> mains = new List<Form>();

        /// <param name="settings">settings file values as Name=value</param>
        public App(params string[] settings)
        {
            Directory.CreateDirectory(Path.Combine(Work, "D:", "home", "vod"));
            Directory.CreateDirectory(Path.Combine(Work, "D:", "CloudSong"));
            File.Copy(Path.Combine(Root, "stubs", "song_8.txt"), Vod("song_8.txt"));
            Environment.CurrentDirectory = Work;
            XmlDocument xml = new XmlDocument();
            xml.Load(Path.Combine(Root, "src", "XMLSelectDisk.xml"));
            foreach (string setting in settings)
                xml.SelectSingleNode("config//" + setting.Split('=')[0]).InnerText = setting.Substring(setting.IndexOf('=') + 1);
            xml.Save(SettingsPath);
            On<frmInit>(Login);
        }

        public string Vod(string name) { return Path.Combine(Work, "D:", "home", "vod", name); }
        public string Down(string name) { return Path.Combine(Work, "D:", "CloudSong", name); }
        public string Lib(string path) { return Path.Combine(Work, "D:", "Song" + path); }

        /// <summary>What a login the server accepts leaves behind: the dongle and its account, then the window closes.</summary>
        public static void Login(frmInit init)
        {
            init.strDogNo = "10001";
            init.strDogUser = "admin";
            init.strDogPass = "123456";
            init.Close();
        }

        public static string Setting(string name)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(SettingsPath);
            return xml.SelectSingleNode("config//" + name).InnerText;
        }

        /// <summary>Acts on the next shown form of type T once it is up and no message box is open.</summary>
        public void On<T>(Action<T> handler) where T : Form
        {
            handlers[typeof(T)] = f => handler((T)f);
        }

        /// <summary>Runs the action on a UI thread that answers message boxes and hands shown forms to their handlers.</summary>
        public void Run(Action action)
        {
            Exception error = null;
            Thread thread = new Thread(() =>
            {
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
                timer.Tick += Tick;
                timer.Start();
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { timer.Dispose(); }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!thread.Join(TimeSpan.FromSeconds(120)))
                throw new TimeoutException("the UI thread did not finish");
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        private void Tick(object sender, EventArgs e)
        {
            Form[] forms = Application.OpenForms.Cast<Form>().ToArray();
            foreach (Form box in forms.Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.DialogResult == DialogResult.None))
            {
                Messages.Add((string)Get(box, "msgbox_text"));
                box.DialogResult = (MessageBoxButtons)Get(box, "msgbox_buttons") == MessageBoxButtons.OK ? DialogResult.OK : Answer;
                return;
            }
            foreach (Form form in forms)
            {
                Action<Form> handler;
                if (form.Visible && handlers.TryGetValue(form.GetType(), out handler) && handled.Add(form))
                {
                    // after this tick, so that the timer goes on answering the boxes the handler opens
                    form.BeginInvoke((Action)(() => handler(form)));
                    return;
                }
            }
        }

        /// <summary>frmMain as the program starts it: the login window first, then the main window shown.</summary>
        public frmMain Main(Action<frmMain> beforeShow = null)
        {
            frmMain main = new frmMain();
            mains.Add(main);
            if (beforeShow != null)
                beforeShow(main);
            main.Show();
            Application.DoEvents();
            return main;
        }

        /// <summary>The download thread idles, as while paused, with the connection a first download leaves.</summary>
        public static void Hold(frmMain main)
        {
            Set(main, "mainSocket", new TcpSend(frmMain.strServer, 80));
            Set(main, "bl_RunDownLoadSong", false);
        }

        /// <summary>The lists a sync leaves in the download folder: the server's songs not held locally, and its new songs.</summary>
        public void Lists()
        {
            string files = Path.Combine(Root, "stubs", "CloudServer", "data", "files");
            byte[] all = File.ReadAllBytes(Path.Combine(files, "song_t.txt"));
            string local = System.Text.Encoding.ASCII.GetString(File.ReadAllBytes(Vod("song_8.txt")));
            using (FileStream list = File.Create(Down("song_c.txt")))
                for (int i = 0; i < all.Length; i += 173)
                    if (!local.Contains(System.Text.Encoding.ASCII.GetString(all, i, 8)))
                        list.Write(all, i, 173);
            File.Copy(Path.Combine(files, "song_n.txt"), Down("song_n.txt"));
        }

        /// <summary>Pumps the UI thread until the condition holds.</summary>
        public static void Wait(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed.TotalSeconds > seconds)
                    throw new TimeoutException("condition not met in " + seconds + " s");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static object Get(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).SetValue(target, value);
        }

        public static object Call(object target, string name, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static void Click(Form form, string name)
        {
            object control = Get(form, name);
            if (control is ToolStripItem)
                ((ToolStripItem)control).PerformClick();
            else
                ((Button)control).PerformClick();
            Application.DoEvents();
        }

        public static T Control<T>(Form form, string name)
        {
            return (T)Get(form, name);
        }

        public void Dispose()
        {
            foreach (frmMain main in mains)
            {
                // the main window's own threads end with the test; closing it would end the process
                ((Thread)Get(main, "downloadThread")).Abort();
                ((Thread)Get(main, "diskCheckThread")).Abort();
            }
            Environment.CurrentDirectory = Path.GetTempPath();
            File.Delete(SettingsPath);
            try { Directory.Delete(Work, true); } catch (IOException) { }
        }

        private static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(App).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "WinCloudMusic.sln")))
                dir = Path.GetDirectoryName(dir.TrimEnd('/'));
            return dir;
        }
    }

    /// <summary>The cloud server stand-in, started once for the tests on a copy of its data folder.</summary>
    public static class Cloud
    {
        public static readonly string Data = Path.Combine(Path.GetTempPath(), "wcm-cloud-" + Guid.NewGuid().ToString("N"));
        public static readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();
        private static Process server;

        public static void Start()
        {
            if (server != null)
                return;
            Copy(Path.Combine(App.Root, "stubs", "CloudServer", "data"), Data);
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(Path.GetDirectoryName(typeof(App).Assembly.Location), "CloudServer.exe") + "\" \"" + Data + "\" 80")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            server = Process.Start(start);
            server.OutputDataReceived += (s, e) => { if (e.Data != null) Log.Enqueue(e.Data); };
            server.BeginOutputReadLine();
            AppDomain.CurrentDomain.ProcessExit += (s, e) => server.Kill();
            App.Wait(() => Log.Any(l => l.StartsWith("CloudServer listening")));
        }

        /// <summary>Server log lines since the given count.</summary>
        public static string[] Since(int count)
        {
            return Log.Skip(count).ToArray();
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }
    }
}
