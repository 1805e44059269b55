namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    using System;
    using System.Windows.Forms;
    using Nokia.CareSuite.Framework.Diagnostics;
    using Nokia.CareSuite.Framework.ExceptionService;
    using Nokia.CareSuite.WinForms.Views;
    using sd = System.Diagnostics;

    /// <summary>
    /// Command for deleting a test set from the test set collection of the hardware test plugin
    /// </summary>
    internal class DeleteTestSetCommand : Command
    {
        private HardwareTestController _hardwareTestPlugInController;

        /// <summary>
        /// Variable to hold a reference to the hardware test ui.
        /// </summary>
        private HardwareTestUI _hardwareTestUI;

        /// <summary>
        /// Initializes a new instance of the DeleteTestSetCommand class.
        /// </summary>
        /// <param name="ui">The hardware test ui</param>
        /// <param name="controller">The hardware test controller</param>
        public DeleteTestSetCommand(HardwareTestUI ui, HardwareTestController controller)
            : base("Nokia.CareSuite.PlugIns.HardwareTest.DeleteTestSet", false)
        {
            // Both arguments are checked before any field is set, so a constructed command always
            // has a UI and a controller; the catch blocks only rethrow.
            try
            {
                if (ui == null)
                {
                    throw new ArgumentNullException("HardwareTestPlugInUI", "The HardwareTestPlugInUI cannot be null.");
                }

                if (controller == null)
                {
                    throw new ArgumentNullException("HardwarePlugInController", "The HardwareTestController cannot be null.");
                }

                _hardwareTestUI = ui;
                _hardwareTestPlugInController = controller;
            }
            catch (ArgumentNullException)
            {
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method call for deleting a test set from the test set collection of the hardware test plugin
        /// </summary>
        public void DeleteTestSet()
        {
            try
            {
                // The UI does the actual removal, so this command only decides how errors from it
                // are handled.
                _hardwareTestUI.DeleteTestSet();
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException is passed on to the caller, while any other error is
                // reported through the controller and not rethrown, leaving the plugin running.
                throw;
            }
            catch (Exception ex)
            {
                _hardwareTestPlugInController.ReportException(this, ex);
            }
        }
    }
}
