namespace Mivofen.Common
{
    /// <summary>
    /// 共通の定数
    /// </summary>
    public static class Statics
    {
        /// <summary>
        /// ダウンロードする個人情報ファイルの名前
        /// </summary>
        public const string PersonalInfoFileName = "PersonalInfo.xml";
    }
}
