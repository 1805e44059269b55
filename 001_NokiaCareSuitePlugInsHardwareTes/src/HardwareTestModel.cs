namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using System.Xml;
    using Nokia.CareSuite.Connectivity;
    using System.IO;

    using Nokia.CareSuite.PlugIns.HardwareTest.Properties;
    using Nokia.CareSuite.Framework.Diagnostics;

    /// <summary>
    /// Class represents a data and business logic of Hardware test plugin.
    /// </summary>
    public class HardwareTestModel
    {
        private HardwareTestController _controller;

        /// <summary>
        /// Variable to hold a reference to a list of all opened test sets in the Hardware Test Plug-In.
        /// </summary>
        private readonly List<XmlDocument> _testsSetList;

        /// <summary>
        /// Represents a device that is tested.
        /// </summary>
        private IDevice _device;

        /// <summary>
        /// Variable to hold a reference to the currently opened test set.
        /// </summary>
        internal XmlDocument _currentTestsSetXml;

        /// <summary>
        /// Gets or sets a tested device.
        /// </summary>
        public Nokia.CareSuite.Connectivity.IDevice Device
        {
            get 
            { 
                return _device;
            }
            set
            {
                _device = value;
            }
        }

        /// <summary>
        /// Gets a loaded test sets list.
        /// </summary>
        public List<XmlDocument> TestsSetList
        {
            get
            {
                return _testsSetList;
            }
        }

        /// <summary>
        /// Initializes a new instance of the hardware test plug-in model class.
        /// </summary>
        /// <param name="controller">The current hardware test plug-in controller.</param>
        public HardwareTestModel(HardwareTestController controller)
        {
            _controller = controller;
            _currentTestsSetXml = new XmlDocument();
            _testsSetList = new List<XmlDocument>();
        }

        /// <summary>
        /// Changes the current test set.
        /// </summary>
        /// <param name="id">Id of new current test set.</param>
        internal void SetXmlDoc(int id)
        {
            // An id of -1 selects the first loaded set; any other negative id leaves the current
            // set unchanged, and an id past the end throws.
            if (id == -1)
            {
                _currentTestsSetXml = _testsSetList[0];
            }
            else if (id >= 0)
            {
                _currentTestsSetXml = _testsSetList[id];
            }
        }

        /// <summary>
        /// Gets the current test set's tests' names.
        /// </summary>
        /// <param name="testSet">Currently opened test set.</param>
        /// <returns>Current test set's tests' names.</returns>
        public string[] GetTestsNames(string testSet)
        {
            if (_currentTestsSetXml != null)
            {
                // Stays null when no testset has a matching name, so callers must handle a null
                // result as well as an empty array.
                string[] testSets = null;
                XmlNodeList testSetNodeList = _currentTestsSetXml.GetElementsByTagName("testset");

                if (testSetNodeList.Count != 0)
                {
                    for (int i = 0; i < testSetNodeList.Count; i++)
                    {
                        // Every set is checked without stopping, so if two sets share a name, the
                        // tests of the last one win.
                        if (String.Compare(testSetNodeList[i].Attributes["name"].Value, testSet) == 0)
                        {
                            // Only the test elements are taken, so comments among them are
                            // passed over.
                            XmlNodeList testNodes = testSetNodeList[i].SelectNodes("test");
                            testSets = new string[testNodes.Count];

                            for (int j = 0; j < testNodes.Count; j++)
                            {
                                testSets[j] = testNodes[j].Attributes["name"].Value;
                            }
                        }
                    }
                }

                return testSets;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Loads new data into the current test set XML document.
        /// </summary>
        /// <param name="xml">XML code to be loaded.</param>
        /// <returns>True if loading succeded.</returns>
        internal bool LoadTestSet(string xml)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // Clearing the resolver stops the document from fetching external entities or DTDs
            // while parsing the given text.
            xmlDocument.XmlResolver = null;

            try
            {
                xmlDocument.InnerXml = xml;
                // The document becomes current and is appended only after parsing succeeds, so a
                // failed load leaves both the current set and the list unchanged. It is appended
                // once per testset, as an import does, so list positions line up with the sets.
                _currentTestsSetXml = xmlDocument;
                foreach (XmlNode testSet in xmlDocument.GetElementsByTagName("testset"))
                {
                    _testsSetList.Add(xmlDocument);
                }
            }
            catch (Exception ex)
            {
                _controller.ReportException(this, new Exception(Resources.InvalidXml, ex));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets the current test set's desctiption by default test set's name.
        /// </summary>
        /// <param name="testSet">Test set's name.</param>
        /// <returns>Test set's desctiption.</returns>
        internal string GetTestSetDescription(string testSet)
        {
            if (_currentTestsSetXml != null)
            {
                XmlNodeList testSetsNodes = _currentTestsSetXml.GetElementsByTagName("testset");

                for (int i = 0; i < testSetsNodes.Count; i++)
                {
                    if (testSetsNodes[i].Attributes["name"].Value.Equals(testSet))
                    {
                        return testSetsNodes[i].Attributes["info"].Value;
                    }
                }
            }

            // Returns an empty string, not null, when nothing matches, so the result can be shown
            // directly.
            return String.Empty;
        }

        /// <summary>
        /// Creates an ASCII-encoded XML request from the active XML document and task name.
        /// </summary>
        /// <param name="test">Task name for the XML request</param>
        /// <returns>XML request as ASCII bytes</returns>
        internal byte[] CreateXmlToSend(string test)
        {
            try
            {
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.ConformanceLevel = ConformanceLevel.Document;
                settings.IgnoreWhitespace = false;
                settings.IgnoreComments = true;

                TextReader sr = new StringReader(_currentTestsSetXml.InnerXml);
                XmlReader reader = XmlReader.Create(sr, settings);
                StringBuilder stringBuilder = new StringBuilder();

                //Adds '<xml>' before the rest of the string data found in the reader
                stringBuilder.Append("<xml>");

                //While there is still string data to find with the xml reader
                while (reader.Read())
                {
                    XmlNodeType nodeType = reader.NodeType;

                    //Finds the string inside the xml currently under the xml reader
                    if (nodeType == XmlNodeType.Element)
                    {
                        // The first attribute is taken as the test name, so this depends on name
                        // being the first attribute of each test element.
                        if (String.Compare(reader.Name, "test") == 0 && String.Compare(test, reader.GetAttribute(0)) == 0)
                        {
                            stringBuilder.Append("<test name=\"");
                            stringBuilder.Append(reader.GetAttribute(0));
                            stringBuilder.Append("\">");
                            int testDepth = reader.Depth;

                            //Finds the test's parameters element and the string inside it
                            while (reader.Read() && reader.Depth > testDepth)
                            {
                                // Scans forward inside this test only; a test with no parameters
                                // is sent without them.
                                if (String.Equals(reader.Name, "parameters"))
                                {
                                    if (reader.IsEmptyElement)
                                    {
                                        stringBuilder.Append("<parameters/>");
                                    }
                                    else
                                    {
                                        stringBuilder.Append("<parameters>");
                                        stringBuilder.Append(reader.ReadInnerXml());
                                        stringBuilder.Append("</parameters>");
                                    }
                                    break;
                                }
                            }
                            stringBuilder.Append("</test>");
                        }
                    }
                }

                //Complete the string with '</xml>'
                stringBuilder.Append("</xml>");
                Encoding ascii = Encoding.ASCII;
                // ASCII encoding replaces any non-ASCII character with '?', so names or parameters
                // outside that range do not reach the device unchanged.
                byte[] asciiBytes = ascii.GetBytes(stringBuilder.ToString());
                return asciiBytes;
            }
            catch (Exception ex)
            {
                _controller.ReportException(this, ex);
                // Failure is reported and null is returned, so callers must check for null before
                // sending.
                return null;
            }
        }

        /// <summary>
        /// Method to remove xml document from the hardware test plugin model's data structures.
        /// </summary>
        /// <param name="xmldocId"> The id of the xml document in the test sets list </param>
        public void RemoveXmlDoc(int xmldocId)
        {
            // As in SetXmlDoc, -1 means the first entry; here it is ignored when the list is
            // empty, but any id at or past the count throws ArgumentOutOfRangeException.
            if (xmldocId == -1 && _testsSetList.Count > 0)
            {
                _testsSetList.RemoveAt(0);
            }
            else if (xmldocId >= 0)
            {
                _testsSetList.RemoveAt(xmldocId);
            }
        }
    }
}
