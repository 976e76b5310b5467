using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// 共通の DateTimePicker (値の設定は ControlExtensions.SetDateTimePickerValue)。
    /// </summary>
    public class DkDateTimePicker : DateTimePicker
    {
    }
}
