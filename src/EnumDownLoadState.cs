namespace WinCloudMusic
{
    /// <summary>
    /// 下载任务状态
    /// </summary>
    public enum EnumDownLoadState
    {
        /// <summary>
        /// Values start at 1, so a zero-valued field of this type matches neither member.
        /// </summary>
        Play = 1,  //播放
        Pasuse   //暂停
    }
}
