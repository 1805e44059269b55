/*
 * Wraps one Test and runs its start delegate on a thread-pool thread. The delegate's progress
 * reports and its outcome are turned into two events. Both events arrive through the
 * synchronization context current at the start call, so starting from the UI thread lets handlers
 * touch controls. IsBusy is true from the start call until just before the completion event.
 * Aborting runs the test's stop delegate on the caller's thread and raises no event itself.
 */
using System;
using System.Threading;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs {
    /// <summary>
    /// Runs the test's start routine off the UI thread; progress and completion are raised on the
    /// thread that started it.
    /// </summary>
    internal sealed class HardwareTestDialogModel : IHardwareTestDialogModel {
        public HardwareTestDialogModel(Test test) {
            // Rejected here so Test is never null for the delegate calls below.
            if (test == null) {
                throw new ArgumentNullException("test");
            }
            Test = test;
        }

        public event EventHandler<ProgressEventArgs> TestProgressChanged;

        public event EventHandler<TestCompletedEventArgs> HardwareTestCompleted;

        public Test Test { get; private set; }

        public bool IsBusy { get; private set; }

        public void StartHardwareTestAsync() {
            // Cleared only inside the posted completion callback, so it stays true until that
            // callback runs on the context's thread.
            IsBusy = true;
            // With no current context, for example on a console thread, the plain
            // SynchronizationContext posts to the thread pool, so events may then arrive on any
            // thread.
            SynchronizationContext context = SynchronizationContext.Current ?? new SynchronizationContext();
            // Progress<int> captures the current context when constructed, so reports are
            // marshalled the same way as completion.
            var progress = new Progress<int>(percentage => OnTestProgressChanged(new ProgressEventArgs(percentage)));
            ThreadPool.QueueUserWorkItem(state => {
                Exception exception = null;
                try {
                    Test.StartHardwareTestDelegate(progress);
                } catch (Exception ex) {
                    exception = ex;
                }
                // Posted after every progress report, so completion is raised last.
                context.Post(completed => {
                    IsBusy = false;
                    OnHardwareTestCompleted(new TestCompletedEventArgs(exception));
                }, null);
            });
        }

        public void AbortHardwareTest() {
            // The fresh Progress<int> has no handler, so anything the stop delegate reports is
            // discarded.
            Test.StopHardwareTestDelegate(new Progress<int>());
        }

        private void OnTestProgressChanged(ProgressEventArgs e) {
            var handler = TestProgressChanged;
            if (handler != null) {
                handler(this, e);
            }
        }

        private void OnHardwareTestCompleted(TestCompletedEventArgs e) {
            var handler = HardwareTestCompleted;
            if (handler != null) {
                handler(this, e);
            }
        }
    }
}
