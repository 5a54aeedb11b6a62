namespace BlogDownLoad.Properties
{
    /// <summary>
    /// 强类型资源类，用于查找本地化的字符串等。
    /// </summary>
    internal class Resources
    {
        private static System.Resources.ResourceManager resourceMan;

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    resourceMan = new System.Resources.ResourceManager("BlogDownLoad.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// 载入窗体显示的图片。
        /// </summary>
        internal static System.Drawing.Bitmap face
        {
            get
            {
                return (System.Drawing.Bitmap)ResourceManager.GetObject("face");
            }
        }
    }
}
