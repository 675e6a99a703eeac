namespace BaiDuYunShare.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类，用于查找 Resources.resx 中的图片。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("BaiDuYunShare.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Bitmap ShareStartPublic => (Bitmap)ResourceManager.GetObject("ShareStartPublic");
        internal static Bitmap ShareStartPrivate => (Bitmap)ResourceManager.GetObject("ShareStartPrivate");
        internal static Bitmap ShareStop => (Bitmap)ResourceManager.GetObject("ShareStop");
        internal static Bitmap ShareLinks => (Bitmap)ResourceManager.GetObject("ShareLinks");
        internal static Bitmap help => (Bitmap)ResourceManager.GetObject("help");
        internal static Bitmap Cloud => (Bitmap)ResourceManager.GetObject("Cloud");
        internal static Bitmap reg => (Bitmap)ResourceManager.GetObject("reg");
    }
}
