// Stand-in for the vendor's cloud server, which cannot be had here. A small HTTP server
// (HttpListener, port 80 by default) that answers the paths the client calls, computing every
// answer from the request and from a data folder (default: the "data" folder beside this file):
//   versions.txt   list and software versions (song_t.txt=3, song_n.txt=2, softVer=2)
//   dogusers.txt   dongle accounts: dongle, account, password, name, phone, address (tab separated)
//   files/         what GET serves: the song lists, the upgrade package, songs/<number>.<ext>
// The login (WCheckUserLogin) is the licence check and always refuses: code 3.
// Usage: mono CloudServer.exe [dataFolder] [port] [bytesPerSecond: files are sent no faster, as on a slow link]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace CloudServer
{
    public static class Program
    {
        private static string dataPath;
        private static int bytesPerSecond;
        private static readonly Dictionary<string, string[]> dogUsers = new Dictionary<string, string[]>();
        private static readonly List<string> guestMessages = new List<string>();

        public static void Main(string[] args)
        {
            dataPath = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../data"));
            int port = args.Length > 1 ? int.Parse(args[1]) : 80;
            bytesPerSecond = args.Length > 2 ? int.Parse(args[2]) : 0;
            foreach (string line in File.ReadAllLines(Path.Combine(dataPath, "dogusers.txt")))
            {
                string[] user = line.Split('\t');
                if (user.Length == 6)
                    dogUsers[user[0]] = user;
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://+:" + port + "/");
            listener.Start();
            Console.WriteLine("CloudServer listening on port " + port + ", data " + dataPath);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.WriteLine("error: " + ex.Message);
                }
                finally
                {
                    context.Response.Close();
                }
            }
        }

        private static void Handle(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd().Trim();
            Console.WriteLine(request.HttpMethod + " " + request.Url.Host + path + " " + body + request.Headers["Range"]);
            if (request.Url.Host == "myip.ipip.net")
            {
                Reply(context, "当前 IP：" + request.RemoteEndPoint.Address + "  来自于：本机");
                return;
            }
            if (request.HttpMethod == "GET")
            {
                ServeFile(context, path);
                return;
            }
            Dictionary<string, string> form = ReadForm(body);
            string host = "http://" + request.Url.Host;
            switch (path)
            {
                case "/WCheckLogin.svc/WCheckUserLogin":
                    Reply(context, Answer(3, "加密狗未注册"));
                    break;
                case "/WSongVersion.svc/SongVersion":
                    Reply(context, SongVersion(form, host));
                    break;
                case "/WSongFile.svc/SongFiles":
                    Reply(context, SongFile(form, host));
                    break;
                case "/WAddSongVersion.svc/WAddSongNewVersion":
                    int serverVer = Version("softVer");
                    int state = Get(form, "SFVersion") == serverVer.ToString() ? 1 : 2;
                    Reply(context, "{\"Count\":" + (state - 1) + ",\"Code\":" + state + ",\"State\":" + state + ",\"Version\":" + serverVer + "}");
                    break;
                case "/WUpgradefile.svc/GetWUpgradefile":
                    FileInfo package = new FileInfo(Path.Combine(dataPath, "files", "WinCloudMusic.exe.zip"));
                    Reply(context, package.Exists
                        ? "{\"Code\":1,\"State\":2,\"Count\":1,\"url\":\"" + host + "/WinCloudMusic.exe.zip\",\"size\":" + package.Length + "}"
                        : "{\"Code\":1,\"State\":1,\"Count\":0,\"url\":\"\",\"size\":0}");
                    break;
                case "/WDogUser.svc/QueryUserInfo":
                    string[] user = DogUser(form);
                    Reply(context, "{\"Address\":\"" + (user == null ? "" : user[5]) + "\",\"GuestName\":\"" + (user == null ? "" : user[3])
                        + "\",\"TelePhone\":\"" + (user == null ? "" : user[4]) + "\"}");
                    break;
                case "/WDogUser.svc/ModifyUserInfo":
                    user = DogUser(form);
                    if (user != null)
                    {
                        user[3] = Get(form, "sGuestName");
                        user[4] = Get(form, "sTelePhone");
                        user[5] = Get(form, "sAddress");
                    }
                    Reply(context, Answer(user != null ? 1 : 2, "Dog_userinfo修改完成"));
                    break;
                case "/WDogUser.svc/ModifyPassword":
                    user = DogUser(form);
                    bool changed = user != null && Get(form, "sNewPassword") != "";
                    if (changed)
                        user[2] = Get(form, "sNewPassword");
                    Reply(context, Answer(changed ? 1 : 2, "密码修改完成"));
                    break;
                case "/WGuestMsg.svc/SendGuestMsg":
                    bool received = dogUsers.ContainsKey(Get(form, "sUDongle")) && Get(form, "sMessage") != "";
                    if (received)
                    {
                        guestMessages.Add(Get(form, "sUDongle") + "\t" + Get(form, "sUAccount") + "\t" + Get(form, "sMessage"));
                        Console.WriteLine("message " + guestMessages.Count + ": " + guestMessages.Last());
                    }
                    Reply(context, Answer(received ? 1 : 2, "DogUser个性化数据修改成功"));
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        // {"Code":n,"State":n,"Data":"..."}: the callers read the state as the 4th value
        private static string Answer(int state, string data)
        {
            return "{\"Code\":" + state + ",\"State\":" + state + ",\"Data\":\"" + data + "\"}";
        }

        private static string SongVersion(Dictionary<string, string> form, string host)
        {
            string listName = Get(form, "number") == "2" ? "song_n.txt" : "song_t.txt";
            int state;
            int clientVer;
            int.TryParse(Get(form, "Vision"), out clientVer);
            int serverVer = Version(listName);
            if (Get(form, "sUDongle") == "")
                state = 4;
            else if (!File.Exists(Path.Combine(dataPath, "files", listName)))
                state = 5;
            else if (clientVer == serverVer)
                state = 1;
            else if (clientVer > serverVer)
                state = 2;
            else
                return "{\"Code\":1,\"Count\":1,\"State\":3,\"url\":\"" + host + "/" + listName + "\",\"version\":\"" + serverVer + "\"}";
            return "{\"Code\":1,\"Count\":0,\"State\":" + state + ",\"Data\":\"" + listName + "\"}";
        }

        private static string SongFile(Dictionary<string, string> form, string host)
        {
            string songCode = Get(form, "SongCode");
            string songs = Path.Combine(dataPath, "files", "songs");
            string file = songCode.Length == 8 && Directory.Exists(songs)
                ? Directory.GetFiles(songs, songCode + ".*").Select(Path.GetFileName).FirstOrDefault() : null;
            if (file == null)
                return "{\"Code\":1,\"Key\":\"\",\"State\":1,\"Data\":\"no file\"}";
            string key = Md5(songCode + Get(form, "sUDongle")).Substring(0, 16);
            return "{\"Code\":2,\"Key\":\"" + key + "\",\"State\":2,\"file\":\"" + file + "\",\"url\":\"" + host + "/songs/" + file + "?" + key + "\"}";
        }

        private static string[] DogUser(Dictionary<string, string> form)
        {
            string[] user;
            if (dogUsers.TryGetValue(Get(form, "sUDongle"), out user) && user[1] == Get(form, "sUAccount") && user[2] == Get(form, "sUPassword"))
                return user;
            return null;
        }

        private static int Version(string name)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(dataPath, "versions.txt")))
            {
                string[] pair = line.Split('=');
                if (pair[0].Trim() == name)
                    return int.Parse(pair[1].Trim());
            }
            return 0;
        }

        // GET of a file under files/, answering a Range request with 206 from the asked offset
        private static void ServeFile(HttpListenerContext context, string path)
        {
            string root = Path.Combine(dataPath, "files");
            string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/')));
            if (!file.StartsWith(root + Path.DirectorySeparatorChar) || !File.Exists(file))
            {
                context.Response.StatusCode = 404;
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            long offset = 0;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes="))
            {
                offset = long.Parse(range.Substring(6).Split('-')[0]);
                if (offset >= bytes.Length)
                {
                    context.Response.StatusCode = 416;
                    return;
                }
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + offset + "-" + (bytes.Length - 1) + "/" + bytes.Length);
            }
            context.Response.ContentLength64 = bytes.Length - offset;
            for (int sent = (int)offset; sent < bytes.Length; sent += 65536)
            {
                context.Response.OutputStream.Write(bytes, sent, Math.Min(65536, bytes.Length - sent));
                if (bytesPerSecond > 0)
                    Thread.Sleep(65536 * 1000 / bytesPerSecond);
            }
        }

        private static Dictionary<string, string> ReadForm(string body)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                int index = pair.IndexOf('=');
                if (index > 0)
                    form[pair.Substring(0, index)] = Uri.UnescapeDataString(pair.Substring(index + 1));
            }
            return form;
        }

        private static string Get(Dictionary<string, string> form, string name)
        {
            string value;
            return form.TryGetValue(name, out value) ? value : "";
        }

        private static string Md5(string text)
        {
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        private static void Reply(HttpListenerContext context, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }
    }
}
