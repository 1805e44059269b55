// Stands in for the phone: a device that can be connected and disconnected (its connection events
// are raised on the connection's own thread, not the caller's), holds its test definitions (PhoneTestDefinitions.xml), answers hardware test requests with result XML after
// asking its question, and runs named tests reporting their progress.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml;
using Nokia.CareSuite.Connectivity;
using Nokia.Omsi;

namespace HostLibraries.Devices
{
    public class Phone : IDevice, IConnection, IDeviceInformation
    {
        private const string NoResult = "<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>\n<xml/>";
        private volatile bool _connected;
        private volatile bool _stopRequested;

        public Phone(string modelName)
        {
            ModelName = modelName;
            ProgressStepDelay = TimeSpan.FromMilliseconds(300);
        }

        public event EventHandler<DeviceStateChangedEventArgs> DeviceStateChanged;
        public event EventHandler<DeviceDisconnectedEventArgs> DeviceDisconnected;

        public string ModelName { get; private set; }

        /// <summary>How long a named test takes for each tenth of its progress.</summary>
        public TimeSpan ProgressStepDelay { get; set; }

        public DeviceState State
        {
            get { return _connected ? DeviceState.Connected : DeviceState.Disconnected; }
        }

        public bool IsDeviceConnected
        {
            get { return _connected; }
        }

        public IConnection Connection
        {
            get { return this; }
        }

        public IDeviceInformation Information
        {
            get { return this; }
        }

        public void Connect()
        {
            _connected = true;
            RaiseOnConnectionThread(() =>
            {
                if (DeviceStateChanged != null)
                {
                    DeviceStateChanged(this, new DeviceStateChangedEventArgs());
                }
            });
        }

        public void Disconnect()
        {
            _connected = false;
            RaiseOnConnectionThread(() =>
            {
                if (DeviceStateChanged != null)
                {
                    DeviceStateChanged(this, new DeviceStateChangedEventArgs());
                }
                if (DeviceDisconnected != null)
                {
                    DeviceDisconnected(this, new DeviceDisconnectedEventArgs(this));
                }
            });
        }

        private static void RaiseOnConnectionThread(Action raise)
        {
            Thread connection = new Thread(() => raise());
            connection.IsBackground = true;
            connection.Start();
        }

        public string GetTestDefinitions()
        {
            using (Stream stream = typeof(Phone).Assembly.GetManifestResourceStream(typeof(Phone), "PhoneTestDefinitions.xml"))
            using (StreamReader reader = new StreamReader(stream, Encoding.GetEncoding("ISO-8859-1")))
            {
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Runs the one test of a request such as &lt;xml&gt;&lt;test name="X"&gt;&lt;parameters/&gt;&lt;/test&gt;&lt;/xml&gt;.
        /// </summary>
        public string RunTest(byte[] request, Func<string, ChoiceId> askUser)
        {
            XmlDocument requestXml = new XmlDocument();
            requestXml.LoadXml(Encoding.ASCII.GetString(request));
            string name = ((XmlElement)requestXml.GetElementsByTagName("test")[0]).GetAttribute("name");
            if (!HasTest(name))
            {
                return NoResult;
            }

            string result;
            switch (askUser("Did the " + name + " work as expected?"))
            {
                case ChoiceId.Yes:
                    result = "passed";
                    break;
                case ChoiceId.No:
                    result = "failed";
                    break;
                default:
                    return null;
            }
            return "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" ?><xml><test name=\"" + name +
                   "\"><result>" + result + "</result></test></xml>";
        }

        /// <summary>Runs a named test, reporting progress from 0 to 100 in steps.</summary>
        public void RunNamedTest(string name, IProgress<int> progress)
        {
            _stopRequested = false;
            for (int percent = 0; percent <= 100; percent += 10)
            {
                if (!_connected)
                {
                    throw new InvalidOperationException("The phone is not connected.");
                }
                if (_stopRequested)
                {
                    throw new OperationCanceledException(name + " was stopped.");
                }
                progress.Report(percent);
                if (percent < 100)
                {
                    Thread.Sleep(ProgressStepDelay);
                }
            }
        }

        public void StopNamedTest()
        {
            _stopRequested = true;
        }

        private bool HasTest(string name)
        {
            XmlDocument definitions = new XmlDocument();
            definitions.LoadXml(GetTestDefinitions());
            foreach (XmlElement test in definitions.GetElementsByTagName("test"))
            {
                if (test.GetAttribute("name") == name)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
