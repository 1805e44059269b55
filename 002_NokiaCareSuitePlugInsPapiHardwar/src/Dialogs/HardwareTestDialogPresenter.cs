/*
 * Connects a hardware test dialog's view to its model. The constructor shows the test name and a
 * not-started progress state, then subscribes to the model's progress and completion events. Start
 * disables the start button and launches the asynchronous test. Progress events update the bar,
 * and completion sets it to 100% as success or error and re-enables start. Close asks for
 * confirmation while the model is busy, then unsubscribes and aborts before closing.
 */
using System;
using System.Windows.Forms;
using Nokia.CareSuite.UI.Controls;
using ButtonState = Nokia.CareSuite.UI.Controls.ButtonState;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs {
    internal sealed class HardwareTestDialogPresenter {
        private readonly IHardwareTestDialogView view;
        private readonly IHardwareTestDialogModel model;

        public HardwareTestDialogPresenter(IHardwareTestDialogView view, IHardwareTestDialogModel model) {
            if (view == null) {
                throw new ArgumentNullException("view");
            }
            if (model == null) {
                throw new ArgumentNullException("model");
            }
            this.view = view;
            this.model = model;
            this.view.SetTestName(this.model.Test.Name);
            this.view.SetProgress(0, Properties.Resources.HardwareTest_TestNotStartedMessage, ProgressBarState.Normal);
            this.model.TestProgressChanged += HandleTestProgressChanged;
            this.model.HardwareTestCompleted += HandleHardwareTestCompleted;
        }

        public void HandleCloseButtonClicked() {
            // When the model is idle it closes at once. When the model is busy it closes only if
            // the user answers Yes; otherwise the dialog stays open and the test keeps running.
            if (!model.IsBusy || (model.IsBusy &&
                                  view.ShowWarningDialog(Properties.Resources.HardwareTest_Warning_TestInProgressOnClose,
                                      Properties.Resources.HardwareTest_Warning_DialogCaption, MessageBoxButtons.YesNo) ==
                                  DialogResult.Yes)) {
                // Unsubscribing before the abort means any progress or completion the model raises
                // from then on no longer updates the closing view.
                model.HardwareTestCompleted -= HandleHardwareTestCompleted;
                model.TestProgressChanged -= HandleTestProgressChanged;
                model.AbortHardwareTest();
                view.CloseWorkerDialog();
            }
        }

        public void HandleStartButtonClicked() {
            // The button stays disabled until HandleHardwareTestCompleted turns it back on.
            view.SetStartButtonState(ButtonState.Disabled);
            view.SetProgress(0, Properties.Resources.HardwareTest_ActivityName, ProgressBarState.Normal);
            model.StartHardwareTestAsync();
        }
        
        private void HandleTestProgressChanged(object sender, ProgressEventArgs e) {
            // The message stays the same for every update; only the percentage comes from the
            // event.
            string progressMessage = Properties.Resources.HardwareTest_ActivityName;
            view.SetProgress(e.ProgressPercentage, progressMessage, ProgressBarState.Normal);
        }

        private void HandleHardwareTestCompleted(object sender, TestCompletedEventArgs e) {
            // A null Exception counts as success; any exception shows the failed message with the
            // error bar state.
            if (e.Exception == null) {
                view.SetProgress(100, Properties.Resources.HardwareTest_TestCompletedMessage, ProgressBarState.Success);
            } else {
                view.SetProgress(100, Properties.Resources.HardwareTesT_TestFailedMessage, ProgressBarState.Error);
            }
            view.SetStartButtonState(ButtonState.Enabled);
        }
    }
}
