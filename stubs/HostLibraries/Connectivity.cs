// Stands in for the host's connectivity library: the device, its connection and state events, the
// device consumer, and the phone's answer choices.
using System;

namespace Nokia.CareSuite.Connectivity
{
    using Nokia.Omsi;

    public enum DeviceState
    {
        Disconnected,
        Connected
    }

    public class DeviceStateChangedEventArgs : EventArgs
    {
    }

    public class DeviceDisconnectedEventArgs : EventArgs
    {
        public DeviceDisconnectedEventArgs(IConnection connection)
        {
            Connection = connection;
        }

        public IConnection Connection { get; private set; }
    }

    public interface IConnection
    {
        bool IsDeviceConnected { get; }

        event EventHandler<DeviceDisconnectedEventArgs> DeviceDisconnected;
    }

    public interface IDeviceInformation
    {
        string ModelName { get; }
    }

    public interface IDevice
    {
        DeviceState State { get; }
        IConnection Connection { get; }
        IDeviceInformation Information { get; }

        event EventHandler<DeviceStateChangedEventArgs> DeviceStateChanged;

        /// <summary>The phone's test definitions XML.</summary>
        string GetTestDefinitions();

        /// <summary>
        /// Runs a test request on the phone. Each question of the phone goes to askUser; the
        /// phone's result XML is returned, or null when an answer withdrew the prompt.
        /// </summary>
        string RunTest(byte[] request, Func<string, ChoiceId> askUser);
    }

    public interface IDeviceConsumer
    {
        void SetDevice(IDevice device);
    }

    public class DeviceConsumptionException : Exception
    {
        public DeviceConsumptionException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}

namespace Nokia.Omsi
{
    public enum ChoiceId
    {
        Yes,
        No,
        CHOICE05
    }
}
