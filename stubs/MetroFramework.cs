// Stand-in for MetroFramework (MetroModernUI), which no registry here serves: a plain Form, a
// plain Button with the properties the designers set, and a box that hands on to MessageBox.
using System.Windows.Forms;

namespace MetroFramework
{
    public enum MetroButtonSize { Medium }

    public static class MetroMessageBox
    {
        public static DialogResult Show(IWin32Window owner, string text, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, title, buttons, icon);
        }
    }
}

namespace MetroFramework.Forms
{
    public class MetroForm : Form { }
}

namespace MetroFramework.Controls
{
    public class MetroButton : Button
    {
        public MetroButtonSize FontSize { get; set; }
        public bool UseCustomBackColor { get; set; }
        public bool UseCustomForeColor { get; set; }
        public bool UseSelectable { get; set; }
        public bool UseStyleColors { get; set; }
    }
}
