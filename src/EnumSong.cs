/*
 * Names the song and singer-picture download or replace jobs, numbered from one.
 */
namespace WinCloudMusic
{
    public enum EnumSong
    {
        DownLoadNewSong = 1,  //下载新歌
        ReplaceSong,          //替换歌曲
		DownLoadSingerPic,
        ReplaceSingerPic  //替换图片
    }
}
