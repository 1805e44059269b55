/*
 * The calls a presenter uses to drive the test dialog: set the name, progress and Start button
 * state, ask a warning question whose DialogResult gives the pressed button, and close.
 */
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;
using ButtonState = Nokia.CareSuite.UI.Controls.ButtonState;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs {
    internal interface IHardwareTestDialogView {
        void SetTestName(string testName);

        void SetProgress(int progressPercentage, string message, ProgressBarState state);

        void SetStartButtonState(ButtonState state);

        DialogResult ShowWarningDialog(string message, string caption, MessageBoxButtons buttons);

        void CloseWorkerDialog();
    }
}
