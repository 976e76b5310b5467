using System.Windows.Forms;

namespace Mivofen.Common.Controls
{
    /// <summary>
    /// DkComboBoxItem を項目に持つ ComboBox (選択の操作は ControlExtensions)。
    /// </summary>
    public class DkComboBox : ComboBox
    {
    }
}
