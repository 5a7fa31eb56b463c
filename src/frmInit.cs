/*
 * Runs the start-up and login window of the song download client. On load it reads
 * XMLSelectDisk.xml node by node into the public fields, picks a local song folder, and starts a
 * thread that polls for the dongle and fills strDogNo. The login button checks input and saves or
 * clears remembered credentials. It then tries the configured server and two fallback hosts; on
 * success it fetches the current and new song lists through downloadSongTxt. ReadData then
 * compares the server list with the local lists and writes the missing songs to song_c.txt.
 * SetSong8ToDataSet parses the fixed-width 173-byte records of each list file into the typed data
 * sets.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Linq;
using System.Xml;
using System.Threading;
using System.Text;
using System.Security;
using System.Net;
using System.Text.RegularExpressions;

namespace WinCloudMusic
{
    public partial class frmInit : Form
    {
        /// <summary>
        /// Holds the root Song folder on the drive with the most free space (auto mode) or the path
        /// given in the config (manual mode); it stays empty if no drive has a root Song folder.
        /// </summary>
        public string strCurrentSongPath = string.Empty;
        /// <summary>
        /// Target folder for song_t.txt, song_n.txt and song_c.txt; frmInit_Load DES-decrypts it
        /// from the config, and btnOk_Click creates the folder if it is missing.
        /// </summary>
        public string strLocalSongDownLoadPath = string.Empty;

        /// <summary>
        /// Primary host; btnOk_Click overwrites it with a fallback host on its second and third
        /// attempts, so after a failed first attempt it no longer holds this value.
        /// </summary>
        public string strServer = "main.songhost.example";
        /// <summary>
        /// Parsed with int.Parse on each connection attempt; a non-numeric value throws inside the
        /// login try block, which shows the no-response message and exits.
        /// </summary>
        public string strPort = "80";
        public string strUser = string.Empty;
        public string strPass = string.Empty;
        /// <summary>
        /// Sent as sUDongle. FindDog fills it on its own thread, or login copies the user name into
        /// it when Is_ReChkDog is set. Login refuses to go on while it is empty.
        /// </summary>
        public string strDogNo = string.Empty;
        public string strDogUser = string.Empty;
        public string strDogPass = string.Empty;

        /// <summary>
        /// Sent as Vision for list number 1 and passed by ref to downloadSongTxt, so the value left
        /// in it after the server call is what gets written back to the config.
        /// </summary>
        public string strCurrentSongTextVer = string.Empty;//当前歌单为XMLSelectDisk.xml中的SongTxtVer节点值
        private string strNewSongTxtVer = string.Empty;//新歌单为XMLSelectDisk.xml中的NewsongTxtVer节点值
        public string strSoftVer = string.Empty;//软件版本

        /// <summary>
        /// A new instance is created for each server attempt in btnOk_Click and then reused by
        /// downloadSongTxt, which reconnects it for each request and download.
        /// </summary>
        private TcpSend mainSocket = null;//与侦测信号的服务器建立连接

        public bool HasDoubleNetCard = false;//是否双网卡
        public string strNetCardIP1 = string.Empty;//外网卡IP
        public string strNetCardIP2 = string.Empty;//内网卡IP

        //记住用户名、密码
        private bool Is_Remember = false;
        /// <summary>
        /// Only the trimmed text "1" in ReLoadTxtWhenLaunch sets this; it then forces both list
        /// versions to "0" in memory, so both version requests are sent with Vision=0.
        /// </summary>
        private bool Is_ReLoadTxt = false;//是否每次启动都重新加载歌单
        /// <summary>
        /// When true, FindDog does no search and btnOk_Click sends the typed user name as the
        /// dongle number.
        /// </summary>
        public bool Is_ReChkDog = false;//查找加密狗失败后，是否不限制加密狗认证

        //声明一个自定义控件的委托
        private delegate void SetProgressBarDel(int value);
        /// <summary>
        /// These delegates are passed to Invoke to set the bar, set the tip label or close the form
        /// from a thread other than the UI thread, whenever InvokeRequired is true.
        /// </summary>
        private delegate void SetLableTextDel(string value);
        private delegate void delegateClose();

        public frmInit()
        {
            InitializeComponent();//初始化窗体上的控件

            string[] strVer = Application.ProductVersion.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
            if (strVer.Length > 2)
            {
                Text = "云服务客户端 V" + strVer[0] + "." + strVer[1] + (strVer[2] == "0" ? "" : "." + strVer[2]);
            }
        }

        /// <summary>
        /// Reads XMLSelectDisk.xml purely by sibling position, so the order of the config's child
        /// nodes is part of the contract: inserting, removing or reordering a node shifts every
        /// later read. Only the last two nodes are null-checked, so a shorter file makes
        /// NextSibling return null and the next InnerXml throws. A first node other than "1" or "2"
        /// leaves every field at its default.
        /// </summary>
        private void frmInit_Load(object sender, EventArgs e)
        {
            #region 读取配置XML
            XmlDocument xml = new XmlDocument();
            //读取当前路径xml
            xml.Load(Application.StartupPath + "\\XMLSelectDisk.xml");

            XmlNode xmlSelect = xml.DocumentElement;//检索config文档下的根元素
            xmlSelect = xmlSelect.FirstChild;

            // Auto mode. Example: C:\Song with 10 GB free and E:\Song with 50 GB free gives
            // E:\Song; a drive without a root Song folder is ignored whatever its free space.
            if (xmlSelect.InnerXml == "1")//自动找磁盘
            {
                long iFreeSpace = 0;
                System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();

                for (int i = 0; i < drives.Length; i++)
                {
                    #region 查找可用的磁盘空间
                    if (Directory.Exists(drives[i].Name + "Song"))
                    {
                        // The strict comparison keeps the first drive found when two drives report
                        // equal free space; a drive with zero free space never wins because
                        // iFreeSpace starts at 0.
                        if (drives[i].AvailableFreeSpace > iFreeSpace)
                        {
                            iFreeSpace = drives[i].AvailableFreeSpace;
                            strCurrentSongPath = drives[i].Name + "Song";
                        }
                    }
                    #endregion
                }

                // Skips the second node, which holds the manual song path read only in mode 2, and
                // lands on the encrypted download path.
                xmlSelect = xmlSelect.NextSibling;
                xmlSelect = xmlSelect.NextSibling;

                #region 获取当前机顶盒下载歌曲保存路径
                // The download path is stored DES-encrypted with the same fixed key that the
                // remembered credentials use.
                strLocalSongDownLoadPath = SecurityText.DecryptDES(xmlSelect.InnerXml, "CHANGEME");
                #endregion

                #region 获取是否是双网卡
                xmlSelect = xmlSelect.NextSibling;

                // Only the exact text "1" after trimming turns this on; any other value, including
                // empty, means one network card.
                HasDoubleNetCard = xmlSelect.InnerXml.Trim() == "1" ? true : false;
                #endregion

                #region 外网卡IP
                xmlSelect = xmlSelect.NextSibling;

                strNetCardIP1 = xmlSelect.InnerXml;
                #endregion

                #region 内网卡IP
                xmlSelect = xmlSelect.NextSibling;

                strNetCardIP2 = xmlSelect.InnerXml;
                #endregion

                //记住用户名、密码
                #region 记住用户名
                xmlSelect = xmlSelect.NextSibling;

                Is_Remember = xmlSelect.InnerXml.Trim() == "1" ? true : false;
                #endregion

                #region 获取当前歌单为XMLSelectDisk.xml中的SongTxtVer节点值

                xmlSelect = xmlSelect.NextSibling;
                strCurrentSongTextVer = xmlSelect.InnerXml;

                // When remembering, the two nodes after the version hold the encrypted user name
                // and password, and an empty node leaves its text box blank. Otherwise both nodes
                // are stepped over, so either path reaches the same next node. btnOk_Click saves
                // these by the names U_Cloud and P_Cloud, so those names and these positions must
                // agree.
                if (Is_Remember)
                {//读取记录的用户名、密码
                    chkIsRemember.Checked = true;

                    xmlSelect = xmlSelect.NextSibling;
                    string u = xmlSelect.InnerXml;
                    if (!string.IsNullOrEmpty(u))
                    {
                        txtUser.Text = SecurityText.DecryptDES(u, "CHANGEME");
                    }

                    xmlSelect = xmlSelect.NextSibling;
                    string p = xmlSelect.InnerXml;
                    if (!string.IsNullOrEmpty(p))
                    {
                        txtPassword.Text = SecurityText.DecryptDES(p, "CHANGEME");
                    }
                }
                else
                {
                    xmlSelect = xmlSelect.NextSibling;
                    xmlSelect = xmlSelect.NextSibling;
                }
                #endregion

                #region 获取新歌单为XMLSelectDisk.xml中的NewsongTxtVer节点值
                // NewsongTxtVer comes after the password node; it is the version sent for list
                // number 2.
                xmlSelect = xmlSelect.NextSibling;
                strNewSongTxtVer = xmlSelect.InnerXml;
                #endregion

                #region 获取软件版本
                xmlSelect = xmlSelect.NextSibling;
                strSoftVer = xmlSelect.InnerXml;
                #endregion

                #region 获取是否每次启动都重新加载歌单

                // IsSystemSet is stepped over without being read.
                xmlSelect = xmlSelect.NextSibling;//IsSystemSet

                xmlSelect = xmlSelect.NextSibling;//ReLoadTxtWhenLaunch

                // ReLoadTxtWhenLaunch and ReChkDogMode may be absent, in which case NextSibling
                // returns null and both flags keep their false defaults; an empty node also leaves
                // the flag unchanged.
                if (xmlSelect != null)
                {
                    string strReLoadTxtWhenLaunch = xmlSelect.InnerXml.Trim();
                    if (!string.IsNullOrEmpty(strReLoadTxtWhenLaunch))
                    {
                        Is_ReLoadTxt = strReLoadTxtWhenLaunch == "1" ? true : false;

                        if (Is_ReLoadTxt)
                        {//每次启动都重新加载歌单
                            // Only the in-memory versions change here; the config keeps its stored
                            // values until a completed download writes new ones.
                            strCurrentSongTextVer = "0";
                            strNewSongTxtVer = "0";
                        }
                    }
                }
                #endregion

                #region 获取查询加密狗失败后，是否没有限制

                // This guard is needed because calling NextSibling on the null node left by a
                // missing ReLoadTxtWhenLaunch would throw.
                if (xmlSelect != null)
                    xmlSelect = xmlSelect.NextSibling;//ReChkDogMode

                if (xmlSelect != null)
                {
                    string strReChkDogMode = xmlSelect.InnerXml.Trim();
                    if (!string.IsNullOrEmpty(strReChkDogMode))
                    {
                        Is_ReChkDog = strReChkDogMode == "1" ? true : false;
                    }
                }
                #endregion
            }
            else if (xmlSelect.InnerXml == "2")//人工指定
            {
                #region 获取当前机顶盒保存歌曲的路径
                // Manual mode: the second node gives the song folder directly and no drive is
                // scanned. The remaining nodes are read exactly as in auto mode, so any change to
                // the node order must be made in both branches.
                xmlSelect = xmlSelect.NextSibling;
                strCurrentSongPath = xmlSelect.InnerXml;
                #endregion

                #region 获取当前机顶盒下载歌曲保存路径
                xmlSelect = xmlSelect.NextSibling;
                strLocalSongDownLoadPath = SecurityText.DecryptDES(xmlSelect.InnerXml, "CHANGEME");
                #endregion

                #region 获取是否是双网卡
                xmlSelect = xmlSelect.NextSibling;

                HasDoubleNetCard = xmlSelect.InnerXml.Trim() == "1" ? true : false;
                #endregion

                #region 外网卡IP
                xmlSelect = xmlSelect.NextSibling;

                strNetCardIP1 = xmlSelect.InnerXml;
                #endregion

                #region 内网卡IP
                xmlSelect = xmlSelect.NextSibling;

                strNetCardIP2 = xmlSelect.InnerXml;
                #endregion

                //记住用户名、密码
                #region 记住用户名
                xmlSelect = xmlSelect.NextSibling;

                Is_Remember = xmlSelect.InnerXml.Trim() == "1" ? true : false;
                #endregion

                #region 获取当前歌单为XMLSelectDisk.xml中的SongTxtVer节点值

                xmlSelect = xmlSelect.NextSibling;
                strCurrentSongTextVer = xmlSelect.InnerXml;

                if (Is_Remember)
                {//读取记录的用户名、密码
                    chkIsRemember.Checked = true;

                    xmlSelect = xmlSelect.NextSibling;
                    string u = xmlSelect.InnerXml;
                    if (!string.IsNullOrEmpty(u))
                    {
                        txtUser.Text = SecurityText.DecryptDES(u, "CHANGEME");
                    }

                    xmlSelect = xmlSelect.NextSibling;
                    string p = xmlSelect.InnerXml;
                    if (!string.IsNullOrEmpty(p))
                    {
                        txtPassword.Text = SecurityText.DecryptDES(p, "CHANGEME");
                    }
                }
                else
                {
                    xmlSelect = xmlSelect.NextSibling;
                    xmlSelect = xmlSelect.NextSibling;
                }
                #endregion

                #region 获取新歌单为XMLSelectDisk.xml中的NewsongTxtVer节点值
                xmlSelect = xmlSelect.NextSibling;
                strNewSongTxtVer = xmlSelect.InnerXml;
                #endregion

                #region 获取软件版本
                xmlSelect = xmlSelect.NextSibling;
                strSoftVer = xmlSelect.InnerXml;
                #endregion

                #region 获取是否每次启动都重新加载歌单

                xmlSelect = xmlSelect.NextSibling;//IsSystemSet

                xmlSelect = xmlSelect.NextSibling;//ReLoadTxtWhenLaunch

                if (xmlSelect != null)
                {
                    string strReLoadTxtWhenLaunch = xmlSelect.InnerXml.Trim();
                    if (!string.IsNullOrEmpty(strReLoadTxtWhenLaunch))
                    {
                        Is_ReLoadTxt = strReLoadTxtWhenLaunch == "1" ? true : false;

                        if (Is_ReLoadTxt)
                        {//每次启动都重新加载歌单
                            strCurrentSongTextVer = "0";
                            strNewSongTxtVer = "0";
                        }
                    }
                }
                #endregion

                #region 获取查询加密狗失败后，是否没有限制

                if (xmlSelect != null)
                    xmlSelect = xmlSelect.NextSibling;//ReChkDogMode

                if (xmlSelect != null)
                {
                    string strReChkDogMode = xmlSelect.InnerXml.Trim();
                    if (!string.IsNullOrEmpty(strReChkDogMode))
                    {
                        Is_ReChkDog = strReChkDogMode == "1" ? true : false;
                    }
                }
                #endregion
            }
            #endregion

            // The dongle thread starts only after this modal message is dismissed.
            MessageBox.Show("建议在非营业情况下下载歌曲，以免影响正常营业！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            // Runs the dongle search off the UI thread. It is a foreground thread, so it keeps the
            // process alive while it is still polling unless Environment.Exit is called.
            Thread thFindDog = new Thread(FindDog);
            thFindDog.Start();
        }

        /// <summary>
        /// 查找加密狗
        /// </summary>
        private void FindDog()
        {
            // Polls SoftDog.OpenDog without delay until it succeeds, then stores the dongle number
            // in strDogNo for btnOk_Click to read. If Is_ReChkDog is already true the loop never
            // runs and strDogNo stays empty until login copies the user name into it. A login
            // before the first success reports that no dongle was found.
            bool bChkDog = Is_ReChkDog;

            while (!bChkDog)
            {
                if (SoftDog.OpenDog())
                {
                    strDogNo = SoftDog.objDogCurrentNo.ToString();

                    bChkDog = true;
                }
            }
        }

        /// <summary>
        /// Loads the config, fetches song_t.txt by FTP, parses the list files and writes
        /// song_c.txt. It expects server, port, FTP user and FTP password right after the download
        /// path, which is a different node layout from frmInit_Load. Its UI updates go through
        /// Invoke when called from another thread, and any exception ends in a message box with the
        /// form left open.
        /// </summary>
        private void InitialData()
        {
            try
            {
                #region 读取配置XML
                XmlDocument xml = new XmlDocument();
                //读取当前路径xml
                xml.Load(Application.StartupPath + "\\XMLSelectDisk.xml");

                XmlNode xmlSelect = xml.DocumentElement;//检索config文档下的根元素
                xmlSelect = xmlSelect.FirstChild;

                if (xmlSelect.InnerXml == "1")//自动找磁盘
                {
                    long iFreeSpace = 0;
                    System.IO.DriveInfo[] drives = System.IO.DriveInfo.GetDrives();

                    for (int i = 0; i < drives.Length; i++)
                    {
                        #region 查找可用的磁盘空间
                        if (Directory.Exists(drives[i].Name + "Song"))
                        {
                            if (drives[i].AvailableFreeSpace > iFreeSpace)
                            {
                                iFreeSpace = drives[i].AvailableFreeSpace;
                                strCurrentSongPath = drives[i].Name + "Song";
                            }
                        }
                        #endregion
                    }

                    xmlSelect = xmlSelect.NextSibling;
                    xmlSelect = xmlSelect.NextSibling;

                    #region 获取当前机顶盒下载歌曲保存路径
                    // Read as plain text here, while frmInit_Load DES-decrypts the node at the
                    // same position.
                    strLocalSongDownLoadPath = xmlSelect.InnerXml;
                    #endregion

                    #region 获取服务器域名
                    xmlSelect = xmlSelect.NextSibling;

                    strServer = xmlSelect.InnerXml;
                    #endregion

                    xmlSelect = xmlSelect.NextSibling;

                    strPort = xmlSelect.InnerXml;

                    xmlSelect = xmlSelect.NextSibling;
                    strUser = xmlSelect.InnerXml;

                    xmlSelect = xmlSelect.NextSibling;

                    strPass = xmlSelect.InnerXml;
                }
                else if (xmlSelect.InnerXml == "2")//人工指定
                {
                    #region 获取当前机顶盒保存歌曲的路径
                    xmlSelect = xmlSelect.NextSibling;
                    strCurrentSongPath = xmlSelect.InnerXml;
                    #endregion

                    #region 获取当前机顶盒下载歌曲保存路径
                    xmlSelect = xmlSelect.NextSibling;
                    strLocalSongDownLoadPath = xmlSelect.InnerXml;
                    #endregion

                    #region 获取服务器域名
                    xmlSelect = xmlSelect.NextSibling;

                    strServer = xmlSelect.InnerXml;
                    #endregion

                    #region 获取服务器端口
                    xmlSelect = xmlSelect.NextSibling;
                    strPort = xmlSelect.InnerXml;
                    #endregion

                    #region 获取FTP账号
                    xmlSelect = xmlSelect.NextSibling;
                    strUser = xmlSelect.InnerXml;
                    #endregion

                    #region 获取FTP密码
                    xmlSelect = xmlSelect.NextSibling;
                    strPass = xmlSelect.InnerXml;
                    #endregion
                }
                #endregion

                //1.先检查本地笔记本或是机顶盒硬盘下是否有执行此程序的同级"Download歌曲"文件夹，没有则新建文件夹
                if (!System.IO.Directory.Exists(strLocalSongDownLoadPath))
                {
                    // Created on demand so the FTP download and song_c.txt have a target folder.
                    System.IO.Directory.CreateDirectory(strLocalSongDownLoadPath);
                }

                //2.如果此文件夹中有"song_t.txt"，则删除"song_t.txt"
                if (System.IO.File.Exists(strLocalSongDownLoadPath + @"\song_t.txt"))
                {
                    // The old file is removed first, so the file parsed below comes only from this
                    // download.
                    System.IO.File.Delete(strLocalSongDownLoadPath + @"\song_t.txt");
                }

                //3.取新歌单文件
                FTP fTP = new FTP(strServer, strUser, strPass);
                fTP.Connect();//连接新歌库服务器

                fTP.OpenDownload("song_t.txt", strLocalSongDownLoadPath + @"\song_t.txt");
                progressBar1.Maximum = 100;

                // DoDownload is called until it returns 0 or less. The bar shows BytesTotal as a
                // percentage of FileSize; for example, 512 of 2048 bytes gives 25.
                while (fTP.DoDownload() > 0)
                {
                    if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用(跨线程调用控件属性)
                    {
                        SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                        Invoke(pp, (int)(fTP.BytesTotal * 100 / fTP.FileSize));
                    }
                    else
                        progressBar1.Value = (int)(fTP.BytesTotal * 100 / fTP.FileSize);
                }
                fTP.Disconnect();//下载歌曲完成关闭FTP
                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                {
                    SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                    Invoke(pp, 0);
                }
                else
                    progressBar1.Value = 0;

                // The local standard and HD lists go into dsSong1 and the downloaded list into
                // dsSong2, so the later query can find server songs that are not held locally. The
                // bar is reset to 0 between files.
                SetSong8ToDataSet(@"D:\home\vod\song_8.txt", false, progressBar1, "正在加载本地标清歌单......");

                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                {
                    SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                    Invoke(pp, 0);
                }
                else
                    progressBar1.Value = 0;

                SetSong8ToDataSet(@"D:\home\vod\songhd_8.txt", false, progressBar1, "正在加载本地高清歌单......");

                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                {
                    SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                    Invoke(pp, 0);
                }
                else
                    progressBar1.Value = 0;

                SetSong8ToDataSet(strLocalSongDownLoadPath + @"\song_t.txt", true, progressBar1, "正在同步服务器歌单......");

                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                {
                    SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                    Invoke(pp, 0);
                }
                else
                    progressBar1.Value = 0;

                #region 本地可下载的歌单
                //可读写歌单
                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                {
                    SetLableTextDel tt = delegate(string t) { lblTips.Text = t; };
                    Invoke(tt, "正在生成可下载歌单列表......");
                }
                else
                    lblTips.Text = "正在生成可下载歌单列表......";

                // Keeps server rows whose Number is not a key in the local table; Rows.Contains
                // looks up the table's primary key.
                var ieQuery = from u in dsSong2.dtSong
                              where !dsSong1.dtSong.Rows.Contains(u.Number)
                              select u;

                //设定一个stringbuilder
                StringBuilder sbDownloadSong = new StringBuilder();

                int downloadIndex = 0;//设定计数器。
                int ieQueryCount = ieQuery.Count();

                foreach (dsSong.dtSongRow rowX in ieQuery)
                {
                    sbDownloadSong.AppendLine(rowX.ItemArray[0].ToString() +
                                              rowX.ItemArray[1].ToString() +
                                              rowX.ItemArray[2].ToString() +
                                              rowX.ItemArray[3].ToString() +
                                              rowX.ItemArray[4].ToString() +
                                              rowX.ItemArray[5].ToString() +
                                              rowX.ItemArray[6].ToString() +
                                              rowX.ItemArray[7].ToString() +
                                              rowX.ItemArray[8].ToString() +
                                              rowX.ItemArray[9].ToString() +
                                              rowX.ItemArray[10].ToString() +
                                              rowX.ItemArray[11].ToString() +
                                              rowX.ItemArray[12].ToString() +
                                              rowX.ItemArray[13].ToString() +
                                              rowX.ItemArray[14].ToString() +
                                              rowX.ItemArray[15].ToString());
                    downloadIndex++;
                    if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                    {
                        SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                        // Progress is the whole percentage of rows written. The loop body never
                        // runs when the count is 0, so the division never sees a zero count.
                        Invoke(pp, downloadIndex * 100 / ieQueryCount);
                    }
                    else
                        progressBar1.Value = downloadIndex * 100 / ieQueryCount;
                }

                // Deleted before writing, so an empty result leaves no song_c.txt at all rather
                // than an old one.
                if (File.Exists(strLocalSongDownLoadPath + @"\song_c.txt"))//自定义为song_c.txt
                {
                    File.Delete(strLocalSongDownLoadPath + @"\song_c.txt");
                }

                if (sbDownloadSong.Length > 0)
                {
                    //新建文件
                    StreamWriter writer;
                    writer = new System.IO.StreamWriter(strLocalSongDownLoadPath + @"\song_c.txt", false, Encoding.Default);
                    writer.Write(sbDownloadSong.ToString());
                    writer.Close();
                    writer = null;
                }
                #endregion

                // Closing through Invoke runs Close on the UI thread that owns the form.
                delegateClose dc = delegate() { Close(); };
                Invoke(dc);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Parses a list file of fixed 173-byte records into dsSong2.dtSonghd when bl_down is true,
        /// and into dsSong1.dtSonghd otherwise. A record is skipped when its first field is already
        /// a key, so the first occurrence of a song number wins across all files loaded into the
        /// same set.
        /// </summary>
        private void SetSong8ToDataSet(string strPath, bool bl_down, ProgressBar pb, string strTips)
        {
            // A missing file returns before the tip text changes, so the previous tip stays on
            // screen and nothing is added.
            if (!File.Exists(strPath))
                return;

            if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
            {
                SetLableTextDel tt = delegate(string t) { lblTips.Text = t; };
                Invoke(tt, strTips);
            }
            else
                lblTips.Text = strTips;

            byte[] bytes = File.ReadAllBytes(strPath);
            int iMaxIndex = bytes.Length;

            // An empty file passes and adds nothing; any other length must be an exact multiple of
            // 173. Example: 346 bytes is two records, while 350 bytes shows the error and loads
            // nothing.
            if (iMaxIndex > 0 && iMaxIndex % 173 != 0)
            {
                MessageBox.Show("歌单出错，请与管理员联系！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            int iCurrentIndex = 0;
            int allCount = iMaxIndex / 173;

            // The 16 fields start at byte offsets 0, 8, 9, 10, 70, 110, 111, 131, 132, 133, 134,
            // 135, 165, 168, 169 and 170 of each record and end at byte 171. The last two bytes of
            // each record go into no field. Each field is decoded with Encoding.Default from its
            // byte range.
            for (int i = 0; i < iMaxIndex; i += 173)
            {
                string[] strArray = new string[16];
                strArray[0] = Encoding.Default.GetString(bytes, i, 8);
                strArray[1] = Encoding.Default.GetString(bytes, 8 + i, 1);
                strArray[2] = Encoding.Default.GetString(bytes, 9 + i, 1);
                strArray[3] = Encoding.Default.GetString(bytes, 10 + i, 60);
                strArray[4] = Encoding.Default.GetString(bytes, 70 + i, 40);
                strArray[5] = Encoding.Default.GetString(bytes, 110 + i, 1);
                strArray[6] = Encoding.Default.GetString(bytes, 111 + i, 20);
                strArray[7] = Encoding.Default.GetString(bytes, 131 + i, 1);
                strArray[8] = Encoding.Default.GetString(bytes, 132 + i, 1);
                strArray[9] = Encoding.Default.GetString(bytes, 133 + i, 1);
                strArray[10] = Encoding.Default.GetString(bytes, 134 + i, 1);
                strArray[11] = Encoding.Default.GetString(bytes, 135 + i, 30);
                strArray[12] = Encoding.Default.GetString(bytes, 165 + i, 3);
                strArray[13] = Encoding.Default.GetString(bytes, 168 + i, 1);
                strArray[14] = Encoding.Default.GetString(bytes, 169 + i, 1);
                strArray[15] = Encoding.Default.GetString(bytes, 170 + i, 1);

                if (bl_down)
                {
                    //去除服务器歌单重复的记录
                    if (!dsSong2.dtSonghd.Rows.Contains(strArray[0]))
                    {
                        // Rows.Add with a string array fills the columns in order, so the table's
                        // column order must match these 16 fields.
                        dsSong2.dtSonghd.Rows.Add(strArray);
                    }
                }
                else
                {
                    //去除本地歌单重复的记录
                    if (!dsSong1.dtSonghd.Rows.Contains(strArray[0]))
                    {
                        dsSong1.dtSonghd.Rows.Add(strArray);
                    }
                }

                iCurrentIndex++;
                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                {
                    SetProgressBarDel pp = delegate(int a) { progressBar1.Value = a; };
                    // For example, record 1 of 3 gives 33 and record 3 of 3 gives 100; allCount is
                    // at least 1 whenever the loop runs.
                    Invoke(pp, iCurrentIndex * 100 / allCount);
                }
                else
                    progressBar1.Value =  iCurrentIndex * 100 / allCount;
            }
        }

        /// <summary>
        /// Resolves the local host name and returns the first IPv4 address;
        /// AddressFamily.InterNetwork prints as "InterNetwork".
        /// </summary>
        private string GetIP()
        {
            string strIP = string.Empty;
            IPHostEntry IPHostEntry = Dns.GetHostEntry(Dns.GetHostName());
            strIP = IPHostEntry.AddressList.Where(z => z.AddressFamily.ToString().Equals("InterNetwork")).FirstOrDefault().ToString();

            return strIP;
        }

        /// <summary>
        /// 获取外网IP
        /// </summary>
        private string GetExtranetIPAddress()
        {
            // Fetches a public IP echo page and returns the first dotted-quad text found in it.
            // With no match, Regex.Match yields an empty match and the result is an empty string.
            // Errors from GetResponse propagate to the caller.
            var request = WebRequest.Create("http://myip.ipip.net/") as HttpWebRequest;
            request.Method = "GET";
            request.ContentType = "application/x-www-form-urlencoded";
            string ipAddress = string.Empty;

            var response = request.GetResponse();
            using (var streamReader = new StreamReader(response.GetResponseStream()))
            {
                var htmlText = streamReader.ReadToEnd();
                var regex = @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}";
                ipAddress = Regex.Match(htmlText, regex).ToString();
            }

            return ipAddress;
        }

        /// <summary>
        /// Validates the input, then logs in, trying up to three hosts in turn. Codes 1, 2, 4 and 5
        /// stop at once with the server's message. Codes 3, 7, 0 and unknown codes move on to the
        /// next host and report only on the last. A failed Connect on the last host exits the
        /// process, and any exception, including a non-numeric port, also exits.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // song_8.txt is checked before anything else; without it the application exits.
            if (!File.Exists(@"D:\home\vod\song_8.txt"))
            {
                MessageBox.Show("没有发现8码歌单，本系统必须要用8码歌单！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                Environment.Exit(0);
            }

            if (string.IsNullOrEmpty(txtUser.Text.Trim()))
            {
                MessageBox.Show("请输入用户名!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            strDogUser = txtUser.Text.Trim();

            if (string.IsNullOrEmpty(txtPassword.Text.Trim()))
            {
                MessageBox.Show("请输入密码!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            strDogPass = txtPassword.Text.Trim();

            // In this mode the typed user name is sent as the dongle number, so the empty-dongle
            // check below passes without a dongle.
            if (Is_ReChkDog)
            {
                strDogNo = txtUser.Text.Trim();
            }

            #region 是否查找到加密狗

            if (string.IsNullOrEmpty(strDogNo))
            {
                MessageBox.Show("没有检测到加密狗，请插入加密狗!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            #endregion

            #region 是否记住用户名、密码
            // When checked, IsRemember and the encrypted credentials are written by node name;
            // missing U_Cloud or P_Cloud nodes are skipped, but a missing IsRemember node makes
            // the assignment throw. When unchecked, only IsRemember is set to "0" and any stored
            // credentials stay in the file.
            if (chkIsRemember.Checked)
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(Application.StartupPath + "\\XMLSelectDisk.xml");//读取

                XmlNode xmlSelect = xml.SelectSingleNode("config//IsRemember");//找到这个节点

                xmlSelect.InnerXml = "1";

                XmlNode xUser = xml.SelectSingleNode("config//U_Cloud");
                if (xUser != null)
                {
                    xUser.InnerXml = SecurityText.EncryptDES(txtUser.Text.Trim(), "CHANGEME");
                }

                XmlNode xPass = xml.SelectSingleNode("config//P_Cloud");
                if (xPass != null)
                {
                    xPass.InnerXml = SecurityText.EncryptDES(txtPassword.Text.Trim(), "CHANGEME");
                }

                xml.Save(Application.StartupPath + "\\XMLSelectDisk.xml");//将更改保存
            }
            else
            {
                XmlDocument xml = new XmlDocument();
                xml.Load(Application.StartupPath + "\\XMLSelectDisk.xml");//读取

                XmlNode xmlSelect = xml.SelectSingleNode("config//IsRemember");//找到这个节点

                xmlSelect.InnerXml = "0";

                xml.Save(Application.StartupPath + "\\XMLSelectDisk.xml");//将更改保存
            }
            #endregion

            // Created here because the list downloads write into this folder.
            if (!Directory.Exists(strLocalSongDownLoadPath))
            {
                Directory.CreateDirectory(strLocalSongDownLoadPath);
            }

            try
            {
                for (int i = 0; i < 3; i++)
                {
                    // i = 0 keeps the configured host. The change persists in strServer, so
                    // downloadSongTxt and the list URLs use whichever host answered.
                    if (i == 1)
                        strServer = "backup1.songhost.example";//备份服务器1
                    else if (i == 2)
                        strServer = "backup2.songhost.example";//备份服务器2

                    mainSocket = new TcpSend(strServer, int.Parse(strPort));
                    //先登录服务器

                    bool bl = false;
                    bl = mainSocket.Connect();//连接服务器成功

                    if (bl)
                    {
                        // The public IP is looked up only after Connect succeeds and is sent as
                        // the IP field; a lookup failure throws to the outer catch, which exits.
                        string strOut = GetExtranetIPAddress();

                        string strURL = "http://" + strServer + "/WCheckLogin.svc/WCheckUserLogin";
                        // The login fields are joined as a form string in the order dongle,
                        // account, password, IP.
                        string strParam = "sUDongle=" + strDogNo + "&sUAccount=" + strDogUser + "&sUPassword=" + strDogPass + "&IP=" + strOut;

                        byte bt = 0;
                        bt = mainSocket.LoginNet(strURL, strParam);

                        switch (bt)
                        {
                            case 1://无此用户
                            case 2://密码输入不正确
                            case 4://连接数据库服务器失败
                            case 5://用户锁定

                                if (mainSocket != null)
                                {
                                    mainSocket.Disconnect();
                                }

                                // Setting i to 3 makes the for condition fail after this pass, so
                                // no fallback host is tried for these answers.
                                i = 3;

                                MessageBox.Show(mainSocket.errormessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                break;
                            case 3://登录成功，获取双网卡IP失败,此机顶盒配置有误

                            case 7://登录成功，未获取到绑定IP
                                if (mainSocket != null)
                                {
                                    mainSocket.Disconnect();
                                }

                                // Only the last host's failure is shown; earlier failures fall
                                // through to the next host silently.
                                if (i == 2)
                                {
                                    MessageBox.Show(mainSocket.errormessage, Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                
                                break;
                            case 6://成功
                                if (mainSocket != null)
                                {
                                    mainSocket.Disconnect();
                                }

                                // Hides the login panel so the progress bar and tip label beneath
                                // it show during the downloads.
                                panelLogin.Visible = false;
                                this.Refresh();

                                string url = "http://" + strServer +"/WSongVersion.svc/SongVersion";
                                string param = "number=1&sUDongle=" + strDogNo + "&Vision=" + strCurrentSongTextVer;
                                // The current list (number 1, song_t.txt, node SongTxtVer) is
                                // fetched before the new list (number 2, song_n.txt, node
                                // NewsongTxtVer). The version fields are passed by ref, so the
                                // config receives whatever version the server call leaves in them.
                                downloadSongTxt(false, ref strCurrentSongTextVer, "song_t.txt", "SongTxtVer", url, param);

                                Application.DoEvents();

                                string url2 = "http://" + strServer +"/WSongVersion.svc/SongVersion";
                                string param2 = "number=2&sUDongle=" + strDogNo + "&Vision=" + strNewSongTxtVer;
                                downloadSongTxt(true, ref strNewSongTxtVer, "song_n.txt", "NewsongTxtVer", url2, param2);

                                Application.DoEvents();

                                // ReadData parses the lists and closes the form; setting i to 3
                                // then stops the host loop.
                                ReadData();
                                this.Close();

                                i = 3;
                                break;
                            case 0://失败(连接服务器)
                            default:
                                if (i == 2)
                                {
                                    MessageBox.Show("服务器没有响应，请检查网络及服务器是否正常工作！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                
                                if (mainSocket != null)
                                {
                                    mainSocket.Disconnect();
                                }

                                break;
                        }
                    }
                    else
                    {
                        if (mainSocket != null)
                        {
                            mainSocket.Disconnect();
                        }

                        // A failed Connect on the first two hosts moves on silently; only the
                        // third failure ends the program.
                        if (i == 2)
                        {
                            MessageBox.Show("服务器没有响应，请检查网络及服务器是否正常工作！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.Close();
                            Environment.Exit(0);
                        }
                    }
                }
            }
            catch (Exception)
            {
                if (mainSocket != null)
                {
                    mainSocket.Disconnect();
                }

                MessageBox.Show("服务器没有响应，请检查网络及服务器是否正常工作！", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.Close();
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Asks the server where a list can be downloaded and, when a location is given, replaces
        /// the local file and records the new version in the config node named by strSongTxtNode.
        /// Code 3 supplies the location in mainSocket.bucket. Codes 4 and 5 show the server
        /// message, code 1 gives up, and other codes show the message. Code 2 repeats the request
        /// with Vision=0 for as long as the server keeps answering 2. Every exception is swallowed,
        /// so the caller always goes on to ReadData.
        /// </summary>
        private void downloadSongTxt(bool bl_newSongTxt, ref string strSongVer, string strSongTxtName, string strSongTxtNode,  string strUrl, string strParam)
        {
            try
            {
                if (mainSocket.Connect())
                {
                    this.Refresh();

                    progressBar1.Value = 0;
                    
                    byte bt = 0;
                    bool bl_retry = true;

                    while (bl_retry)
                    {
                        bl_retry = false;

                        bt = mainSocket.GetSongTxtURL(bl_newSongTxt, ref strSongVer, strUrl, strParam);

                        switch (bt)
                        {
                            case 3://成功
                                // Spaces are removed from the returned location before it is used.
                                strUrl = mainSocket.bucket.Replace(" ", "");   //取url
                                if (mainSocket != null)
                                {
                                    mainSocket.Disconnect();
                                }

                                //表示从服务器下载歌单文件
                                if (strUrl.IndexOf("txt") > 0)
                                {
                                    // A download happens only when the location contains "txt"
                                    // after its first character; otherwise nothing is fetched and
                                    // the version is not saved.
                                    if (System.IO.File.Exists(strLocalSongDownLoadPath + "\\" + strSongTxtName))
                                    {
                                        System.IO.File.Delete(strLocalSongDownLoadPath + "\\" + strSongTxtName);
                                    }

                                    progressBar1.Maximum = 100;

                                    // Errors inside the download are swallowed here, and the
                                    // progress check below decides the result: only a final bar
                                    // value of 100 saves the version, and anything lower shows the
                                    // interruption message and exits.
                                    try
                                    {
                                        mainSocket.Connect();
                                        mainSocket.OpenDownload(strUrl, strLocalSongDownLoadPath + "\\" + strSongTxtName, true);

                                        while (mainSocket.DoDownload() > 0)
                                        {
                                            // This uses the same percentage rule as elsewhere:
                                            // bytes_total of intFileLength, so 300 of 1200 gives
                                            // 25. DoEvents keeps the window painting during this
                                            // blocking loop.
                                            progressBar1.Value = (int)(mainSocket.bytes_total * 100 / mainSocket.intFileLength);
                                            Application.DoEvents();
                                        }
                                        mainSocket.Disconnect();
                                    }
                                    catch { }

                                    //下载成功
                                    if (progressBar1.Value == 100)
                                    {
                                        XmlDocument xml = new XmlDocument();
                                        xml.Load(Application.StartupPath + "\\XMLSelectDisk.xml");//读取

                                        XmlNode xmlSelect = xml.SelectSingleNode("config//" + strSongTxtNode);//找到这个节点

                                        if (xmlSelect != null)
                                        {
                                            // strSongVer holds the value GetSongTxtURL left
                                            // through its ref parameter, so the stored version
                                            // follows the server's answer.
                                            xmlSelect.InnerXml = strSongVer;//修改值

                                            xml.Save(Application.StartupPath + "\\XMLSelectDisk.xml");//将更改保存
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show("下载云端歌单中断，请检查网络连接异常!", Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        this.Close();
                                        Environment.Exit(0);
                                    }

                                }
                                break;
                            case 4://版本号相同
                            case 5://没有找到歌单文件
                                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                                {
                                    SetLableTextDel tt = delegate(string t) { lblTips.Text = t; };
                                    Invoke(tt, mainSocket.errormessage);
                                }
                                else
                                    lblTips.Text = mainSocket.errormessage;

                                break;
                            case 1://失败(连接数据库失败)
                                if (mainSocket != null)
                                {
                                    mainSocket.Disconnect();
                                }
                                break;
                            case 2://以版本0重新获取歌单
                                // The retry keeps the same URL and resends the request with the
                                // version forced to 0 and the list number matching bl_newSongTxt.
                                if (bl_newSongTxt)
                                    strParam = "number=2&sUDongle=" + strDogNo + "&Vision=0";
                                else
                                    strParam = "number=1&sUDongle=" + strDogNo + "&Vision=0";

                                bl_retry = true;
                                break;
                            default:
                                if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                                {
                                    SetLableTextDel tt = delegate(string t) { lblTips.Text = t; };
                                    Invoke(tt, mainSocket.errormessage);
                                }
                                else
                                    lblTips.Text = mainSocket.errormessage;
                                break;
                        }
                    }
                }
                else
                {
                    if (InvokeRequired)//判断是否在创建此控件的线程之外对其进行调用
                    {
                        SetLableTextDel tt = delegate(string t) { lblTips.Text = t; };
                        Invoke(tt, mainSocket.errormessage);
                    }
                    else
                        lblTips.Text = mainSocket.errormessage;
                }
            }
            catch { }
        }

        /// <summary>
        /// Environment.Exit ends the process even while the dongle thread is still polling.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            Environment.Exit(0);
        }

        /// <summary>
        /// Runs on the UI thread after login. It reloads the three list files and writes song_c.txt
        /// with the songs from the server list whose Number is missing from both local lists, one
        /// CRLF-terminated line per song. Because SetSong8ToDataSet skips keys already present,
        /// rows from an earlier load are kept and their new copies are ignored.
        /// </summary>
        private void ReadData()
        { 
            //强行读取歌单
            //强制先读取本地歌单
            try
            {
                progressBar1.Value = 0;
                SetSong8ToDataSet(@"D:\home\vod\song_8.txt", false, progressBar1, "正在加载本地标清歌单......");
                Application.DoEvents();
                progressBar1.Value = 0;
                SetSong8ToDataSet(@"D:\home\vod\songhd_8.txt", false, progressBar1, "正在加载本地高清歌单......");
                Application.DoEvents();
                progressBar1.Value = 0;
                SetSong8ToDataSet(strLocalSongDownLoadPath + @"\song_t.txt", true, progressBar1, "正在同步服务器歌单......");
                Application.DoEvents();

                progressBar1.Value = 0;
                lblTips.Text = "正在生成可下载歌单列表......";
                
                // dsSong2 holds only server rows and dsSong1 only local rows, so the query yields
                // the server rows that have no local match.
                var ieQuery = from u in dsSong2.dtSonghd
                              where !dsSong1.dtSonghd.Rows.Contains(u.Number)
                              select u;

                //设定一个stringbuilder
                StringBuilder sbDownloadSong = new StringBuilder();

                int downloadIndex = 0;//设定计数器。
                int ieQueryCount = ieQuery.Count();

                foreach (dsSong.dtSonghdRow rowX in ieQuery)
                {
                    sbDownloadSong.Append(rowX.ItemArray[0].ToString() +
                                              rowX.ItemArray[1].ToString() +
                                              rowX.ItemArray[2].ToString() +
                                              rowX.ItemArray[3].ToString() +
                                              rowX.ItemArray[4].ToString() +
                                              rowX.ItemArray[5].ToString() +
                                              rowX.ItemArray[6].ToString() +
                                              rowX.ItemArray[7].ToString() +
                                              rowX.ItemArray[8].ToString() +
                                              rowX.ItemArray[9].ToString() +
                                              rowX.ItemArray[10].ToString() +
                                              rowX.ItemArray[11].ToString() +
                                              rowX.ItemArray[12].ToString() +
                                              rowX.ItemArray[13].ToString() +
                                              rowX.ItemArray[14].ToString() +
                                              rowX.ItemArray[15].ToString() + "\r\n");

                    downloadIndex++;
                    // ieQueryCount is at least 1 whenever this line runs; for example, 5 of 20
                    // rows gives 25.
                    progressBar1.Value = downloadIndex * 100 / ieQueryCount;
                }

                if (File.Exists(strLocalSongDownLoadPath + @"\song_c.txt"))//自定义为song_c.txt
                {
                    File.Delete(strLocalSongDownLoadPath + @"\song_c.txt");
                }

                // Nothing is written when no songs are missing, and the delete above ensures that
                // no old song_c.txt remains.
                if (sbDownloadSong.Length > 0)
                {
                    //新建文件
                    File.WriteAllBytes(strLocalSongDownLoadPath + @"\song_c.txt", Encoding.Default.GetBytes(sbDownloadSong.ToString()));
                }

                this.Close();
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
            }
        }

        /// <summary>
        /// Opens the network settings dialog modally and waits for it to close. The designer
        /// creates this button hidden, so it can be clicked only after it is made visible.
        /// </summary>
        private void btnSysSet_Click(object sender, EventArgs e)
        {
            frmNetSet fSysSet = new frmNetSet();
            fSysSet.ShowDialog();
            fSysSet.Close();
        }
    }
}
