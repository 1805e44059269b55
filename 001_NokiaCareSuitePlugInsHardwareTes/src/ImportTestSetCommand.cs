namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    using System;
    using System.Windows.Forms;
    using System.Xml;
    using Nokia.CareSuite.Framework.Diagnostics;
    using Nokia.CareSuite.Framework.ExceptionService;
    using Nokia.CareSuite.WinForms.Views;
    using sd = System.Diagnostics;

    using Nokia.CareSuite.PlugIns.HardwareTest.Properties;

    using System.IO;
    using System.Xml.Schema;



    /// <summary>
    /// Command for importing data from a test set xml file to the hardware test plugin.
    /// </summary>
    internal class ImportTestSetCommand : Command
    {
        private HardwareTestController _hardwareTestPlugInController;

        /// <summary>
        /// Variable to hold a reference to the hardware test ui.
        /// </summary>
        private HardwareTestUI _hardwareTestUI;

        /// <summary>
        /// Initializes a new instance of the import test set command class.
        /// </summary>
        /// <param name="ui"> The hardware test plugin ui</param>
        /// <param name="controller"> The hardware test plugin controller</param>
        public ImportTestSetCommand(HardwareTestUI ui, HardwareTestController controller)
            : base("Nokia.CareSuite.PlugIns.HardwareTest.ImportTestSet", false)
        {
            // Either argument being null throws before any field is set, so a constructed command
            // always holds both references; the catch blocks below only rethrow.
            try
            {
                if (ui == null)
                {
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
                throw;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to import data from a test set xml file to the hardware test plugin.
        /// </summary>
        public void ImportTestSet()
        {
            try
            {
                //User chooses the xml file to import
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.Filter = "Xml Files (*.xml)|*.xml";

                // Showing the dialog with the plugin UI as owner keeps it modal to that window;
                // any result other than OK, such as Cancel, imports nothing.
                DialogResult openResult = openFileDialog.ShowDialog(_hardwareTestUI);

                if (openResult == DialogResult.OK)
                {
                    ImportTestSetFile(openFileDialog.FileName);
                }
            }
            catch (InvalidOperationException)
            {
                // InvalidOperationException is passed to the caller, while every other failure is
                // reported through the controller and swallowed, so the technician is not left
                // with an unhandled error.
                throw;
            }
            catch (Exception ex)
            {
                _hardwareTestPlugInController.ReportException(this, ex);
            }
        }

        /// <summary>
        /// Method to validate the source xml
        /// </summary>
        /// <param name="xml"> The xml to be validated</param>
        /// <returns> Returns true if the source is a valid xml according to the xml schema</returns>
        private bool ValidateSchema(string xml)
        {
            XmlReaderSettings ReadSettings = new XmlReaderSettings();
            ReadSettings.ValidationType = ValidationType.Schema;
            // The schema is read from an embedded resource each time, so every import is checked
            // against the same definition whatever file is chosen.
            ReadSettings.Schemas.Add(null, XmlReader.Create(new StringReader(Resources.testSetXmlSchema)));

            // set the type of validation as schema
            XmlReader reader = XmlReader.Create(xml, ReadSettings);
            // CloseInput is set after the reader was created from these settings and so has no
            // effect on it; the reader is closed explicitly on both paths below instead.
            ReadSettings.CloseInput = true;

            try
            {
                // Reading to the end drives validation; a schema error or malformed XML surfaces
                // as an exception here, which is traced and turned into false rather than thrown.
                while (reader.Read())
                { }
            }
            catch (Exception e)
            {
                CareSuiteTracer<ImportTestSetCommand>.WriteError(e);
                reader.Close();
                return false;
            }

            reader.Close();

            return true;
        }

        /// <summary>
        /// Loading the currently chosen xml file into the HardwareTesPlugInController's
        /// data structures. Reflecting the test set names and descriptions to the HardwareTestUI.
        /// </summary>
        /// <param name="XmlFilePath">The path of the chosen xml</param>
        public void ImportTestSetFile(string XmlFilePath)
        {
            try
            {
                //Validating the xml file that was chosen with an xml schema
                if (ValidateSchema(XmlFilePath))
                {
                    //Loads the chosen xml file into the HardwareTestController's data model and schemas
                    XmlDocument xmlDoc = new XmlDocument();
                    // The file is loaded a second time here because the validating reader above
                    // kept nothing.
                    xmlDoc.Load(XmlFilePath);
                    _hardwareTestPlugInController.CurrentTestsSetXml = xmlDoc;
                    XmlNodeList list = _hardwareTestPlugInController.CurrentTestsSetXml.GetElementsByTagName("testset");

                    for (int i = 0; i < list.Count; i++)
                    {
                        // The same document is added once per testset element, so a file holding
                        // three sets adds three entries that all refer to one XmlDocument; list
                        // positions therefore line up with sets, not files.
                        _hardwareTestPlugInController.TestsSetList.Add(xmlDoc);
                    }

                    //Sending the test set names and descriptions found inside the xml file to the HardwareTestUI
                    XmlAttributeCollection attribCollection;
                    string[] testSetNames = new string[list.Count];
                    string[] testSetDescriptions = new string[list.Count];

                    for (int i = 0; i < list.Count; i++)
                    {
                        attribCollection = list[i].Attributes;
                        // Schema validation above is what makes the name and info attributes
                        // expected here; a missing attribute would throw a NullReferenceException.
                        testSetNames[i] = attribCollection["name"].Value;
                        testSetDescriptions[i] = attribCollection["info"].Value;
                    }

                    _hardwareTestUI.FillTestsList(testSetNames, testSetDescriptions);
                }
            }
            catch
            {
                throw;
            }
        }
    }
}
