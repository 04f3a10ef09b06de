/*
 * Loads the connection lamp images from PNG streams embedded in the assembly under
 * _FENRIREL.Properties plus the name; each property read builds a new Bitmap.
 */
using System.Drawing;
using System.Reflection;

namespace _FENRIREL.Properties
{
    /// <summary>
    /// 嵌入资源：连接状态灯（Red 未连接，Green 已连接）
    /// </summary>
    internal static class Resources
    {
        internal static Bitmap Red
        {
            get { return GetBitmap("Red"); }
        }

        internal static Bitmap Green
        {
            get { return GetBitmap("Green"); }
        }

        private static Bitmap GetBitmap(string name)
        {
            return new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("_FENRIREL.Properties." + name + ".png"));
        }
    }
}
