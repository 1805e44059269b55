using System;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest
{
    /// <summary>
    ///     Represents arguments for the TestSelected event.
    /// </summary>
    public sealed class TestSelectedEventArgs : EventArgs
    {
        /// <summary>
        ///     Initializes a new instance of the TestSelectedEventArgs type.
        /// </summary>
        /// <param name="test">The Test object referring to a hardware test</param>
        public TestSelectedEventArgs(Test test)
        {
            // The test is stored as given with no null check, so handlers should not assume Test
            // is non-null.
            Test = test;
        }

        /// <summary>
        ///     Gets the Test object associated with this event.
        /// </summary>
        public Test Test { get; private set; }
    }
}
