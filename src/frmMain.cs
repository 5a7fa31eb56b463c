/*
 * Main window of the song download client. It loads a fixed-width song catalogue into the typed
 * dataset dsSong1, lets the user filter and page through it in dgvMain, and queues chosen songs in
 * dgvUnload. A background thread downloads the queued songs one at a time and files each finished
 * song into a song library folder tree. The table dtSong is the single source for every view: each
 * filter builds a new DataView over it, and GetPageForDgv copies one page of that view into the
 * grid. The queue lives in dicDownSong, songNoManager, dgvUnload and the song_u.txt file, and the
 * handlers that add or remove songs keep these in step. A second background thread polls free disk
 * space and pauses downloading when a drive runs low.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Xml;
using WinCloudMusic.Properties;
using System.Data;
using System.Text.RegularExpressions;
using System.Drawing;

namespace WinCloudMusic
{
	
	/// <summary>
	/// Description of frmMain.
	/// </summary>
	public partial class frmMain:Form
	{
		/// <summary>
		/// Root of the song library that finished downloads are moved into. For songs of type "h",
		/// "hd" is appended to this root before the subfolders are added.
		/// </summary>
		public static string strCurrentSongPath = string.Empty; //当前加歌的歌库
		/// <summary>
		/// Folder that holds the catalogue files song_c.txt and song_n.txt, the queue file
		/// song_u.txt, the history file song_h.txt and the files being downloaded.
		/// </summary>
		public static string strLocalSongDownLoadPath = string.Empty; //歌曲下载的目录

		/// <summary>
		/// Server host and port are used to build every service request and TcpSend connection; the
		/// constructor fills them once from frmInit.
		/// </summary>
		public static string strServer = string.Empty; //服务器IP
		public static string strPort = string.Empty; //端口号
		public static string strUser = string.Empty; //用户名
		public static string strPass = string.Empty; //密码
		/// <summary>
		/// Client version number, sent to the update service and compared as an integer with the
		/// server's answer; it is replaced after an upgrade download is accepted.
		/// </summary>
		private string strSoftVer = string.Empty;
		/// <summary>
		/// Catalogue version, shown after the underscore in the window title.
		/// </summary>
		private string strSongTxtVer = string.Empty;
		/// <summary>
		/// Dongle number, sent as a query parameter with both song requests and update requests.
		/// </summary>
		public string strDogNo = string.Empty;
		public string strDogUser = string.Empty;
		public string strDogPass = string.Empty;
		/// <summary>
		/// Queued songs, keyed by the 8-character song number, with the song name as the value. It
		/// decides whether a number is already queued and supplies the name shown while
		/// downloading. It is created lazily, so it stays null until the first song is queued.
		/// </summary>
		private Dictionary<string, string> dicDownSong; //等下载歌曲记录表
		/// <summary>
		/// Songs finished during this session, keyed by number; a click on a song already in it is
		/// refused. It exists only in memory, so it starts empty after every restart.
		/// </summary>
		private Dictionary<string, string> dicDownSongHistory; //歌曲下载的记录表
		/// <summary>
		/// Runs RunDownLoadSong. A new thread replaces it when the loop dies from anything other
		/// than an abort, and frmMain_FormClosed aborts it.
		/// </summary>
		private Thread downloadThread; //下载歌曲的线程
		private Thread diskCheckThread;	//检测歌库盘的线程
		/// <summary>
		/// Maps each fixed-drive root, such as "C:\", to its free bytes, and GetDisk rebuilds it.
		/// It is looked up by the root of the download path and of the library path, so a path on a
		/// drive that is not fixed has no key and the lookup throws.
		/// </summary>
		private Dictionary<string, long> dicDisk;	//FTP上的磁盘
		/// <summary>
		/// Current filtered and sorted view over dsSong1.dtSong. Every filter handler replaces it,
		/// and GetPageForDgv pages through it. It stays null until SetHotSong8ToDataset3 or a
		/// filter creates it.
		/// </summary>
		private DataView dv;	//视图
		
		private EnumSong enumSongState = EnumSong.DownLoadNewSong;	//获取歌曲的类型
		/// <summary>
		/// Records which side-panel category is open. A second click on the same category button
		/// finds it equal, collapses the panel and sets the state to None.
		/// </summary>
		private EnumQueryState enumQueryState = EnumQueryState.ALL;	//歌曲高级查询的类型
		/// <summary>
		/// Set whenever dv carries a filter. btnALL_Click reads it to decide whether to build a new
		/// unfiltered view.
		/// </summary>
		private bool bl_Query = false;	//是否查询歌曲
		/// <summary>
		/// Loop condition of DiskCheck. Each low-space warning clears it, so the warning appears
		/// once and the polling thread then ends.
		/// </summary>
		private bool bl_DiskCheck = true;	//是否检测歌库剩余空间
		/// <summary>
		/// Ordered queue of song numbers that the download thread consumes. The reorder buttons
		/// pass each swap to it so its order keeps matching dgvUnload.
		/// </summary>
		private SongNoManager songNoManager = new SongNoManager();	//歌曲歌号管理器
		
		/// <summary>
		/// Lock shared by all calls of UpdateSongTxtAndCopySong, so two calls can't append to the
		/// catalogue files or move library files at the same time.
		/// </summary>
		private static readonly object mSyncUpdateSong = new object();	//同步更新歌曲
		
		/// <summary>
		/// Passed, together with strNetCardIP1, to UdpSend when the first finished song creates it.
		/// </summary>
		private bool HasDoubleNetCard = false;	//是否有双网卡

		private string strNetCardIP1 = string.Empty;	//网卡IP1
		private string strNetCardIP2 = string.Empty;	//网卡IP2
		/// <summary>
		/// Connection for the song currently downloading; a new one is created for each song. UI
		/// handlers set its bl_CancelDownLoad flag, and the download loop reacts to that flag once
		/// the transfer returns.
		/// </summary>
		private TcpSend mainSocket = null;	//建立一个Socket,用于下载歌曲和心跳
		/// <summary>
		/// Created on the first completed download and then reused; SendMessage is called after
		/// each finished song.
		/// </summary>
		private UdpSend udpSocket = null;	//建立一个UDP，用于通知机顶盒歌曲更新
		/// <summary>
		/// The delete handlers set this together with the socket's cancel flag. When the cancelled
		/// transfer returns, the download loop deletes the partial file, clears this flag and
		/// resets the progress display.
		/// </summary>
		private bool bl_DeleteDownloadFile = false;	//控制再下载歌曲状态下，删除按钮是否被控制
		/// <summary>
		/// RunDownLoadSong polls this every 30 ms. False parks the loop without ending the thread;
		/// pause and low disk space set it false, and resuming sets it true.
		/// </summary>
		private bool bl_RunDownLoadSong = true;	//判断程序状态是否为运行状态(开始下载状态)，暂停时该变量为false

		/// <summary>
		/// Mirrors the pause button image: Play while downloading and Pasuse while paused. The
		/// handlers always change it together with bl_RunDownLoadSong and the socket's cancel flag.
		/// </summary>
		private EnumDownLoadState enumDownLoadState = EnumDownLoadState.Play;	//控制下载状态：暂停或开始

		/// <summary>
		/// Set from mainSocket.bytes_time whenever a transfer stops, and reset to 0 after a song
		/// completes.
		/// </summary>
		private double has_downloadtime = 0;	//已下载的时间

		/// <summary>
		/// Rows shown per dgvMain page. GetPageCount returns 0 when this is 0.
		/// </summary>
		private int pageSize = 22;	//每页显示的行数
		private int pageIndex = 1;	//当前的页数	
		private int pageCount = 0;	//总的页数
		/// <summary>
		/// Number of rows in dv at the last GetPageForDgv call.
		/// </summary>
		private int recordCount = 0;	//总的记录数
		
		private bool Is_ReChkDog = false;	//是否重新检测加密狗
		/// <summary>
		/// Songs added by clicks since start, checked against a cap of 500 when adding. Each
		/// completed song lowers it by one, on the UI thread.
		/// </summary>
		private int int_Count = 0;	//已加入下载的总数
		/// <summary>
		/// These delegates are passed to Control.Invoke so the download thread can change grid
		/// cells, rows and labels on the UI thread.
		/// </summary>
		private delegate void SetDatagridViewDel(string dgr);
		private delegate void SetDgvAddRowDel(DataGridViewRow dgvr);
		private delegate void SetDgvRemoveIndexDel(int intIndex);

		private delegate void SetLableTextDel(string value);	//设置标签控件的文本信息
		
		private delegate void SetProgressBarDel(int value);	//设置进度条控件的百分比
		
		/// <summary>
		/// Runs the frmInit dialog to completion before this form appears, then copies its
		/// settings. frmMain_Load depends on these values because it reads the catalogue files from
		/// strLocalSongDownLoadPath.
		/// </summary>
		public frmMain()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			frmInit frm=new frmInit();
			frm.ShowDialog();
			strSoftVer = frm.strSoftVer;
			strSongTxtVer = frm.strCurrentSongTextVer;
			strCurrentSongPath = frm.strCurrentSongPath;
			strLocalSongDownLoadPath = frm.strLocalSongDownLoadPath;
			strPass = frm.strPass;
			strPort = frm.strPort;
			strServer = frm.strServer;
			strUser = frm.strUser;
			strDogNo = frm.strDogNo;
			strDogPass = frm.strDogPass;
			strDogUser = frm.strDogUser;
			HasDoubleNetCard = frm.HasDoubleNetCard;
			strNetCardIP1 = frm.strNetCardIP1;
			strNetCardIP2 = frm.strNetCardIP2;
			this.Is_ReChkDog = frm.Is_ReChkDog;
		}

		/// <summary>
		/// Closes this form; the method has the signature of a Disposed event handler.
		/// </summary>
		private void frm_Disposed(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		//添加datagridview的列
		private void AddColumnsForDgvMain()
		{
			//向datagridview对象添加列
			DataGridViewCheckBoxColumn cbColumn = new DataGridViewCheckBoxColumn();
			// Builds a seven-column layout: a checkbox, five read-only text columns and a link
			// column. Headers and names are set after AddRange, which still works because the grid
			// holds these same column objects.
			DataGridViewTextBoxColumn tbColumn1 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn2 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn3 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn4 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn5 = new DataGridViewTextBoxColumn();
			DataGridViewLinkColumn linkColumn = new DataGridViewLinkColumn();

			this.dgvMain.Columns.AddRange(new DataGridViewColumn[] { cbColumn, tbColumn1, tbColumn2
			                              ,tbColumn3, tbColumn4, tbColumn5, linkColumn});
			
			cbColumn.HeaderText = "选择";
			cbColumn.Name = "ColumnChoice";
			
			tbColumn1.HeaderText = "歌曲编号";
			tbColumn1.Name = "SingNumber";
			tbColumn1.ReadOnly = true;
			
			tbColumn2.HeaderText = "歌曲类型";
			tbColumn2.Name = "SongType";
			tbColumn2.ReadOnly = true;
			
			tbColumn3.HeaderText = "语别";
			tbColumn3.Name = "Area";
			tbColumn3.ReadOnly = true;
			
			tbColumn4.HeaderText = "歌曲名称";
			tbColumn4.Name = "SongName";
			tbColumn4.ReadOnly = true;
			tbColumn4.Width = 180;

			tbColumn5.HeaderText = "主唱名称";
			tbColumn5.Name = "Singer";
			tbColumn5.ReadOnly = true;
			tbColumn5.Width = 160;
			
			linkColumn.HeaderText = "操作";
			linkColumn.Name = "DownLoad";
		}
		
		//窗体加载事件
		void frmMain_Load(object sender, System.EventArgs e)
		{
			
			//设置标签
			string[] strTagName = Application.ProductVersion.Split(new char[]{'.'},StringSplitOptions.RemoveEmptyEntries);
			if(strTagName.Length > 2)
			{
				this.Text = "云服务客户端 V" + strTagName[0] + "." + strTagName[1] +(strTagName[2]=="0"?"":"."+ strTagName[2]);
			}
			this.Text = this.Text + "_" + this.strSongTxtVer;
			
			//
			//去掉已下载完成的TabPage页
			//
			this.tabControl1.TabPages.RemoveAt(1);

			//去掉dgvMain的自动排序功能
			for (int index = 0; index < this.dgvMain.Columns.Count; index++)
				this.dgvMain.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
			
			// Moves the selection checkbox (index 17) to the left edge. DisplayIndex changes only
			// the screen order, so Cells[17] still reads the checkbox.
			this.dgvMain.Columns[17].DisplayIndex = 0;
			this.dgvMain.Columns[17].Resizable = DataGridViewTriState.False;
			// The order of these calls matters. song_c.txt fills dtSong, song_n.txt then marks
			// rows in dtSong and creates dv, and song_u.txt restores only those queued numbers
			// that exist in dtSong. "加入下载列表" becomes the starting text of every link cell.
			this.SetSong8ToDataSet3(strLocalSongDownLoadPath + "\\song_c.txt", "加入下载列表");
			this.SetHotSong8ToDataset3(strLocalSongDownLoadPath + "\\song_n.txt");
			this.GetUnloadSongs(strLocalSongDownLoadPath + "\\song_u.txt");
			this.UpdateUnloadSongsState();

			// Shows the first page of dv. The btnNewSong_Click call at the end of this method
			// replaces it with the new-song view.
			this.GetPageForDgv();

			ToolTip tmpToolTip = new ToolTip();
			tmpToolTip.SetToolTip(this.btnTop, "首页");
			tmpToolTip.SetToolTip(this.btnBack, "上一页");
			tmpToolTip.SetToolTip(this.btnNext, "下一页");
			tmpToolTip.SetToolTip(this.btnFoot, "尾页");
			tmpToolTip.SetToolTip(this.btnGo, "跳转");
			
			//开始下载歌曲
			this.downloadThread = new Thread(new ThreadStart(RunDownLoadSong));
			downloadThread.IsBackground = true;
			downloadThread.Start();
			//开始检测歌库盘剩余容量
			this.diskCheckThread = new Thread(new ThreadStart(DiskCheck));
			diskCheckThread.IsBackground = true;
			diskCheckThread.Start();
			//去除tootStrip焦点
			toolStrip1.Focus();
			//显示新歌
			this.btnNewSong_Click(null, null);
		}

		//获取总分页数
		private int GetPageCount()
		{
			// Rounds the page count up. With pageSize 22, 45 records give 45/22 = 2 remainder 1,
			// so 3 pages; 44 records give exactly 2; zero records give 0 pages.
			if (pageSize == 0)
				return 0;
			else
			{
				int tempTotal = recordCount / pageSize;
				if (recordCount % pageSize == 0)
					tempTotal = recordCount / pageSize;
				else
					tempTotal = recordCount / pageSize + 1;
				return tempTotal;
			}
		}
		//把 dataview 中的数据加载到dgvMain中
		private void GetPageForDgv()
		{
			// While dv is null this does nothing, and the grid and page label stay as they are.
			if (dv != null)
			{
				recordCount = dv.Count;
				// An index below 1, such as 0 from btnGo or from btnFoot before any paging, is
				// raised to page 1.
				if (pageIndex < 1)
					pageIndex = 1;
				if (recordCount > 0)
				{
					// True when pageIndex is past the last page. With 45 records and pageSize 22,
					// page 4 gives 67 <= 88 and resets to 1, while page 3 gives 67 <= 66 and
					// stays.
					if (recordCount + pageSize <= pageSize * pageIndex)
						pageIndex = 1;
					pageCount = GetPageCount();
					this.lblPageCount.Text = pageIndex.ToString()+" / "+pageCount.ToString();
					// Page 3 of 45 records covers rows 44 to 65, but the loop stops at row 45, so
					// only one row is shown.
					int firstRow = pageSize * (pageIndex - 1);
					
					int lastRow = pageSize * pageIndex - 1;
					
					// Rows are copied in as value arrays, so grid cells are not linked to dtSong.
					// Changes to cells 16 and 17 never reach the table and are rebuilt from it on
					// every page change, which is why callers run UpdateUnloadSongsState
					// afterwards.
					this.dgvMain.Rows.Clear();
					for(int i=firstRow;i<=lastRow;i++)
					{
						if (i >= recordCount)
							break;
						// ItemArray holds the 18 dtSong values in the same order as the designer's
						// 18 dgvMain columns.
						this.dgvMain.Rows.Add(dv[i].Row.ItemArray);
					}
				}
				else
				{
					// The filter handlers clear dgvMain before calling this, so an empty result
					// shows an empty grid labelled "1 / 1".
					this.lblPageCount.Text = "1 / 1";
				}
			}
		}
		
		//添加datagridview的列
		private void AddHeaderForDgvMain()
		{
			// Adds sixteen text columns, named and titled after the catalogue fields in record
			// order, and then hides indexes 12 to 15.
			this.dgvMain.Columns.Add("歌号", "歌号");
			this.dgvMain.Columns.Add("歌曲类型", "歌曲类型");
			this.dgvMain.Columns.Add("语别", "语别");
			this.dgvMain.Columns.Add("歌曲名称", "歌曲名称");
			this.dgvMain.Columns.Add("主唱名称", "主唱名称");
			this.dgvMain.Columns.Add("主唱国别", "主唱国别");
			this.dgvMain.Columns.Add("主唱拼音", "主唱拼音");
			this.dgvMain.Columns.Add("歌曲字数", "歌曲字数");
			this.dgvMain.Columns.Add("调别", "调别");
			this.dgvMain.Columns.Add("舞曲类型", "舞曲类型");
			this.dgvMain.Columns.Add("歌曲种类", "歌曲种类");
			this.dgvMain.Columns.Add("歌名拼音", "歌名拼音");
			this.dgvMain.Columns.Add("MP3doc", "MP3doc");
			this.dgvMain.Columns.Add("MaxVolume", "MaxVolume");
			this.dgvMain.Columns.Add("IsExistsSongDoc", "IsExistsSongDoc");
			this.dgvMain.Columns.Add("PictureType", "PictureType");

			this.dgvMain.Columns[0].Width = 60;
			this.dgvMain.Columns[1].Width = 60;
			this.dgvMain.Columns[2].Width = 60;
			//下面这几列不显示,目的是为了节省内存空间
			this.dgvMain.Columns[12].Visible = false;
			
			this.dgvMain.Columns[13].Visible = false;
			this.dgvMain.Columns[14].Visible = false;
			this.dgvMain.Columns[15].Visible = false;
		}
		//添加datagridview的列
		private void AddColumnsForDgvMain3()
		{
			//向datagridview对象添加列
			DataGridViewTextBoxColumn tbColumn1 = new DataGridViewTextBoxColumn();
			// Builds sixteen read-only text columns in catalogue field order plus a link column at
			// index 16. It hides indexes 5 to 15, so only number, type, language, name and singer
			// remain visible.
			DataGridViewTextBoxColumn tbColumn2 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn3 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn4 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn5 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn6 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn7 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn8 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn9 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn10 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn11 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn12 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn13 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn14 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn15 = new DataGridViewTextBoxColumn();
			DataGridViewTextBoxColumn tbColumn16 = new DataGridViewTextBoxColumn();
			DataGridViewLinkColumn linkColumn = new DataGridViewLinkColumn();

			this.dgvMain.Columns.AddRange(new DataGridViewColumn[] { tbColumn1, tbColumn2
			                              ,tbColumn3, tbColumn4, tbColumn5, tbColumn6, tbColumn7
			                              , tbColumn8, tbColumn9, tbColumn10, tbColumn11, tbColumn12
			                              , tbColumn13, tbColumn14, tbColumn15, tbColumn16, linkColumn});
			
			tbColumn1.HeaderText = "歌曲编号";
			tbColumn1.Name = "SingNumber";
			tbColumn1.ReadOnly = true;
			
			tbColumn2.HeaderText = "歌曲类型";
			tbColumn2.Name = "SongType";
			tbColumn2.ReadOnly = true;
			
			tbColumn3.HeaderText = "语别";
			tbColumn3.Name = "Area";
			tbColumn3.ReadOnly = true;
			
			tbColumn4.HeaderText = "歌曲名称";
			tbColumn4.Name = "SongName";
			tbColumn4.ReadOnly = true;
			tbColumn4.Width = 180;

			tbColumn5.HeaderText = "主唱名称";
			tbColumn5.Name = "Singer";
			tbColumn5.ReadOnly = true;
			tbColumn5.Width = 160;

			tbColumn6.HeaderText = "主唱国别";
			tbColumn6.Name = "Area";
			tbColumn6.ReadOnly = true;

			tbColumn7.HeaderText = "主唱拼音";
			tbColumn7.Name = "SingerSpell";
			tbColumn7.ReadOnly = true;

			tbColumn8.HeaderText = "歌曲字数";
			tbColumn8.Name = "WordCount";
			tbColumn8.ReadOnly = true;

			tbColumn9.HeaderText = "调别";
			tbColumn9.Name = "Tone";
			tbColumn9.ReadOnly = true;

			tbColumn10.HeaderText = "舞曲类型";
			tbColumn10.Name = "Dance";
			tbColumn10.ReadOnly = true;

			tbColumn11.HeaderText = "歌曲种类";
			tbColumn11.Name = "Category";
			tbColumn11.ReadOnly = true;

			tbColumn12.HeaderText = "歌名拼音";
			tbColumn12.Name = "SongSpell";
			tbColumn12.ReadOnly = true;

			tbColumn13.HeaderText = "Mp3背景档";
			tbColumn13.Name = "Mp3Doc";
			tbColumn13.ReadOnly = true;

			tbColumn14.HeaderText = "最大音量";
			tbColumn14.Name = "MaxVolume";
			tbColumn14.ReadOnly = true;

			tbColumn15.HeaderText = "歌词档是否存在";
			tbColumn15.Name = "IsExistsSongDoc";
			tbColumn15.ReadOnly = true;

			tbColumn16.HeaderText = "画面类型";
			tbColumn16.Name = "PictureType";
			tbColumn16.ReadOnly = true;

			linkColumn.HeaderText = "操作";
			linkColumn.Name = "DownLoad";
			//下面这几列不显示,目的是为了节省内存空间
			dgvMain.Columns[5].Visible = false;
			
			dgvMain.Columns[6].Visible = false;
			dgvMain.Columns[7].Visible = false;
			dgvMain.Columns[8].Visible = false;
			dgvMain.Columns[9].Visible = false;
			dgvMain.Columns[10].Visible = false;
			dgvMain.Columns[11].Visible = false;
			dgvMain.Columns[12].Visible = false;
			dgvMain.Columns[13].Visible = false;
			dgvMain.Columns[14].Visible = false;
			dgvMain.Columns[15].Visible = false;
		}
		
		//把song_8.txt中的歌单载到dgvMain中
		private void SetSong8ToDataSet(string strPath)
		{
			// If the file is missing, the method returns silently and leaves the grid unchanged.
			if (!File.Exists(strPath))
			{
				return;
			}
			
			//读取数据
			byte[] byteTemp = File.ReadAllBytes(strPath);
			int iLength = byteTemp.Length;
			// Each record is 173 bytes. A non-empty file whose length is not a multiple of 173 is
			// rejected whole, while an empty file simply adds nothing.
			if ((iLength > 0) && ((iLength % 173) != 0))
			{
				MessageBox.Show("歌单出错，请与管理员联系！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// Field byte offsets within one record: number 0-7, type 8, language 9, name 10-69,
			// singer 70-109, area 110, singer spelling 111-130, word count 131, tone 132, dance
			// 133, category 134, name spelling 135-164, MP3 field 165-167, max volume 168, lyric
			// flag 169, picture type 170. Bytes 171 and 172 are not read.
			for (int index=0 ;index < iLength;index = index + 173)
			{
				string[] myStrings=new string[16];
				//歌曲编号记录数据
				myStrings[0] = Encoding.Default.GetString(byteTemp, index, 8);
				
				//歌曲类型：F、H、T、V、K、编码都为 40 H、70 H、101 H、131 H、153 H
				myStrings[1] = Encoding.Default.GetString(byteTemp, 8 + index, 1);
				//语别：A、0~9，编码为 65 H、30 H~39 H
				myStrings[2] = Encoding.Default.GetString(byteTemp, 9 + index, 1);
				//歌名：编码为 1 ~ 60
				myStrings[3] = Encoding.Default.GetString(byteTemp, 10 + index, 60);
				//主唱者：编码为 61 ~ 100
				myStrings[4] = Encoding.Default.GetString(byteTemp, 70 + index, 40);
				//国别：编码为 101
				myStrings[5] = Encoding.Default.GetString(byteTemp, 110 + index, 1);
				//主唱者拼音： 编码为 102 ~ 121
				myStrings[6] = Encoding.Default.GetString(byteTemp, 111 + index, 20);
				//歌曲字数：0~4,编码为 30 H ~ 34 H
				myStrings[7] = Encoding.Default.GetString(byteTemp, 131 + index, 1);
				//歌曲调性 编码为 132
				myStrings[8] = Encoding.Default.GetString(byteTemp, 132 + index, 1);
				//舞曲类型 编码为 133
				myStrings[9] = Encoding.Default.GetString(byteTemp, 133 + index, 1);
				//歌曲类型 编码为 134
				myStrings[10] = Encoding.Default.GetString(byteTemp, 134 + index, 1);
				//歌名拼音 编码为 135--164
				myStrings[11] = Encoding.Default.GetString(byteTemp, 135 + index, 30);
				//MP3背景档 编码为 041 H~045 H
				myStrings[12] = Encoding.Default.GetString(byteTemp, 165 + index, 3);
				//最大音量 编码为 168
				myStrings[13] = Encoding.Default.GetString(byteTemp, 168 + index, 1);
				//是否有歌词档 编码为 169
				myStrings[14] = Encoding.Default.GetString(byteTemp, 169 + index, 1);
				//画面类型 编码为 170
				myStrings[15] = Encoding.Default.GetString(byteTemp, 170 + index, 1);
				
				// Fields are decoded with the system default code page and keep their fixed-width
				// padding, so names carry trailing spaces until they are trimmed.
				this.dgvMain.Rows.Add(myStrings);
			}
		}
		
		//更新未下载歌曲的信息
		private void UpdateUnloadSongsState()
		{
			// For each queued number, this scans every row on the current page and stops at the
			// first match. It only changes cell 16 of visible rows, so it has to run again after
			// every page change or filter.
			try
			{
				if (dicDownSong != null)
				{
					if (dicDownSong.Count > 0)
					{
						foreach(KeyValuePair<string, string> kt in dicDownSong)
						{
							foreach (DataGridViewRow dgvrw in dgvMain.Rows)
							{
								// A row whose number cell is null throws here, and the empty catch
								// then skips marking the remaining songs.
								if(kt.Key == dgvrw.Cells[0].Value.ToString())
								{
									dgvrw.Cells[16].Value = "已经加入";
									break;
								}
							}
						}
					}
				}
			}
			catch
			{}
		}
		///从song_u.txt中获取已经加载的加歌列表
		private void GetUnloadSongs(string strPath)
		{
			// song_u.txt holds one song number per line, appended by the add handlers. Numbers
			// that are missing from dtSong or already queued are skipped, so this must run after
			// the catalogue has loaded.
			try
			{
				if (!File.Exists(strPath))
				{
					return;
				}
				// The queue grid is rebuilt from the file, but dicDownSong is only added to here
				// and never cleared.
				dgvUnload.Rows.Clear();
				StreamReader sr = new StreamReader(strPath, Encoding.Default);
				String line;
				while ((line = sr.ReadLine()) != null)
				{
					if (!string.IsNullOrEmpty(line))
					{
						string songNo = line;
						if (dicDownSong == null)
							dicDownSong = new Dictionary<string, string>();
						if (!dicDownSong.ContainsKey(songNo))
						{
							// Looks the number up in dtSong to get the name and singer; SongName
							// keeps its padded width.
							dsSong.dtSongRow songs = dsSong1.dtSong.FindByNumber(songNo);
							if (songs != null)
							{
								dicDownSong.Add(songNo, songs.SongName);
								songNoManager.AddSongToDownLoad(songNo);
								dgvUnload.Rows.Add(new string[]{songNo,songs.SongName, songs.Singer, "未下载"});
							}					
						}
					}
				}
				sr.Close();
			}
			catch
			{}
		}
		
		//从新歌song_c.txt中把歌单载到dataset3中
		private void SetSong8ToDataSet3(string strPath, string strip)
		{
			// Loads the catalogue file into dtSong. Each 173-byte record becomes an 18-value row:
			// the 16 decoded fields, then the link text strip at index 16 and "false" for the
			// selection checkbox at index 17.
			try
			{
				if (!File.Exists(strPath))
				{
					return;
				}
				// Both the grid and the table are cleared before anything is read, so a rejected
				// file leaves the catalogue empty.
				dgvMain.Rows.Clear();
				dsSong1.dtSong.Rows.Clear();
				//读取数据
				byte[] byteTemp = File.ReadAllBytes(strPath);
				int iLength = byteTemp.Length;
				if ((iLength > 0) && ((iLength % 173) != 0))
				{
					MessageBox.Show("选择歌单的位置不正确或歌单出错！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				for (int index=0;index < iLength;index = index + 173)
				{
					string[] myStrings=new string[18];
					Song song = new Song();
					//歌曲编号记录数据
					myStrings[0] = Encoding.Default.GetString(byteTemp, index, 8);
					song.Number = myStrings[0];
					//歌曲类型：F、H、T、V、K、编码都为 40 H、70 H、101 H、131 H、153 H
					myStrings[1] = Encoding.Default.GetString(byteTemp, 8 + index, 1);
					song.SongType = myStrings[1];
					//语别：A、0~9，编码为 65 H、30 H~39 H
					myStrings[2] = Encoding.Default.GetString(byteTemp, 9 + index, 1);
					song.Language = myStrings[2];
					//歌名：编码为 1 ~ 60
					myStrings[3] = Encoding.Default.GetString(byteTemp, 10 + index, 60);
					song.SongName = myStrings[3];
					//主唱者：编码为 61 ~ 100
					myStrings[4] = Encoding.Default.GetString(byteTemp, 70 + index, 40);
					song.Singer = myStrings[4];
					//国别：编码为 101
					myStrings[5] = Encoding.Default.GetString(byteTemp, 110 + index, 1);
					song.Area = myStrings[5];
					//主唱者拼音： 编码为 102 ~ 121
					myStrings[6] = Encoding.Default.GetString(byteTemp, 111 + index, 20);
					song.SingerSpell = myStrings[6];
					//歌曲字数：0~4,编码为 30 H ~ 34 H
					myStrings[7] = Encoding.Default.GetString(byteTemp, 131 + index, 1);
					song.WordCount = myStrings[7];
					//歌曲调性 编码为 132
					myStrings[8] = Encoding.Default.GetString(byteTemp, 132 + index, 1);
					song.Tone = myStrings[8];
					//舞曲类型 编码为 133
					myStrings[9] = Encoding.Default.GetString(byteTemp, 133 + index, 1);
					song.Dance = myStrings[9];
					//歌曲类型 编码为 134
					myStrings[10] = Encoding.Default.GetString(byteTemp, 134 + index, 1);
					song.Category = myStrings[10];
					//歌名拼音 编码为 135--164
					myStrings[11] = Encoding.Default.GetString(byteTemp, 135 + index, 30);
					song.SongSpell = myStrings[11];
					//MP3背景档 编码为 041 H~045 H
					myStrings[12] = Encoding.Default.GetString(byteTemp, 165 + index, 3);
					song.MP3Doc = myStrings[12];
					//最大音量 编码为 168
					myStrings[13] = Encoding.Default.GetString(byteTemp, 168 + index, 1);
					song.MaxVolume = myStrings[13];
					//是否有歌词档 编码为 169
					myStrings[14] = Encoding.Default.GetString(byteTemp, 169 + index, 1);
					song.IsExistsSongDoc = myStrings[14];
					//画面类型 编码为 170
					myStrings[15] = Encoding.Default.GetString(byteTemp, 170 + index, 1);
					song.PictureType = myStrings[15];
					myStrings[16] = strip;
					myStrings[17] = "false";
					
					// dtSong is keyed by song number, which FindByNumber and Rows.Find rely on. A
					// duplicate number throws here, and the empty catch stops loading at that
					// record.
					dsSong1.dtSong.Rows.Add(myStrings);
				}
			}
			catch
			{}
		}
		//从song_n.txt中把新歌标记到Dataset3中并按 WordCount值 排序
		private void SetHotSong8ToDataset3(string strPath)
		{
			// song_n.txt uses the same 173-byte layout, but only the first 8 bytes of each record,
			// the song number, are read.
			try
			{
				if (!File.Exists(strPath))
				{
					return;
				}
				//读取数据
				byte[] byteTemp = File.ReadAllBytes(strPath);
				int iLength = byteTemp.Length;
				if ((iLength > 0) && ((iLength % 173) != 0))
				{
					MessageBox.Show("选择新歌歌单的格式不正确！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				for (int index=0;index < iLength;index = index + 173)
				{
					string strSongNo = Encoding.Default.GetString(byteTemp, index, 8);
					// Rows.Find searches on dtSong's key, so numbers that are not in the catalogue
					// are ignored.
					DataRow dtrRow = dsSong1.dtSong.Rows.Find(strSongNo);
					if (dtrRow != null)
					{
						// Column 15 is the picture-type field. Overwriting it with "N" is how a
						// row is marked as new, and btnNewSong_Click filters on PictureType = 'N'.
						// The value these rows had is overwritten in memory, and the record
						// written after a download carries the N.
						dtrRow[15] = "N";
					}
				}
				// Creates the first view, sorted by word count, even if no record matched. If
				// song_n.txt is missing, the method returns early and dv stays null.
				dv = new DataView(dsSong1.dtSong);
				dv.Sort = "WordCount";
			}
			catch
			{}
		}

		//弹出系统设置的对话框
		private void toolStripBtnSysSet_Click(object sender, System.EventArgs e)
		{
			// Passes the server and dongle values into the settings dialog; nothing is read back
			// from it afterwards.
			frmSysSet frm = new frmSysSet(strServer, strPort, strDogNo, strDogUser, strDogPass);
			frm.ShowDialog();
			frm.Close();
		}
		//获取当前驱动器的信息
		private Dictionary<string, long> GetDisk()
		{
			// Builds a new dictionary and then assigns it in one step. DiskCheck and the click
			// handler read dicDisk on different threads, and each sees either the old map or the
			// new one.
			Dictionary<string, long> disks = new Dictionary<string, long>();	//每次重新读取剩余容量
			DriveInfo[] di = DriveInfo.GetDrives();
			foreach (DriveInfo d in di)
			{
				// Only fixed drives are recorded; removable, network and optical drives get no
				// entry.
				if (d.DriveType == DriveType.Fixed)
				{
					// Name is the drive root, such as "C:\", which matches Path.GetPathRoot of a
					// full path on that drive.
					disks.Add(d.Name, d.AvailableFreeSpace);
				}
			}
			dicDisk = disks;
			return dicDisk;
		}
		//检测下载盘和歌库盘的剩余容量是否大于2G
		private void DiskCheck()
		{
			try
			{
				// Polls every 30 seconds while bl_DiskCheck is true. Each warning clears the flag,
				// so after the first low-space message the thread ends and never resumes
				// downloading by itself.
				while (bl_DiskCheck)
				{
					if (string.IsNullOrEmpty(strCurrentSongPath))
					{
						MessageBox.Show("没有找到歌库盘，请确认！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						bl_DiskCheck = false;
					}
					if (dicDisk == null)
					{
						GetDisk();
					}
					// Integer division truncates to whole GiB. 3,000,000,000 free bytes gives 2
					// and counts as low, while 3,300,000,000 gives 3 and passes.
					if (dicDisk[Path.GetPathRoot(Path.GetFullPath(strLocalSongDownLoadPath))]/1024/1024/1024 <= 2)
					{
						// Pausing mirrors btnPauseOrPlay_Click: the cancel flag stops the current
						// transfer and bl_RunDownLoadSong parks the loop. The button image changes
						// through Invoke because this code runs off the UI thread.
						if (enumDownLoadState == EnumDownLoadState.Play)
						{
							enumDownLoadState = EnumDownLoadState.Pasuse;
							this.Invoke(new MethodInvoker(delegate { btnPauseOrPlay.Image = Resources.PlayHS; }));
							this.mainSocket.bl_CancelDownLoad = true;
							this.bl_RunDownLoadSong = false;
						}
						MessageBox.Show("D盘容量不足2G，请及时清除数据，否则无法继续下载歌曲！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						bl_DiskCheck = false;
                    }
                    // Same check for the library drive. When both paths share one low drive, both
                    // messages appear in the same pass.
                    if (dicDisk[Path.GetPathRoot(Path.GetFullPath(strCurrentSongPath))] / 1024 / 1024 / 1024 <= 2)
					{
						if (enumDownLoadState == EnumDownLoadState.Play)
						{
							enumDownLoadState = EnumDownLoadState.Pasuse;
							this.Invoke(new MethodInvoker(delegate { btnPauseOrPlay.Image = Resources.PlayHS; }));
							this.mainSocket.bl_CancelDownLoad = true;
							this.bl_RunDownLoadSong = false;
						}
						MessageBox.Show("当前的加歌歌库盘容量不足2G，请重新设定一个加歌歌库盘！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						bl_DiskCheck = false;
                    }
					// GetDisk runs after the sleep, so the next pass sees current free space.
					Thread.Sleep(30000);
					GetDisk();	//下次检测前重新读取剩余容量
				}
			}
			catch
			{}
		}
		//下载歌曲，把需要下载的歌曲加入下载列表
		private void dgvMain_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			try
			{
				// Without a library path a finished song has no destination, so nothing can be
				// queued.
				if (string.IsNullOrEmpty(strCurrentSongPath))
				{
					MessageBox.Show("没有找到歌库盘，请确认！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				//如果选中的是链接列
				if (this.dgvMain.Columns[e.ColumnIndex] is DataGridViewLinkColumn && e.ColumnIndex == 16)
				{
                    // Only clicks on the link cells of column 16 queue a song; clicks on the
                    // checkbox or text cells fall through. The cap counts songs added since start,
                    // and each completed download lowers the count by one.
                    if (int_Count >= 500)
					{
						MessageBox.Show("下载任务已满(500首)，请下载完成后再重新添加下载任务！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					// Free space is also checked at click time, from the last snapshot GetDisk
					// took, which can be up to 30 seconds old.
					if (dicDisk == null)
					{
						GetDisk();
					}
					if (dicDisk[Path.GetPathRoot(Path.GetFullPath(strLocalSongDownLoadPath))]/1024/1024/1024 <= 2)
					{
						MessageBox.Show("D盘容量小于2G,请及时清除数据，否则无法继续下载歌曲！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					if (dicDisk[Path.GetPathRoot(Path.GetFullPath(strCurrentSongPath))] / 1024 / 1024 / 1024 <= 2)
					{
						MessageBox.Show("当前的加歌歌库盘容量小于2G，请重新设定一个加歌歌库盘！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					if (dicDownSong == null)
					{
						dicDownSong = new Dictionary<string, string>();
					}
					if (dicDownSongHistory == null)
					{
						dicDownSongHistory = new Dictionary<string, string>();
					}
					// A content click makes the clicked row current, so CurrentRow is that row.
					// Cells 0, 3 and 4 hold number, name and singer.
					string songNo = this.dgvMain.CurrentRow.Cells[0].Value.ToString();
					string songName = this.dgvMain.CurrentRow.Cells[3].Value.ToString().Trim();
					string singer = (this.dgvMain.CurrentRow.Cells[4].Value??string.Empty).ToString().Trim();
					
					// A song already finished in this session is refused.
					if(dicDownSongHistory.ContainsKey(songNo))
					{
						MessageBox.Show("此歌曲已经下载！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					// Queuing updates the dictionary, songNoManager, the queue grid and song_u.txt
					// together, and marks the link cell so the page shows the song as queued.
					if (!dicDownSong.ContainsKey(songNo))
					{
						dicDownSong.Add(songNo, songName);
						songNoManager.AddSongToDownLoad(songNo);
						this.dgvUnload.Rows.Add(new string[]{songNo,songName, singer, "未下载"});
						this.dgvMain.CurrentRow.Cells[16].Value = "已经加入";
						//记录需要下载的歌曲
						File.AppendAllText(strLocalSongDownLoadPath + "\\song_u.txt", songNo + "\r\n");
                        int_Count++;
					}
					else
					{
						MessageBox.Show("此歌曲已经加入下载列表！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
				}
			}
			catch
			{}
		}
		//下载列表
		private void toolStripBtnQuery_Click(object sender, System.EventArgs e)
		{
			// Only shows the panel; the add and download code keeps the queue grid current, so
			// nothing needs loading here.
			if (!panelDownLoad.Visible)
			{
				this.panelDownLoad.Visible = true;
			}
		}
		//批量下载列表
		private void toolStripBtnNewSong_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Clearing the current cell ends any pending checkbox edit, so a box the user just
				// ticked is committed before Cells[17] is read.
				dgvMain.CurrentCell=null;
				for(int i=0;i<dgvMain.Rows.Count;i++)
				{
					// Cell 17 holds the text "true" or "false", which comes from dtSong or from
					// chkSelect_CheckedChanged. A null value throws, and the empty catch ends the
					// batch.
					if(Convert.ToBoolean(dgvMain.Rows[i].Cells[17].Value.ToString()))
					{
						if(dgvMain.Rows[i].Cells[0].Value!=null)
						{
							string strSongNo=dgvMain.Rows[i].Cells[0].Value.ToString();
							string songName = this.dgvMain.Rows[i].Cells[3].Value.ToString().Trim();
							string singer = (this.dgvMain.Rows[i].Cells[4].Value??string.Empty).ToString().Trim();
							// Only checked rows on the current page are queued, because dgvMain
							// holds a single page.
							songNoManager.AddSongToDownLoad(strSongNo);
							this.dgvMain.Rows[i].Cells[16].Value = "已经加入";
							if (dicDownSong == null)
							{
								dicDownSong = new Dictionary<string, string>();
							}
							if (!dicDownSong.ContainsKey(strSongNo))
							{
								dicDownSong.Add(strSongNo, songName);
								this.dgvUnload.Rows.Add(new string[]{strSongNo,songName, singer, "未下载"});
								//记录需要下载的歌曲
								File.AppendAllText(strLocalSongDownLoadPath + "\\song_u.txt", strSongNo + "\r\n");
							}
                            // The counter rises for every checked row, and the loop stops as soon
                            // as it reaches 500. With 495 already counted, five more rows are
                            // taken.
                            int_Count++;
                            if (int_Count >= 500)
							{
								MessageBox.Show("下载任务已满(500首)，请下载完成后再重新添加下载任务！", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								break;
							}
						}
					}
				}
			}
			catch
			{}
		}
		
		//查询歌曲
		private void	toolStripBtnUpdateSong_Click(object sender, System.EventArgs e)
		{
			string	songName, songSpell, singer;
			int	language, wordCount;
			frmQueryTxt queryfrm = new frmQueryTxt();
			
			// Cancelling the dialog leaves the current view untouched.
			if(queryfrm.ShowDialog() == DialogResult.OK)
			{
				songName = queryfrm.SongName;
				songSpell = queryfrm.SongSpell;
				singer = queryfrm.Singer;
				language = queryfrm.Language;
				wordCount = queryfrm.WordCount;
				queryfrm.Close();
			}
			else
			{
				return;
			}
			try
			{
				// Collapses the side panel and marks the view as a free query, so the next
				// category click opens its list again.
				this.ShouSuo();
				//修改视图方式
				this.enumQueryState = EnumQueryState.UnionQuery;
				//清空dataset3中所有记录，并添加查询后的记录
				if (chkSelect.Checked)
				{
					// The handler is detached while the box is unchecked, so it doesn't walk rows
					// that are about to be cleared, and is then attached again.
					chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
					chkSelect.Checked = false;
					chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
				}
				this.dgvMain.Rows.Clear();
				dv = new DataView(dsSong1.dtSong);
				if (dv.Table.Rows.Count > 0)
				{
					// Starts with an always-true term so each condition can be appended with " and
					// ". Single quotes are doubled so the user's text stays inside the filter
					// literal. Name and singer match anywhere in the field, while the spelling
					// matches only as a prefix.
					string strview = " 1=1";
					if (!string.IsNullOrEmpty(songName))
					{
						strview = strview + " and SongName Like '%" + songName.Trim().Replace("'", "''") + "%'";
					}
					if (!string.IsNullOrEmpty(songSpell))
					{
						strview = strview + " and SongSpell Like  '" + songSpell.Replace("'", "''") + "%'";
					}
					if (!string.IsNullOrEmpty(singer))
					{
						strview = strview + " and Singer Like '%" + singer.Trim().Replace("'", "''") + "%'";
					}
					// A negative language or word count means that field is not filtered. Language
					// values 10 and 11 become the codes A and B; any other value becomes its
					// digits, so 3 becomes '3'.
					if (language >= 0)
					{
						string strNo = string.Empty;
						switch(language)
						{
							case 10:
								strNo = "A";
								break;
							case 11:
								strNo = "B";
								break;
							default:
								strNo = language.ToString();
								break;
						}
						strview = strview + " and Language = '" + strNo + "'";
					}
					if (wordCount >= 0)
					{
						strview = strview + " and WordCount = '" + wordCount.ToString() + "'";
					}
					this.bl_Query = true;
					dv.RowFilter = strview;
					// Every new filter restarts at page 1, enables all paging buttons and then
					// marks the queued songs on the new page.
					pageIndex = 1;
					this.GetPageForDgv();
					this.refreshBtnPage();
					UpdateUnloadSongsState();
					this.dgvMain.CurrentCell = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		
		//点击全部歌曲
		private void btnALL_Click(object sender, System.EventArgs e)
		{
			// Does nothing when the full list is already the active state.
			if (enumQueryState != EnumQueryState.ALL)
			{
				this.enumQueryState = EnumQueryState.ALL;
				// WinForms docks controls from the back of the z-order first. Sending each button
				// to the back in turn leaves btnALL, sent last, docked at the very top, followed
				// by NewSong, Language, Area, Category and DanceType. lvView is then brought to
				// the front and fills the remaining space.
				this.lvView.Dock = DockStyle.None;
				this.btnDanceType.SendToBack();
				this.btnDanceType.Dock = DockStyle.Top;
				this.btnCategory.SendToBack();
				this.btnCategory.Dock = DockStyle.Top;
				this.btnArea.SendToBack();
				this.btnArea.Dock = DockStyle.Top;
				this.btnLanguage.SendToBack();
				this.btnLanguage.Dock = DockStyle.Top;
				this.btnNewSong.SendToBack();
				this.btnNewSong.Dock = DockStyle.Top;
				this.btnALL.SendToBack();
				this.btnALL.Dock = DockStyle.Top;
				
				this.lvView.BringToFront();
				this.lvView.Dock = DockStyle.Fill;
				this.lvView.Clear();

				// An active filter is replaced by an unfiltered view. When no filter was active,
				// dv is kept as it is, including its sort.
				if (this.bl_Query)
				{
					this.bl_Query = false;
					dv = new DataView(dsSong1.dtSong);
					//清空dataset3中所有记录，并添加查询后的记录
					pageIndex = 1;
					this.GetPageForDgv();
					this.refreshBtnPage();
					UpdateUnloadSongsState();
					this.dgvMain.CurrentCell = null;
				}
				// Here the handler stays attached, so unchecking the box also clears the
				// checkboxes of the rows on the current page.
				if (chkSelect.Checked)
				{
					chkSelect.Checked = false;
				}
			}
		}
		//新歌表
		private void btnNewSong_Click(object sender, System.EventArgs e)
		{
			// Shows only the rows that SetHotSong8ToDataset3 marked with picture type N, sorted by
			// word count. frmMain_Load calls this with null arguments, and the method never reads
			// sender or e.
			if (this.enumQueryState != EnumQueryState.NewSong)
			{
				this.enumQueryState = EnumQueryState.NewSong;
				this.lvView.Dock = DockStyle.None;
				this.btnDanceType.SendToBack();
				this.btnDanceType.Dock = DockStyle.Top;
				this.btnCategory.SendToBack();
				this.btnCategory.Dock = DockStyle.Top;
				this.btnArea.SendToBack();
				this.btnArea.Dock = DockStyle.Top;
				this.btnLanguage.SendToBack();
				this.btnLanguage.Dock = DockStyle.Top;
				this.btnNewSong.SendToBack();
				this.btnNewSong.Dock = DockStyle.Top;
				this.btnALL.SendToBack();
				this.btnALL.Dock = DockStyle.Top;
				
				this.lvView.BringToFront();
				this.lvView.Dock = DockStyle.Fill;
				this.lvView.Clear();
				//清空dataset3中所有记录，并添加查询后的记录
				if (chkSelect.Checked)
				{
					chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
					chkSelect.Checked = false;
					chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
				}
				this.dgvMain.Rows.Clear();
				dv = new DataView(dsSong1.dtSong);
				// If the catalogue is empty, the grid stays cleared and the page label is not
				// changed.
				if (dv.Table.Rows.Count > 0)
				{
					string strview = " PictureType = 'N'";
					this.bl_Query = true;
					dv.RowFilter = strview;
					dv.Sort = "WordCount";
					pageIndex = 1;
					this.GetPageForDgv();
					this.refreshBtnPage();
					UpdateUnloadSongsState();
					this.dgvMain.CurrentCell = null;
				}
			}
		}
		
		//语别
		private void btnLanguage_Click(object sender, System.EventArgs e)
		{
			// A second click on the same button collapses the panel and sets the state to None, so
			// a third click opens it again.
			if (this.enumQueryState != EnumQueryState.Language)
			{
				this.enumQueryState = EnumQueryState.Language;
				this.lvView.Dock = DockStyle.None;
				// Buttons up to Language dock at the top and the rest dock at the bottom, so the
				// list view opens directly under the clicked button.
				this.btnLanguage.SendToBack();
				this.btnLanguage.Dock = DockStyle.Top;
				this.btnNewSong.SendToBack();
				this.btnNewSong.Dock = DockStyle.Top;
				this.btnALL.SendToBack();
				this.btnALL.Dock = DockStyle.Top;
				this.btnArea.SendToBack();
				this.btnArea.Dock = DockStyle.Bottom;
				this.btnCategory.SendToBack();
				this.btnCategory.Dock = DockStyle.Bottom;
				this.btnDanceType.SendToBack();
				this.btnDanceType.Dock = DockStyle.Bottom;
				
				this.lvView.BringToFront();
				this.lvView.Dock = DockStyle.Fill;
				this.lvView.Clear();
				
				// Item order carries the meaning: lvView_Click uses the item's position plus one
				// as the language code, so 国语 is code 1 and 印尼, the eleventh item, is B. The third
				// argument only picks an icon from imageList1.
				lvView.Items.Add("国语", "国语", 10);
				lvView.Items.Add("粤语", "粤语", 0);
				lvView.Items.Add("闽南语", "闽南语", 1);
				lvView.Items.Add("英语", "英语", 2);
				lvView.Items.Add("日语", "日语", 3);
				lvView.Items.Add("韩文", "韩文", 4);
				lvView.Items.Add("泰语", "泰语", 5);
				lvView.Items.Add("柬语", "柬语", 6);
				lvView.Items.Add("印度", "印度", 7);
				lvView.Items.Add("马来", "马来", 8);
				lvView.Items.Add("印尼", "印尼", 9);
			}
			else
			{
				ShouSuo();
				this.enumQueryState = EnumQueryState.None;
			}
		}
		//关闭侧边视图栏
		private void ShouSuo()
		{
			// Restores the stacked-at-top layout that btnALL_Click uses and empties lvView,
			// without touching the grid or the filter.
			this.lvView.Dock = DockStyle.None;
			this.btnDanceType.SendToBack();
			this.btnDanceType.Dock = DockStyle.Top;
			this.btnCategory.SendToBack();
			this.btnCategory.Dock = DockStyle.Top;
			this.btnArea.SendToBack();
			this.btnArea.Dock = DockStyle.Top;
			this.btnLanguage.SendToBack();
			this.btnLanguage.Dock = DockStyle.Top;
			this.btnNewSong.SendToBack();
			this.btnNewSong.Dock = DockStyle.Top;
			this.btnALL.SendToBack();
			this.btnALL.Dock = DockStyle.Top;
			
			this.lvView.BringToFront();
			this.lvView.Dock = DockStyle.Fill;
			lvView.Clear();
		}
		
		//歌星
		private void btnArea_Click(object sender, System.EventArgs e)
		{
			if (this.enumQueryState != EnumQueryState.Area)
			{
				this.enumQueryState = EnumQueryState.Area;
				this.lvView.Dock = DockStyle.None;
				this.btnArea.SendToBack();
				this.btnArea.Dock = DockStyle.Top;
				this.btnLanguage.SendToBack();
				this.btnLanguage.Dock = DockStyle.Top;
				this.btnNewSong.SendToBack();
				this.btnNewSong.Dock = DockStyle.Top;
				this.btnALL.SendToBack();
				this.btnALL.Dock = DockStyle.Top;
				this.btnCategory.SendToBack();
				this.btnCategory.Dock = DockStyle.Bottom;
				this.btnDanceType.SendToBack();
				this.btnDanceType.Dock = DockStyle.Bottom;
				
				// Singers are shown in the tree rather than the list: lvView is sent behind and
				// tvView fills the panel. The ten root nodes are created only once and keep their
				// loaded children between openings.
				this.lvView.SendToBack();
				this.tvView.BringToFront();
				this.tvView.Dock = DockStyle.Fill;
				if (this.tvView.Nodes.Count <= 0)
				{
					// Root order matters: tvView_AfterSelect maps the first nine roots, by
					// position, to area codes 1 to 9 and treats the tenth as all singers.
					tvView.Nodes.Add("大陆男歌星", "大陆男歌星", 18);
					tvView.Nodes.Add("大陆女歌星", "大陆女歌星", 11);
					tvView.Nodes.Add("香港男歌星", "香港男歌星", 12);
					tvView.Nodes.Add("香港女歌星", "香港女歌星", 13);
					tvView.Nodes.Add("台湾男歌星", "台湾男歌星", 14);
					tvView.Nodes.Add("台湾女歌星", "台湾女歌星", 15);
					tvView.Nodes.Add("国外男歌星", "国外男歌星", 16);
					tvView.Nodes.Add("国外女歌星", "国外女歌星", 17);
					tvView.Nodes.Add("团体", "团体", 8);
					tvView.Nodes.Add("全部歌星", "全部歌星", 7);
				}
			}
			else
			{
				this.ShouSuo();
				this.enumQueryState = EnumQueryState.None;
			}
		}
		//歌曲种类
		private void btnCategory_Click(object sender, System.EventArgs e)
		{
			if (this.enumQueryState != EnumQueryState.Category)
			{
				this.enumQueryState = EnumQueryState.Category;
				this.lvView.Dock = DockStyle.None;
				this.btnCategory.SendToBack();
				this.btnCategory.Dock = DockStyle.Top;
				this.btnArea.SendToBack();
				this.btnArea.Dock = DockStyle.Top;
				this.btnLanguage.SendToBack();
				this.btnLanguage.Dock = DockStyle.Top;
				this.btnNewSong.SendToBack();
				this.btnNewSong.Dock = DockStyle.Top;
				this.btnALL.SendToBack();
				this.btnALL.Dock = DockStyle.Top;
				this.btnDanceType.SendToBack();
				this.btnDanceType.Dock = DockStyle.Bottom;
				
				this.lvView.BringToFront();
				this.lvView.Dock = DockStyle.Fill;
				this.lvView.Clear();

				// In lvView_Click, the position plus one gives the category code. Items 1 to 9 map
				// to digits and items 10 to 27 map to the letters A to R, so 儿童歌曲, the ninth item,
				// is '9' and 蒙面歌王, the 27th, is 'R'.
				this.lvView.Items.Add("合唱", "合唱", 3);
				this.lvView.Items.Add("生日", "生日", 4);
				this.lvView.Items.Add("电影欣赏", "电影欣赏", 5);
				this.lvView.Items.Add("相声小品", "相声小品", 6);
				this.lvView.Items.Add("革命歌曲", "革命歌曲", 7);
				this.lvView.Items.Add("怀旧歌曲", "怀旧歌曲", 8);
				this.lvView.Items.Add("喜庆歌曲", "喜庆歌曲", 9);
				this.lvView.Items.Add("戏曲欣赏", "戏曲欣赏", 0);
				this.lvView.Items.Add("儿童歌曲", "儿童歌曲", 1);
                this.lvView.Items.Add("中国好声音", "中国好声音", 2);
                this.lvView.Items.Add("中国最强音", "中国最强音", 3);
                this.lvView.Items.Add("我是歌手", "我是歌手", 4);
                this.lvView.Items.Add("我为歌狂", "我为歌狂", 5);
                this.lvView.Items.Add("草原歌曲", "草原歌曲", 6);
                this.lvView.Items.Add("民族歌曲", "民族歌曲", 7);
                this.lvView.Items.Add("全能星战", "全能星战", 8);
                this.lvView.Items.Add("中国好歌曲", "中国好歌曲", 9);
                this.lvView.Items.Add("中国梦之声", "中国梦之声", 0);
                this.lvView.Items.Add("最美和声", "最美和声", 9);
                this.lvView.Items.Add("梦想星搭档", "梦想星搭档", 7);
                this.lvView.Items.Add("民谣歌曲", "民谣歌曲", 6);
                this.lvView.Items.Add("网络歌曲", "网络歌曲", 5);
                this.lvView.Items.Add("音乐欣赏", "音乐欣赏", 4);
                this.lvView.Items.Add("校园歌曲", "校园歌曲", 3);
                this.lvView.Items.Add("影视歌曲", "影视歌曲", 2);
                this.lvView.Items.Add("宗教歌", "宗教歌", 1);
                this.lvView.Items.Add("蒙面歌王", "蒙面歌王", 0);
			}
			else
			{
				this.ShouSuo();
				this.enumQueryState = EnumQueryState.None;
			}
		}
		//舞曲
		private void btnDanceType_Click(object sender, System.EventArgs e)
		{
			if (this.enumQueryState != EnumQueryState.DanceType)
			{
				this.enumQueryState = EnumQueryState.DanceType;
				this.lvView.Dock = DockStyle.None;
				this.btnDanceType.SendToBack();
				this.btnDanceType.Dock = DockStyle.Top;
				this.btnCategory.SendToBack();
				this.btnCategory.Dock = DockStyle.Top;
				this.btnArea.SendToBack();
				this.btnArea.Dock = DockStyle.Top;
				this.btnLanguage.SendToBack();
				this.btnLanguage.Dock = DockStyle.Top;
				this.btnNewSong.SendToBack();
				this.btnNewSong.Dock = DockStyle.Top;
				this.btnALL.SendToBack();
				this.btnALL.Dock = DockStyle.Top;
				
				this.lvView.BringToFront();
				this.lvView.Dock = DockStyle.Fill;
				this.lvView.Clear();

				// Dance codes are the position plus one, so 串烧 filters on Dance = '1' and 慢摇 on
				// Dance = '8'.
				this.lvView.Items.Add("串烧", "串烧", 3);
				this.lvView.Items.Add("迪士高", "迪士高", 4);
				this.lvView.Items.Add("恰恰", "恰恰", 5);
				this.lvView.Items.Add("普鲁士", "普鲁士", 6);
				this.lvView.Items.Add("探戈", "探戈", 7);
				this.lvView.Items.Add("华尔滋", "华尔滋", 8);
				this.lvView.Items.Add("吉特巴", "吉特巴", 9);
				this.lvView.Items.Add("慢摇", "慢摇", 0);
			}
			else
			{
				this.ShouSuo();
				this.enumQueryState = EnumQueryState.None;
			}
		}
		//单击查看侧边菜单内容
		private void lvView_Click(object sender, System.EventArgs e)
		{
			// FocusedItem is the clicked entry. A click on empty space with no item focused does
			// nothing.
			if (this.lvView.FocusedItem != null)
			{
				if (chkSelect.Checked)
				{
					chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
					chkSelect.Checked = false;
					chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
				}
				this.dgvMain.Rows.Clear();
				dv = new DataView(dsSong1.dtSong);
				// Codes come from the item's position, not its text, so reordering the Items.Add
				// calls changes which songs each entry shows.
				int itemNo = this.lvView.FocusedItem.Index + 1;
				switch (this.enumQueryState)
				{
					//语别表
					case EnumQueryState.Language:
						string strLanguage = string.Empty;
						switch(itemNo)
						{
							case 10:
								strLanguage = "A";
								break;
							case 11:
								strLanguage = "B";
								break;
							default:
								strLanguage = itemNo.ToString();
								break;
						}
						dv.RowFilter = "Language = '" + strLanguage + "'";
						dv.Sort = "WordCount";
						break;
					//歌星表
					case EnumQueryState.Area:
						dv.RowFilter = "Area ='" + itemNo.ToString() + "'";
						dv.Sort = "WordCount";
						break;
					//歌曲种类
					case EnumQueryState.Category:
						// Codes above 9 continue with letters: 10 gives A and 27 gives R.
						string strCategory = string.Empty;
						switch(itemNo)
						{
							case 10:
								strCategory = "A";
								break;
							case 11:
								strCategory = "B";
								break;
							case 12:
								strCategory = "C";
								break;
							case 13:
								strCategory = "D";
								break;
							case 14:
								strCategory = "E";
								break;
							case 15:
								strCategory = "F";
								break;
							case 16:
								strCategory = "G";
								break;
							case 17:
								strCategory = "H";
								break;
							case 18:
								strCategory = "I";
								break;
							case 19:
								strCategory = "J";
								break;
							case 20:
								strCategory = "K";
								break;
							case 21:
								strCategory = "L";
								break;
							case 22:
								strCategory = "M";
								break;
							case 23:
								strCategory = "N";
								break;
							case 24:
								strCategory = "O";
								break;
							case 25:
								strCategory = "P";
								break;
							case 26:
								strCategory = "Q";
								break;
							case 27:
								strCategory = "R";
								break;
							default:
								strCategory = itemNo.ToString();
								break;
						}
						dv.RowFilter = "Category='" + strCategory + "'";
						dv.Sort = "WordCount";
						break;
					//舞曲
					case EnumQueryState.DanceType:
						dv.RowFilter = "Dance ='" + itemNo.ToString() + "'";
						dv.Sort = "WordCount";
						break;
				}
				// A state without a case here (None, ALL, NewSong or UnionQuery) leaves dv
				// unfiltered, and the grid shows the whole catalogue.
				this.bl_Query = true;
				pageIndex = 1;
				this.GetPageForDgv();
				this.refreshBtnPage();
				UpdateUnloadSongsState();
				this.dgvMain.CurrentCell = null;
			}
		}
		
		//访问工具栏搜索按钮
		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.ShouSuo();
				this.enumQueryState = EnumQueryState.UnionQuery;
				if (chkSelect.Checked)
				{
					chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
					chkSelect.Checked = false;
					chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
				}
				this.dgvMain.Rows.Clear();
				dv = new DataView(dsSong1.dtSong);
				if (dv.Table.Rows.Count > 0)
				{
					// Empty search text keeps " 1=1" and shows every song, sorted by word count.
					// Otherwise the text, with quotes doubled, is matched anywhere in the song
					// name or singer, or as the start of the name spelling.
					string strview = " 1=1";
					if (!string.IsNullOrEmpty(txtSearch.Text.Trim()))
					{
						strview = strview + " and SongName Like '%" + txtSearch.Text.Trim().Replace("'", "''") + "%'";
						strview = strview + " or Singer Like '%" + txtSearch.Text.Trim().Replace("'", "''") + "%'";
						strview = strview + " or SongSpell Like  '" + txtSearch.Text.Trim().Replace("'", "''") + "%'";
					}
					
					this.bl_Query = true;
					dv.RowFilter = strview;
					dv.Sort = "WordCount";
					pageIndex = 1;
					this.GetPageForDgv();
					this.refreshBtnPage();
					UpdateUnloadSongsState();
					this.dgvMain.CurrentCell = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
		//清空搜索栏中的文本
		private void txtSearch_Enter(object sender, System.EventArgs e)
		{
			// Runs every time the box gains focus, so text the user typed is cleared along with
			// the grey hint.
			txtSearch.Text = string.Empty;
			txtSearch.ForeColor = System.Drawing.SystemColors.ControlText;
		}
		
		//在搜索栏中敲击回车键
		private void txtSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter runs the same search as btnSearch_Click, so the two blocks must be changed
			// together.
			if (e.KeyCode == Keys.Enter)
			{
				try
				{
					this.ShouSuo();
					this.enumQueryState = EnumQueryState.UnionQuery;
					if (chkSelect.Checked)
					{
						chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
						chkSelect.Checked = false;
						chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
					}
					this.dgvMain.Rows.Clear();
					dv = new DataView(dsSong1.dtSong);
					if (dv.Table.Rows.Count > 0)
					{
						string strview = " 1=1";
						if (!string.IsNullOrEmpty(txtSearch.Text.Trim()))
						{
							strview = strview + " and SongName Like '%" + txtSearch.Text.Trim().Replace("'", "''") + "%'";
							strview = strview + " or Singer Like '%" + txtSearch.Text.Trim().Replace("'", "''") + "%'";
							strview = strview + " or SongSpell Like  '" + txtSearch.Text.Trim().Replace("'", "''") + "%'";
						}
						
						this.bl_Query = true;
						dv.RowFilter = strview;
						dv.Sort = "WordCount";
						pageIndex = 1;
						this.GetPageForDgv();
						this.refreshBtnPage();
						UpdateUnloadSongsState();
						this.dgvMain.CurrentCell = null;
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message);
				}
			}
		}
		
		//工具条下载按钮
		private void btnDownload_Click(object sender, System.EventArgs e)
		{
			
		}

		//下载歌曲
		public void RunDownLoadSong()
		{
			// Runs without end on downloadThread, handling one song per pass. It takes the next
			// number from songNoManager, asks the song service for its URL, and streams the file
			// into the download folder while updating progress. At 100% it records the song in the
			// catalogue files, moves it into the library tree and removes it from every queue
			// store. All UI changes go through Invoke because this is not the UI thread.
			try
			{
				while (true)
				{
					// While paused, the loop sleeps briefly and polls again, keeping the thread
					// alive.
					if (!bl_RunDownLoadSong)
					{
						Thread.Sleep(30);
						continue;
					}
					// With an empty queue, the else branch deletes song_u.txt on every pass, so
					// the file exists only while songs are waiting.
					if (songNoManager.IsSongNoAvailable())
					{
						string songName = string.Empty, songNo = string.Empty;
						
						SetLableTextDel setPercertTextDel = null;	//委托setPercertTextDel,该委托指向匿名方法
						SetProgressBarDel setProgressBarDel = null;	//委托setProgressBarDel,该委托指向匿名方法
						SetLableTextDel setSpeedTextDel = null; 	//委托setSpeedTextDel,该委托指向匿名方法
						
						SetLableTextDel setTextSongDel = null;	//委托setTextSongDel,该委托指向匿名方法

						SetLableTextDel SetSpeedTextDel2 = null; 	//委托SetSpeedTextDel2,该委托指向匿名方法
						
						SetDgvRemoveIndexDel UnloadDetRemoveIndexDel = null;
						SetDgvRemoveIndexDel MainDgvRemoveIndexDel = null;
						SetDgvRemoveIndexDel UnloadDetRemoveIndexDel3 = null;
						SetDgvRemoveIndexDel UnloadDetRemoveIndexDel4 = null;
						try
						{
							//获取歌曲编号
							songNo = this.songNoManager.GetSongNo();
							// songName stays empty if the number is not in dicDownSong, and the
							// label then shows only the prefix "正在下载 ".
							if (dicDownSong.ContainsKey(songNo))
							{
								songName = dicDownSong[songNo];
							}
							string url = string.Empty;
							string serviceUrl = "http://"+ strServer + "/WSongFile.svc/SongFiles";
							string UserQuery = string.Empty;
							byte state = 0;
							// The request carries the song number and the dongle number as query
							// parameters.
							UserQuery = "SongCode=" + songNo +"&sUDongle=" + strDogNo;
							// A new connection is created for each song and stored in mainSocket,
							// so the pause and delete handlers always flag the transfer that is
							// currently running.
							mainSocket = new TcpSend(strServer, int.Parse(strPort));
							state = mainSocket.GetSongURL(songNo, serviceUrl, UserQuery);
							// Only states 0 and 2 lead to a download. Any other answer drops the
							// song and removes row 0 of the queue grid.
							if (state == 2 || state == 0)
							{
								// bucket holds the download URL. Its spaces are stripped and its
								// last character is cut off before it is used.
								url = mainSocket.bucket.Replace(" ", "");
								url = url.Substring(0,url.Length - 1);
								if (!Directory.Exists(strLocalSongDownLoadPath))
								{
									Directory.CreateDirectory(strLocalSongDownLoadPath);
								}
								//此值作用的把数据库的文件地址的后缀名切掉
								int queryIndex = url.IndexOf('?');
								// The local file name runs from 8 characters before the last dot
								// up to the '?'. For ".../12345678.mpg?sig=x" the dot is 4
								// characters before the '?', so the length is 4 + 8 = 12 and the
								// name is "12345678.mpg".
								int urlExtensionIndex = url.LastIndexOf('.');
								int fileNameLength = queryIndex - urlExtensionIndex + 8;
								string path = strLocalSongDownLoadPath + "\\" + url.Substring(urlExtensionIndex - 8,fileNameLength);
								int _preProgress = 0;  //上个进度值
								// Marks this song's queue row "下载中", finding the row by song
								// number rather than by position.
								foreach (DataGridViewRow dr in dgvUnload.Rows)
								{
									if (dr.Cells[0].Value.Equals(songNo))
									{
										if (this.InvokeRequired)
										{
											SetDatagridViewDel setCaoZuoDel = new SetDatagridViewDel(delegate(string s)
											{
												dr.Cells[3].Value = s;
											});
											this.Invoke(setCaoZuoDel, new object[] { "下载中" });
											Application.DoEvents();
										}
										else
										{
											dr.Cells[3].Value = "下载中";
											Application.DoEvents();
										}
										break;
									}

								}
								//显示正在下载的歌曲名称
								if (this.InvokeRequired)
								{
									if(setTextSongDel==null)
										setTextSongDel = delegate(string a) { lblSongName.Text = a; };
									this.Invoke(setTextSongDel, new object[] { "正在下载 " + songName});
									Application.DoEvents();
								}
								else
								{
									this.lblSongName.Text = "正在下载 " + songName;
									Application.DoEvents();
								}
								try
								{
									this.mainSocket.OpenDownload(url, path, true);
									// DoDownload returns a positive count while data is arriving.
									// The pause and delete handlers set
									// mainSocket.bl_CancelDownLoad, and the code after this loop
									// reacts to that flag.
									while (mainSocket.DoDownload() > 0)
									{
										if (this.InvokeRequired)
										{
											// Progress counts bytes from an earlier session plus
											// this one: 2,000,000 old and 3,000,000 new bytes of a
											// 10,000,000-byte file give 50.
											_preProgress=(int)((mainSocket.old_bytes_total+mainSocket.bytes_total)*100/mainSocket.intFileLength);
											
											if(setProgressBarDel==null)
												setProgressBarDel=delegate(int a) { progressBar1.Value = a; };
											this.Invoke(setProgressBarDel, new object[]{ _preProgress});
											Application.DoEvents();

											
											
											if(setPercertTextDel==null)
												setPercertTextDel = delegate(string a) { lblPercert.Text = a; };
											this.Invoke(setPercertTextDel, new object[] { _preProgress.ToString() + "%" });
											Application.DoEvents();
											
											
											if(setSpeedTextDel==null)
												setSpeedTextDel = delegate(string a) { lblSpeed.Text = a; };
											this.Invoke(setSpeedTextDel, new object[] { mainSocket.DownLoadSpeed.ToString("f2") + "KB/s" });
											Application.DoEvents();
										}
										else
										{
											_preProgress = (int)((mainSocket.old_bytes_total + mainSocket.bytes_total) * 100 / mainSocket.intFileLength);
											progressBar1.Value = _preProgress;
											lblPercert.Text = _preProgress.ToString() + "%";
											lblSpeed.Text = mainSocket.DownLoadSpeed.ToString("f2") + "KB/s";
											Application.DoEvents();
										}
									}
								}
								catch (Exception error)
								{
									// Takes the first run of one to four digits in the error text.
									// Only "404" removes the song from songNoManager; other errors
									// don't remove it here.
									string strPat = "\\d{1,4}";
									string statusCode = Regex.Match(error.Message, strPat).ToString();
									if (statusCode == "404")
									{
										songNoManager.RemoveSongNo(songNo);
									}
									if (this.InvokeRequired)
									{
										if(SetSpeedTextDel2==null)
											SetSpeedTextDel2 = delegate(string a) { lblSpeed.Text = a; };
										this.Invoke(SetSpeedTextDel2, new object[] { "404.0KB/s" });
									}
									else
									{
										lblSpeed.Text = "404.0KB/s";
									}
									
									//重新获取歌曲
									has_downloadtime = mainSocket.bytes_time;
									if (downloadThread.ThreadState == System.Threading.ThreadState.Aborted || downloadThread.ThreadState == System.Threading.ThreadState.Stopped)
									{
										downloadThread.Start();
									}
								}
								// Either the last computed percentage or the bar itself at 100
								// counts as complete. A cancelled or failed transfer goes to the
								// else branch.
								if (_preProgress == 100 || progressBar1.Value == 100)
								{
									// The song's row is removed from dgvMain only if it is on the
									// current page.
									foreach (DataGridViewRow drw in dgvMain.Rows)
									{
										if (drw.Cells[0].Value.Equals(songNo))
										{
											if (this.InvokeRequired)
											{
												if(MainDgvRemoveIndexDel==null)
													MainDgvRemoveIndexDel = new SetDgvRemoveIndexDel((c) => dgvMain.Rows.RemoveAt(c));
												this.Invoke(MainDgvRemoveIndexDel, new object[] { drw.Index});
												Application.DoEvents();
											}
											else
											{
												dgvMain.Rows.RemoveAt(drw.Index);
												Application.DoEvents();
											}
										break;
										}
									}
									foreach (DataGridViewRow drw in dgvUnload.Rows)
									{
										if (drw.Cells[0].Value.Equals(songNo))
										{
											if (this.InvokeRequired)
											{
												if(UnloadDetRemoveIndexDel3==null)
													UnloadDetRemoveIndexDel3 = new SetDgvRemoveIndexDel((c) => dgvUnload.Rows.RemoveAt(c));
												this.Invoke(UnloadDetRemoveIndexDel3, new object[] { drw.Index});
												Application.DoEvents();
											}
											else
											{
												dgvUnload.Rows.RemoveAt(drw.Index);
												Application.DoEvents();
											}
											break;
										}
									}
									// Completion work: append the record to the catalogue files,
									// log the history line, send the UDP notice, move the file
									// into the library and remove the row from dtSong.
									dsSong.dtSongRow dtr = dsSong1.dtSong.FindByNumber(songNo);
									if (dtr != null)
									{
										// Each field keeps the padded width it had when it was
										// parsed, so concatenating all sixteen rebuilds the
										// fixed-width record layout, followed by \r\n.
										string str = dtr.Number + dtr.SongType + dtr.Language + dtr.SongName + dtr.Singer
											+ dtr.Area + dtr.SingerSpell + dtr.WordCount + dtr.Tone + dtr.Dance + dtr.Category
											+ dtr.SongSpell + dtr.MP3Doc + dtr.MaxVolume + dtr.IsExistsSongDoc + dtr.PictureType + "\r\n";
										byte[] record = Encoding.Default.GetBytes(str);
										// Records of type "h" go to songhd_8.txt and all others to
										// song_8.txt. Both files and new_add_song_8.txt are in a
										// fixed folder on drive D.
										if (dtr.SongType == "h")
										{
											using (FileStream _song8 = new FileStream(@"D:\home\vod\" + "songhd_8.txt", FileMode.Append)) _song8.Write(record, 0, record.Length);
										}
										else
										{
											using (FileStream _song8 = new FileStream(@"D:\home\vod\" + "song_8.txt", FileMode.Append)) _song8.Write(record, 0, record.Length);
										}
										StreamWriter _newSong8 = new StreamWriter(@"D:\home\vod\new_add_song_8.txt", true, Encoding.Default);
										_newSong8.WriteLine(dtr.Number);
										_newSong8.Close();
										//下载的歌曲存入指定的文件中
										StreamWriter downSongNo = new StreamWriter(strLocalSongDownLoadPath + "\\song_h.txt", true, Encoding.Default);
										downSongNo.WriteLine(dtr.Number + "\t" + dtr.SongName + "\t" + dtr.Singer + "\t" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
										downSongNo.Close();
										// songCloud.txt and the UDP notice have their own empty
										// catch, so a failure in either still lets the file be
										// moved into the library.
										try
										{
											using (FileStream CloudSong = new FileStream(@"D:\home\vod\" + "songCloud.txt", FileMode.Append)) CloudSong.Write(record, 0, record.Length);

											if (udpSocket == null)
											{
												udpSocket = new UdpSend(HasDoubleNetCard,strNetCardIP1);
											}
											udpSocket.SendMessage();
										}
										catch
										{}
										string strpathLevel1 = string.Empty;	//songLibrary\0
										string strpathLevel2 = string.Empty;	//songLibrary\0\67
										string strpathLevel3 = string.Empty;	//songLibrary\0\67\67
										int extensionIndex = path.LastIndexOf('.');
										string strpathLevel4 = string.Empty;
										// Numbers that don't start with "000" nest three levels
										// deep: "12345678" goes to
										// <library>\12\34\56\12345678.ext, or under <library>hd
										// for type h. Numbers that start with "000" nest two
										// levels: "00012345" goes to <library>\1\23\12345.ext, and
										// the file name drops the leading zeros.
										bool blIs_Number = songNo.Substring(0, 3) != "000";
										if (blIs_Number)
										{
											if (dtr.SongType == "h")
											{
												strpathLevel1 = strCurrentSongPath + "hd" + "\\" + songNo.Substring(0, 2);
											}
											else
											{
												strpathLevel1 = strCurrentSongPath + "\\" + songNo.Substring(0, 2);
											}
											strpathLevel2 = strpathLevel1 + "\\" + songNo.Substring(2, 2);
											strpathLevel3 = strpathLevel2 + "\\" + songNo.Substring(4, 2);
											strpathLevel4 = strpathLevel3 + "\\" + songNo + path.Substring(extensionIndex, path.Length - extensionIndex);
										}
										else
										{
											if (dtr.SongType == "h")
											{
												strpathLevel1 = strCurrentSongPath + "hd" + "\\" + songNo.Substring(3, 1);
											}
											else
											{
												strpathLevel1 = strCurrentSongPath + "\\" + songNo.Substring(3, 1);
											}
											strpathLevel2 = strpathLevel1 + "\\" + songNo.Substring(4, 2);
											strpathLevel4 = strpathLevel2 + "\\" + songNo.Substring(3) + path.Substring(extensionIndex, path.Length - extensionIndex);
										}
										// Directories are created one level at a time. Level 3 is
										// empty for "000" numbers and is skipped.
										if (!Directory.Exists(strpathLevel1))
										{
											Directory.CreateDirectory(strpathLevel1);
										}
										if (!Directory.Exists(strpathLevel2))
										{
											Directory.CreateDirectory(strpathLevel2);
										}
										if (!string.IsNullOrEmpty(strpathLevel3))
										{
											if (!Directory.Exists(strpathLevel3))
											{
												Directory.CreateDirectory(strpathLevel3);
											}
										}                                      
										//再判断下载到歌库的歌曲是否已经存在，如存在就删除，如不存在直接移动
										if (File.Exists(strpathLevel4))
										{
											// An existing library file is replaced. After the
											// move, the read-only and hidden attributes are
											// cleared on the new file.
											File.Delete(strpathLevel4);
											File.Move(path, strpathLevel4);
											FileInfo f = new FileInfo(strpathLevel4);
											f.Attributes = f.Attributes & ~FileAttributes.ReadOnly & ~FileAttributes.Hidden;
										}
										else
										{
											File.Move(path, strpathLevel4);
											FileInfo f = new FileInfo(strpathLevel4);
											f.Attributes = f.Attributes & ~FileAttributes.ReadOnly & ~FileAttributes.Hidden;
										}
	
										// The row is removed from dtSong on the UI thread, so
										// later views no longer list the finished song; dv and the
										// grid read the table on that thread.
										this.Invoke(new MethodInvoker(delegate { this.dsSong1.dtSong.Rows.Remove(this.dsSong1.dtSong.FindByNumber(songNo)); }));
									}
									if (dicDownSong.ContainsKey(songNo))
									{
										// Changes to the queue dictionary run on the UI thread,
										// where the add and delete handlers also change it.
										this.Invoke(new MethodInvoker(delegate { dicDownSong.Remove(songNo); }));
									}
									if (dicDownSongHistory == null)
									{
										dicDownSongHistory = new Dictionary<string, string>();
									}
									if (!dicDownSongHistory.ContainsKey(songNo))
									{
										dicDownSongHistory.Add(songNo, songName);
									}
									//清空进度条
									UpdateProgressBar_Zero();
									//移除该歌曲编号
									songNoManager.RemoveSongNo(songNo);
									//已加入下载的总数减一
									this.Invoke(new MethodInvoker(delegate { if (int_Count > 0) int_Count--; }));
									has_downloadtime = 0;
								}
								else
								{
									//记录下载时的字节数
									has_downloadtime = mainSocket.bytes_time;
									// Handles a cancelled transfer. After a delete,
									// bl_DeleteDownloadFile is set and the partial file is
									// removed; after a pause, only the cancel flag is cleared. The
									// cancel flag is reset only when the partial file exists.
									if (mainSocket.bl_CancelDownLoad)
									{
										if (File.Exists(path))
										{
											if (this.bl_DeleteDownloadFile)
											{
												File.Delete(path);
												this.bl_DeleteDownloadFile = false;
												UpdateProgressBar_Zero();
											}
											mainSocket.bl_CancelDownLoad = false;
										}
									}
								}
							}
							else
							{
								songNoManager.RemoveSongNo(songNo);
								if (this.InvokeRequired)
								{
									if(UnloadDetRemoveIndexDel4==null)
										UnloadDetRemoveIndexDel4 = new SetDgvRemoveIndexDel((c) => dgvUnload.Rows.RemoveAt(c));
									// Removes row 0, the head of the queue grid. The reorder
									// buttons never move another row above it, so it holds the
									// song being fetched.
									this.Invoke(UnloadDetRemoveIndexDel4, new object[] { 0});
								}
								else
								{
									dgvUnload.Rows.RemoveAt(0);
								}
								continue;
							}
						}
						catch (Exception)
						{
							// Any other failure in this pass drops the song the same way a refused
							// URL does.
							songNoManager.RemoveSongNo(songNo);
							if (this.InvokeRequired)
							{
								if(UnloadDetRemoveIndexDel==null)
									UnloadDetRemoveIndexDel = new SetDgvRemoveIndexDel((c) => dgvUnload.Rows.RemoveAt(c));
								this.Invoke(UnloadDetRemoveIndexDel, new object[] { 0});
							}
							else
							{
								dgvUnload.Rows.RemoveAt(0);
							}
							//重新获取歌曲
							has_downloadtime = mainSocket.bytes_time;
							if (downloadThread.ThreadState == System.Threading.ThreadState.Aborted || downloadThread.ThreadState == System.Threading.ThreadState.Stopped)
							{
								downloadThread.Start();
							}
						}
					}
					else
					{
						//下载列表为空时删除未下载歌曲的记录文件
						if (File.Exists(strLocalSongDownLoadPath + "\\song_u.txt"))
						{
							// Deleted on every idle pass, so an empty queue leaves no file for
							// GetUnloadSongs at the next start.
							File.Delete(strLocalSongDownLoadPath + "\\song_u.txt");
						}
					}
					
					// A 30 ms pause between passes keeps the idle loop from spinning.
					Thread.Sleep(30);
				}
			}
			catch (Exception ex)
			{
				//重新开启下载歌曲的线程(线程被终止时除外)
				if (!(ex is ThreadAbortException))
				{
					// A crash outside the per-song try starts a replacement thread that runs this
					// same method. The abort raised by frmMain_FormClosed is excluded, so closing
					// the form ends the loop.
					downloadThread = new Thread(new ThreadStart(RunDownLoadSong));
					downloadThread.IsBackground = true;
					downloadThread.Start();
				}
			}
		}
		//清空进度条和配置文件
		private void UpdateProgressBar_Zero()
		{
			// Resets the song label, speed, bar and percentage. It goes through Invoke when called
			// from the download thread and sets the controls directly when a UI handler such as
			// btnDeleteSong_Click calls it.
			SetLableTextDel setTextSongDel2 = null;
			SetLableTextDel setSpeedtextDel2 = null;
			
			SetProgressBarDel setProgressBarDel2 = null;
			SetLableTextDel setPercertTextDel2 = null;
			if (this.InvokeRequired)
			{
				if(setTextSongDel2==null)
					setTextSongDel2 = delegate(string a) { lblSongName.Text = a; };
				this.Invoke(setTextSongDel2, new object[] { "" });
				
				if (setSpeedtextDel2==null)
					setSpeedtextDel2 = delegate(string a) { lblSpeed.Text = a; };
				this.Invoke(setSpeedtextDel2, new object[] { "0KB/s" });
				
				if (setProgressBarDel2==null)
					setProgressBarDel2 = delegate(int a) { progressBar1.Value = a; };
				this.Invoke(setProgressBarDel2, new object[] {0 });
				
				if (setPercertTextDel2==null)
					setPercertTextDel2 = delegate(string a) { lblPercert.Text = a; };
				this.Invoke(setPercertTextDel2, new object[] { "0%" });
			}
			else
			{
				this.progressBar1.Value = 0;
				this.lblSongName.Text = "";
				this.lblSpeed.Text = "0KB/s";
				this.lblPercert.Text = "0%";
			}
		}

		//下载
		private void UpdateSongTxtAndCopySong(object strLocalSongfile)
		{
			// The parameter is an object holding the full path of a downloaded file, and all the
			// work runs under mSyncUpdateSong.
			lock (mSyncUpdateSong)
			{
				string strFileName = strLocalSongfile.ToString();
				int intLength = strFileName.LastIndexOf('\\') + 1;
				// The song number is the 8 characters after the last backslash, so
				// "...\12345678.mpg" gives "12345678".
				string strSongNo = strFileName.Substring(intLength, 8);
				foreach (DataGridViewRow drr in dgvMain.Rows)
				{
					SetDatagridViewDel setCaoZuoDel = null;
					if (drr.Cells[0].Value.Equals(strSongNo))
					{
						if (this.InvokeRequired)
						{
							if(setCaoZuoDel==null)
								setCaoZuoDel = new SetDatagridViewDel((s) => drr.Cells[16].Value = s);
							this.Invoke(setCaoZuoDel, new object[] { "已经下载" });
						}
						else
						{
							drr.Cells[16].Value = "已经下载";
						}
					break;
					}
				}
				SetDgvRemoveIndexDel UnloadDetRemoveIndexDel = null;
				if (this.InvokeRequired)
				{
					if(UnloadDetRemoveIndexDel==null)
						UnloadDetRemoveIndexDel = new SetDgvRemoveIndexDel((s) => dgvUnload.Rows.RemoveAt(s));
					// Off the UI thread, row 0 of the queue grid is removed; on the UI thread, the
					// current row is removed instead.
					this.Invoke(UnloadDetRemoveIndexDel, new object[] { 0});
				}
				else
				{
					dgvUnload.Rows.RemoveAt(dgvUnload.CurrentRow.Index);
				}
				dsSong.dtSongRow dtr = dsSong1.dtSong.FindByNumber(strSongNo);
				
				if (dtr != null)
				{
					string str = dtr.Number + dtr.SongType + dtr.Language + dtr.SongName + dtr.Singer 
						+ dtr.Area + dtr.SingerSpell + dtr.WordCount + dtr.Tone + dtr.Dance + dtr.Category 
						+ dtr.SongSpell + dtr.MP3Doc + dtr.MaxVolume + dtr.IsExistsSongDoc + dtr.PictureType + "\r\n";
					if (dtr.SongType == "h")
					{
						StreamWriter _song8 = new StreamWriter(@"D:\home\vod\" + "songhd_8.txt", true, Encoding.Default);
						_song8.Write(str);
						_song8.Close();
					}
					else
					{
						StreamWriter _song8 = new StreamWriter(@"D:\home\vod\" + "song_8.txt", true, Encoding.Default);
						_song8.Write(str);
						_song8.Close();
					}
					StreamWriter _newSong8 = new StreamWriter(@"D:\home\vod\" + "new_add_song_8.txt", true, Encoding.Default);
					_newSong8.WriteLine(dtr.Number);
					_newSong8.Close();
				}
				
				string pathLevel1 = string.Empty;	//songLibrary\0
				string pathLevel2 = string.Empty;	//songLibrary\0\67
				string pathLevel3 = string.Empty;	//songLibrary\0\67\67
				//songLibrary\0\67\67\6757.MPG
				int extensionIndex = strFileName.LastIndexOf('.');
				string songLibrarySongPath = string.Empty;
				// Ordinary numbers use the same three-level layout as RunDownLoadSong. Numbers
				// starting with "000" use character 0 and then characters 1-2 and keep the full
				// number, so "00012345" goes to <library>\0\00\00012345.ext.
				bool blIs_Number = strSongNo.Substring(0, 3) != "000";
				if (blIs_Number)
				{
					if (dtr.SongType == "h")
					{
						pathLevel1 = strCurrentSongPath + "hd" + "\\" + strSongNo.Substring(0, 2);
					}
					else
					{
						pathLevel1 = strCurrentSongPath + "\\" + strSongNo.Substring(0, 2);
					}
					pathLevel2 = pathLevel1 + "\\" + strSongNo.Substring(2, 2);
					pathLevel3 = pathLevel2 + "\\" + strSongNo.Substring(4, 2);
					songLibrarySongPath = pathLevel3 + "\\" + strSongNo + strFileName.Substring(extensionIndex, strFileName.Length - extensionIndex);
				}
				else
				{
					if (dtr.SongType == "h")
					{
						pathLevel1 = strCurrentSongPath + "hd" + "\\" + strSongNo.Substring(0, 1);
					}
					else
					{
						pathLevel1 = strCurrentSongPath + "\\" + strSongNo.Substring(0, 1);
					}
					pathLevel2 = pathLevel1 + "\\" + strSongNo.Substring(1, 2);
					songLibrarySongPath = pathLevel2 + "\\" + strSongNo + strFileName.Substring(extensionIndex, strFileName.Length - extensionIndex);
				}
				if (!Directory.Exists(pathLevel1))
				{
					Directory.CreateDirectory(pathLevel1);
				}
				if (!Directory.Exists(pathLevel2))
				{
					Directory.CreateDirectory(pathLevel2);
				}
				if (!string.IsNullOrEmpty(pathLevel3))
				{
					if (!Directory.Exists(pathLevel3))
					{
						Directory.CreateDirectory(pathLevel3);
					}
				}
				
				//再判断下载到歌库的歌曲是否已经存在，如存在就删除，如不存在直接移动
				if (File.Exists(songLibrarySongPath))
				{
					File.Delete(songLibrarySongPath);
					File.Move(strFileName, songLibrarySongPath);
					FileInfo f = new FileInfo(songLibrarySongPath);
					f.Attributes = f.Attributes & ~FileAttributes.ReadOnly & ~FileAttributes.Hidden;
				}
				else
				{
					File.Move(strFileName, songLibrarySongPath);
					FileInfo f = new FileInfo(songLibrarySongPath);
					f.Attributes = f.Attributes & ~FileAttributes.ReadOnly & ~FileAttributes.Hidden;
				}
				// Removes the finished song from dtSong so it no longer appears in filtered views.
				this.dsSong1.dtSong.Rows.Remove(this.dsSong1.dtSong.FindByNumber(strSongNo));
			}
		}

		//关闭下载列表
		private void btnClosePannel_Click(object sender, System.EventArgs e)
		{
			this.panelDownLoad.Visible= false;
		}
		
		//窗体关闭事件
		void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Answering No cancels the close, and No is the default button.
			if (MessageBox.Show("确定要退出本系统吗？", "系统提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.No)
			{
				e.Cancel = true;
			}
			else
			{
				// Backs up the catalogue and related list files into a folder on drive D named
				// "song_8" plus today's long date, so closing twice on one day overwrites the same
				// backup.
				if (!Directory.Exists(@"D:\song.bak"))
				{
					Directory.CreateDirectory(@"D:\song.bak");
				}
				string strBakPath = @"D:\song.bak\song_8" + DateTime.Now.ToLongDateString();
				if (!Directory.Exists(strBakPath))
				{
					Directory.CreateDirectory(strBakPath);
				}
				if (File.Exists(@"D:\home\vod\song_8.txt"))
				{
					File.Copy(@"D:\home\vod\song_8.txt", strBakPath + "\\song_8.txt", true);
				}
				if (File.Exists(@"D:\home\vod\songhd_8.txt"))
				{
					File.Copy(@"D:\home\vod\songhd_8.txt", strBakPath + "\\songhd_8.txt", true);
				}
				if (File.Exists(@"D:\home\vod\new_add_song_8.txt"))
				{
					File.Copy(@"D:\home\vod\new_add_song_8.txt", strBakPath + "\\new_add_song_8.txt", true);
				}
				if (File.Exists(@"D:\home\vod\totaltop_8.txt"))
				{
					File.Copy(@"D:\home\vod\totaltop_8.txt", strBakPath + "\\totaltop_8.txt", true);
				}
				if (File.Exists(@"D:\home\vod\singer.txt"))
				{
					File.Copy(@"D:\home\vod\singer.txt", strBakPath + "\\singer.txt", true);
				}
				if (File.Exists(@"D:\home\vod\999999.txt"))
				{
					File.Copy(@"D:\home\vod\999999.txt", strBakPath + "\\999999.txt", true);
				}
				if (File.Exists(@"D:\home\vod\999999hd.txt"))
				{
					File.Copy(@"D:\home\vod\999999hd.txt", strBakPath + "\\999999hd.txt", true);
				}
				//备份目录过大时删除非当天的歌单备份
				ClearBak(@"D:\song.bak");
			}
		}
		
		//关闭下载列表
		private void btnClosePanel2_Click(object sender, System.EventArgs e)
		{
			panelDownLoad.Visible = false;
		}
		
		//删除歌曲
		private void btnDeleteSong_Click(object sender, System.EventArgs e) 
		{
			if (dgvUnload.Rows.Count > 0)
			{
				if (dgvUnload.CurrentRow==null)
				{
					MessageBox.Show("请选中你要删除的歌曲!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					// Index 0 is the song being downloaded, so deleting it must stop the transfer
					// as well as update the queue.
					int index = dgvUnload.CurrentRow.Index;
					//若删除第一首歌
					if (index == 0)
					{
						// When paused, downloading is resumed first so the loop runs again and
						// moves on. Temp files named <number>.??? in the download folder are
						// deleted here, because no transfer is running that would clean them up.
						if (enumDownLoadState == EnumDownLoadState.Pasuse)
						{
							enumDownLoadState = EnumDownLoadState.Play;
							this.btnPauseOrPlay.Image = Resources.PauseHS;
							this.mainSocket.bl_CancelDownLoad = false;
							this.bl_RunDownLoadSong = true;
							string strDownloadingSongNo = dgvUnload.Rows[0].Cells[0].Value.ToString().Trim();
							//获取临时文件
							string[] files = Directory.GetFiles(strLocalSongDownLoadPath, strDownloadingSongNo + ".???", SearchOption.TopDirectoryOnly);
							if (files.Length > 0)
							{
								foreach (string strTempFile in files)
								{
									//删除该歌曲临时文件
									File.Delete(strTempFile);
								}
							}
						}
						// The cancel and delete flags make the download loop end the current
						// transfer and remove its partial file, in the else branch after the
						// completion check.
						mainSocket.bl_CancelDownLoad = true;
						bl_DeleteDownloadFile = true;
					}
					if (index >= 0)
					{
						string strLocalSongNo = dgvUnload.Rows[index].Cells[0].Value.ToString();
						songNoManager.RemoveSongNo(strLocalSongNo);
						dgvUnload.Rows.RemoveAt(index);
						if (dicDownSong.ContainsKey(strLocalSongNo))
						{
							dicDownSong.Remove(strLocalSongNo);
						}

						// song_u.txt is rewritten without this number's 10-byte line.
						if (File.Exists(strLocalSongDownLoadPath + "\\song_u.txt"))
						{
							byte[] byteCurrentSong = Encoding.Default.GetBytes(strLocalSongNo);
							DeleteSongNo8(strLocalSongDownLoadPath + "\\song_u.txt", byteCurrentSong);
						}
						
						// Resets the link text of this song on the current page, so it can be
						// queued again.
						foreach (DataGridViewRow dr in dgvMain.Rows)
						{
							SetDatagridViewDel setCaoZuoDel = null;

							if (dr.Cells[0].Value.Equals(strLocalSongNo))
							{
								if (this.InvokeRequired)
								{
									if(setCaoZuoDel==null)
										setCaoZuoDel= new SetDatagridViewDel((s)=>dr.Cells[16].Value=s);
									this.Invoke(setCaoZuoDel, new object[] { "加入下载列表" });
								}
								else
								{
									dr.Cells[16].Value = "加入下载列表";
								}
								break;
							}
						}
						if (dgvUnload.Rows.Count == 0)
						{
							UpdateProgressBar_Zero();
						}
					}
				}
			}
		}
		
		//上移功能
		private void btnMoveUp_Click(object sender, System.EventArgs e) 
		{
			// Requires at least three rows and a current row at index 2 or higher: row 0 is
			// downloading, and row 1 must not move above it.
			if (dgvUnload.Rows.Count > 2)
			{
				if (dgvUnload.CurrentRow != null)
				{
					if (dgvUnload.CurrentRow.Index > 1)
					{
						int toIndex = dgvUnload.CurrentRow.Index - 1;
						string songNo = dgvUnload.CurrentRow.Cells[0].Value.ToString();
						string songName = dgvUnload.CurrentRow.Cells[1].Value.ToString();
						string songerName = dgvUnload.CurrentRow.Cells[2].Value.ToString();
						
						string songNo2 = dgvUnload.Rows[toIndex].Cells[0].Value.ToString();
						string songName2 = dgvUnload.Rows[toIndex].Cells[1].Value.ToString();
						string songerName2 = dgvUnload.Rows[toIndex].Cells[2].Value.ToString();
						
						// songNoManager swaps the same two numbers, upper one first, so the
						// download order follows the grid. Only cells 0-2 are swapped; the status
						// cell stays put, and it holds the same "未下载" text in every row after row
						// 0.
						this.songNoManager.JiaoHuanWeiZhi(songNo2, songNo);
						
						dgvUnload.Rows[toIndex].Cells[0].Value=songNo;
						dgvUnload.Rows[toIndex].Cells[1].Value=songName;
						dgvUnload.Rows[toIndex].Cells[2].Value=songerName;
						
						dgvUnload.CurrentRow.Cells[0].Value = songNo2;
						dgvUnload.CurrentRow.Cells[1].Value = songName2;
						dgvUnload.CurrentRow.Cells[2].Value = songerName2;
						//选中被移动的行
						foreach (DataGridViewRow dr in dgvUnload.Rows)
						{
							// Selects the moved song at its new position, so repeated clicks keep
							// moving the same song.
							if (dr.Cells[0].Value.Equals(songNo))
							{
								dr.Cells[0].Selected=true;
								break;
							}
						}
					}
				}
				else
				{
					MessageBox.Show("请单击选中要移动的歌曲", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		//优先功能
		private void btnSecond_Click(object sender, System.EventArgs e) 
		{
			if (dgvUnload.Rows.Count > 2)
			{
				if (dgvUnload.CurrentRow != null)
				{
					// Moves the current row to index 1, just behind the active download, and
					// shifts the rows in between down by one. With [A,B,C,D] and D current, the
					// result is [A,D,B,C].
					if (dgvUnload.CurrentRow.Index > 1)
					{
						int index = dgvUnload.CurrentRow.Index;
						string songNo = dgvUnload.CurrentRow.Cells[0].Value.ToString();
						string songName = dgvUnload.CurrentRow.Cells[1].Value.ToString();
						string songerName = dgvUnload.CurrentRow.Cells[2].Value.ToString();
						
						// YouXian makes the same move inside songNoManager.
						this.songNoManager.YouXian(songNo);
						for (int i = index - 1; i >= 1; i--)
						{
							string tmpsongNo = dgvUnload.Rows[i].Cells[0].Value.ToString();
							string tmpsongName = dgvUnload.Rows[i].Cells[1].Value.ToString();
							string tmpsongerName = dgvUnload.Rows[i].Cells[2].Value.ToString();
							dgvUnload.Rows[i + 1].Cells[0].Value = tmpsongNo;
							dgvUnload.Rows[i + 1].Cells[1].Value = tmpsongName;
							dgvUnload.Rows[i + 1].Cells[2].Value = tmpsongerName;
						}
						dgvUnload.Rows[1].Cells[0].Value = songNo;
						dgvUnload.Rows[1].Cells[1].Value = songName;
						dgvUnload.Rows[1].Cells[2].Value = songerName;
						dgvUnload.CurrentCell=null;
					}
				}
				else
				{
					MessageBox.Show("请单击选中要优先下载的歌曲", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		//下移功能
		private void btnMoveDown_Click(object sender, System.EventArgs e) 
		{
			if (dgvUnload.Rows.Count > 2)
			{
				if (dgvUnload.CurrentRow!=null)
				{
					// Row 0, which is downloading, and the last row cannot move down.
					if (dgvUnload.CurrentRow.Index > 0 && dgvUnload.CurrentRow.Index!=dgvUnload.Rows.Count-1)
					{
						int toIndex = dgvUnload.CurrentRow.Index + 1;
						string songNo = dgvUnload.CurrentRow.Cells[0].Value.ToString();
						string songName = dgvUnload.CurrentRow.Cells[1].Value.ToString();
						string songerName = dgvUnload.CurrentRow.Cells[2].Value.ToString();
						
						string songNo2 = dgvUnload.Rows[toIndex].Cells[0].Value.ToString();
						string songName2 = dgvUnload.Rows[toIndex].Cells[1].Value.ToString();
						string songerName2 = dgvUnload.Rows[toIndex].Cells[2].Value.ToString();
						
						
						// The argument order matches btnMoveUp_Click: the upper number first, then
						// the lower.
						this.songNoManager.JiaoHuanWeiZhi(songNo, songNo2);
						
						dgvUnload.Rows[toIndex].Cells[0].Value=songNo;
						dgvUnload.Rows[toIndex].Cells[1].Value=songName;
						dgvUnload.Rows[toIndex].Cells[2].Value=songerName;
						
						dgvUnload.CurrentRow.Cells[0].Value = songNo2;
						dgvUnload.CurrentRow.Cells[1].Value = songName2;
						dgvUnload.CurrentRow.Cells[2].Value = songerName2;
						//选中被移动的行
						foreach (DataGridViewRow dr in dgvUnload.Rows)
						{
							if (dr.Cells[0].Value.Equals(songNo))
							{
								dr.Cells[0].Selected=true;
								break;
							}
						}
					}
				}
				else
				{
					MessageBox.Show("请单击选中要移动的歌曲", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
		}
		//行自动从1开始
		void dgvMain_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
		{
			try
			{
				// Draws the 1-based row index in the row header, 15 px right of and 5 px below the
				// row's corner. Numbering restarts at 1 on every page, because dgvMain holds only
				// one page.
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(dgvMain.RowHeadersDefaultCellStyle.ForeColor);
				e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? dgvMain.Font, brush, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 5);
				brush.Dispose();
			}
			catch(Exception r)
			{
				MessageBox.Show("添加行号时发生错误，错误信息："+r.Message,"操作失败");
			}
		}
		
		//全选复选框改变事件
		private void chkSelect_CheckedChanged(object sender, System.EventArgs e)
		{
			// Acts only on the rows of the current page. Values are stored as the strings "true"
			// and "false" to match the text dtSong supplies in column 17.
			if (chkSelect.Checked)
			{
				//全选
				foreach (DataGridViewRow dr in dgvMain.Rows)
				{
					if (!bool.Parse(dr.Cells[17].Value.ToString()))
					{
						dr.Cells[17].Value = "true";
					}
				}
			}
			else
			{
				//全不选
				foreach (DataGridViewRow dr in dgvMain.Rows)
				{
					if (bool.Parse(dr.Cells[17].Value.ToString()))
					{
						dr.Cells[17].Value = "false";
					}
				}
			}
		}
		
		//下载歌曲-行号自动变
		private void dgvUnload_RowPostPaint(object sender, System.Windows.Forms.DataGridViewRowPostPaintEventArgs e)
		{
			try
			{
				// Numbers the queue grid the same way dgvMain_RowPostPaint numbers the main grid.
				System.Drawing.SolidBrush brush = new System.Drawing.SolidBrush(dgvUnload.RowHeadersDefaultCellStyle.ForeColor);
				e.Graphics.DrawString((e.RowIndex + 1).ToString(), e.InheritedRowStyle.Font ?? dgvUnload.Font, brush, e.RowBounds.Location.X + 15, e.RowBounds.Location.Y + 5);
				brush.Dispose();
			}
			catch(Exception r)
			{
				MessageBox.Show("添加行号时发生错误，错误信息："+r.Message,"操作失败");
			}
		}
		//全删除
		private void btnDeleteAll_Click(object sender, System.EventArgs e) 
		{
			if (dgvUnload.Rows.Count > 0)
			{
				if (MessageBox.Show("真的要全部删除吗？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
				{
					// The queue file is deleted first, because the loop below doesn't rewrite it
					// for each song.
					if (File.Exists(strLocalSongDownLoadPath + "\\song_u.txt"))
					{
						File.Delete(strLocalSongDownLoadPath + "\\song_u.txt");
					}
					// Resuming first lets the download loop run again and handle the cancel set
					// for row 0.
					if (enumDownLoadState == EnumDownLoadState.Pasuse)
					{
						enumDownLoadState = EnumDownLoadState.Play;
						this.btnPauseOrPlay.Image = Resources.PauseHS;
						this.mainSocket.bl_CancelDownLoad = false;
						this.bl_RunDownLoadSong = true;
					}
					int	rowCnt = dgvUnload.Rows.Count;
					// Deletes from the last row upward, so removing a row never shifts the indexes
					// still to be visited. Row 0, the active download, is cancelled and its
					// partial file is marked for deletion.
					for(int i = rowCnt - 1; i >= 0; i--)
					{
						if (i == 0)
						{
							mainSocket.bl_CancelDownLoad = true;
							bl_DeleteDownloadFile = true;
						}
						if (i >= 0)
						{
							string strLocalSongNo = dgvUnload.Rows[i].Cells[0].Value.ToString();
							songNoManager.RemoveSongNo(strLocalSongNo);
							dgvUnload.Rows.RemoveAt(i);
							if (dicDownSong.ContainsKey(strLocalSongNo))
							{
								dicDownSong.Remove(strLocalSongNo);
							}
							foreach (DataGridViewRow dr in dgvMain.Rows)
							{
								SetDatagridViewDel setCaoZuoDel = null;
								
								if (dr.Cells[0].Value.Equals(strLocalSongNo))
								{
									if (this.InvokeRequired)
									{
										if(setCaoZuoDel==null)
											setCaoZuoDel= new SetDatagridViewDel((s)=>dr.Cells[16].Value=s);
										this.Invoke(setCaoZuoDel, new object[] { "加入下载列表" });
									}
									else
									{
										dr.Cells[16].Value = "加入下载列表";
									}
									break;
								}
							}
							dgvUnload.Refresh();
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Selecting row 0 makes it the current row, so the check below passes whenever the queue
		/// is not empty. Pause sets the cancel flag to end the transfer and parks the loop; play
		/// clears both.
		/// </summary>
		private void btnPauseOrPlay_Click(object sender, System.EventArgs e) 
		{
			if (dgvUnload.Rows.Count > 0)
			{
				this.dgvUnload.Rows[0].Selected=true;
				dgvUnload.Rows[0].Cells[0].Selected=true;
				if (dgvUnload.CurrentRow!=null)
				{
					if (dgvUnload.CurrentRow.Index == 0)
					{
						if (enumDownLoadState == EnumDownLoadState.Play)
						{
							enumDownLoadState = EnumDownLoadState.Pasuse;
							this.btnPauseOrPlay.Image = Resources.PlayHS;
							this.mainSocket.bl_CancelDownLoad = true;
							this.bl_RunDownLoadSong = false;
						}
						else
						{
							enumDownLoadState = EnumDownLoadState.Play;
							this.btnPauseOrPlay.Image = Resources.PauseHS;
							this.mainSocket.bl_CancelDownLoad = false;
							this.bl_RunDownLoadSong = true;
						}
					}
				}
			}
		}
		
		//退出系统
		private void toolStripBtnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		//清除过期的歌单备份目录
		private void ClearBak(string strpath)
		{
			//如果原始备份目录超出了100M就直接删除
			float pathsize = System.Convert.ToSingle(GetDirectoryLength(strpath))/1024/1024;
			// Acts only when the backup root exceeds 100 MB (bytes / 1024 / 1024). It then deletes
			// every day folder except the one whose name contains today's long date, removing the
			// files first and then the empty folder.
			if (pathsize > 100)
			{
				string[] subPaths = Directory.GetDirectories(strpath);
				foreach (string subPath in subPaths)
				{
					if (subPath.Contains(DateTime.Now.ToLongDateString()))
					{
						continue;
					}
					else
					{
						DirectoryInfo dirInfo = new DirectoryInfo(subPath);
						if (dirInfo.GetFiles().Length > 0)
						{
							foreach (FileInfo fi in dirInfo.GetFiles())
							{
								fi.Delete();
							}
						}
						Directory.Delete(subPath);
					}
				}
			}
		}
		
		/// <summary>
		/// 计算目录大小(包括子目录)
		/// </summary>
		/// <param name="dirPath"></param>
		/// <returns>long,字节</returns>
		private long GetDirectoryLength(string dirPath)
		{
			// Adds up file sizes recursively. A path that is not a directory is measured as a
			// single file, and FileInfo.Length throws if no such file exists.
			long len = 0;   
			//判断该路径是否存在（是否为文件夹）
			if(!Directory.Exists(dirPath))
			{   
				
				//查询文件的大小
				len = this.FileSize(dirPath);
			}        
			else
			{   
				//定义一个DirectoryInfo对象
				DirectoryInfo di = new DirectoryInfo(dirPath);   
				
				//通过GetFiles方法,获取di目录中的所有文件的大小
				foreach(FileInfo temp in di.GetFiles())
				{   
					len += temp.Length;   
				}   
				
				//获取di中所有的文件夹,并存到一个新的对象数组中,以进行递归

				DirectoryInfo[] dis = di.GetDirectories();
				if (dis.Length > 0)
				{
					
					for(int i=0;i<dis.Length;i++)
					{   
						len += GetDirectoryLength(dis[i].FullName);   
					}  
				}
			}   
			return len;
		}
		
		/// <summary>
		/// 获取文件的大小（实际上就是给出文件的具体路径）
		/// </summary>
		/// <param name="filePath"></param>
		/// <returns></returns>
		private long FileSize(string filePath)
		{
			FileInfo fi = new FileInfo(filePath);
			return fi.Length;
		}
		
		//查看下载歌曲历史记录
		private void toolStripBtnHistory_Click(object sender, System.EventArgs e)
		{
			frmDownHistory frm = new frmDownHistory(strLocalSongDownLoadPath);
			frm.ShowDialog();
			frm.Close();
		}
		
		//tvView视图
		private void tvView_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			try
			{
				if (this.tvView.SelectedNode != null)
				{
					//取消全选的复选框
					if (chkSelect.Checked)
					{
						chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
						chkSelect.Checked = false;
						chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
					}
					this.dgvMain.Rows.Clear();
					lblPageCount.Text = "1 / 1";

					this.bl_Query = true;
					// Child nodes are singer names, so selecting one filters dtSong by that exact
					// singer name.
					if (tvView.SelectedNode.Parent != null)
					{
						dv = new DataView(dsSong1.dtSong);
						dv.RowFilter = "Singer = '" + this.tvView.SelectedNode.Text.Trim().Replace("'", "''") + "'";
						dv.Sort = "WordCount";
						pageIndex = 1;
						this.GetPageForDgv();
						this.refreshBtnPage();
						UpdateUnloadSongsState();
					}
					else
					{
						// The first nine roots map by position to area codes 1 to 9. The first
						// time a root is selected, it gets one child for each distinct non-empty
						// singer in that area, sorted by singer spelling.
						if (this.tvView.SelectedNode.Index <= 8)
						{
							dv = new DataView(dsSong1.dtSong);
							dv.RowFilter = "Area ='" + (this.tvView.SelectedNode.Index + 1).ToString() + "'";
							dv.Sort = "SingerSpell";
							if (this.tvView.SelectedNode.Nodes.Count <= 0)
							{
								this.tvView.BeginUpdate();
								foreach (DataRowView rowView in dv)
								{
									// ItemArray[4] is the singer field. Names are trimmed, so
									// padded copies of the same name collapse into one node.
									string str = rowView.Row.ItemArray[4].ToString().Trim();
									if (!string.IsNullOrEmpty(str))
									{
										if (!this.tvView.SelectedNode.Nodes.ContainsKey(str))
										{
											this.tvView.SelectedNode.Nodes.Add(str, str,3);
										}
									}
								}
								this.tvView.EndUpdate();
							}
						}
						else
						{
							//团体和全部歌星
							if (this.tvView.SelectedNode.Nodes.Count <= 0)
							{
								// The last root collects singers from areas 1-6 and then 7-9,
								// removing duplicate names. The key is the first song number seen
								// for that singer, and it becomes the node key.
								Dictionary<string, string> dicSinger = new Dictionary<string, string>();
								dv = new DataView(dsSong1.dtSong);
								dv.RowFilter = "Area in(1,2,3,4,5,6)";
								dv.Sort = "SingerSpell";
								foreach (DataRowView rowView in dv)
								{
									string strKey = rowView.Row.ItemArray[0].ToString();
									string str = rowView.Row.ItemArray[4].ToString().Trim();
									if (!string.IsNullOrEmpty(str))
									{
										if (!dicSinger.ContainsValue(str))
										{
											// ContainsValue scans every value collected so far, so
											// each row costs time in proportion to the number of
											// singers already gathered.
											dicSinger.Add(strKey,str);
										}
									}
								}
								
								dv.RowFilter = "Area in(7,8,9)";
								dv.Sort = "SingerSpell";
								foreach (DataRowView rowView in dv)
								{
									string strKey = rowView.Row.ItemArray[0].ToString();
									string str = rowView.Row.ItemArray[4].ToString().Trim();
									if (!string.IsNullOrEmpty(str))
									{
										if (!dicSinger.ContainsValue(str))
										{
											dicSinger.Add(strKey,str);
										}
									}
								}
								this.tvView.BeginUpdate();
								foreach (KeyValuePair<string, string> kv in dicSinger)
								{
									this.tvView.SelectedNode.Nodes.Add(kv.Key,kv.Value,3);
								}
								this.tvView.EndUpdate();
							}
						}
					}
				}
			}
			catch (Exception)
			{}
		}
		
		//把已经下载的歌曲清除在已经加入下载列表的文件中
		private void DeleteSongNo8(string strPath, byte[] byteCurrentSong)
		{
			// Lines in song_u.txt are an 8-byte number plus \r\n, 10 bytes each, so the scan steps
			// by 10 and compares only the first 8 bytes. byteCurrentSong needs at least 8 bytes.
			byte[] byteTemp = File.ReadAllBytes(strPath);
			int indexStart = -1;
			for (int index = 0; index < byteTemp.Length; index = index + 10)
			{
				if ((byteTemp[index] == byteCurrentSong[0]) && (byteTemp[index + 1] == byteCurrentSong[1]) 
				    && (byteTemp[index + 2] == byteCurrentSong[2]) && (byteTemp[index + 3] == byteCurrentSong[3])
				    && (byteTemp[index + 4] == byteCurrentSong[4]) && (byteTemp[index + 5] == byteCurrentSong[5]) 
				    && (byteTemp[index + 6] == byteCurrentSong[6]) && (byteTemp[index + 7] == byteCurrentSong[7]))
				{
					indexStart = index;
					break;
				}
			}
			// Copies everything except the first matching 10-byte line. Removing 22222222 from
			// "11111111\r\n22222222\r\n" finds it at offset 10 and keeps the first 10 bytes. With
			// no match, the file is left untouched.
			if (indexStart >= 0)
			{
				byte[] byteTemp2 = new byte[byteTemp.Length - 10];
				for (int i = 0; i < indexStart; i++)
				{
					byteTemp2[i] = byteTemp[i];
				}
				for (int i = indexStart + 10; i < byteTemp.Length; i++)
				{
					byteTemp2[i - 10] = byteTemp[i];
				}
				File.WriteAllBytes(strPath, byteTemp2);
			}
		}
		//窗体关闭事件
		void frmMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			// Abort raises ThreadAbortException in RunDownLoadSong, whose outer catch then skips
			// starting a replacement thread. Environment.Exit then ends the disk-check thread and
			// the rest of the process.
			downloadThread.Abort();
			Application.Exit();
			System.Environment.Exit(0);
		}
		
		//显示界面
		private void MenuItemShow_JieMian_Click(object sender, System.EventArgs e)
		{
			this.Visible = true;
			this.WindowState = FormWindowState.Normal;
		}
		void MenuItemExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		//首页
		private void btnTop_Click(object sender, System.EventArgs e)
		{
			if (chkSelect.Checked)
			{
				chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
				chkSelect.Checked = false;
				chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
			}
			// Page 1 is the first page, so Top and Back are disabled and Next and Foot are
			// enabled.
			pageIndex = 1;
			this.GetPageForDgv();
			UpdateUnloadSongsState();
			
			this.btnTop.Enabled = false;
			this.btnBack.Enabled = false;
			this.btnNext.Enabled = true;
			this.btnFoot.Enabled = true;
		}
		//上一页
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			if (chkSelect.Checked)
			{
				chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
				chkSelect.Checked = false;
				chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
			}
			// Back and Next are bounded by pageIndex, so extra clicks at either end do nothing.
			if (pageIndex > 1)
			{
				pageIndex--;
				this.GetPageForDgv();
				UpdateUnloadSongsState();
				
				this.btnNext.Enabled = true;
				this.btnFoot.Enabled = true;
			}
		}
		//下一页
		private void btnNext_Click(object sender, System.EventArgs e)
		{
			if (chkSelect.Checked)
			{
				chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
				chkSelect.Checked = false;
				chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
			}
			if (pageIndex < pageCount)
			{
				pageIndex++;
				this.GetPageForDgv();
				UpdateUnloadSongsState();
				
				this.btnTop.Enabled = true;
				this.btnBack.Enabled = true;
			}
		}
		//尾页
		private void btnFoot_Click(object sender, System.EventArgs e)
		{
			if (chkSelect.Checked)
			{
				chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
				chkSelect.Checked = false;
				chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
			}
			// pageCount is 0 until a view has been paged; GetPageForDgv then raises pageIndex to
			// 1.
			pageIndex = pageCount;
			this.GetPageForDgv();
			UpdateUnloadSongsState();
			
			this.btnFoot.Enabled = false;
			this.btnNext.Enabled = false;
			this.btnTop.Enabled = true;
			this.btnBack.Enabled = true;
		}
		
		
		/// <summary>
		/// Enables all four paging buttons. The filters call it after building a new view, so no
		/// button stays disabled from an earlier page.
		/// </summary>
		private void refreshBtnPage()
		{
			this.btnFoot.Enabled = true;
			this.btnNext.Enabled = true;
			this.btnTop.Enabled  = true;
			this.btnBack.Enabled = true;
		}
		//跳转
		private void btnGo_Click(object sender, System.EventArgs e)
		{
			if (string.IsNullOrEmpty(txtPageIndex.Text.Trim()))
			{
				MessageBox.Show("请输入要跳转的页数!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else if (!IsShuZi(txtPageIndex.Text))
			{
				MessageBox.Show("页数只能输入正数,且不能超过最大页数!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				if (chkSelect.Checked)
				{
					chkSelect.CheckedChanged -= new System.EventHandler(this.chkSelect_CheckedChanged);
					chkSelect.Checked = false;
					chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
				}
				try
				{
					// IsShuZi has already ensured the text is digits only. A value too large for
					// int makes TryParse return false and leave 0, which GetPageForDgv raises to
					// 1; "0" behaves the same way. A page number above pageCount changes nothing.
					int page = 1;
					int.TryParse(txtPageIndex.Text, out page);
					if (page > pageCount)
					{
						if (!btnNext.Enabled)
							btnNext.Enabled = true;
						if (!btnFoot.Enabled)
							btnFoot.Enabled = true;
						return;
					}
					else
					{
						pageIndex = page;
					}
					if (!btnTop.Enabled)
						btnTop.Enabled = true;
					if (!btnBack.Enabled)
						btnBack.Enabled = true;
					if (!btnNext.Enabled)
						btnNext.Enabled = true;
					if (!btnFoot.Enabled)
						btnFoot.Enabled = true;
					this.GetPageForDgv();
					UpdateUnloadSongsState();
				}
				catch
				{}
			}
		}
		//验证是否为正数
		private bool IsShuZi(string strText)
		{
			// Matches digits only, including the empty string; callers check for empty text first.
			if (Regex.IsMatch(strText, "^[0-9]*$"))
			{
				//匹配
				return true;
			}
			else
			{
				//不匹配
				return false;
			}
		}
		//点击软件升级菜单
		private void toolStripBtnUpdateSystem_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Update flow: ask the version service, offer the upgrade, and download the
				// package into softwareUpdate under the download folder. It then stores the new
				// version in XMLSelectDisk.xml, starts the updater program and kills the client
				// process. Any exception, such as a non-numeric version reaching int.Parse, is
				// swallowed by the empty catch.
				TcpSend UPDATESocket = new TcpSend(strServer, int.Parse(strPort));
				if (UPDATESocket.Connect())
				{
					string serviceUrl = "http://"+ strServer + "/WAddSongVersion.svc/WAddSongNewVersion";
					string UserQuery = "SFVersion=" + strSoftVer + "&UDongle=" + strDogNo;
					
					string strVerNo = UPDATESocket.GetSoftwareVersion(serviceUrl, UserQuery);
					progressBar1.Value = 0;
					
					string url = string.Empty;
					
					Int32 intFileCount = UPDATESocket.intFileCount;
					
					
					// A file count of 0 in the version reply means no package is available.
					if (intFileCount == 0)
					{
						UPDATESocket.Disconnect();
						MessageBox.Show("云服务客户端已经是最新版本了！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					// The upgrade is offered whenever the two version numbers differ, in either
					// direction.
					if (int.Parse(strVerNo) > int.Parse(this.strSoftVer) || int.Parse(this.strSoftVer) > int.Parse(strVerNo))
					{
						if (MessageBox.Show("你现在要进行软件升级吗？", "询问",MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
						{
							UPDATESocket.Disconnect();
							return;
						}
					}
					else
					{
						UPDATESocket.Disconnect();
						MessageBox.Show("云服务客户端已经是最新版本了！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					//下载升级文件
					string UserQueryFN = "SFFNo=1&UDongle=" + strDogNo;
					serviceUrl = "http://"+ strServer + "/WUpgradefile.svc/GetWUpgradefile";
					
					UPDATESocket.GetSoftWareNewFile(serviceUrl, UserQueryFN);

					url = UPDATESocket.bucket;
					UPDATESocket.Disconnect();
					
					if (url.Length > 0)
					{
						if (!Directory.Exists(strLocalSongDownLoadPath + "\\softwareUpdate"))
						{
							Directory.CreateDirectory(strLocalSongDownLoadPath + "\\softwareUpdate");
						}
						
						if (File.Exists(strLocalSongDownLoadPath + "\\softwareUpdate\\WinCloudMusic.exe.zip"))
						{
							File.Delete(strLocalSongDownLoadPath + "\\softwareUpdate\\WinCloudMusic.exe.zip");
						}
						
						panelUpdate.Visible = true;
						panelUpdate.Refresh();
						
						bool success = false;
						// Retries the whole download, reconnecting each time, until the bar
						// reaches 100; there is no limit on attempts.
						while (!success)
						{
							UPDATESocket.Connect();
							UPDATESocket.OpenDownload(url, strLocalSongDownLoadPath + "\\softwareUpdate\\WinCloudMusic.exe.zip", true);
							try
							{
								while (UPDATESocket.DoDownload() > 0)
								{
									// Here the percentage uses bytes_total alone: 5,000,000 of
									// 20,000,000 bytes shows 25.
									progressBar2.Value = (int) (UPDATESocket.bytes_total * 100 / UPDATESocket.intFileLength);
									if (progressBar2.Value == 100)
									{
										success = true;
									}
									Application.DoEvents();
								}
							}
							catch (Exception)
							{
							}
							UPDATESocket.Disconnect();
						}
							
						if (progressBar2.Value == 100)
						{
							panelUpdate.Visible = false;
						}
						else
						{
							MessageBox.Show("下载软件最新版本中断，请检查网络连接异常!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							this.Close();
							Environment.Exit(0);
						}
					}
					else
					{
						MessageBox.Show("下载软件最新版本中断，请检查网络连接异常!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
					
					
					if (MessageBox.Show("已经下载完毕，云服务客户端必须退出才能完成更新,是否继续操作？", "询问", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						this.strSoftVer = strVerNo;
						XmlDocument xmlDoc = new XmlDocument();
						xmlDoc.Load(Application.StartupPath + "\\XMLSelectDisk.xml");
						// Writes the new version into the softVer element under config.
						XmlNode node = xmlDoc.SelectSingleNode("config//softVer");
						if (node != null)
						{
							node.InnerXml = strSoftVer;
							xmlDoc.Save(Application.StartupPath + "\\XMLSelectDisk.xml");
						}
						string strExeFile = Application.StartupPath + "\\CloudMusicUpate.exe";
						if (File.Exists(strExeFile))
						{
							Process.Start(strExeFile);
						}
						//先把进程杀掉把,然后开启一个进程去替换升级之前的软件
						this.KillWinCloudMusic();						
					}
				}
			}
			catch
			{}
		}
		
		//因为是委托的方法必须有相同的参数和返回值类型
		public void UpdateSysytem(object objMsg)
		{
		}
		
		private void KillWinCloudMusic()
		{
			// Kills the first running process whose name contains "WinCloudMusic" and stops there.
			Process[] processes = Process.GetProcesses();
			foreach (Process process in processes)
			{
				if (process.ProcessName.IndexOf("WinCloudMusic") >= 0)
				{
					process.Kill();
					break;
				}
			}
		}

		//信息反馈
		private void toolStripBtnPostMsg_Click(object sender, System.EventArgs e)
		{
			frmGuestMsg frm = new frmGuestMsg(strServer, strPort, strDogNo, strDogUser, strDogPass, strLocalSongDownLoadPath);
			frm.ShowDialog();
			frm.Close();
		}
	}
}
