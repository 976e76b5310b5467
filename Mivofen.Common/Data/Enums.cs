/*
 * Enumerations for document kinds and for string, existence, date and target filter modes, plus
 * event data that names which identity document image a save concerns.
 */
namespace Mivofen.Common.Data
{
    /// <summary>本人確認書類の種類</summary>
    public enum SelfImageType
    {
        Front,
        Back,
        Number
    }

    /// <summary>文字列の絞込み方法</summary>
    public enum StringFilterKind
    {
        All,
        Blank,
        Start,
        Contain,
        NotContain
    }

    /// <summary>有無の絞込み方法</summary>
    public enum ExistFilterKind
    {
        All,
        Exist,
        NotExist
    }

    /// <summary>日付の絞込み方法</summary>
    public enum DateTermFilterKind
    {
        All,
        Between,
        ThisDay
    }

    /// <summary>見出しの絞込み対象</summary>
    public enum TargetSelectionFilter
    {
        Code,
        Name
    }

    /// <summary>
    /// 画像保存イベントのデータ
    /// </summary>
    public class ImageSaveEventArgs : System.EventArgs
    {
        public ImageSaveEventArgs(SelfImageType imageType)
        {
            this.ImageType = imageType;
        }

        /// <summary>
        /// The setter is private, so the document type is fixed when the event data is constructed.
        /// </summary>
        public SelfImageType ImageType { get; private set; }
    }
}
