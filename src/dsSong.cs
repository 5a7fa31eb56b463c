/*
 * Defines a typed DataSet with two song tables that share the same 16 string columns, keyed by
 * song number. dtSong adds CaoZuo and Select for 18 columns, while dtSonghd keeps only the 16. The
 * generic SongTable base builds the columns and the key. The overrides of GetRowType and
 * NewRowFromBuilder make each table create rows of its own row class, whose properties read the
 * columns as strings.
 */
using System;
using System.Data;

namespace WinCloudMusic
{
    /// <summary>
    /// 歌单数据集：dtSong 可下载歌单（歌曲 16 列 + 操作 + 选择），dtSonghd 本地及服务器歌单（歌曲 16 列）
    /// </summary>
    public class dsSong : DataSet
    {
        /// <summary>
        /// Both tables get their columns in this order, and every column is typed as string.
        /// </summary>
        private static readonly string[] SongColumns = { "Number", "SongType", "Language", "SongName", "Singer", "Area",
            "SingerSpell", "WordCount", "Tone", "Dance", "Category", "SongSpell", "MP3Doc", "MaxVolume", "IsExistsSongDoc", "PictureType" };

        public dtSongDataTable dtSong { get; private set; }
        public dtSonghdDataTable dtSonghd { get; private set; }

        public dsSong()
        {
            DataSetName = "dsSong";
            dtSong = new dtSongDataTable();
            dtSonghd = new dtSonghdDataTable();
            Tables.Add(dtSong);
            Tables.Add(dtSonghd);
        }

        /// <summary>
        /// 歌单表：主键为歌曲编号
        /// </summary>
        public abstract class SongTable<TRow> : TypedTableBase<TRow> where TRow : DataRow
        {
            protected SongTable(string tableName, params string[] extraColumns)
            {
                TableName = tableName;
                foreach (string column in SongColumns)
                    Columns.Add(column, typeof(string));
                foreach (string column in extraColumns)
                    Columns.Add(column, typeof(string));
                // With Number as primary key, Rows.Find can look rows up, and adding a second row
                // with the same number throws a ConstraintException.
                PrimaryKey = new DataColumn[] { Columns["Number"] };
            }

            public TRow FindByNumber(string number)
            {
                // Rows.Find returns null when no row has this number, so the result is then null.
                return (TRow)Rows.Find(number);
            }

            /// <summary>
            /// Reports the row class, so the table's row creation matches the type built in each
            /// subclass's NewRowFromBuilder.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TRow);
            }
        }

        public class dtSongDataTable : SongTable<dtSongRow>
        {
            public dtSongDataTable() : base("dtSong", "CaoZuo", "Select") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new dtSongRow(builder);
            }
        }

        public class dtSonghdDataTable : SongTable<dtSonghdRow>
        {
            public dtSonghdDataTable() : base("dtSonghd") { }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new dtSonghdRow(builder);
            }
        }

        /// <summary>
        /// 歌曲行：各列按歌单的 16 个字段取值
        /// </summary>
        public class SongRow : DataRow
        {
            internal SongRow(DataRowBuilder builder) : base(builder) { }

            /// <summary>
            /// Each property casts the column value to string, so a column holding DBNull must not
            /// be read through these properties.
            /// </summary>
            public string Number { get { return (string)this["Number"]; } }
            public string SongType { get { return (string)this["SongType"]; } }
            public string Language { get { return (string)this["Language"]; } }
            public string SongName { get { return (string)this["SongName"]; } }
            public string Singer { get { return (string)this["Singer"]; } }
            public string Area { get { return (string)this["Area"]; } }
            public string SingerSpell { get { return (string)this["SingerSpell"]; } }
            public string WordCount { get { return (string)this["WordCount"]; } }
            public string Tone { get { return (string)this["Tone"]; } }
            public string Dance { get { return (string)this["Dance"]; } }
            public string Category { get { return (string)this["Category"]; } }
            public string SongSpell { get { return (string)this["SongSpell"]; } }
            public string MP3Doc { get { return (string)this["MP3Doc"]; } }
            public string MaxVolume { get { return (string)this["MaxVolume"]; } }
            public string IsExistsSongDoc { get { return (string)this["IsExistsSongDoc"]; } }
            public string PictureType { get { return (string)this["PictureType"]; } }
        }

        /// <summary>
        /// dtSongRow and dtSonghdRow add nothing to SongRow; they only give each table its own row
        /// type.
        /// </summary>
        public class dtSongRow : SongRow
        {
            internal dtSongRow(DataRowBuilder builder) : base(builder) { }
        }

        public class dtSonghdRow : SongRow
        {
            internal dtSonghdRow(DataRowBuilder builder) : base(builder) { }
        }
    }
}
