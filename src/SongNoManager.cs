/*
 * Keeps a download queue of song numbers without duplicates, locking on the instance around each
 * access so calls from several threads see a consistent list. GetSongNo returns the entry at index
 * 0, and YouXian moves a number up to index 1 without ever moving the entry at index 0. Entries
 * leave the list only through RemoveSongNo.
 */
using System;
using System.Collections.Generic;
namespace WinCloudMusic
{
    /// <summary>
    /// 歌曲编号管理器
    /// </summary>
    public class SongNoManager
    {
        private readonly List<String> songNoArray = new List<string>();

        /// <summary>
        /// 增加歌曲
        /// </summary>
        /// <param name="songNo"></param>
        public void AddSongToDownLoad(string songNo)
        {
            lock (this)
            {
                // Adding a number that is already queued leaves it in its current position.
                if (!songNoArray.Contains(songNo))
                {
                    songNoArray.Add(songNo);
                }
            }
        }
        /// <summary>
        /// 移除歌曲编号
        /// </summary>
        /// <param name="songNo"></param>
        public void RemoveSongNo(string songNo)
        {
            lock (this)
            {
                // Remove drops only the first match, and the list holds each number at most once.
                if (songNoArray.Contains(songNo))
                {
                    songNoArray.Remove(songNo);
                }
            }
        }

        /// <summary>
        /// 获取最新的歌曲编号
        /// </summary>
        /// <returns></returns>
        public string GetSongNo()
        {
            string songNo=string.Empty;
            lock (this)
            {
                // Throws when the list is empty, so callers check IsSongNoAvailable before calling
                // this.
                songNo=songNoArray[0];
            }
            return songNo;
        }
        public void JiaoHuanWeiZhi(string oneNode, string twoNode)
        {
            int positionOne, positionTwo;
            lock (this)
            {
                  // If either number is missing, IndexOf returns -1 and the indexer assignment
                  // below throws.
                  positionOne = songNoArray.IndexOf(oneNode);
                  positionTwo = songNoArray.IndexOf(twoNode);
                  songNoArray[positionOne] = twoNode;
                  songNoArray[positionTwo] = oneNode;
            }
        }
        /// <summary>
        /// 是否存在歌曲编号数据
        /// </summary>
        /// <returns></returns>
        public bool IsSongNoAvailable()
        {
            bool isExists = false;
            lock (this)
            {
                if (songNoArray.Count > 0) isExists = true;
            }
            return isExists;
        }
        /// <summary>
        /// 设置当前编号为1
        /// </summary>
        /// <param name="strCurSongNo"></param>
        public void YouXian(string strCurSongNo)
        {
            int curIndex;
            lock (this)
            {
                curIndex = songNoArray.IndexOf(strCurSongNo);
                // Moves the entry to index 1 by shifting the entries between down one place. For
                // example, with [A, B, C, D] and D, curIndex is 3; the loop copies C to 3 and B to
                // 2, then D goes to 1, giving [A, D, B, C].
                if (curIndex <= 1)  //不在列表中、正在下载或已在第二位
                    return;
                for (int i = curIndex - 1; i >= 1; i--)
                {
                    songNoArray[i + 1] = songNoArray[i];
                }
                songNoArray[1] = strCurSongNo;
            }
        }
    }
}
