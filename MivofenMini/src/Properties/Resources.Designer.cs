//------------------------------------------------------------------------------
// Strongly typed access to Properties/Resources.resx (written in the style of the
// ResXFileCodeGenerator output). The images are blank placeholders.
//------------------------------------------------------------------------------

using System.Drawing;
using System.Globalization;
using System.Resources;

namespace Mivofen.Mini.Properties
{
    /// <summary>
    /// ローカライズされた文字列や画像を検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        /// <summary>
        /// このクラスで使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Mivofen.Mini.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// すべてのリソース検索で使用するカルチャを上書きします。
        /// </summary>
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        /// <summary>
        /// プログラムの表題（メッセージボックスの見出し、アクセスログのプログラム名）です。
        /// </summary>
        internal static string ApplicationTitle => ResourceManager.GetString("ApplicationTitle", resourceCulture);

        internal static Bitmap BT_CANCEL => (Bitmap)ResourceManager.GetObject("BT_CANCEL", resourceCulture);
        internal static Bitmap BT_CANCEL_DISABLE => (Bitmap)ResourceManager.GetObject("BT_CANCEL_DISABLE", resourceCulture);
        internal static Bitmap BT_CANCEL_OVER => (Bitmap)ResourceManager.GetObject("BT_CANCEL_OVER", resourceCulture);
        internal static Bitmap BT_CANCEL_PRESSED => (Bitmap)ResourceManager.GetObject("BT_CANCEL_PRESSED", resourceCulture);
        internal static Bitmap BT_CLOSE => (Bitmap)ResourceManager.GetObject("BT_CLOSE", resourceCulture);
        internal static Bitmap BT_CLOSE_DISABLE => (Bitmap)ResourceManager.GetObject("BT_CLOSE_DISABLE", resourceCulture);
        internal static Bitmap BT_CLOSE_OVER => (Bitmap)ResourceManager.GetObject("BT_CLOSE_OVER", resourceCulture);
        internal static Bitmap BT_CLOSE_PRESSED => (Bitmap)ResourceManager.GetObject("BT_CLOSE_PRESSED", resourceCulture);
        internal static Bitmap BT_DELETE => (Bitmap)ResourceManager.GetObject("BT_DELETE", resourceCulture);
        internal static Bitmap BT_DELETE_DISABLE => (Bitmap)ResourceManager.GetObject("BT_DELETE_DISABLE", resourceCulture);
        internal static Bitmap BT_DELETE_OVER => (Bitmap)ResourceManager.GetObject("BT_DELETE_OVER", resourceCulture);
        internal static Bitmap BT_DELETE_PRESSED => (Bitmap)ResourceManager.GetObject("BT_DELETE_PRESSED", resourceCulture);
        internal static Bitmap BT_EDIT => (Bitmap)ResourceManager.GetObject("BT_EDIT", resourceCulture);
        internal static Bitmap BT_EDIT_DISABLE => (Bitmap)ResourceManager.GetObject("BT_EDIT_DISABLE", resourceCulture);
        internal static Bitmap BT_EDIT_OVER => (Bitmap)ResourceManager.GetObject("BT_EDIT_OVER", resourceCulture);
        internal static Bitmap BT_EDIT_PRESSED => (Bitmap)ResourceManager.GetObject("BT_EDIT_PRESSED", resourceCulture);
        internal static Bitmap BT_EXPORT => (Bitmap)ResourceManager.GetObject("BT_EXPORT", resourceCulture);
        internal static Bitmap BT_EXPORT_DISABLE => (Bitmap)ResourceManager.GetObject("BT_EXPORT_DISABLE", resourceCulture);
        internal static Bitmap BT_EXPORT_OVER => (Bitmap)ResourceManager.GetObject("BT_EXPORT_OVER", resourceCulture);
        internal static Bitmap BT_EXPORT_PRESSED => (Bitmap)ResourceManager.GetObject("BT_EXPORT_PRESSED", resourceCulture);
        internal static Bitmap BT_FILTER => (Bitmap)ResourceManager.GetObject("BT_FILTER", resourceCulture);
        internal static Bitmap BT_FILTER_DISABLE => (Bitmap)ResourceManager.GetObject("BT_FILTER_DISABLE", resourceCulture);
        internal static Bitmap BT_FILTER_OVER => (Bitmap)ResourceManager.GetObject("BT_FILTER_OVER", resourceCulture);
        internal static Bitmap BT_FILTER_PRESSED => (Bitmap)ResourceManager.GetObject("BT_FILTER_PRESSED", resourceCulture);
        internal static Bitmap BT_HELP => (Bitmap)ResourceManager.GetObject("BT_HELP", resourceCulture);
        internal static Bitmap BT_HELP_DISABLE => (Bitmap)ResourceManager.GetObject("BT_HELP_DISABLE", resourceCulture);
        internal static Bitmap BT_HELP_OVER => (Bitmap)ResourceManager.GetObject("BT_HELP_OVER", resourceCulture);
        internal static Bitmap BT_HELP_PRESSED => (Bitmap)ResourceManager.GetObject("BT_HELP_PRESSED", resourceCulture);
        internal static Bitmap BT_IMPORT => (Bitmap)ResourceManager.GetObject("BT_IMPORT", resourceCulture);
        internal static Bitmap BT_IMPORT_DISABLE => (Bitmap)ResourceManager.GetObject("BT_IMPORT_DISABLE", resourceCulture);
        internal static Bitmap BT_IMPORT_OVER => (Bitmap)ResourceManager.GetObject("BT_IMPORT_OVER", resourceCulture);
        internal static Bitmap BT_IMPORT_PRESSED => (Bitmap)ResourceManager.GetObject("BT_IMPORT_PRESSED", resourceCulture);
        internal static Bitmap BT_LOGIN => (Bitmap)ResourceManager.GetObject("BT_LOGIN", resourceCulture);
        internal static Bitmap BT_LOGIN_DISABLE => (Bitmap)ResourceManager.GetObject("BT_LOGIN_DISABLE", resourceCulture);
        internal static Bitmap BT_LOGIN_OVER => (Bitmap)ResourceManager.GetObject("BT_LOGIN_OVER", resourceCulture);
        internal static Bitmap BT_LOGIN_PRESSED => (Bitmap)ResourceManager.GetObject("BT_LOGIN_PRESSED", resourceCulture);
        internal static Bitmap BT_MAINTENANCE => (Bitmap)ResourceManager.GetObject("BT_MAINTENANCE", resourceCulture);
        internal static Bitmap BT_MAINTENANCE_DISABLE => (Bitmap)ResourceManager.GetObject("BT_MAINTENANCE_DISABLE", resourceCulture);
        internal static Bitmap BT_MAINTENANCE_OVER => (Bitmap)ResourceManager.GetObject("BT_MAINTENANCE_OVER", resourceCulture);
        internal static Bitmap BT_MAINTENANCE_PRESSED => (Bitmap)ResourceManager.GetObject("BT_MAINTENANCE_PRESSED", resourceCulture);
        internal static Bitmap BT_NEW => (Bitmap)ResourceManager.GetObject("BT_NEW", resourceCulture);
        internal static Bitmap BT_NEW_DISABLE => (Bitmap)ResourceManager.GetObject("BT_NEW_DISABLE", resourceCulture);
        internal static Bitmap BT_NEW_OVER => (Bitmap)ResourceManager.GetObject("BT_NEW_OVER", resourceCulture);
        internal static Bitmap BT_NEW_PRESSED => (Bitmap)ResourceManager.GetObject("BT_NEW_PRESSED", resourceCulture);
        internal static Bitmap BT_OPTION => (Bitmap)ResourceManager.GetObject("BT_OPTION", resourceCulture);
        internal static Bitmap BT_OPTION_DISABLE => (Bitmap)ResourceManager.GetObject("BT_OPTION_DISABLE", resourceCulture);
        internal static Bitmap BT_OPTION_OVER => (Bitmap)ResourceManager.GetObject("BT_OPTION_OVER", resourceCulture);
        internal static Bitmap BT_OPTION_PRESSED => (Bitmap)ResourceManager.GetObject("BT_OPTION_PRESSED", resourceCulture);
        internal static Bitmap DK => (Bitmap)ResourceManager.GetObject("DK", resourceCulture);
        internal static Bitmap CSV => (Bitmap)ResourceManager.GetObject("CSV", resourceCulture);
        internal static Bitmap Excel => (Bitmap)ResourceManager.GetObject("Excel", resourceCulture);
    }
}
