/*
 * Shows the download history dialog and fills its grid from song_h.txt in the download folder
 * given to the constructor.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace WinCloudMusic
{
    /// <summary>
    /// 下载完成：列出 song_h.txt 中已下载的歌曲
    /// </summary>
    public partial class frmDownHistory : Form
    {
        private string strLocalSongDownLoadPath = string.Empty;

        public frmDownHistory(string _strLocalSongDownLoadPath)
        {
            InitializeComponent();
            strLocalSongDownLoadPath = _strLocalSongDownLoadPath;
        }

        private void frmDownHistory_Load(object sender, EventArgs e)
        {
            string strPath = strLocalSongDownLoadPath + "\\song_h.txt";
            // A missing file leaves the grid empty.
            if (!File.Exists(strPath))
            {
                return;
            }
            //每行为：歌号、歌名、歌星、下载时间，以Tab分隔
            foreach (string line in File.ReadAllLines(strPath, Encoding.Default))
            {
                if (!string.IsNullOrEmpty(line))
                {
                    // Rows.Add fills cells in column order, so the split fields land as number,
                    // name, singer and time; blank lines are skipped.
                    dgvHistory.Rows.Add(line.Split('\t'));
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
