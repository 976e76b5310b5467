using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 共通の DateTimePicker (値の設定は DateTimePickerExtensions.SetDateTimePickerValue)。
    /// </summary>
    public class DkDateTimePicker : DateTimePicker
    {
    }
}
