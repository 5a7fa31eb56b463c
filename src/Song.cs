/*
 * Holds one song's sixteen text fields and renders them as a record in several forms: concatenated
 * with no separators, the same line ending in CR LF, an array in column order, or bytes in the
 * default encoding. No field is checked for length or format, so any fixed-width layout depends on
 * the caller setting values of the right width. Each render method reads the properties at call
 * time. GetSongNoByte renders only the number followed by CR LF.
 */
using System.Text;
namespace WinCloudMusic
{
    /// <summary>
    /// 歌曲属性类
    /// </summary>
    public class Song
    {
        private string _Number;
        private string _SongType;
        private string _Language;
        private string _SongName;
        private string _Singer;
        private string _Area;
        private string _SingerSpell;
        private string _WordCount;
        private string _Tone;
        private string _Dance;
        private string _Category;
        private string _SongSpell;
        private string _MP3Doc;
        private string _Volume;
        private string _IsExistsSongDoc;
        private string _PictureType;
        /// <summary>
        /// 歌曲编号
        /// </summary>
        public string Number
        {
            get { return _Number; }
            set { this._Number = value; }
        }
        /// <summary>
        /// 歌曲类型
        /// </summary>
        public string SongType
        {
            get { return _SongType; }
            set { this._SongType = value; }
        }
        /// <summary>
        /// 语种
        /// </summary>
        public string Language
        {
            get { return _Language; }
            set { this._Language = value; }
        }
        /// <summary>
        /// 歌曲名称
        /// </summary>
        public string SongName
        {
            get { return _SongName; }
            set { this._SongName = value; }
        }
        /// <summary>
        /// 歌手
        /// </summary>
        public string Singer
        {
            get { return _Singer; }
            set { this._Singer = value; }
        }
        /// <summary>
        /// 歌手地区
        /// </summary>
        public string Area
        {
            get { return _Area; }
            set { this._Area = value; }
        }
        /// <summary>
        /// 歌手简拼
        /// </summary>
        public string SingerSpell
        {
            get { return _SingerSpell; }
            set { this._SingerSpell = value; }
        }
        /// <summary>
        /// 歌曲字数
        /// </summary>
        public string WordCount
        {
            get { return _WordCount; }
            set { this._WordCount = value; }
        }
        /// <summary>
        /// 歌曲旋律
        /// </summary>
        public string Tone
        {
            get { return _Tone; }
            set { this._Tone = value; }
        }
        /// <summary>
        /// 舞曲类型
        /// </summary>
        public string Dance
        {
            get { return _Dance; }
            set { this._Dance = value; }
        }
        /// <summary>
        /// 歌曲分类
        /// </summary>
        public string Category
        {
            get { return _Category; }
            set { this._Category = value; }
        }
        /// <summary>
        /// 歌曲简拼
        /// </summary>
        public string SongSpell
        {
            get { return _SongSpell; }
            set { this._SongSpell = value; }
        }
        /// <summary>
        /// MP3文件名称
        /// </summary>
        public string MP3Doc
        {
            get { return _MP3Doc; }
            set { this._MP3Doc = value; }
        }
        /// <summary>
        /// 最大音量
        /// </summary>
        public string MaxVolume
        {
            // Backed by the field _Volume despite the different name; it is the fourteenth value
            // in every line and array form.
            get { return _Volume; }
            set { this._Volume = value; }
        }
        /// <summary>
        /// 是否存在源文件
        /// </summary>
        public string IsExistsSongDoc
        {
            get { return _IsExistsSongDoc; }
            set { this._IsExistsSongDoc = value; }
        }

        /// <summary>
        /// 歌曲图片类型
        /// </summary>
        public string PictureType
        {
            get { return _PictureType; }
            set { this._PictureType = value; }
        }

        /// <summary>
        /// 回车换行符
        /// </summary>
        public string LineEnd
        {
            get
            {
                // 0x0D 0x0A are CR and LF; decoded through the default encoding they give the
                // two-character "\r\n".
                byte[] bytEnter = new byte[2] { 0x0D, 0x0A };
                string enter = Encoding.Default.GetString(bytEnter);
                return enter;
            }
        }
        /// <summary>
        /// 生成歌曲行
        /// </summary>
        /// <returns></returns>
        public string GetSongLine()
        {
            // A null property adds no text, so a missing field shifts every later field left:
            // Number "0001", SongType null and Language "C" start the line as "0001C".
            string songLine = Number + SongType + Language + SongName + Singer + Area + SingerSpell
                + WordCount + Tone + Dance + Category + SongSpell
                + MP3Doc + MaxVolume + IsExistsSongDoc + PictureType;
            return songLine;
        }

        /// <summary>
        /// 生成歌曲行——末尾加回车
        /// </summary>
        /// <returns></returns>
        public string GetSongLineEnter()
        {
            string songLine = Number + SongType + Language + SongName + Singer + Area + SingerSpell
                + WordCount + Tone + Dance + Category + SongSpell
                + MP3Doc + MaxVolume + IsExistsSongDoc + PictureType + LineEnd;
            return songLine;
        }

        /// <summary>
        /// 获取歌曲行（用数组表示，方便与tb_SongList的每一列对应）
        /// </summary>
        /// <returns></returns>
        public string[] GetSongArray()
        {
            // Index 0 is Number and index 15 is PictureType, the same order as GetSongLine; null
            // properties stay null here rather than vanishing.
            string[] songLine = new string[16] { Number, SongType, Language, SongName, Singer, Area, SingerSpell, 
                WordCount, Tone, Dance, Category, SongSpell, MP3Doc, MaxVolume, IsExistsSongDoc, PictureType };
            return songLine;
        }

        /// <summary>
        /// 获取歌曲行（用数组表示，方便与tb_SongList的每一列对应）  把末尾换行放到数组中
        /// </summary>
        /// <returns></returns>
        public string[] GetSongArrayEnter()
        {
            // The same sixteen values plus LineEnd at index 16, for a length of 17.
            string[] songLine = new string[17] { Number, SongType, Language, SongName, Singer, Area, SingerSpell,
                WordCount, Tone, Dance, Category, SongSpell, MP3Doc, MaxVolume, IsExistsSongDoc, PictureType,LineEnd };
            return songLine;
        }

        /// <summary>
        /// 获取歌曲行的Byte数组
        /// </summary>
        /// <returns></returns>
        public byte[] GetSongByte()
        {
            //首先获取歌曲行的字符串形式
            string songLine = Number + SongType + Language + SongName + Singer + Area + SingerSpell
                + WordCount + Tone + Dance + Category + SongSpell
                + MP3Doc + MaxVolume + IsExistsSongDoc + PictureType + LineEnd;
            //将歌曲行转换成 Byte 数组
            byte[] BString = Encoding.Default.GetBytes(songLine);
            // The byte count depends on the default encoding, where non-ASCII characters such as
            // those in SongName or Singer take more than one byte each, so the array can be longer
            // than the string.
            return BString;
        }
        /// <summary>
        /// 获取编号对应的Byte数组
        /// </summary>
        /// <returns></returns>
        public byte[] GetSongNoByte()
        {
            //将编号转换成 Byte 数组
            byte[] BString = Encoding.Default.GetBytes(Number);
            // len counts encoded bytes, not characters; e.g. "00123" gives 5 bytes and a 7-byte
            // result once CR LF is added. A null Number makes GetBytes throw.
            int len = BString.Length;
            byte[] BStringNo = new byte[len+2];
            System.Array.Copy(BString, BStringNo, len);
            // These last two slots give the same CR LF ending that GetSongByte gets from LineEnd.
            BStringNo[len] = 0x0D;
            BStringNo[len+1] = 0x0A;
            return BStringNo;
        }

    }
}
