namespace WinCloudMusic.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new global::System.Resources.ResourceManager("WinCloudMusic.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        private static global::System.Drawing.Bitmap GetBitmap(string name)
        {
            return (global::System.Drawing.Bitmap)ResourceManager.GetObject(name);
        }

        internal static global::System.Drawing.Bitmap _1 { get { return GetBitmap("_1"); } }
        internal static global::System.Drawing.Bitmap PlayHS { get { return GetBitmap("PlayHS"); } }
        internal static global::System.Drawing.Bitmap PauseHS { get { return GetBitmap("PauseHS"); } }
        internal static global::System.Drawing.Bitmap DataContainer_MoveFirstHS { get { return GetBitmap("DataContainer_MoveFirstHS"); } }
        internal static global::System.Drawing.Bitmap DataContainer_MovePreviousHS { get { return GetBitmap("DataContainer_MovePreviousHS"); } }
        internal static global::System.Drawing.Bitmap DataContainer_MoveNextHS { get { return GetBitmap("DataContainer_MoveNextHS"); } }
        internal static global::System.Drawing.Bitmap DataContainer_MoveLastHS { get { return GetBitmap("DataContainer_MoveLastHS"); } }
    }
}
