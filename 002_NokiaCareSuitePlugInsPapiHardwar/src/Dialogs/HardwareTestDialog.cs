/*
 * Builds a fixed-size modal window (test name, progress bar, status line, Start and Close buttons)
 * that serves as the passive view of a presenter created at the end of the constructor. Button
 * clicks are forwarded to the presenter, which updates the window through the view methods below.
 * A user close from the title bar or keyboard is cancelled and handled like the Close button. The
 * window actually closes through CloseWorkerDialog, which sets a flag first.
 */
using System.Drawing;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;
using ButtonState = Nokia.CareSuite.UI.Controls.ButtonState;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs {
    /// <summary>
    /// The dialog that runs one hardware test. Every way of closing it goes through the presenter.
    /// </summary>
    internal sealed class HardwareTestDialog : Form, IHardwareTestDialogView {
        private readonly Label testNameLabel = new Label();
        private readonly ProgressBar progressBar = new ProgressBar();
        private readonly Label progressMessageLabel = new Label();
        private readonly Button startButton = new Button();
        private readonly Button closeButton = new Button();
        private readonly HardwareTestDialogPresenter presenter;
        /// <summary>
        /// Set only by CloseWorkerDialog; while false, OnFormClosing cancels any close the user
        /// starts.
        /// </summary>
        private bool closingByPresenter;

        public HardwareTestDialog(Test test) {
            Text = Properties.Resources.HardwareTest_Warning_DialogCaption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(360, 150);
            testNameLabel.SetBounds(12, 12, 336, 20);
            testNameLabel.Font = new Font(Font, FontStyle.Bold);
            progressBar.SetBounds(12, 40, 336, 22);
            progressMessageLabel.SetBounds(12, 68, 336, 20);
            startButton.SetBounds(192, 108, 75, 28);
            startButton.Text = "&Start";
            // The lambda reads the presenter field at click time, so it works even though that
            // field is assigned only at the end of the constructor.
            startButton.Click += (sender, e) => presenter.HandleStartButtonClicked();
            closeButton.SetBounds(273, 108, 75, 28);
            closeButton.Text = "&Close";
            closeButton.Click += (sender, e) => presenter.HandleCloseButtonClicked();
            Controls.AddRange(new Control[] { testNameLabel, progressBar, progressMessageLabel, startButton, closeButton });
            presenter = new HardwareTestDialogPresenter(this, new HardwareTestDialogModel(test));
        }

        public void SetTestName(string testName) {
            testNameLabel.Text = testName;
        }

        public void SetProgress(int progressPercentage, string message, ProgressBarState state) {
            // Must stay within the bar's default range of 0 to 100; ProgressBar throws
            // ArgumentOutOfRangeException outside Minimum to Maximum.
            progressBar.Value = progressPercentage;
            progressMessageLabel.Text = message;
            // Error gives dark red, Success gives dark green, and Normal or any other value gives
            // the system text colour.
            progressMessageLabel.ForeColor = state == ProgressBarState.Error ? Color.DarkRed
                : state == ProgressBarState.Success ? Color.DarkGreen : SystemColors.ControlText;
        }

        public void SetStartButtonState(ButtonState state) {
            // Any state other than Enabled disables the button.
            startButton.Enabled = state == ButtonState.Enabled;
        }

        public DialogResult ShowWarningDialog(string message, string caption, MessageBoxButtons buttons) {
            // Owned by this form, so the box is modal to it; the caller learns which button was
            // pressed from the returned DialogResult.
            return MessageBox.Show(this, message, caption, buttons, MessageBoxIcon.Warning);
        }

        public void CloseWorkerDialog() {
            // Must be set before Close, or OnFormClosing would cancel this close as a user one.
            closingByPresenter = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e) {
            // Only user closes are intercepted; closes for other reasons, such as Windows shutting
            // down, go through unchanged.
            if (!closingByPresenter && e.CloseReason == CloseReason.UserClosing) {
                e.Cancel = true;
                presenter.HandleCloseButtonClicked();
            }
            // Called even after cancelling, so FormClosing subscribers still run and see Cancel
            // set.
            base.OnFormClosing(e);
        }
    }
}
