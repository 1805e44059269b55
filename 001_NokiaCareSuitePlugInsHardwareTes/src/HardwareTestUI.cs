/*
 * Presents the hardware test plug-in screen: a combo box of test sets loaded from phone XML, a
 * checkbox tree of the selected set's tests, and a start button that swaps the main layout for a
 * test wizard. The controller raises events, often from worker threads; most handlers here re-post
 * themselves with BeginInvoke before touching controls. Starting a run builds the list of checked
 * test names, creates a new wizard, adds steps, hides the root table (Controls[0]) and shows the
 * wizard, saving AutoScrollMinSize so that finish, cancel and clean-up can restore it. The
 * wizard's buttons drive the controller's skip, back, cancel and finish steps, and finishing
 * writes a pass, fail and skip summary to the product log.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using Nokia.CareSuite.Framework.Model;
using Nokia.CareSuite.OperationStrategies.Abstract;
using Nokia.CareSuite.WinForms.Controls;
using Nokia.CareSuite.WinForms.Controls.Helpers;
using Nokia.CareSuite.WinForms.Model;
using Nokia.CareSuite.WinForms.Views;
using Nokia.RD.PlugIn.Attributes;
using System.Xml;
using System.Drawing.Imaging;
using System.Threading;
using Nokia.CareSuite.WinForms.Forms;
using System.Windows.Forms.VisualStyles;
using Nokia.CareSuite.Connectivity;
using Nokia.Omsi;
using Nokia.CareSuite.PlugIns.HardwareTest.Properties;
using Nokia.CareSuite.ServiceToolApplicationUI;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    /// <summary>
    /// This class provides basic user interface for hardware test 
    /// </summary>
    [PlugIn(
    Name = "HardwareTest Ui",
    MenuText = "",
    Description = "",
    CanAutoStart = false,
    CreationMode = PlugInCreationMode.Single,
    VisualStyle = PlugInVisualStyle.Default,
    Visibility = PlugInVisibility.Always
    )]
    [Feature("Hardware Test")]
    [CareSuiteUI("Nokia.CareSuite.PlugIns.HardwareTest.Properties.Resources",
        NameResourceName = "PlugInName",
        IconResourceName = "PlugInIcon")]
    public partial class HardwareTestUI : UserControlView
    {
        /// <summary>
        /// Key looked up in CommandRepository.Commands. When it is present, finishing the wizard
        /// runs that command. When it is absent, OnAllTestCompleted leaves the wizard's Finish
        /// button disabled.
        /// </summary>
        private const string SOFTWARE_UPDATE_PLUGIN_NAME =
            @"Application.SelectPlugIn.Software Update";

        #region Constructor

        public HardwareTestUI(HardwareTestController controller)
        {
            // Must run first: AddCommands binds to startButton and EnableDisableControls touches
            // the controls, and both need them to exist.
            InitializeComponent();
            _controller = controller;
            // Controller returns _controller, so these subscriptions only work after the
            // assignment above.
            Controller.DeviceStateChanged += OnControllerDeviceStateChanged;
            Controller.StartHardwareTestEvent += OnStartHardwareTest;
            Controller.GetPhoneTestDefinitionsCompleted += OnGetPhoneTestDefinitionsCompleted;
            Controller.UserInteractionEvent += OnUserInteraction;
            Controller.TestReady += OnTestReady;
            Controller.AllTestCompleted += OnAllTestCompleted;
            Controller.CleanUI += OnCleanUI;
            Controller.CleanWizardUI += OnCleanWizardUI;
            Controller.ErrorOccurredEvent += new EventHandler<OperationErrorEventArgs>(Controller_ErrorOccurredEvent);
            
            AddCommands();
            // All inputs start disabled until a connected device or the test definitions arrive
            // and the handlers enable them.
            EnableDisableControls(false);
        }

        #endregion Constructor

        void Controller_ErrorOccurredEvent(object sender, OperationErrorEventArgs e)
        {
            // The error can be raised off the UI thread, so the call is re-posted to the control's
            // thread and the dialog is shown there, modal and owned by this control.
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => Controller_ErrorOccurredEvent(sender, e);
                BeginInvoke(method);
                return;
            }

            ErrorDialog dialog = new ErrorDialog("Error", e.Message);
            dialog.ShowDialog(this);
        }

        private void AddCommands()
        {
            // Registers a start command in CommandRepository, with startButton as one of its
            // triggers.
            StartHardwareTestCommand cmd = new StartHardwareTestCommand(this, _controller);
            CommandRepository.AddCommand(cmd);
            cmd.CommandTriggers.Add(new ButtonCommandTrigger(startButton));
        }

        /// <summary>
        /// The tree always holds at most one root (the test set name) with tests as its children.
        /// Returns true only if at least one child is checked. An empty tree or a root without
        /// children gives false. Example: children A unchecked and B checked returns true at i = 1.
        /// </summary>
        private bool CheckSelectedTest()
        {
            if (selectedTestTreeView == null ||
                selectedTestTreeView.Nodes == null ||
                selectedTestTreeView.Nodes.Count <= 0 ||
                selectedTestTreeView.Nodes[0].Nodes.Count <= 0)
            {
                return false;
            }

            for (int i = 0; i < selectedTestTreeView.Nodes[0].Nodes.Count; i++)
            {
                if (selectedTestTreeView.Nodes[0].Nodes[i].Checked)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Method to clear all control values
        /// </summary>
        private void ClearControls()
        {
            // The controller's test set list is cleared together with the combo box, so the two
            // stay in step.
            _controller.TestsSetList.Clear();
            selectedTestSetComboBox.Items.Clear();
            selectedTestTreeView.Nodes.Clear();
            testDescriptionTextBox.Clear();

            EnableDisableControls(false);
        }

        /// <summary>
        /// Method to fill the list of test
        /// </summary>
        public void FillTestsList(string[] tList, string[] iList)
        {
            try
            {
                // Called from the controller's thread through LoadTestSet, so the work is
                // re-posted to the UI thread.
                if (this.InvokeRequired)
                {
                    MethodInvoker method = () => FillTestsList(tList, iList);
                    BeginInvoke(method);
                    return;
                }

                // tList holds set names and iList their info texts, as parallel arrays. Items are
                // appended, and earlier entries are not removed.
                for (int i = 0; i < tList.Length; i++)
                {
                    selectedTestSetComboBox.Items.Add(tList[i]);
                }

                if (selectedTestSetComboBox.Items.Count > 0)
                {
                    // Selecting the last item raises SelectedIndexChanged, which rebuilds the tree
                    // and sets a description from the controller.
                    selectedTestSetComboBox.SelectedIndex = selectedTestSetComboBox.Items.Count - 1;
                }

                if (tList.Length > 0)
                {
                    // Runs after the selection, so the info text of the last set from the XML
                    // replaces the controller's description. Example: tList {"A","B"} selects
                    // index 1 and shows iList[1]. iList must be at least as long as tList.
                    testDescriptionTextBox.Text = iList[tList.Length - 1];
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Method to display test wizard 
        /// </summary>
        public void ShowTestWizard()
        {
            // The posted delegate re-enters this method on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowTestWizard));
                return;
            }

            // The root table is hidden rather than removed. Controls.Add appends, so index 0 still
            // refers to the root table while the wizard is shown, which the restore paths rely on.
            Controls[0].Visible = false;
            Controls.Add(_wizardUI);
            // Saved so that finish, cancel and OnCleanWizardUI can restore the scroll size once
            // the wizard is removed. Requires InitializeWizard to have set _wizardUI.
            _autoScrollMinSize = AutoScrollMinSize;
            AutoScrollMinSize = _wizardUI.MinimumSize;
        }

        //To Disable Wizard buttons to pause test
        internal void EnableWizardButtons(bool value)
        {
            // Called with false while a step runs. OnUserInteraction later re-enables Next and
            // Cancel, and Back only when a previous step exists.
            _wizardUI.CancelButton.Enabled = value;
            _wizardUI.NextButton.Enabled = value;
            _wizardUI.BackButton.Enabled = value;         
        }
        
        /// <summary>
        /// Method to initialize the wizard
        /// </summary>
        private void InitializeWizard()
        {
            try
            {
                // A new wizard is created for every run. OnCleanWizardUI sets this field to null,
                // and finish and cancel only remove the wizard from Controls.
                _wizardUI = new WinForms.Wizard.WizardUI();
                _wizardUI.WizardCanceled += OnWizardCancel;
                _wizardUI.HideBackButtonIfNoPreviousStep = true;
                _wizardUI.ProgressBarColorReflectsWizardState = true;

                // The wizard's Next button acts as Skip, and its click is routed to
                // OnSkipButtonClick.
                _wizardUI.NextButton.Text = "&Skip>";
                _wizardUI.NextButton.Click += OnSkipButtonClick;

                _wizardUI.BackButton.Text = "<&Back";
                _wizardUI.BackButton.Click += OnBackButtonClick;

                _wizardUI.FinishButton.Click += OnFinishButtonClick;

                _wizardUI.AutoScaleMode = AutoScaleMode.None;
                _wizardUI.Dock = DockStyle.Top;
                _wizardUI.Margin = new Padding();
                _wizardUI.Padding = new Padding();
                _wizardUI.AutoSize = true;
                // Keeps the width but drops the minimum height to 0, so the AutoSize wizard can
                // shrink to its content.
                _wizardUI.MinimumSize = new Size(_wizardUI.MinimumSize.Width, 0);

                // The controller is prepared before it is handed to the wizard as its controller.
                _controller.InitializeWizardController();
                _wizardUI.WizardController = _controller;
            }
            catch (Exception ex)
            {
                // Any failure is wrapped with the original exception as inner exception, and
                // OnStartHardwareTest reports it.
                throw new Exception(
                    "An error occurred while attempting to initialize the wizard.",
                    ex);
            }
        }

        /// <summary>
        /// Send the result of user like OK, NEXT etc
        /// </summary>
        public void SendUserInteractionResult(ChoiceId choice)
        {
            // Passes the user's choice for the current interaction straight to the controller.
            _controller.UserInteractionDone(choice);
        }

        /// <summary>
        /// Report the Exception
        /// </summary>
        private void ReportException(Exception ex)
        {
            try
            {
                // If reporting itself throws, both exceptions and the thread name go to the trace
                // output instead, so handlers that call this method do not throw again.
                _controller.ReportException(this, ex);
            }
            catch(Exception exPrime)
            {
                System.Diagnostics.Trace.WriteLine(
                    "CS: " + Thread.CurrentThread.Name + ". HardwareTestPlugIn: An error " +
                    "occurred while attempting to report an exception. The original exception " +
                    "was " + ex + " The exception that occurred during the showing of the " +
                    "exception was " + exPrime);
            }
        }

        private void OnCleanUI(object sender, EventArgs e)
        {
            // Re-posted to the UI thread before the controls are cleared.
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => OnCleanUI(sender, e);
                BeginInvoke(method);
                return;
            }

            // to clear all controls value
            ClearControls();
        }

        private void OnCleanWizardUI(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => OnCleanWizardUI(sender, e);
                BeginInvoke(method);
                return;
            }

            //remove wizard UI from control if already added
            if (Controls[0].Visible == false && _wizardUI != null)
            {
                Controls.Remove(_wizardUI);
                _wizardUI = null;
                AutoScrollMinSize = _autoScrollMinSize;

                // Reverses ShowTestWizard: the wizard is removed, the saved scroll size is
                // restored and the root table is shown again.
                Controls[0].Visible = true;
            }
        }

        /// <summary>
        /// This method will allow to enable / Disable controls
        /// </summary>
        private void EnableDisableControls(bool enable)
        {
            // Callers that enable often override startButton right after with CheckSelectedTest.
            // The description box is not touched because it is read-only.
            startButton.Enabled = enable;
            selectedTestTreeView.Enabled = enable;
            selectedTestSetComboBox.Enabled = enable;
            deletePictureBox.Enabled = enable;
            importPictureBox.Enabled = enable;
        }

        /// <summary>
        /// Method to check the status of the phone
        /// If phone is connect then enable all buttons
        /// </summary>
        private void OnControllerDeviceStateChanged(
                        object sender,
                        DeviceStateChangedEventArgs e)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    MethodInvoker method = () => OnControllerDeviceStateChanged(sender, e);
                    BeginInvoke(method);

                    return;
                }
                
                // With no device, everything, including the loaded test sets, is cleared. A device
                // that is present but not connected only disables input and keeps the lists.
                if (_controller.Data.Device == null)
                {
                    ClearControls();
                    return;
                }
                if (_controller.Data.Device.State == DeviceState.Connected)
                {
                    EnableDisableControls(true);
                    // Connected alone does not enable Start: at least one test must be checked.
                    startButton.Enabled = CheckSelectedTest();
                }
                else
                {
                    EnableDisableControls(false);
                }
            }
            catch(Exception ex)
            {
                // Exceptions are reported through the controller instead of leaving the event
                // handler.
                ReportException(ex);
            }
        }

        /// <summary>
        /// Event handler to start hardware test.
        /// </summary>
        private void OnStartHardwareTest(object sender, EventArgs e)
        {
            try
            {
                // Disabled at entry. If no test is checked, nothing below re-enables it.
                startButton.Enabled = false;
                if (selectedTestTreeView.Nodes.Count != 0)
                {
                    int iCheckedCount = 0;

                    // The first pass counts the checked children of the root so the array is sized
                    // exactly.
                    for (int i = 0; i < selectedTestTreeView.Nodes[0].Nodes.Count; i++)
                    {
                        if (selectedTestTreeView.Nodes[0].Nodes[i].Checked)
                        {
                            iCheckedCount++;
                        }
                    }

                    //Will trim empty entries which are not selected yet
                    string[] testsToRun = new string[iCheckedCount];
                    int j = 0;

                    // The second pass copies the names in tree order. Example: A checked, B
                    // unchecked, C checked gives count 2 and testsToRun {"A","C"}.
                    for (int i = 0; i < selectedTestTreeView.Nodes[0].Nodes.Count; i++)
                    {
                        if (selectedTestTreeView.Nodes[0].Nodes[i].Checked)
                        {
                            testsToRun[j] = selectedTestTreeView.Nodes[0].Nodes[i].Text;
                            j++;
                        }
                    }

                    // If selection found then proceed
                    if (testsToRun.Length != 0)
                    {
                        // The order matters: the wizard must exist before the controller adds
                        // steps to it and before its UI is initialized. The buttons are disabled
                        // until the first user interaction.
                        InitializeWizard();
                        this._controller.AddSteps(testsToRun, this);
                        _wizardUI.InitializeWizardUI();
                        EnableWizardButtons(false);

                        //display the wizard UI
                        ShowTestWizard();

                        // The run starts only after the wizard is on screen and the controller
                        // knows which tests to run.
                        _controller.TestsToRun = testsToRun;
                        _controller.StartTests();
                    }
                }
            }
            catch (Exception ex)
            {
                ReportException(ex);
            }
        }

        /// <summary>
        /// Method to load the Phone Test Set in a Hardware Test plugIn UI and fill the
        /// Test list 
        /// </summary>
        private void LoadTestSet(string xml)
        {
            try
            {
                XmlDocument selectedTestXml = new XmlDocument();
                // With no resolver, external resources referenced by the XML are not fetched while
                // it is parsed.
                selectedTestXml.XmlResolver = null;
                selectedTestXml.InnerXml = xml;

                // Each testset element anywhere in the document gives one entry. If its name or
                // info attribute is missing, a NullReferenceException reaches the caller.
                XmlNodeList testNodeList = selectedTestXml.GetElementsByTagName("testset");

                string[] tList = new string[testNodeList.Count];
                string[] iList = new string[testNodeList.Count];

                for (int i = 0; i < testNodeList.Count; i++)
                {
                    XmlAttributeCollection attributes = testNodeList[i].Attributes;

                    // Example: <testset name="Audio" info="Checks speaker"/> adds "Audio" to tList
                    // and "Checks speaker" to iList at the same index.
                    tList[i] = attributes["name"].Value;
                    iList[i] = attributes["info"].Value;
                }

                FillTestsList(tList, iList);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// This method will log the result in product Log
        /// </summary>
        private void ReportResult()
        {
            // Counts the steps that ended Passed, in the controller's step order.
            int count = 0;
            foreach (WinForms.Wizard.IWizardStep step in _controller.Steps)
            {
                if (step.StepState == WinForms.Wizard.StepState.Passed)
                {
                    count++;
                }
            }

            // Both figures are reduced by one. Example: 5 steps of which 4 passed are logged as 3
            // of 4.
            _controller.ReportToProductLog(
                        String.Format(
                        Resources.ResultString,
                        (count - 1),
                        (_controller.Steps.Count - 1)));

            // Then each failed or skipped step is logged by its header label, in step order.
            foreach (WinForms.Wizard.IWizardStep step in _controller.Steps)
            {
                if (step.StepState == WinForms.Wizard.StepState.Failed)
                {
                    _controller.ReportToProductLog(
                        String.Format(
                        Resources.FailedResult,
                        step.StepHeaderLabel));
                }

                if (step.StepState == WinForms.Wizard.StepState.Skipped)
                {
                    _controller.ReportToProductLog(
                        String.Format(
                        Resources.SkippedResult,
                        step.StepHeaderLabel));
                }
            }
        }

        /// <summary>
        /// Get all xml test definitions on phone
        /// </summary>
        private void OnGetPhoneTestDefinitionsCompleted(object sender,
                                                        XmlResultArgs args)
        {

            // Re-posted to the UI thread before the XML is loaded and the controls are enabled.
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => OnGetPhoneTestDefinitionsCompleted(sender, args);
                BeginInvoke(method);
                return;
            }

            this.LoadTestSet(args.Xml);
            EnableDisableControls(true);
            // As with a device connection, Start depends on there being a checked test.
            startButton.Enabled = CheckSelectedTest();
        }

        // On click on Finish it will close the wizard and run the Software update plugin (if available)
        private void OnFinishButtonClick(object sender, EventArgs e)
        {
            // After completion, OnAllTestCompleted has relabelled this button "&Next>" and enabled
            // it only if the software update command is registered. The summary is logged before
            // the wizard is removed.
            ReportResult();
            _controller.ReleaseSupportAccessor();
            Controls.Remove(_wizardUI);
            AutoScrollMinSize = _autoScrollMinSize;

            // Restores the layout without setting _wizardUI to null. The next run replaces it.
            Controls[0].Visible = true;

            if (CommandRepository.Commands.Contains(SOFTWARE_UPDATE_PLUGIN_NAME))
            {
                // The command runs only if the registered entry really is a SelectPlugInCommand.
                SelectPlugInCommand command = CommandRepository.Commands[SOFTWARE_UPDATE_PLUGIN_NAME] as SelectPlugInCommand;
                if (command != null)
                {
                    command.ExecuteCommand();
                }
            }
        }

        /// <summary>
        /// This methodwil close the wizard
        /// </summary>
        private void OnWizardCancel(object sender, EventArgs arg)
        {
            // Restores the layout the same way as finish, then resets the controller's current
            // step.
            Controls.Remove(_wizardUI);
            AutoScrollMinSize = _autoScrollMinSize;

            Controls[0].Visible = true;

            // Reset the test state
            _controller.CancelStep();

            // A summary is logged only when cancel happens on the result step. Cancelling in the
            // middle of tests logs nothing.
            if (_controller.CurrentStep is TestResult)
            {
                ReportResult();
            }

            // If no phone, control should be disable
            if (_controller.Data.Device == null || _controller.Data.Device.State == DeviceState.Disconnected)
            {
                EnableDisableControls(false);
                return;
            }

            EnableDisableControls(true);
        }

        /// <summary>
        /// This method will skip the currenet test game
        /// </summary>
        private void OnSkipButtonClick(object sender, EventArgs e)
        {
            // On the result step, the buttons get the same labels that OnAllTestCompleted sets.
            if (_controller.CurrentStep is TestResult)
            {
                _wizardUI.FinishButton.Text = "&Next>";
                _wizardUI.CancelButton.Text = "&Finish";
                _wizardUI.CancelButton.Focus();
            }

            // The buttons stay disabled until the controller raises the next user interaction.
            EnableWizardButtons(false);
            _controller.SkipStep();
        }

        /// <summary>
        /// This method will do back test game
        /// </summary>
        private void OnBackButtonClick(object sender, EventArgs e)
        {
            // Undoes the result-step layout of OnAllTestCompleted: the Cancel label is restored,
            // Next is shown again and Finish is disabled.
            _wizardUI.CancelButton.Text = "&Cancel";
            _wizardUI.NextButton.Visible = true;
            _wizardUI.FinishButton.Enabled = false;
            _wizardUI.NextButton.Enabled = true;

            // Disables Next again after the line above enabled it, so all three buttons wait for
            // the next user interaction.
            EnableWizardButtons(false);
            _controller.BackStep();
        }

        /// <summary>
        /// This method will start user interaction test wizard with next set of test
        /// based on InteractionId provided
        /// </summary>
        private void OnUserInteraction(object sender, OperationUserInteractionEventArgs args)
        {
            if (this.InvokeRequired)
            {
                MethodInvoker method = () => OnUserInteraction(sender, args);
                BeginInvoke(method);
                return;
            }

            // Back is offered only when the current step has a previous step id.
            if (_controller.CurrentStep.PreviousStepId != null)
            {
                _wizardUI.BackButton.Enabled = true; 
            }
            else
            {
                _wizardUI.BackButton.Enabled = false; 
            }
            //Enable the next button
            _wizardUI.NextButton.Enabled = true; 
            _wizardUI.CancelButton.Enabled = true;

            //Change the Description of Test
            if (_controller != null)
                (_controller.CurrentStep as TestStep).TestQuestion = args.Message;
        }

        private void OnTestReady(object sender, TestResultEventArgs args)
        {
            // Not re-posted to the UI thread. It disables the buttons only while a test step is
            // current.
            if (_controller.CurrentStep is TestStep)
            {
                EnableWizardButtons(false);
            }
        }

        /// <summary>
        /// This method will display the result of all test
        /// </summary>
        private void OnAllTestCompleted(object sender, XmlResultArgs args)
        {
            // The current step is expected to be the TestResult step. It is filled from the result
            // XML and the selected set's name, then marked Passed, so ReportResult counts it.
            if (_controller != null)
            {
                (_controller.CurrentStep as TestResult).FillTreeView(args.Xml,
                                                                     selectedTestSetComboBox.Text);
                _controller.CurrentStep.StepState = WinForms.Wizard.StepState.Passed;
            }
            
            _wizardUI.BackButton.Enabled = true;
            _wizardUI.FinishButton.Visible = true;
            _wizardUI.FinishButton.Enabled = true;
            // Next is hidden, Finish is shown labelled "&Next>", and Cancel is labelled "&Finish",
            // so the user either closes via cancel or moves on through the finish handler.
            _wizardUI.NextButton.Visible = false;
            _wizardUI.FinishButton.Text = "&Next>";
            _wizardUI.CancelButton.Enabled = true;
            _wizardUI.CancelButton.Text = "&Finish";

            if (_controller != null)
                _controller.Finish();

            // Without the software update command, there is nothing for Finish to open, so it
            // stays disabled.
            if (!CommandRepository.Commands.Contains(SOFTWARE_UPDATE_PLUGIN_NAME))
                _wizardUI.FinishButton.Enabled = false;
        }

        /// <summary>
        /// Method to handle the Import PictureBox actions
        /// </summary>
        private void importPictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Shows the pressed image. Move shows rollover, and release or leave shows the normal
            // image.
            importPictureBox.Image = Resources.import_down;
        }

        private void importPictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            importPictureBox.Image = Resources.import_normal;
        }

        private void importPictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove also fires while the button is held, so a press followed by movement shows
            // the rollover image.
            importPictureBox.Image = Resources.import_rollover;
        }

        private void importPictureBox_MouseLeave(object sender, EventArgs e)
        {
            importPictureBox.Image = Resources.import_normal;
        }

        /// <summary>
        /// Method to handle the Delete PictureBox actions
        /// </summary>
        private void deletePictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Same image scheme as the import picture box, with the delete images.
            deletePictureBox.Image = Resources.del_down;
        }

        private void deletePictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            deletePictureBox.Image = Resources.del_normal;
        }

        private void deletePictureBox_MouseMove(object sender, MouseEventArgs e)
        {
            deletePictureBox.Image = Resources.del_rollover;
        }

        private void deletePictureBox_MouseLeave(object sender, EventArgs e)
        {
            deletePictureBox.Image = Resources.del_normal;
        }

        /// <summary>
        /// This method will delete the test set
        /// </summary>
        internal void DeleteTestSet()
        {
            // Nothing happens when no set is selected.
            if (!string.IsNullOrEmpty(selectedTestSetComboBox.Text))
            {
                // The controller's document is removed at the same combo index before the item
                // goes, so both lists stay aligned. SelectedIndex is read before RemoveAt resets
                // it.
                _controller.RemoveXmlDoc(this.selectedTestSetComboBox.SelectedIndex);
                selectedTestSetComboBox.Items.RemoveAt(this.selectedTestSetComboBox.SelectedIndex);
                selectedTestSetComboBox.SelectedText = "";
                selectedTestTreeView.Nodes.Clear();

                testDescriptionTextBox.Text = string.Empty;
                // If sets remain, selecting index 0 raises SelectedIndexChanged and rebuilds the
                // tree. An empty list leaves Start disabled.
                if (selectedTestSetComboBox.Items.Count == 0)
                    startButton.Enabled = false;
                else this.selectedTestSetComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// This method will return all test's name based on tes set id
        /// </summary>
        private string[] GetTestsNames(string testSet, int testSetId)
        {
            // The controller's current document is switched by combo index first, then the names
            // for the named set are read.
            _controller.SetXmlDoc(testSetId);
            return _controller.GetTestsNames(testSet);
        }

        /// <summary>
        /// This method will update test related controls based on the test set selection
        /// </summary>
        private void selectedTestSetComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(selectedTestSetComboBox.Text))
            {
                // The tree is rebuilt as one root named after the set, with one unchecked child
                // per test. A null name list leaves it empty.
                selectedTestTreeView.Nodes.Clear();
                string[] nodeList = GetTestsNames(
                                        selectedTestSetComboBox.Text,
                                        selectedTestSetComboBox.SelectedIndex);
                if (nodeList != null)
                {
                    selectedTestTreeView.Nodes.Add(selectedTestSetComboBox.Text);
                    for (int i = 0; i < nodeList.Length; i++)
                    {
                        selectedTestTreeView.Nodes[0].Nodes.Add(nodeList[i]);
                    }
                    selectedTestTreeView.ExpandAll();
                }
                testDescriptionTextBox.Text =
                    _controller.GetTestSetDescription(selectedTestSetComboBox.Text);
            }
            // After a rebuild no node is checked, so Start is disabled until the user checks a
            // test.
            startButton.Enabled = CheckSelectedTest();
        }

       
        /// <summary>
        /// This method keeps the check state of the test nodes in sync.
        /// </summary>
        private void selectedTestTreeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // A user check on a node with children copies its state to every child. Each child's
            // own AfterCheck arrives with action Unknown and only reaches the last line.
            if ((e.Node.Nodes.Count != 0) &&
                (e.Action.Equals(TreeViewAction.ByMouse) ||
                e.Action.Equals(TreeViewAction.ByKeyboard)))
            {
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                {
                    e.Node.Nodes[i].Checked = e.Node.Checked;
                }
                e.Node.Expand();
            }
            else if (e.Node.Nodes.Count == 0 &&
                    (e.Action.Equals(TreeViewAction.ByMouse) ||
                    e.Action.Equals(TreeViewAction.ByKeyboard)) &&
                    !e.Node.Checked &&
                    e.Node.Parent != null)
            {
                e.Node.Parent.Checked = false;
            }

            if (e.Action != TreeViewAction.Unknown)
            {
                TreeViewHelper.CheckRecursive(selectedTestTreeView, e.Node);
            }

            // Runs for every check change, programmatic ones included, so Start always matches the
            // current selection.
            startButton.Enabled = CheckSelectedTest();
        }

        /// <summary>
        /// This method invokes the importPictureBox_Click operation.
        /// </summary>
        private void importPictureBox_Click(object sender, EventArgs e)
        {
            // Each click creates a new command bound to this view and the controller.
            ImportTestSetCommand command = new ImportTestSetCommand(this,_controller);
            command.ImportTestSet();
        }

        /// <summary>
        /// This method invokes the deletePictureBox_Click operation.
        /// </summary>
        private void deletePictureBox_Click(object sender, EventArgs e)
        {
            DeleteTestSetCommand command = new DeleteTestSetCommand(this, _controller);
            command.DeleteTestSet();
        }

        /// <summary>
        /// This method invokes the startButton_Click operation.
        /// </summary>
        private void startButton_Click(object sender, EventArgs e)
        {
            // A new command is created for each click, separate from the one registered in
            // AddCommands.
            StartHardwareTestCommand comamand = new StartHardwareTestCommand(this, _controller);
            comamand.StartHardwareTest();
        }
    }
}
