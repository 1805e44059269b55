// Stands in for the host's hardware test strategies: they fetch the phone's test definitions and
// run one test request on the phone, asking the user each of the phone's questions.
using System;
using System.Text;
using Nokia.CareSuite.Connectivity;
using Nokia.CareSuite.OperationStrategies.Abstract;
using Nokia.Omsi;

namespace Nokia.CareSuite.OperationStrategies.HardwareTestStrategy
{
    public interface IHardwareTestCommunicationMethods
    {
        string PhoneModelName { get; }
        byte[] Test { get; }

        void OperationCompleted(OperationCompletedEventArgs args);
        void OperationProgress(OperationProgressEventArgs args);
        void OperationUserInteraction(OperationUserInteractionEventArgs args);
        void OperationErrorOccured(OperationErrorEventArgs args);
    }

    public abstract class HardwareTestResourceProvider : ResourceProvider
    {
        public abstract string TestCannotBeNull();
        public abstract string ModuleNotAvailable();
        public abstract string TestResultsError();
        public abstract string PhoneModelNameCannotBeNull();
        public abstract string TestDefinitionError();
        public abstract string OperationFailedWithMessage();
        public abstract string ConnectionNotAvailable();
        public abstract string InvalidModule();
        public abstract string SupportModuleReservationFailed();
        public abstract string OperationStarted();
        public abstract string OperationCompleted();
        public abstract string OperationProgress();
    }

    public abstract class HardwareTestStrategyBase : OperationStrategy
    {
        protected HardwareTestStrategyBase(DeviceHolder deviceHolder, IHardwareTestCommunicationMethods methods,
                                           ResourceProvider resourceProvider)
        {
            Device = deviceHolder.Device;
            Methods = methods;
            Resources = (HardwareTestResourceProvider)resourceProvider;
        }

        protected IDevice Device { get; private set; }
        protected IHardwareTestCommunicationMethods Methods { get; private set; }
        protected HardwareTestResourceProvider Resources { get; private set; }

        protected override void Execute()
        {
            string result;
            try
            {
                if (!Device.Connection.IsDeviceConnected)
                {
                    throw new InvalidOperationException(Resources.ConnectionNotAvailable());
                }
                result = Talk();
            }
            catch (Exception ex)
            {
                OperationErrorEventArgs error = new OperationErrorEventArgs(
                    string.Format(Resources.OperationFailedWithMessage(), ex.Message));
                Post(() => Methods.OperationErrorOccured(error));
                return;
            }
            Post(() => Methods.OperationCompleted(new OperationCompletedEventArgs(this, result)));
        }

        /// <summary>Talks to the phone and returns the data the strategy completes with.</summary>
        protected abstract string Talk();
    }

    public class HardwareTestStrategyGetPhoneTestDefinitions : HardwareTestStrategyBase
    {
        public HardwareTestStrategyGetPhoneTestDefinitions(DeviceHolder deviceHolder,
            IHardwareTestCommunicationMethods methods, ResourceProvider resourceProvider)
            : base(deviceHolder, methods, resourceProvider)
        {
        }

        protected override string Talk()
        {
            return Device.GetTestDefinitions();
        }
    }

    public class HardwareTestStrategyRunTest : HardwareTestStrategyBase
    {
        public HardwareTestStrategyRunTest(DeviceHolder deviceHolder,
            IHardwareTestCommunicationMethods methods, ResourceProvider resourceProvider)
            : base(deviceHolder, methods, resourceProvider)
        {
        }

        protected override void Execute()
        {
            if (Methods.Test == null)
            {
                OperationErrorEventArgs error = new OperationErrorEventArgs(Resources.TestCannotBeNull());
                Post(() => Methods.OperationErrorOccured(error));
                return;
            }
            base.Execute();
        }

        /// <summary>A withdrawn prompt ends the run with no result.</summary>
        protected override string Talk()
        {
            return Device.RunTest(Methods.Test, AskUser) ?? string.Empty;
        }

        private ChoiceId AskUser(string question)
        {
            OperationUserInteractionEventArgs args = new OperationUserInteractionEventArgs(question);
            Post(() => Methods.OperationUserInteraction(args));
            while (!args.WaitForChoice(100))
            {
                if (!Device.Connection.IsDeviceConnected)
                {
                    throw new InvalidOperationException(Resources.ConnectionNotAvailable());
                }
            }
            return (ChoiceId)args.ChoiceResult;
        }
    }
}
