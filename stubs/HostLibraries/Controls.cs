// Stands in for the host's control library: its styled controls, the tree helper, the error
// dialog and the states of its buttons and progress bars.
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Controls
{
    /// <summary>A tree view in which a double click does not toggle a check box.</summary>
    public class NoDblClickTreeView : TreeView
    {
        private const int WM_LBUTTONDBLCLK = 0x0203;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_LBUTTONDBLCLK)
            {
                m.Result = System.IntPtr.Zero;
                return;
            }
            base.WndProc(ref m);
        }
    }

    public class CareSuiteComboBox : ComboBox
    {
    }

    public class CareSuiteButton : Button
    {
    }

    /// <summary>Lays out its buttons in a row from the right.</summary>
    public class CareSuiteButtonPanel : FlowLayoutPanel
    {
        public CareSuiteButtonPanel()
        {
            FlowDirection = FlowDirection.RightToLeft;
            Padding = new Padding(6);
        }
    }
}

namespace Nokia.CareSuite.WinForms.Controls.Helpers
{
    public static class TreeViewHelper
    {
        /// <summary>Every node below the given one takes its check state.</summary>
        public static void CheckRecursive(TreeView treeView, TreeNode node)
        {
            foreach (TreeNode child in node.Nodes)
            {
                child.Checked = node.Checked;
                CheckRecursive(treeView, child);
            }
        }
    }
}

namespace Nokia.CareSuite.WinForms.Forms
{
    public class ErrorDialog : Form
    {
        public ErrorDialog(string caption, string message)
        {
            Text = caption;
            Message = message;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(340, 110);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(250, 70) };
            Controls.Add(new Label { Text = message, Location = new Point(12, 12), Size = new Size(316, 50) });
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public string Message { get; private set; }
    }
}

namespace Nokia.CareSuite.UI.Controls
{
    public enum ProgressBarState
    {
        Normal,
        Success,
        Error
    }

    public enum ButtonState
    {
        Enabled,
        Disabled
    }
}
