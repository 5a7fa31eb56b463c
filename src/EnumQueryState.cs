/*
 * Lists the kinds of query a search can run, numbered upward from ALL at one.
 */
namespace WinCloudMusic
{
    public enum EnumQueryState
    {
        ALL = 1,
        Area,
        Language, 
        Category,
        SongName,
        NewSong,
        DanceType,
        HotRoom,//HOT与Room      
        UnionQuery,
        None
    }
}
