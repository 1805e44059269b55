using System;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest
{
    /// <summary>
    ///     Represents arguments for the HardwareTestCompleted event.
    /// </summary>
    internal sealed class TestCompletedEventArgs : EventArgs
    {
        /// <summary>
        ///     Initializes a new instance of the TestCompletedEventArgs type.
        /// </summary>
        /// <param name="exception">The exception that ended the test, or null when it succeeded</param>
        public TestCompletedEventArgs(Exception exception)
        {
            Exception = exception;
        }

        /// <summary>
        ///     Gets the exception that ended the test, or null when it succeeded.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
