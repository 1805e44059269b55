namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    using System;
    using Nokia.CareSuite.WinForms.Wizard;

    /// <summary>
    /// Class provides access to event data for an XML result event.
    /// </summary>
    public class XmlResultArgs : EventArgs
    {
        /// <summary>
        /// Variable to hold a reference to the result XML.
        /// </summary>
        private string _xml;

        /// <summary>
        /// Gets or sets the result XML code.
        /// </summary>
        public string Xml
        {
            get
            {
                return _xml;
            }

            set
            {
                // Holds the result XML as text exactly as it was set; no parsing or validation is
                // done here.
                _xml = value;
            }
        }
    }

    /// <summary>
    /// Class provides access to event data for a test event.
    /// </summary>
    public class TestResultEventArgs : EventArgs
    {
        /// <summary>
        /// Variable to hold a test result state code.
        /// </summary>
        private StepState _testResult;

        /// <summary>
        /// Gets or sets the test result state.
        /// </summary>
        public StepState TestResult
        {
            get
            {
                return _testResult;
            }

            set
            {
                // Uses the wizard StepState so a test outcome can be shown with the same states as
                // a wizard step.
                _testResult = value;
            }
        }
    }
}
