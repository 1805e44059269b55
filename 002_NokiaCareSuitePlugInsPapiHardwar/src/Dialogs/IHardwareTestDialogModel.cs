/*
 * The dialog's model: its test, a busy flag, progress and completion events, and start and abort
 * operations.
 */
using System;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs {
    internal interface IHardwareTestDialogModel {
        Test Test { get; }

        bool IsBusy { get; }

        event EventHandler<ProgressEventArgs> TestProgressChanged;

        event EventHandler<TestCompletedEventArgs> HardwareTestCompleted;

        void StartHardwareTestAsync();

        void AbortHardwareTest();
    }
}
