/*
 * Collects song search criteria. The constructor selects the first entry of both combo boxes,
 * which the two numeric properties read as -1 (no limit), and the text properties return trimmed
 * input.
 */
using System;
using System.Windows.Forms;

namespace WinCloudMusic
{
    /// <summary>
    /// 查找歌曲：按歌名、歌名拼音、歌星、语别、字数组合查询
    /// </summary>
    public partial class frmQueryTxt : Form
    {
        public frmQueryTxt()
        {
            InitializeComponent();
            cboLanguage.SelectedIndex = 0;
            cboWordCount.SelectedIndex = 0;
        }

        public string SongName
        {
            get { return txtSongName.Text.Trim(); }
        }

        public string SongSpell
        {
            get { return txtSongSpell.Text.Trim(); }
        }

        public string Singer
        {
            get { return txtSinger.Text.Trim(); }
        }

        /// <summary>
        /// 语别：-1 不限，1~11 依次为国语……印尼（10、11 即 A、B）
        /// </summary>
        public int Language
        {
            get { return cboLanguage.SelectedIndex == 0 ? -1 : cboLanguage.SelectedIndex; }
        }

        /// <summary>
        /// 歌曲字数：-1 不限
        /// </summary>
        public int WordCount
        {
            // Index 0 gives -1 (no limit), and every other index gives one less than itself, so
            // index 3 gives 2.
            get { return cboWordCount.SelectedIndex - 1; }
        }
    }
}
