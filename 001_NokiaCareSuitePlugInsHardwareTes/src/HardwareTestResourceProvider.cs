using Nokia.CareSuite.OperationStrategies.Abstract;
using Nokia.CareSuite.OperationStrategies.HardwareTestStrategy;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    /// <summary>
    /// Resource provider for hardware test strategy.
    /// </summary>
    public sealed class HardwareTestResourceProvider : Nokia.CareSuite.OperationStrategies.HardwareTestStrategy.HardwareTestResourceProvider
    {
        #region Singleton pattern implementation

        /// <summary>
        /// The singleton instance.
        /// </summary>
        private static ResourceProvider _instance = null;

        /// <summary>
        /// private constructor to avoid instantiation.
        /// </summary>
        private HardwareTestResourceProvider()
        {
        }

        /// <summary>
        /// Access method for the Singleton instance.
        /// </summary>
        public static ResourceProvider Instance
        {
            // Lazy creation without a lock, so two threads reading this at once before the first
            // call can each build an instance; only the last one stored is kept.
            get
            {
                if (_instance == null)
                {
                    // The private constructor leaves this the only place an instance is made, and
                    // callers always see it typed as the base ResourceProvider.
                    _instance = new HardwareTestResourceProvider();
                }
                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Gets the text of the "TestCannotBeNull" resource.
        /// </summary>
        /// <returns>The text of the "TestCannotBeNull" resource.</returns>
        public override string TestCannotBeNull()
        {
            // Each of these values comes from the generated Properties.Resources class, which
            // looks the text up for the current UI culture, so the returned string follows the
            // language the tool runs in.
            return Properties.Resources.TestCannotBeNull;
        }

        /// <summary>
        /// Gets the text of the "ModuleNotAvailable" resource.
        /// </summary>
        /// <returns>The text of the "ModuleNotAvailable" resource.</returns>
        public override string ModuleNotAvailable()
        {
            return Properties.Resources.ModuleNotAvailable;
        }

        /// <summary>
        /// Gets the text of the "TestResultsError" resource.
        /// </summary>
        /// <returns>The text of the "TestResultsError" resource.</returns>
        public override string TestResultsError()
        {
            return Properties.Resources.TestResultsError;
        }

        /// <summary>
        /// Gets the text of the "PhoneModelNameCannotBeNull" resource.
        /// </summary>
        /// <returns>The text of the "PhoneModelNameCannotBeNull" resource.</returns>
        public override string PhoneModelNameCannotBeNull()
        {
            return Properties.Resources.PhoneModelNameCannotBeNull;
        }

        /// <summary>
        /// Gets the text of the "TestDefinitionError" resource.
        /// </summary>
        /// <returns>The text of the "TestDefinitionError" resource.</returns>
        public override string TestDefinitionError()
        {
            return Properties.Resources.TestDefinitionError;
        }

        /// <summary>
        /// Gets the text of the "OperationFailedWithMessage" resource.
        /// </summary>
        /// <returns>The text of the "OperationFailedWithMessage" resource.</returns>
        public override string OperationFailedWithMessage()
        {
            // The member name and the resource key differ here: the text comes from the
            // "Operation_failed_with_message" resource, so renaming either side must keep this
            // mapping.
            return Properties.Resources.Operation_failed_with_message;
        }

        /// <summary>
        /// Gets the text of the "ConnectionNotAvailable" resource.
        /// </summary>
        /// <returns>The text of the "ConnectionNotAvailable" resource.</returns>
        public override string ConnectionNotAvailable()
        {
            return Properties.Resources.ConnectionNotAvailable;
        }

        /// <summary>
        /// Gets the text of the "InvalidModule" resource.
        /// </summary>
        /// <returns>The text of the "InvalidModule" resource.</returns>
        public override string InvalidModule()
        {
            return Properties.Resources.InvalidModule;
        }

        /// <summary>
        /// Gets the text of the "SupportModuleReservationFailed" resource.
        /// </summary>
        /// <returns>The text of the "SupportModuleReservationFailed" resource.</returns>
        public override string SupportModuleReservationFailed()
        {
            // The text is read from the "SupportModuleReserved" resource, not from a key named
            // after this method, so that resource entry is what the user sees when reservation
            // fails.
            return Properties.Resources.SupportModuleReserved;
        }

        /// <summary>
        /// Gets the text of the "OperationStarted" resource.
        /// </summary>
        /// <returns>The text of the "OperationStarted" resource.</returns>
        public override string OperationStarted()
        {
            return Properties.Resources.OperationStarted;
        }

        /// <summary>
        /// Gets the text of the "OperationCompleted" resource.
        /// </summary>
        /// <returns>The text of the "OperationCompleted" resource.</returns>
        public override string OperationCompleted()
        {
            return Properties.Resources.OperationCompleted;
        }

        /// <summary>
        /// Gets the text of the "OperationProgress" resource.
        /// </summary>
        /// <returns>The text of the "OperationProgress" resource.</returns>
        public override string OperationProgress()
        {
            return Properties.Resources.OperationProgress;
        }
    }
}
