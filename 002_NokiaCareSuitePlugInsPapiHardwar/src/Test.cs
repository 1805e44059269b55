using System;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest
{
    /// <summary>
    ///     Encapsulates a hardware test.
    /// </summary>
    public sealed class Test
    {
        /// <summary>
        ///     Initializes a new instance of the Test class.
        /// </summary>
        /// <param name="testName">The name of the test</param>
        /// <param name="testDetails">Additional test details</param>
        /// <param name="startTestRoutine">The routine used to stat the test</param>
        /// <param name="stopTestRoutine">The routine used to stop the test</param>
        public Test(string testName, string testDetails, HardwareTestRoutine startTestRoutine,
            HardwareTestRoutine stopTestRoutine)
        {
            // An empty name is rejected too, yet it is reported as ArgumentNullException rather
            // than ArgumentException.
            if (string.IsNullOrEmpty(testName))
            {
                throw new ArgumentNullException("testName", @"TestName is null.");
            }

            // Both routines are required so a constructed test can always be started and stopped
            // without null checks.
            if (startTestRoutine == null)
            {
                throw new ArgumentNullException("startTestRoutine");
            }

            if (stopTestRoutine == null)
            {
                throw new ArgumentNullException("stopTestRoutine");
            }

            // All properties have private setters, so these values stay fixed once the test is
            // constructed.
            Name = testName;
            // Null details become an empty string, so Details is never null and callers can
            // display it directly.
            Details = testDetails ?? string.Empty;
            StartHardwareTestDelegate = startTestRoutine;
            StopHardwareTestDelegate = stopTestRoutine;
        }

        /// <summary>
        ///     Gets the test name.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        ///     Gets the test details.
        /// </summary>
        public string Details { get; private set; }

        /// <summary>
        ///     Gets the delegate used to start the test.
        /// </summary>
        public HardwareTestRoutine StartHardwareTestDelegate { get; private set; }

        /// <summary>
        ///     Gets the deleate used to stop the test.
        /// </summary>
        public HardwareTestRoutine StopHardwareTestDelegate { get; private set; }
    }
}
