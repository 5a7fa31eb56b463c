using WinCloudMusic.Properties;

namespace WinCloudMusic
{
	partial class frmMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		#region Windows 窗体设计器生成的代码

		/// <summary>
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripBtnSysSet = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnUpdateSong = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnQuery = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnNewSong = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnHistory = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnUpdateSystem = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnPostMsg = new System.Windows.Forms.ToolStripButton();
			this.toolStripBtnExit = new System.Windows.Forms.ToolStripButton();
			this.dgvMain = new System.Windows.Forms.DataGridView();
			this.colNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSongType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colLanguage = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSongName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSinger = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colArea = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSingerSpell = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colWordCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colTone = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDance = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCategory = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colSongSpell = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMP3Doc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMaxVolume = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colIsExistsSongDoc = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colPictureType = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colCaoZuo = new System.Windows.Forms.DataGridViewLinkColumn();
			this.ColSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.lblTip = new System.Windows.Forms.Label();
			this.panelDownLoad = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.btnDeleteAll = new System.Windows.Forms.Button();
			this.dgvUnload = new System.Windows.Forms.DataGridView();
			this.coldgvUpload_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.coldgvUnload_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Col_unloadSinger = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.coldgvUnload_operate = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnSecond = new System.Windows.Forms.Button();
			this.btnDeleteSong = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.dgvDownload = new System.Windows.Forms.DataGridView();
			this.colDownload_No = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDownload_Name = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.col_loadSinger = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colDownload_CaoZuo = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.btnClosePanel2 = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.btnClosePannel = new System.Windows.Forms.Button();
			this.lblSongName = new System.Windows.Forms.Label();
			this.lblSpeed = new System.Windows.Forms.Label();
			this.lblPercert = new System.Windows.Forms.Label();
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tvView = new System.Windows.Forms.TreeView();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lvView = new System.Windows.Forms.ListView();
			this.btnDanceType = new System.Windows.Forms.Button();
			this.btnCategory = new System.Windows.Forms.Button();
			this.btnArea = new System.Windows.Forms.Button();
			this.btnLanguage = new System.Windows.Forms.Button();
			this.btnNewSong = new System.Windows.Forms.Button();
			this.btnALL = new System.Windows.Forms.Button();
			this.btnGo = new System.Windows.Forms.Button();
			this.lblPageCount = new System.Windows.Forms.Label();
			this.txtPageIndex = new System.Windows.Forms.TextBox();
			this.btnFoot = new System.Windows.Forms.Button();
			this.btnBack = new System.Windows.Forms.Button();
			this.btnNext = new System.Windows.Forms.Button();
			this.btnTop = new System.Windows.Forms.Button();
			this.btnPauseOrPlay = new System.Windows.Forms.Button();
			this.chkSelect = new System.Windows.Forms.CheckBox();
			this.btnDownload = new System.Windows.Forms.Button();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.btnSearch = new System.Windows.Forms.Button();
			this.dsSong1 = new WinCloudMusic.dsSong();
			this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.MenuItemShow_JieMian = new System.Windows.Forms.ToolStripMenuItem();
			this.MenuItemExit = new System.Windows.Forms.ToolStripMenuItem();
			this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.panelUpdate = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.progressBar2 = new System.Windows.Forms.ProgressBar();
			this.toolStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMain)).BeginInit();
			this.panelDownLoad.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvUnload)).BeginInit();
			this.tabPage2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dsSong1)).BeginInit();
			this.contextMenuStrip1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.panelUpdate.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolStrip1
			// 
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.toolStripBtnSysSet,
									this.toolStripBtnUpdateSong,
									this.toolStripBtnQuery,
									this.toolStripBtnNewSong,
									this.toolStripBtnHistory,
									this.toolStripBtnUpdateSystem,
									this.toolStripBtnPostMsg,
									this.toolStripBtnExit});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(906, 55);
			this.toolStrip1.TabIndex = 0;
			this.toolStrip1.Text = "toolStrip1";
			// 
			// toolStripBtnSysSet
			// 
			this.toolStripBtnSysSet.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnSysSet.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnSysSet.Image")));
			this.toolStripBtnSysSet.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnSysSet.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnSysSet.Name = "toolStripBtnSysSet";
			this.toolStripBtnSysSet.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnSysSet.Text = "系统设置";
			this.toolStripBtnSysSet.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnSysSet.Click += new System.EventHandler(this.toolStripBtnSysSet_Click);
			// 
			// toolStripBtnUpdateSong
			// 
			this.toolStripBtnUpdateSong.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnUpdateSong.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnUpdateSong.Image")));
			this.toolStripBtnUpdateSong.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnUpdateSong.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnUpdateSong.Name = "toolStripBtnUpdateSong";
			this.toolStripBtnUpdateSong.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnUpdateSong.Text = "查找歌曲";
			this.toolStripBtnUpdateSong.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnUpdateSong.Click += new System.EventHandler(this.toolStripBtnUpdateSong_Click);
			// 
			// toolStripBtnQuery
			// 
			this.toolStripBtnQuery.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnQuery.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnQuery.Image")));
			this.toolStripBtnQuery.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnQuery.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnQuery.Name = "toolStripBtnQuery";
			this.toolStripBtnQuery.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnQuery.Text = "下载列表";
			this.toolStripBtnQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnQuery.Click += new System.EventHandler(this.toolStripBtnQuery_Click);
			// 
			// toolStripBtnNewSong
			// 
			this.toolStripBtnNewSong.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnNewSong.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnNewSong.Image")));
			this.toolStripBtnNewSong.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnNewSong.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnNewSong.Name = "toolStripBtnNewSong";
			this.toolStripBtnNewSong.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnNewSong.Text = "批量下载";
			this.toolStripBtnNewSong.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnNewSong.Click += new System.EventHandler(this.toolStripBtnNewSong_Click);
			// 
			// toolStripBtnHistory
			// 
			this.toolStripBtnHistory.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnHistory.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnHistory.Image")));
			this.toolStripBtnHistory.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnHistory.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnHistory.Name = "toolStripBtnHistory";
			this.toolStripBtnHistory.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnHistory.Text = "下载完成";
			this.toolStripBtnHistory.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnHistory.Click += new System.EventHandler(this.toolStripBtnHistory_Click);
			// 
			// toolStripBtnUpdateSystem
			// 
			this.toolStripBtnUpdateSystem.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnUpdateSystem.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnUpdateSystem.Image")));
			this.toolStripBtnUpdateSystem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnUpdateSystem.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnUpdateSystem.Name = "toolStripBtnUpdateSystem";
			this.toolStripBtnUpdateSystem.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnUpdateSystem.Text = "软件升级";
			this.toolStripBtnUpdateSystem.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnUpdateSystem.Click += new System.EventHandler(this.toolStripBtnUpdateSystem_Click);
			// 
			// toolStripBtnPostMsg
			// 
			this.toolStripBtnPostMsg.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnPostMsg.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnPostMsg.Image")));
			this.toolStripBtnPostMsg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnPostMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnPostMsg.Name = "toolStripBtnPostMsg";
			this.toolStripBtnPostMsg.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnPostMsg.Text = "信息反馈";
			this.toolStripBtnPostMsg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnPostMsg.Click += new System.EventHandler(this.toolStripBtnPostMsg_Click);
			// 
			// toolStripBtnExit
			// 
			this.toolStripBtnExit.Font = new System.Drawing.Font("宋体", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.toolStripBtnExit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtnExit.Image")));
			this.toolStripBtnExit.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.toolStripBtnExit.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBtnExit.Name = "toolStripBtnExit";
			this.toolStripBtnExit.Size = new System.Drawing.Size(63, 52);
			this.toolStripBtnExit.Text = "退出系统";
			this.toolStripBtnExit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.toolStripBtnExit.Click += new System.EventHandler(this.toolStripBtnExit_Click);
			// 
			// dgvMain
			// 
			this.dgvMain.AllowUserToAddRows = false;
			this.dgvMain.AllowUserToDeleteRows = false;
			this.dgvMain.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dgvMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvMain.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.colNumber,
									this.colSongType,
									this.colLanguage,
									this.colSongName,
									this.colSinger,
									this.colArea,
									this.colSingerSpell,
									this.colWordCount,
									this.colTone,
									this.colDance,
									this.colCategory,
									this.colSongSpell,
									this.colMP3Doc,
									this.colMaxVolume,
									this.colIsExistsSongDoc,
									this.colPictureType,
									this.colCaoZuo,
									this.ColSelect});
			this.dgvMain.Location = new System.Drawing.Point(0, 0);
			this.dgvMain.Name = "dgvMain";
			this.dgvMain.RowHeadersWidth = 61;
			this.dgvMain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvMain.RowTemplate.Height = 23;
			this.dgvMain.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.dgvMain.Size = new System.Drawing.Size(716, 555);
			this.dgvMain.TabIndex = 1;
			this.dgvMain.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvMain_CellContentClick);
			this.dgvMain.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvMain_RowPostPaint);
			// 
			// colNumber
			// 
			this.colNumber.FillWeight = 0.4412678F;
			this.colNumber.HeaderText = "歌号";
			this.colNumber.Name = "colNumber";
			this.colNumber.ReadOnly = true;
			this.colNumber.Width = 80;
			// 
			// colSongType
			// 
			this.colSongType.HeaderText = "歌曲类型";
			this.colSongType.Name = "colSongType";
			this.colSongType.ReadOnly = true;
			this.colSongType.Visible = false;
			this.colSongType.Width = 96;
			// 
			// colLanguage
			// 
			this.colLanguage.HeaderText = "语别";
			this.colLanguage.Name = "colLanguage";
			this.colLanguage.ReadOnly = true;
			this.colLanguage.Visible = false;
			this.colLanguage.Width = 96;
			// 
			// colSongName
			// 
			this.colSongName.FillWeight = 9.853171F;
			this.colSongName.HeaderText = "歌曲名称";
			this.colSongName.Name = "colSongName";
			this.colSongName.ReadOnly = true;
			this.colSongName.Width = 250;
			// 
			// colSinger
			// 
			this.colSinger.FillWeight = 95.07111F;
			this.colSinger.HeaderText = "歌星";
			this.colSinger.Name = "colSinger";
			this.colSinger.ReadOnly = true;
			this.colSinger.Width = 140;
			// 
			// colArea
			// 
			this.colArea.HeaderText = "国别";
			this.colArea.Name = "colArea";
			this.colArea.ReadOnly = true;
			this.colArea.Visible = false;
			// 
			// colSingerSpell
			// 
			this.colSingerSpell.HeaderText = "主唱拼音";
			this.colSingerSpell.Name = "colSingerSpell";
			this.colSingerSpell.ReadOnly = true;
			this.colSingerSpell.Visible = false;
			// 
			// colWordCount
			// 
			this.colWordCount.HeaderText = "WordCount";
			this.colWordCount.Name = "colWordCount";
			this.colWordCount.Visible = false;
			// 
			// colTone
			// 
			this.colTone.HeaderText = "Tone";
			this.colTone.Name = "colTone";
			this.colTone.Visible = false;
			// 
			// colDance
			// 
			this.colDance.HeaderText = "Dance";
			this.colDance.Name = "colDance";
			this.colDance.Visible = false;
			// 
			// colCategory
			// 
			this.colCategory.HeaderText = "Category";
			this.colCategory.Name = "colCategory";
			this.colCategory.Visible = false;
			// 
			// colSongSpell
			// 
			this.colSongSpell.HeaderText = "SongSpell";
			this.colSongSpell.Name = "colSongSpell";
			this.colSongSpell.Visible = false;
			// 
			// colMP3Doc
			// 
			this.colMP3Doc.HeaderText = "MP3Doc";
			this.colMP3Doc.Name = "colMP3Doc";
			this.colMP3Doc.Visible = false;
			// 
			// colMaxVolume
			// 
			this.colMaxVolume.HeaderText = "MaxVolume";
			this.colMaxVolume.Name = "colMaxVolume";
			this.colMaxVolume.Visible = false;
			// 
			// colIsExistsSongDoc
			// 
			this.colIsExistsSongDoc.HeaderText = "IsExistsSongDoc";
			this.colIsExistsSongDoc.Name = "colIsExistsSongDoc";
			this.colIsExistsSongDoc.Visible = false;
			// 
			// colPictureType
			// 
			this.colPictureType.HeaderText = "PictureType";
			this.colPictureType.Name = "colPictureType";
			this.colPictureType.Visible = false;
			// 
			// colCaoZuo
			// 
			this.colCaoZuo.FillWeight = 342.6396F;
			this.colCaoZuo.HeaderText = "操作";
			this.colCaoZuo.Name = "colCaoZuo";
			this.colCaoZuo.Width = 114;
			// 
			// ColSelect
			// 
			this.ColSelect.FillWeight = 51.99487F;
			this.ColSelect.HeaderText = "";
			this.ColSelect.Name = "ColSelect";
			this.ColSelect.Width = 67;
			// 
			// lblTip
			// 
			this.lblTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblTip.Location = new System.Drawing.Point(676, 508);
			this.lblTip.Name = "lblTip";
			this.lblTip.Size = new System.Drawing.Size(22, 14);
			this.lblTip.TabIndex = 2;
			this.lblTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// panelDownLoad
			// 
			this.panelDownLoad.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelDownLoad.Controls.Add(this.tabControl1);
			this.panelDownLoad.Controls.Add(this.btnClosePanel2);
			this.panelDownLoad.Controls.Add(this.label1);
			this.panelDownLoad.Controls.Add(this.btnClosePannel);
			this.panelDownLoad.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panelDownLoad.Location = new System.Drawing.Point(215, 105);
			this.panelDownLoad.Name = "panelDownLoad";
			this.panelDownLoad.Size = new System.Drawing.Size(477, 441);
			this.panelDownLoad.TabIndex = 3;
			this.panelDownLoad.Visible = false;
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Location = new System.Drawing.Point(3, 26);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(473, 371);
			this.tabControl1.TabIndex = 7;
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.btnDeleteAll);
			this.tabPage1.Controls.Add(this.dgvUnload);
			this.tabPage1.Controls.Add(this.btnSecond);
			this.tabPage1.Controls.Add(this.btnDeleteSong);
			this.tabPage1.Controls.Add(this.btnMoveUp);
			this.tabPage1.Controls.Add(this.btnMoveDown);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(465, 345);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "未下载歌曲";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// btnDeleteAll
			// 
			this.btnDeleteAll.Location = new System.Drawing.Point(407, 232);
			this.btnDeleteAll.Name = "btnDeleteAll";
			this.btnDeleteAll.Size = new System.Drawing.Size(52, 23);
			this.btnDeleteAll.TabIndex = 12;
			this.btnDeleteAll.Text = "全删除";
			this.btnDeleteAll.UseVisualStyleBackColor = true;
			this.btnDeleteAll.Click += new System.EventHandler(this.btnDeleteAll_Click);
			// 
			// dgvUnload
			// 
			this.dgvUnload.AllowUserToAddRows = false;
			this.dgvUnload.AllowUserToDeleteRows = false;
			this.dgvUnload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvUnload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.coldgvUpload_No,
									this.coldgvUnload_Name,
									this.Col_unloadSinger,
									this.coldgvUnload_operate});
			this.dgvUnload.Location = new System.Drawing.Point(0, 6);
			this.dgvUnload.MultiSelect = false;
			this.dgvUnload.Name = "dgvUnload";
			this.dgvUnload.ReadOnly = true;
			this.dgvUnload.RowHeadersWidth = 50;
			this.dgvUnload.RowTemplate.Height = 23;
			this.dgvUnload.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvUnload.Size = new System.Drawing.Size(404, 334);
			this.dgvUnload.TabIndex = 7;
			this.dgvUnload.RowPostPaint += new System.Windows.Forms.DataGridViewRowPostPaintEventHandler(this.dgvUnload_RowPostPaint);
			// 
			// coldgvUpload_No
			// 
			this.coldgvUpload_No.HeaderText = "歌号";
			this.coldgvUpload_No.Name = "coldgvUpload_No";
			this.coldgvUpload_No.ReadOnly = true;
			this.coldgvUpload_No.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.coldgvUpload_No.Width = 60;
			// 
			// coldgvUnload_Name
			// 
			this.coldgvUnload_Name.HeaderText = "歌曲名称";
			this.coldgvUnload_Name.Name = "coldgvUnload_Name";
			this.coldgvUnload_Name.ReadOnly = true;
			this.coldgvUnload_Name.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.coldgvUnload_Name.Width = 140;
			// 
			// Col_unloadSinger
			// 
			this.Col_unloadSinger.HeaderText = "歌星";
			this.Col_unloadSinger.Name = "Col_unloadSinger";
			this.Col_unloadSinger.ReadOnly = true;
			this.Col_unloadSinger.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// coldgvUnload_operate
			// 
			this.coldgvUnload_operate.HeaderText = "操作";
			this.coldgvUnload_operate.Name = "coldgvUnload_operate";
			this.coldgvUnload_operate.ReadOnly = true;
			this.coldgvUnload_operate.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.coldgvUnload_operate.Width = 60;
			// 
			// btnSecond
			// 
			this.btnSecond.Location = new System.Drawing.Point(407, 52);
			this.btnSecond.Name = "btnSecond";
			this.btnSecond.Size = new System.Drawing.Size(52, 23);
			this.btnSecond.TabIndex = 11;
			this.btnSecond.Text = "优先";
			this.btnSecond.UseVisualStyleBackColor = true;
			this.btnSecond.Click += new System.EventHandler(this.btnSecond_Click);
			// 
			// btnDeleteSong
			// 
			this.btnDeleteSong.Location = new System.Drawing.Point(407, 187);
			this.btnDeleteSong.Name = "btnDeleteSong";
			this.btnDeleteSong.Size = new System.Drawing.Size(52, 23);
			this.btnDeleteSong.TabIndex = 10;
			this.btnDeleteSong.Text = "删除";
			this.btnDeleteSong.UseVisualStyleBackColor = true;
			this.btnDeleteSong.Click += new System.EventHandler(this.btnDeleteSong_Click);
			// 
			// btnMoveUp
			// 
			this.btnMoveUp.Location = new System.Drawing.Point(407, 97);
			this.btnMoveUp.Name = "btnMoveUp";
			this.btnMoveUp.Size = new System.Drawing.Size(52, 23);
			this.btnMoveUp.TabIndex = 8;
			this.btnMoveUp.Text = "上移";
			this.btnMoveUp.UseVisualStyleBackColor = true;
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// btnMoveDown
			// 
			this.btnMoveDown.Location = new System.Drawing.Point(407, 142);
			this.btnMoveDown.Name = "btnMoveDown";
			this.btnMoveDown.Size = new System.Drawing.Size(52, 23);
			this.btnMoveDown.TabIndex = 9;
			this.btnMoveDown.Text = "下移";
			this.btnMoveDown.UseVisualStyleBackColor = true;
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.dgvDownload);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(465, 345);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "已下载歌曲";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// dgvDownload
			// 
			this.dgvDownload.AllowUserToAddRows = false;
			this.dgvDownload.AllowUserToDeleteRows = false;
			this.dgvDownload.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvDownload.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
									this.colDownload_No,
									this.colDownload_Name,
									this.col_loadSinger,
									this.colDownload_CaoZuo});
			this.dgvDownload.Location = new System.Drawing.Point(6, 6);
			this.dgvDownload.Name = "dgvDownload";
			this.dgvDownload.ReadOnly = true;
			this.dgvDownload.RowHeadersWidth = 50;
			this.dgvDownload.RowTemplate.Height = 23;
			this.dgvDownload.Size = new System.Drawing.Size(453, 334);
			this.dgvDownload.TabIndex = 0;
			// 
			// colDownload_No
			// 
			this.colDownload_No.HeaderText = "歌号";
			this.colDownload_No.Name = "colDownload_No";
			this.colDownload_No.ReadOnly = true;
			this.colDownload_No.Width = 60;
			// 
			// colDownload_Name
			// 
			this.colDownload_Name.HeaderText = "歌曲名称";
			this.colDownload_Name.Name = "colDownload_Name";
			this.colDownload_Name.ReadOnly = true;
			this.colDownload_Name.Width = 140;
			// 
			// col_loadSinger
			// 
			this.col_loadSinger.HeaderText = "歌星";
			this.col_loadSinger.Name = "col_loadSinger";
			this.col_loadSinger.ReadOnly = true;
			// 
			// colDownload_CaoZuo
			// 
			this.colDownload_CaoZuo.HeaderText = "操作";
			this.colDownload_CaoZuo.Name = "colDownload_CaoZuo";
			this.colDownload_CaoZuo.ReadOnly = true;
			// 
			// btnClosePanel2
			// 
			this.btnClosePanel2.Location = new System.Drawing.Point(453, -1);
			this.btnClosePanel2.Name = "btnClosePanel2";
			this.btnClosePanel2.Size = new System.Drawing.Size(23, 21);
			this.btnClosePanel2.TabIndex = 9;
			this.btnClosePanel2.Text = "X";
			this.btnClosePanel2.UseVisualStyleBackColor = true;
			this.btnClosePanel2.Click += new System.EventHandler(this.btnClosePanel2_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.label1.Location = new System.Drawing.Point(-1, -1);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(477, 23);
			this.label1.TabIndex = 8;
			this.label1.Text = "下载列表";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// btnClosePannel
			// 
			this.btnClosePannel.Location = new System.Drawing.Point(200, 403);
			this.btnClosePannel.Name = "btnClosePannel";
			this.btnClosePannel.Size = new System.Drawing.Size(75, 29);
			this.btnClosePannel.TabIndex = 7;
			this.btnClosePannel.Text = "关 闭";
			this.btnClosePannel.UseVisualStyleBackColor = true;
			this.btnClosePannel.Click += new System.EventHandler(this.btnClosePannel_Click);
			// 
			// lblSongName
			// 
			this.lblSongName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.lblSongName.Location = new System.Drawing.Point(25, 565);
			this.lblSongName.Name = "lblSongName";
			this.lblSongName.Size = new System.Drawing.Size(202, 14);
			this.lblSongName.TabIndex = 3;
			this.lblSongName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// lblSpeed
			// 
			this.lblSpeed.AutoSize = true;
			this.lblSpeed.Location = new System.Drawing.Point(611, 566);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new System.Drawing.Size(35, 12);
			this.lblSpeed.TabIndex = 6;
			this.lblSpeed.Text = "0KB/s";
			this.lblSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblSpeed.Visible = false;
			// 
			// lblPercert
			// 
			this.lblPercert.AutoSize = true;
			this.lblPercert.Location = new System.Drawing.Point(546, 566);
			this.lblPercert.Name = "lblPercert";
			this.lblPercert.Size = new System.Drawing.Size(17, 12);
			this.lblPercert.TabIndex = 5;
			this.lblPercert.Text = "0%";
			// 
			// progressBar1
			// 
			this.progressBar1.Location = new System.Drawing.Point(233, 564);
			this.progressBar1.Name = "progressBar1";
			this.progressBar1.Size = new System.Drawing.Size(307, 17);
			this.progressBar1.TabIndex = 4;
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 55);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tvView);
			this.splitContainer1.Panel1.Controls.Add(this.lvView);
			this.splitContainer1.Panel1.Controls.Add(this.btnDanceType);
			this.splitContainer1.Panel1.Controls.Add(this.btnCategory);
			this.splitContainer1.Panel1.Controls.Add(this.btnArea);
			this.splitContainer1.Panel1.Controls.Add(this.btnLanguage);
			this.splitContainer1.Panel1.Controls.Add(this.btnNewSong);
			this.splitContainer1.Panel1.Controls.Add(this.btnALL);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.btnGo);
			this.splitContainer1.Panel2.Controls.Add(this.lblPageCount);
			this.splitContainer1.Panel2.Controls.Add(this.txtPageIndex);
			this.splitContainer1.Panel2.Controls.Add(this.btnFoot);
			this.splitContainer1.Panel2.Controls.Add(this.btnBack);
			this.splitContainer1.Panel2.Controls.Add(this.btnNext);
			this.splitContainer1.Panel2.Controls.Add(this.btnTop);
			this.splitContainer1.Panel2.Controls.Add(this.btnPauseOrPlay);
			this.splitContainer1.Panel2.Controls.Add(this.chkSelect);
			this.splitContainer1.Panel2.Controls.Add(this.btnDownload);
			this.splitContainer1.Panel2.Controls.Add(this.dgvMain);
			this.splitContainer1.Panel2.Controls.Add(this.progressBar1);
			this.splitContainer1.Panel2.Controls.Add(this.lblTip);
			this.splitContainer1.Panel2.Controls.Add(this.lblSongName);
			this.splitContainer1.Panel2.Controls.Add(this.lblPercert);
			this.splitContainer1.Panel2.Controls.Add(this.lblSpeed);
			this.splitContainer1.Size = new System.Drawing.Size(906, 595);
			this.splitContainer1.SplitterDistance = 186;
			this.splitContainer1.TabIndex = 4;
			// 
			// tvView
			// 
			this.tvView.ImageIndex = 0;
			this.tvView.ImageList = this.imageList1;
			this.tvView.ItemHeight = 28;
			this.tvView.Location = new System.Drawing.Point(74, 591);
			this.tvView.Name = "tvView";
			this.tvView.SelectedImageIndex = 0;
			this.tvView.Size = new System.Drawing.Size(121, 12);
			this.tvView.TabIndex = 7;
			this.tvView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvView_AfterSelect);
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "超市账单.png");
			this.imageList1.Images.SetKeyName(1, "超送分析.png");
			this.imageList1.Images.SetKeyName(2, "废单查询.png");
			this.imageList1.Images.SetKeyName(3, "会员等级设置.png");
			this.imageList1.Images.SetKeyName(4, "会员卡管理.png");
			this.imageList1.Images.SetKeyName(5, "会员信息.png");
			this.imageList1.Images.SetKeyName(6, "寄存查询.png");
			this.imageList1.Images.SetKeyName(7, "进出查询.png");
			this.imageList1.Images.SetKeyName(8, "开房统计.png");
			this.imageList1.Images.SetKeyName(9, "库存查询.png");
			this.imageList1.Images.SetKeyName(10, "类别销售分析1.png");
			this.imageList1.Images.SetKeyName(11, "利润分析.png");
			this.imageList1.Images.SetKeyName(12, "免单查询.png");
			this.imageList1.Images.SetKeyName(13, "盘点查询.png");
			this.imageList1.Images.SetKeyName(14, "普通会员维护.png");
			this.imageList1.Images.SetKeyName(15, "账单查询.png");
			this.imageList1.Images.SetKeyName(16, "退单查询.png");
			this.imageList1.Images.SetKeyName(17, "退单分析.png");
			this.imageList1.Images.SetKeyName(18, "物品销售分析.png");
			this.imageList1.Images.SetKeyName(19, "协议单位维护.png");
			this.imageList1.Images.SetKeyName(20, "协议单位销账.png");
			this.imageList1.Images.SetKeyName(21, "业绩统计.png");
			this.imageList1.Images.SetKeyName(22, "赠送分析.png");
			// 
			// lvView
			// 
			this.lvView.LargeImageList = this.imageList1;
			this.lvView.Location = new System.Drawing.Point(0, 591);
			this.lvView.Name = "lvView";
			this.lvView.Size = new System.Drawing.Size(75, 11);
			this.lvView.TabIndex = 4;
			this.lvView.UseCompatibleStateImageBehavior = false;
			this.lvView.View = System.Windows.Forms.View.Tile;
			this.lvView.Click += new System.EventHandler(this.lvView_Click);
			// 
			// btnDanceType
			// 
			this.btnDanceType.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnDanceType.Location = new System.Drawing.Point(0, 115);
			this.btnDanceType.Name = "btnDanceType";
			this.btnDanceType.Size = new System.Drawing.Size(186, 23);
			this.btnDanceType.TabIndex = 5;
			this.btnDanceType.Text = "舞    曲";
			this.btnDanceType.UseVisualStyleBackColor = true;
			this.btnDanceType.Click += new System.EventHandler(this.btnDanceType_Click);
			// 
			// btnCategory
			// 
			this.btnCategory.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnCategory.Location = new System.Drawing.Point(0, 92);
			this.btnCategory.Name = "btnCategory";
			this.btnCategory.Size = new System.Drawing.Size(186, 23);
			this.btnCategory.TabIndex = 3;
			this.btnCategory.Text = "歌曲种类";
			this.btnCategory.UseVisualStyleBackColor = true;
			this.btnCategory.Click += new System.EventHandler(this.btnCategory_Click);
			// 
			// btnArea
			// 
			this.btnArea.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnArea.Location = new System.Drawing.Point(0, 69);
			this.btnArea.Name = "btnArea";
			this.btnArea.Size = new System.Drawing.Size(186, 23);
			this.btnArea.TabIndex = 2;
			this.btnArea.Text = "歌    星";
			this.btnArea.UseVisualStyleBackColor = true;
			this.btnArea.Click += new System.EventHandler(this.btnArea_Click);
			// 
			// btnLanguage
			// 
			this.btnLanguage.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnLanguage.Location = new System.Drawing.Point(0, 46);
			this.btnLanguage.Name = "btnLanguage";
			this.btnLanguage.Size = new System.Drawing.Size(186, 23);
			this.btnLanguage.TabIndex = 1;
			this.btnLanguage.Text = "语    别";
			this.btnLanguage.UseVisualStyleBackColor = true;
			this.btnLanguage.Click += new System.EventHandler(this.btnLanguage_Click);
			// 
			// btnNewSong
			// 
			this.btnNewSong.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnNewSong.Location = new System.Drawing.Point(0, 23);
			this.btnNewSong.Name = "btnNewSong";
			this.btnNewSong.Size = new System.Drawing.Size(186, 23);
			this.btnNewSong.TabIndex = 6;
			this.btnNewSong.Text = "新    歌";
			this.btnNewSong.UseVisualStyleBackColor = true;
			this.btnNewSong.Click += new System.EventHandler(this.btnNewSong_Click);
			// 
			// btnALL
			// 
			this.btnALL.Dock = System.Windows.Forms.DockStyle.Top;
			this.btnALL.Location = new System.Drawing.Point(0, 0);
			this.btnALL.Name = "btnALL";
			this.btnALL.Size = new System.Drawing.Size(186, 23);
			this.btnALL.TabIndex = 0;
			this.btnALL.Text = "全部歌曲";
			this.btnALL.UseVisualStyleBackColor = true;
			this.btnALL.Click += new System.EventHandler(this.btnALL_Click);
			// 
			// btnGo
			// 
			this.btnGo.Font = new System.Drawing.Font("Arial Black", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.btnGo.ForeColor = System.Drawing.Color.MidnightBlue;
			this.btnGo.Location = new System.Drawing.Point(511, 530);
			this.btnGo.Name = "btnGo";
			this.btnGo.Size = new System.Drawing.Size(32, 23);
			this.btnGo.TabIndex = 19;
			this.btnGo.Text = "go";
			this.btnGo.UseVisualStyleBackColor = true;
			this.btnGo.Click += new System.EventHandler(this.btnGo_Click);
			// 
			// lblPageCount
			// 
			this.lblPageCount.Location = new System.Drawing.Point(234, 531);
			this.lblPageCount.Name = "lblPageCount";
			this.lblPageCount.Size = new System.Drawing.Size(139, 21);
			this.lblPageCount.TabIndex = 18;
			this.lblPageCount.Text = "1 / 1";
			this.lblPageCount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// txtPageIndex
			// 
			this.txtPageIndex.Location = new System.Drawing.Point(444, 531);
			this.txtPageIndex.Name = "txtPageIndex";
			this.txtPageIndex.Size = new System.Drawing.Size(65, 21);
			this.txtPageIndex.TabIndex = 17;
			this.txtPageIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// btnFoot
			// 
			this.btnFoot.Image = global::WinCloudMusic.Properties.Resources.DataContainer_MoveLastHS;
			this.btnFoot.Location = new System.Drawing.Point(406, 530);
			this.btnFoot.Name = "btnFoot";
			this.btnFoot.Size = new System.Drawing.Size(32, 23);
			this.btnFoot.TabIndex = 16;
			this.btnFoot.UseVisualStyleBackColor = true;
			this.btnFoot.Click += new System.EventHandler(this.btnFoot_Click);
			// 
			// btnBack
			// 
			this.btnBack.Image = global::WinCloudMusic.Properties.Resources.DataContainer_MovePreviousHS;
			this.btnBack.Location = new System.Drawing.Point(201, 530);
			this.btnBack.Name = "btnBack";
			this.btnBack.Size = new System.Drawing.Size(32, 23);
			this.btnBack.TabIndex = 15;
			this.btnBack.UseVisualStyleBackColor = true;
			this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
			// 
			// btnNext
			// 
			this.btnNext.Image = global::WinCloudMusic.Properties.Resources.DataContainer_MoveNextHS;
			this.btnNext.Location = new System.Drawing.Point(375, 530);
			this.btnNext.Name = "btnNext";
			this.btnNext.Size = new System.Drawing.Size(32, 23);
			this.btnNext.TabIndex = 14;
			this.btnNext.UseVisualStyleBackColor = true;
			this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
			// 
			// btnTop
			// 
			this.btnTop.Image = global::WinCloudMusic.Properties.Resources.DataContainer_MoveFirstHS;
			this.btnTop.Location = new System.Drawing.Point(170, 530);
			this.btnTop.Name = "btnTop";
			this.btnTop.Size = new System.Drawing.Size(32, 23);
			this.btnTop.TabIndex = 13;
			this.btnTop.UseVisualStyleBackColor = true;
			this.btnTop.Click += new System.EventHandler(this.btnTop_Click);
			// 
			// btnPauseOrPlay
			// 
			this.btnPauseOrPlay.Image = global::WinCloudMusic.Properties.Resources.PauseHS;
			this.btnPauseOrPlay.Location = new System.Drawing.Point(577, 561);
			this.btnPauseOrPlay.Name = "btnPauseOrPlay";
			this.btnPauseOrPlay.Size = new System.Drawing.Size(20, 23);
			this.btnPauseOrPlay.TabIndex = 8;
			this.btnPauseOrPlay.UseVisualStyleBackColor = true;
			this.btnPauseOrPlay.Click += new System.EventHandler(this.btnPauseOrPlay_Click);
			// 
			// chkSelect
			// 
			this.chkSelect.AutoSize = true;
			this.chkSelect.Location = new System.Drawing.Point(88, 4);
			this.chkSelect.Name = "chkSelect";
			this.chkSelect.Size = new System.Drawing.Size(15, 14);
			this.chkSelect.TabIndex = 7;
			this.chkSelect.UseVisualStyleBackColor = true;
			this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
			// 
			// btnDownload
			// 
			this.btnDownload.Location = new System.Drawing.Point(678, 501);
			this.btnDownload.Name = "btnDownload";
			this.btnDownload.Size = new System.Drawing.Size(48, 29);
			this.btnDownload.TabIndex = 4;
			this.btnDownload.Text = "开始下载";
			this.btnDownload.UseVisualStyleBackColor = true;
			this.btnDownload.Visible = false;
			this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
			// 
			// txtSearch
			// 
			this.txtSearch.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.txtSearch.ForeColor = System.Drawing.SystemColors.GrayText;
			this.txtSearch.Location = new System.Drawing.Point(592, 16);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(210, 26);
			this.txtSearch.TabIndex = 5;
			this.txtSearch.Text = "请输入歌星或歌名搜索";
			this.txtSearch.Enter += new System.EventHandler(this.txtSearch_Enter);
			this.txtSearch.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSearch_KeyDown);
			// 
			// btnSearch
			// 
			this.btnSearch.BackColor = System.Drawing.SystemColors.Control;
			this.btnSearch.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSearch.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.btnSearch.Location = new System.Drawing.Point(802, 16);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(47, 26);
			this.btnSearch.TabIndex = 6;
			this.btnSearch.Text = "搜索";
			this.btnSearch.UseVisualStyleBackColor = false;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// dsSong1
			// 
			this.dsSong1.DataSetName = "dsSong";
			this.dsSong1.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
			// 
			// contextMenuStrip1
			// 
			this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.MenuItemShow_JieMian,
									this.MenuItemExit});
			this.contextMenuStrip1.Name = "contextMenuStrip1";
			this.contextMenuStrip1.Size = new System.Drawing.Size(141, 48);
			// 
			// MenuItemShow_JieMian
			// 
			this.MenuItemShow_JieMian.Name = "MenuItemShow_JieMian";
			this.MenuItemShow_JieMian.Size = new System.Drawing.Size(140, 22);
			this.MenuItemShow_JieMian.Text = "显示界面(&S)";
			this.MenuItemShow_JieMian.Click += new System.EventHandler(this.MenuItemShow_JieMian_Click);
			// 
			// MenuItemExit
			// 
			this.MenuItemExit.Name = "MenuItemExit";
			this.MenuItemExit.Size = new System.Drawing.Size(140, 22);
			this.MenuItemExit.Text = "退出系统(&X)";
			this.MenuItemExit.Click += new System.EventHandler(this.MenuItemExit_Click);
			// 
			// notifyIcon1
			// 
			this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
			this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.notifyIcon1.Text = "云服务客户端";
			this.notifyIcon1.Visible = true;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(556, 15);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(36, 26);
			this.pictureBox1.TabIndex = 7;
			this.pictureBox1.TabStop = false;
			// 
			// panelUpdate
			// 
			this.panelUpdate.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panelUpdate.Controls.Add(this.label2);
			this.panelUpdate.Controls.Add(this.progressBar2);
			this.panelUpdate.Location = new System.Drawing.Point(222, 279);
			this.panelUpdate.Name = "panelUpdate";
			this.panelUpdate.Size = new System.Drawing.Size(462, 70);
			this.panelUpdate.TabIndex = 20;
			this.panelUpdate.Visible = false;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(18, 13);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(233, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "正在下载云服务端最新版本，请稍候......";
			// 
			// progressBar2
			// 
			this.progressBar2.Location = new System.Drawing.Point(16, 32);
			this.progressBar2.Name = "progressBar2";
			this.progressBar2.Size = new System.Drawing.Size(430, 23);
			this.progressBar2.Step = 4;
			this.progressBar2.TabIndex = 1;
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(906, 650);
			this.Controls.Add(this.panelUpdate);
			this.Controls.Add(this.panelDownLoad);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.toolStrip1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "云服务客户端 v2.2.3";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMain_FormClosed);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvMain)).EndInit();
			this.panelDownLoad.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvUnload)).EndInit();
			this.tabPage2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dgvDownload)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dsSong1)).EndInit();
			this.contextMenuStrip1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.panelUpdate.ResumeLayout(false);
			this.panelUpdate.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripBtnSysSet;
		private System.Windows.Forms.DataGridView dgvMain;
		private WinCloudMusic.dsSong dsSong1;
		private System.Windows.Forms.ToolStripButton toolStripBtnNewSong;
		private System.Windows.Forms.ToolStripButton toolStripBtnUpdateSong;
		private System.Windows.Forms.ToolStripButton toolStripBtnQuery;
		private System.Windows.Forms.Label lblTip;
		private System.Windows.Forms.Panel panelDownLoad;
		private System.Windows.Forms.Label lblSongName;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button btnALL;
		private System.Windows.Forms.Button btnCategory;
		private System.Windows.Forms.Button btnArea;
		private System.Windows.Forms.Button btnLanguage;
		private System.Windows.Forms.ListView lvView;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.Button btnSearch;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Button btnDownload;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Button btnNewSong;
		private System.Windows.Forms.Button btnDanceType;
		private System.Windows.Forms.Label lblPercert;
		private System.Windows.Forms.Label lblSpeed;
		private System.Windows.Forms.Button btnClosePannel;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.DataGridView dgvUnload;
		private System.Windows.Forms.Button btnDeleteSong;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.DataGridView dgvDownload;
		private System.Windows.Forms.Button btnClosePanel2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnSecond;
		private System.Windows.Forms.CheckBox chkSelect;
		private System.Windows.Forms.Button btnDeleteAll;
		private System.Windows.Forms.Button btnPauseOrPlay;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDownload_No;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDownload_Name;
		private System.Windows.Forms.DataGridViewTextBoxColumn col_loadSinger;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDownload_CaoZuo;
		private System.Windows.Forms.ToolStripButton toolStripBtnHistory;
		private System.Windows.Forms.ToolStripButton toolStripBtnExit;
		private System.Windows.Forms.TreeView tvView;
		private System.Windows.Forms.DataGridViewTextBoxColumn colNumber;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongType;
		private System.Windows.Forms.DataGridViewTextBoxColumn colLanguage;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongName;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSinger;
		private System.Windows.Forms.DataGridViewTextBoxColumn colArea;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSingerSpell;
		private System.Windows.Forms.DataGridViewTextBoxColumn colWordCount;
		private System.Windows.Forms.DataGridViewTextBoxColumn colTone;
		private System.Windows.Forms.DataGridViewTextBoxColumn colDance;
		private System.Windows.Forms.DataGridViewTextBoxColumn colCategory;
		private System.Windows.Forms.DataGridViewTextBoxColumn colSongSpell;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMP3Doc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colMaxVolume;
		private System.Windows.Forms.DataGridViewTextBoxColumn colIsExistsSongDoc;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPictureType;
		private System.Windows.Forms.DataGridViewLinkColumn colCaoZuo;
		private System.Windows.Forms.DataGridViewCheckBoxColumn ColSelect;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
		private System.Windows.Forms.ToolStripMenuItem MenuItemShow_JieMian;
		private System.Windows.Forms.ToolStripMenuItem MenuItemExit;
		private System.Windows.Forms.DataGridViewTextBoxColumn coldgvUpload_No;
		private System.Windows.Forms.DataGridViewTextBoxColumn coldgvUnload_Name;
		private System.Windows.Forms.DataGridViewTextBoxColumn Col_unloadSinger;
		private System.Windows.Forms.DataGridViewTextBoxColumn coldgvUnload_operate;
		private System.Windows.Forms.Button btnFoot;
		private System.Windows.Forms.Button btnBack;
		private System.Windows.Forms.Button btnNext;
		private System.Windows.Forms.Button btnTop;
		private System.Windows.Forms.Label lblPageCount;
		private System.Windows.Forms.TextBox txtPageIndex;
		private System.Windows.Forms.Button btnGo;
		private System.Windows.Forms.ToolStripButton toolStripBtnUpdateSystem;
		private System.Windows.Forms.ToolStripButton toolStripBtnPostMsg;
		private System.Windows.Forms.Panel panelUpdate;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ProgressBar progressBar2;
		private System.Windows.Forms.NotifyIcon notifyIcon1;
	}
}
