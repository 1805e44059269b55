using System;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    /// <summary>
    /// Class that implements the StartHardwareTest Command.
    /// </summary>
    class StartHardwareTestCommand : Command
    {
        /// <summary>
        /// The controller of the PlugIn.
        /// </summary>
        private HardwareTestController _hardwareTestPlugInController;

        /// <summary>
        /// The user interface.
        /// </summary>
        private HardwareTestUI _hardwareTestUI;

        #region Constructors

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ui">The reference to the PlugIn user interface.</param>
        /// <param name="controller">The responsible controller.</param>
        public StartHardwareTestCommand(HardwareTestUI ui, HardwareTestController controller)
            : base("Nokia.CareSuite.PlugIns.HardwareTest.StartHardwareTest", false)
        {
            try
            {
                // Both checks run before either field is set, so a failed construction never
                // leaves a command holding only one of its two references.
                if (ui == null)
                {
                    // The parameter name given here is "HardwareTestPlugInUI", not "ui", so code
                    // that reads ParamName will not see the constructor's own argument name.
                    throw new ArgumentNullException("HardwareTestPlugInUI", "The HardwareTestPlugInUI cannot be null.");
                }

                if (controller == null)
                {
                    throw new ArgumentNullException("HardwarePlugInController", "The HaerdwareTestController cannot be null.");
                }

                _hardwareTestUI = ui;
                _hardwareTestPlugInController = controller;
            }
            catch (ArgumentNullException)
            {
                // Both catch blocks rethrow unchanged, so every exception from this constructor
                // reaches the caller as it was thrown.
                throw;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        /// <summary>
        /// Starts the command of the plugin.
        /// </summary>
        public void StartHardwareTest()
        {
            try
            {
                _hardwareTestPlugInController.StartHardwareTest();
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException is passed on to the caller; every other exception
                // is handed to the controller to report and goes no further.
                throw;
            }
            catch (Exception e)
            {
                _hardwareTestPlugInController.ReportException(this, e);
            }


        }
    }
}
