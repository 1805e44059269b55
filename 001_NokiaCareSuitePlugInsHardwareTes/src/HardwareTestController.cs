/*
 * Drives a wizard that runs a series of hardware tests on a connected device and collects each
 * test's XML result. SetDevice calls Start, which runs a strategy that fetches the device's test
 * definitions, while AddSteps builds one TestStep per test name plus a closing TestResult step
 * that StartTests then walks by index. Every strategy reports back through OperationCompleted,
 * OperationUserInteraction and OperationErrorOccured, and these dispatch on the private State,
 * which skip, back and cancel set before the running strategy is stopped. _currentTestId indexes
 * both _testsToRun and Steps, so the two must stay aligned. Per-test result fragments are kept in
 * _allResultList and joined into _allResult when the result step is reached.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Nokia.CareSuite.Connectivity;
using System.Xml;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.HardwareTest.Properties;
using Nokia.CareSuite.WinForms.Wizard;

using Nokia.CareSuite.OperationStrategies.Abstract;
using Nokia.CareSuite.OperationStrategies.HardwareTestStrategy;

using Nokia.CareSuite.OperationStrategies;
using Nokia.Omsi;

using Nokia.CareSuite.ServiceToolFramework;
using Nokia.CareSuite.Framework;
using Nokia.CareSuite.ServiceToolFramework.ActionReportLogging;

using Nokia.RD.PlugIn.Attributes;

using Nokia.CareSuite.Framework.Model;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    [PlugIn(Visibility = PlugInVisibility.Visible, 
        CanAutoStart = false, VisualStyle = PlugInVisualStyle.Wizard, 
        CreationMode = PlugInCreationMode.HasToBeManuallyLaunched, 
        Name = "HardwareTest controller.")]
    public class HardwareTestController : WizardController, IDeviceConsumer, IHardwareTestCommunicationMethods
    {
        public delegate void AudioWarning(string s);

        /// <summary>
        /// True from the moment ExecuteTest starts a test strategy until OperationCompleted or
        /// OperationErrorOccured clears it; SkipStep, BackStep and CancelStep use it to decide
        /// whether to stop the running strategy and leave the advancing to OperationCompleted, or
        /// to act at once.
        /// </summary>
        private bool _isCancelStrategyIsRequired;

        private readonly ApplicationCore _applicationCore;

        private readonly ActionReportLogManager _actionReportLogManager;
        private IActionReportLog _actionReportLog;


        private readonly HardwareTestModel _data;

        private OperationStrategyRunner _strategyRunner;
        /// <summary>
        /// The running strategy's pending question, set by OperationUserInteraction and cleared as
        /// soon as a choice is written into it, so a non-null value means a question is
        /// outstanding.
        /// </summary>
        private OperationUserInteractionEventArgs _userInteractionArgs;

        /// <summary>
        /// Request payload for the current test, built by CreateXmlToSend in StartCurrentTest and
        /// exposed through the Test property.
        /// </summary>
        private byte[] _test;
        private readonly StringBuilder _allResult;
        /// <summary>
        /// One XML fragment per finished test, kept at that test's index; created afresh by
        /// StartTests, and an entry is removed and reinserted when its test is rerun or skipped.
        /// </summary>
        List<string> _allResultList;
        /// <summary>
        /// Test names in run order; the name at index i belongs to the wizard step with ID i built
        /// by AddSteps.
        /// </summary>
        private string[] _testsToRun;

        private State _currentState;
        /// <summary>
        /// Index of the test being run; it equals Steps.Count - 1 once the result step is reached.
        /// </summary>
        private int _currentTestId;

        private DeviceHolder _deviceHolder;

        public event EventHandler<DeviceStateChangedEventArgs> DeviceStateChanged;
        public event EventHandler<EventArgs> CleanUI;
        public event EventHandler<EventArgs> CleanWizardUI;
        public event EventHandler<EventArgs> StartHardwareTestEvent;

        public event EventHandler<XmlResultArgs> GetPhoneTestDefinitionsCompleted;
        public event EventHandler<XmlResultArgs> AllTestCompleted;

        public event EventHandler<TestResultEventArgs> TestCompleted;
        public event EventHandler<TestResultEventArgs> TestReady;

        public event EventHandler<OperationUserInteractionEventArgs> UserInteractionEvent;
        public event EventHandler<OperationErrorEventArgs> ErrorOccurredEvent;

        public HardwareTestModel Data
        {
            get { return _data; }
        }

        private ApplicationCore ApplicationCore
        {
            get { return _applicationCore; }
        }

        public XmlDocument CurrentTestsSetXml
        {
            get { return Data._currentTestsSetXml; }
            set { Data._currentTestsSetXml = value; }
        }

        public List<XmlDocument> TestsSetList
        {
            get { return Data.TestsSetList; }
        }

        public string[] TestsToRun
        {
            get { return _testsToRun; }
            set { _testsToRun = value; }
        }

        /// <summary>
        /// The same completion callback arrives whether a test finished, was skipped, stepped back
        /// from or cancelled, so this value tells OperationCompleted and OperationUserInteraction
        /// which of these the user asked for.
        /// </summary>
        private enum State
        {
            GetTestDefinitions,
            RunTests,
            Cancel,
            Skip,
            Back,
            Idle,
            SkipWithNoReport
        }

        /// <summary>
        /// The result buffer starts as "&lt;xml&gt;", the prefix AddTestResults keeps; the log
        /// manager stays null when the application core has no service manager.
        /// </summary>
        public HardwareTestController(ApplicationCore applicationCore)
        {
            _applicationCore = applicationCore;

            _data = new HardwareTestModel(this);

            if (ApplicationCore.ServiceManager != null)
                _actionReportLogManager = ApplicationCore.ServiceManager.GetService<ActionReportLogManager>();

            _allResult = new StringBuilder("<xml>");
        }

        /// <summary>
        /// Answers the pending question with ChoiceId.CHOICE05 and forgets it; with no question
        /// pending it does nothing, so a strategy that is not waiting on the user is not touched
        /// here.
        /// </summary>
        public void CancelCurrentTest()
        {
            if (_userInteractionArgs != null)
            {
                UserInteractionDone(ChoiceId.CHOICE05);
                _userInteractionArgs = null;
            }
        }

        public void SkipStep()
        {
            TestStep testStep;

            // Normally the current step is skipped, but when the wizard's current step ID differs
            // from _currentTestId as text, the step before it is used. Example: current step "3"
            // while _currentTestId is 2 picks step "2".
            if (CurrentStep.StepId.CompareTo(_currentTestId.ToString()) != 0)
                testStep = GetStep(CurrentStep.PreviousStepId) as TestStep;
            else
                testStep = CurrentStep as TestStep;

            if (testStep == null)
                return;
            
            // An unfinished or already skipped step gets a "skipped" fragment written by
            // OperationCompleted; a step in any other state keeps its recorded result and is only
            // moved past.
            if (testStep.StepState == StepState.NotStarted ||
                testStep.StepState == StepState.InProgress ||
                testStep.StepState == StepState.Skipped
               )
			{
                _currentState = State.Skip;
				testStep.StepState = StepState.Skipped;
			}
			else
			{
				_currentState = State.SkipWithNoReport;
			}
            
            // While a test strategy is running only its pending question is answered and SkipStep
            // returns, leaving the Skip or SkipWithNoReport case of OperationCompleted to advance;
            // otherwise OperationCompleted is called directly with an empty result so the skip
            // happens at once.
            if (IfCurrentStepIsTest())
            {
                testStep = CurrentStep as TestStep;
                if (testStep != null)
                    testStep.CleanTestUI();

                if (_isCancelStrategyIsRequired)
                {
                    CancelCurrentTest();
                    return;
                }
            }
            OperationCompleted(new OperationCompletedEventArgs(this, string.Empty));
        }

        public void BackStep()
        {
            // With a strategy running, the Back state makes OperationCompleted trim the result and
            // step back; otherwise it is done here. Example: on the result step with three tests,
            // _currentTestId goes from 3 to 2 and test 2 runs again.
            if (IfCurrentStepIsTest())
            {
                (CurrentStep as TestStep).CleanTestUI();

                if (_isCancelStrategyIsRequired)
                {
                    _currentState = State.Back;
                    CancelCurrentTest();
                    return;
                }
            }
            else
            {
                base.State = WizardState.Idle;
            }
            _currentTestId--;
            // Only the joined _allResult string is trimmed here; the matching _allResultList entry
            // is replaced when the rerun completes.
            RemoveTestResult(_testsToRun[_currentTestId]);
            _currentState = State.RunTests;
            RunNextStep();
        }

        /// <summary>
        /// Resets both result stores and starts at index 0; _testsToRun and the steps from AddSteps
        /// must already be in place.
        /// </summary>
        public void StartTests()
        {
            _allResultList = new List<string>();
            _allResult.Remove(0, _allResult.Length);
            _allResult.Append("<xml>");

            _currentState = State.RunTests;
            _currentTestId = 0;
            StartCurrentTest();
        }

        /// <summary>
        /// Moves the wizard to the step at _currentTestId, raises TestReady and prepares the
        /// payload; it does not start a strategy, ExecuteTest does.
        /// </summary>
        private void StartCurrentTest()
        {
            GoToStep(Steps[_currentTestId].StepId);

            TestStep testStep = CurrentStep as TestStep;
            if (testStep != null)
            {
                
                if(TestReady!=null)
                    TestReady(this, new TestResultEventArgs());

                _test = CreateXmlToSend(_testsToRun[_currentTestId]);
                testStep.ShowAudioWarning();
            }
        }

        internal void ExecuteTest()
        {
            // A new runner is built for every test, replacing the previous one; the reservation
            // made here is given up through ReleaseSupportAccessor or in OperationErrorOccured.
            _strategyRunner = new OperationStrategyRunner();
            _strategyRunner.AddOperation(new HardwareTestStrategyRunTest(_deviceHolder, this,
                                                                         HardwareTestResourceProvider.Instance));

            _strategyRunner.Reserve();
            _isCancelStrategyIsRequired = true;
            _strategyRunner.Start();
        }

        private bool IfCurrentStepIsTest()
        {
            // True for every index except the last step, which AddSteps makes the TestResult step.
            // Example: three tests give four steps, so indexes 0 to 2 are tests and 3 is the
            // result.
            return _currentTestId != Steps.Count - 1;
        }

        private byte[] CreateXmlToSend(string test)
        {
            return Data.CreateXmlToSend(test);
        }

        /// <summary>
        /// Only the first &lt;result&gt; element is read: exactly "failed" gives Failed, "passed"
        /// gives Completed, any other text gives UnKnown, and no result element gives Skipped, as
        /// for the empty &lt;xml/&gt; reply. Text that is not XML throws from the InnerXml
        /// assignment.
        /// </summary>
        private StepState ParseResultXml(string testResult)
        {
            XmlDocument doc = new XmlDocument();
            doc.InnerXml = testResult;
            XmlNodeList resultList = doc.GetElementsByTagName("result");

            if (resultList.Count > 0)
            {
                if (resultList[0].InnerText.Equals("failed"))
                    // fail
                {
                    return StepState.Failed;
                }
                else if (resultList[0].InnerText.Equals("passed"))
                    //pass
                {
                    return StepState.Completed;
                }
                else // unknown
                {
                    return StepState.UnKnown;
                }
            }
            else //skip
            {
                return StepState.Skipped;
            }
        }

        public void Start()
        {
            // The definitions arrive in OperationCompleted under State.GetTestDefinitions;
            // SetDevice detaches the handlers attached here when the device changes.
            _currentState = State.GetTestDefinitions;

            _deviceHolder = new DeviceHolder(_data.Device);
            _strategyRunner = new OperationStrategyRunner();
            _strategyRunner.AddOperation(new HardwareTestStrategyGetPhoneTestDefinitions(_deviceHolder, this,
                                                                                         HardwareTestResourceProvider.Instance));

            _strategyRunner.Start();

            _deviceHolder.Device.DeviceStateChanged += Device_DeviceStateChanged;
            _deviceHolder.Device.Connection.DeviceDisconnected += Connection_DeviceDisconnected;
        }

        private void Connection_DeviceDisconnected(object sender, DeviceDisconnectedEventArgs e)
        {
            if (!e.Connection.IsDeviceConnected)
            {
                // Routes a disconnect into the common error path, passing no error args.
                OperationErrorOccured(null);
            }
        }

        private void Device_DeviceStateChanged(object sender, DeviceStateChangedEventArgs e)
        {

        }

        /// <summary>
        /// Raises CleanUI; SetDevice calls it whenever the device reference changes.
        /// </summary>
        private void FireDeviceChanged(EventArgs e)
        {
            if (CleanUI != null)
            {
                CleanUI(this, e);
            }
        }
        private void FireDeviceStateChanged(DeviceStateChangedEventArgs e)
        {
            if (DeviceStateChanged != null)
            {
                DeviceStateChanged(this, e);
            }
        }

        protected virtual void OnTestCompleted(TestResultEventArgs e)
        {
            EventHandler<TestResultEventArgs> handler = TestCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public void StartHardwareTest()
        {
            if (StartHardwareTestEvent != null)
            {
                StartHardwareTestEvent(this, new EventArgs());
            }
        }

        public void RemoveXmlDoc(int xmldocId)
        {
            Data.RemoveXmlDoc(xmldocId);
        }

        #region Statistics
        /// <summary>
        /// Reports under the reporter's full type name, or with no name when reporter is null; a
        /// null exception is ignored, and any exception from the service lookup or the report is
        /// swallowed so reporting never throws to the caller.
        /// </summary>
        public void ReportException(object reporter, Exception ex)
        {
            try
            {
                if (ex != null && reporter != null)
                {
                    ServiceToolExceptionService exceptionService = _applicationCore.ServiceManager.GetService<ServiceToolExceptionService>();

                    if (exceptionService != null)
                    {
                        exceptionService.ReportException(reporter.GetType().FullName, ex);
                    }
                }
                else if (ex != null && reporter == null)
                {
                    ServiceToolExceptionService exceptionService = _applicationCore.ServiceManager.GetService<ServiceToolExceptionService>();

                    if (exceptionService != null)
                    {
                        exceptionService.ReportException(null, ex);
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        public void ReportToProductLog(string msg)
        {
            // The log is looked up again on every call and msg is written only if a log exists;
            // with no device nothing is written.
            if (Data.Device != null)
            {
                _actionReportLog = _actionReportLogManager.GetLog(Data.Device);

                if (_actionReportLog != null)
                {
                    _actionReportLog.WriteEvent(msg);
                }
            }
        }
        #endregion

        public void SetXmlDoc(int id)
        {
            Data.SetXmlDoc(id);
        }

        public string[] GetTestsNames(string testSet)
        {
            return Data.GetTestsNames(testSet);
        }

        internal string GetTestSetDescription(string testSet)
        {
            return Data.GetTestSetDescription(testSet);
        }

        private bool LoadTestSet(string xml)
        {
            return Data.LoadTestSet(xml);
        }

        protected virtual void OnDeviceStateChanged(object sender, DeviceStateChangedEventArgs e)
        {
            FireDeviceStateChanged(e);
        }

        #region Comms Strategy Interface


        /// <summary>
        /// Single completion callback for every strategy; its meaning comes from _currentState, set
        /// before the strategy finished or before a direct call such as the one in SkipStep. Every
        /// case clears the running flag.
        /// </summary>
        public void OperationCompleted(OperationCompletedEventArgs completedArgs)
        {
            switch(_currentState)
            {
                case State.GetTestDefinitions:
                    _isCancelStrategyIsRequired = false;
                    // An empty result, or one LoadTestSet rejects, raises no event.
                    if (!string.IsNullOrEmpty((string)completedArgs.ResultData))
                    {
                        string xmlResult = (string)completedArgs.ResultData;
                        if (LoadTestSet(xmlResult))
                        {
                            if (GetPhoneTestDefinitionsCompleted != null)
                            {
                                XmlResultArgs args = new XmlResultArgs();
                                args.Xml = xmlResult;
                                GetPhoneTestDefinitionsCompleted(this, args);

                            }
                        }
                    }
                    break;
                case State.RunTests:

                    _isCancelStrategyIsRequired = false;

                    string testResult = (string)completedArgs.ResultData;

                    // A rerun test already has an entry at its index; removing it lets the new
                    // result take that place instead of shifting later entries.
                    if (_currentTestId >= 0 && _allResultList.Count > _currentTestId && !string.IsNullOrEmpty(_allResultList[_currentTestId]))
                    {
                        _allResultList.RemoveAt(_currentTestId);
                    }

                    // An empty reply, the declaration followed by <xml/>, is stored as a "not
                    // supported" result named after the current test.
                    if (testResult.Equals("<?xml version=\"1.0\" encoding=\"ISO-8859-1\"?>\n<xml/>"))
                    {
                        AddTestResultToList(_currentTestId, "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" ?><xml><test name=\"" + _testsToRun[_currentTestId] + "\" ><result>not supported</result></test></xml>");
                    }
                    else
                    {
                        AddTestResultToList(_currentTestId, testResult);
                    }

                    // The index moves on before the state is set, and CurrentStep is still the
                    // step that just ran because RunNextStep has not moved the wizard yet.
                    _currentTestId++;

                    if (testResult != null)
                        CurrentStep.StepState = ParseResultXml(testResult);

                    RunNextStep();

                    break;
                // Ends the run without showing results and gives up the runner reservation.
                case State.Cancel:
                    _isCancelStrategyIsRequired = false;
                    _currentState = State.Idle;
                    ReleaseSupportAccessor();

                    break;
                // Stores a "skipped" fragment at the current index, replacing any earlier one,
                // then returns to RunTests mode and moves to the next step.
                case State.Skip:
                    {
                        _isCancelStrategyIsRequired = false;

                        StringBuilder skippedTestResult = new StringBuilder(@"<?xml version=""1.0"" encoding=""ISO-8859-1"" ?><xml><test name=""");

                        skippedTestResult.Append(_testsToRun[_currentTestId]);
                        skippedTestResult.Append(@"""><result>skipped</result></test></xml>");

                        if (_currentTestId >= 0 && _allResultList.Count > _currentTestId && !string.IsNullOrEmpty(_allResultList[_currentTestId]))
                        {
                            _allResultList.RemoveAt(_currentTestId);
                        }

                        AddTestResultToList(_currentTestId, skippedTestResult.ToString());
                        _currentTestId++;
                        _currentState = State.RunTests;
                        RunNextStep();
                    }
                    break;
                // Moves on without touching the stored result of an already finished step.
                case State.SkipWithNoReport:
                    {
                        _isCancelStrategyIsRequired = false;

                        _currentTestId++;
                        _currentState = State.RunTests;
                        RunNextStep();

                    }
                break;

                // Completes a BackStep that had to stop a running test: the current test's result
                // is cut from _allResult and the previous test runs again.
                case State.Back:
                    _isCancelStrategyIsRequired = false;
                    RemoveTestResult(_testsToRun[_currentTestId]);
                    _currentTestId--;
                    _currentState = State.RunTests;
                    RunNextStep();
                    break;
                
                case State.Idle:
                    _isCancelStrategyIsRequired = false;
                    break;
            }
        }

        /// <summary>
        /// Reaching the result step reserves the runner, joins all fragments and raises
        /// AllTestCompleted with the whole document, then goes idle. Example: fragments for A and B
        /// give "&lt;xml&gt;&lt;test name="A"&gt;…&lt;/test&gt;&lt;test
        /// name="B"&gt;…&lt;/test&gt;&lt;/xml&gt;".
        /// </summary>
        private void ShowResult()
        {
            _currentTestId = Steps.Count - 1;
            GoToStep(Steps[_currentTestId].StepId);

            TestResult testStep = CurrentStep as TestResult;
            if (testStep != null)
            {
                _strategyRunner.Reserve();
                AddTestResults();
                if (AllTestCompleted != null)
                {
                    XmlResultArgs args = new XmlResultArgs();
                    args.Xml = _allResult.ToString(); ;
                    AllTestCompleted(this, args);
                }

                _currentState = State.Idle;
            }

        }

        /// <summary>
        /// Any stale question from the previous strategy is dropped before the next test starts;
        /// once the index reaches the result step the results are shown instead.
        /// </summary>
        private void RunNextStep()
        {
            if (IfCurrentStepIsTest())
            {
                _userInteractionArgs = null;

                StartCurrentTest();
            }
            else
            {
                ShowResult();
            }
        }

        public void CancelStep()
        {
            // A running test is stopped and the Cancel case of OperationCompleted releases the
            // runner; with nothing running the release happens here.
            if (IfCurrentStepIsTest() && _isCancelStrategyIsRequired)
            {
                _currentState = State.Cancel;
                CancelCurrentTest();
            }
            else
            {
                _currentState = State.Idle;
                ReleaseSupportAccessor();
            }
        }

        private void AddTestResults()
        {
            // Keeps the first five characters, the "<xml>" prefix, and rebuilds the rest from
            // _allResultList in index order, so whatever RemoveTestResult left after the prefix is
            // replaced.
            _allResult.Remove(5, _allResult.Length-5);

            foreach (string s in _allResultList)
            {
                _allResult.Append(s);
            }
            _allResult.Append("</xml>");
        }
        private void AddTestResultToList(int index, string testResult)
        {
            // The second top-level node is taken, which in results that start with an XML
            // declaration is the <xml> root; its inner XML, the <test> element, is inserted at
            // index, which must not exceed the list's count. Example: "<?xml …?><xml><test
            // name="A"><result>passed</result></test></xml>" stores "<test
            // name="A"><result>passed</result></test>".
            XmlDocument doc = new XmlDocument();
            doc.InnerXml = testResult;
            XmlNode nodeToAdd = doc.ChildNodes[1];
            _allResultList.Insert(index, nodeToAdd.InnerXml);
        }

        /// <summary>
        /// Finds the first place the test name appears in the joined string and truncates from a
        /// fixed offset before it to the end, so every later result is dropped too; nothing changes
        /// when the name is absent.
        /// </summary>
        private void RemoveTestResult(string testName)
        {
            //remove old result
            if (_allResult.ToString().Contains(testName))
            {
                int index = _allResult.ToString().IndexOf(testName);
                _allResult.Remove(index - 12, _allResult.Length - (index - 12));
            }
        }

        public void OperationProgress(OperationProgressEventArgs args)
        {

        }

        private void FireErrorOccurred(OperationErrorEventArgs e)
        {
            if (ErrorOccurredEvent != null)
            {
                ErrorOccurredEvent(this, e);
            }
        }

        public void OperationUserInteraction(OperationUserInteractionEventArgs args)
        {
            // During cancel, skip or back the question is answered with ChoiceId.CHOICE05 at once
            // instead of being shown; otherwise UserInteractionEvent shows it and the UI answers
            // through UserInteractionDone.
            _userInteractionArgs = args;
            if (_currentState == State.Cancel || _currentState == State.Skip || _currentState == State.Back)
            {
                _userInteractionArgs.ChoiceResult = (int)ChoiceId.CHOICE05;
                _userInteractionArgs = null;
                
            }
            else
            {
                if (UserInteractionEvent != null)
                {
                    UserInteractionEvent(this, args);
                }
            }
        }

        /// <summary>
        /// Passes the user's choice back to the strategy and clears the pending question; it must
        /// only be called while a question is pending.
        /// </summary>
        public void UserInteractionDone(ChoiceId choice)
        {
            _userInteractionArgs.ChoiceResult = (int)choice;
            _userInteractionArgs = null;
        }

        public void OperationErrorOccured(OperationErrorEventArgs args)
        {
            // The lock serializes error reports, and errors during back, cancel or idle are
            // ignored because those states already end or restart the run.
            lock (this)
            {
                _isCancelStrategyIsRequired = false;
                if (_currentState == State.Back || _currentState == State.Cancel || _currentState == State.Idle)
                {
                    return;
                }

                // args is read only while the device is still connected; a disconnect goes to
                // ErrorOccurredEvent instead of the exception service.
                if (!_deviceHolder.Device.Connection.IsDeviceConnected)
                {
                    FireErrorOccurred(new OperationErrorEventArgs("The phone has been disconnected."));
                }
                else
                {
                    ReportException(this, new Exception(args.Message));
                }
                // Setting Cancel makes further error reports return early and a later
                // OperationCompleted be handled as a cancel; the runner is released here and
                // CleanWizardUI is raised with null event args.
                _currentState = State.Cancel;
                _userInteractionArgs = null;
                _strategyRunner.Release();
                if (CleanWizardUI != null)
                {
                    CleanWizardUI(this, null);
                }
            }
        }

        #endregion

        #region access specific strategies helper methods
        public string PhoneModelName
        {
            get
            {
                return _data.Device.Information.ModelName;
            }
        }

        public byte[] Test
        {
            get
            {
                return _test;
            }
        }
        #endregion

        /// <summary>
        /// Gives up the runner reservation taken in ExecuteTest or ShowResult.
        /// </summary>
        internal void ReleaseSupportAccessor()
        {
            _strategyRunner.Release();
        }

        /// <summary>
        /// Setting the same device again is a no-op. A new device gets the handlers moved and a
        /// fresh Start, and any failure is wrapped in DeviceConsumptionException.
        /// </summary>
        public void SetDevice(IDevice device)
        {
            try
            {
                // Handlers on the previous device are detached first so its callbacks no longer
                // reach this controller.
                if (Data.Device != null)
                {
                    if (Data.Device.Equals(device))
                    {
                        return;
                    }
                    Data.Device.DeviceStateChanged -= OnDeviceStateChanged;
                    Data.Device.DeviceStateChanged -= Device_DeviceStateChanged;
                    Data.Device.Connection.DeviceDisconnected -= Connection_DeviceDisconnected;
                }

                Data.Device = device;

                FireDeviceChanged(EventArgs.Empty);

                if (Data.Device != null)
                {
                    // Start attaches the disconnect handler; OnDeviceStateChanged is added here
                    // and forwards state changes to DeviceStateChanged.
                    Start();
                    Data.Device.DeviceStateChanged += OnDeviceStateChanged;
                }
            }
            catch (Exception ex)
            {
                throw new DeviceConsumptionException(Resources.FailedToSetDevice, ex);
            }
        }



        /// <summary>
        /// Step IDs are the indexes as text, chained through NextStepId and PreviousStepId, and the
        /// last test's NextStepId equals the result step's ID. Example: {"A","B"} gives steps "0"
        /// and "1" plus result step "2" whose previous step is "1". Each test name is both the
        /// progress and header label, and a failed step may still continue.
        /// </summary>
        public void AddSteps(string[] Test, HardwareTestUI ui)
        {
            for (int i = 0; i < Test.Length; i++)
            {
                TestStep testStep = new TestStep(ui);
                testStep.NextStepId = (i + 1).ToString();
                testStep.StepId = i.ToString();
                testStep.CanContinueToNextStepIfFails = true;
                testStep.Dock = DockStyle.Fill;
                testStep.WizardController = this;
                testStep.StepState = StepState.NotStarted;
                testStep.StepProgressLabel = Test[i];
                testStep.StepHeaderLabel = Test[i];
                if (IfAudioWaringRequired(testStep.StepHeaderLabel))
                {
                    testStep.SetAudioWarningSupport(true);
                }
                else
                {
                    testStep.SetAudioWarningSupport(false);
                }
                if (i > 0)
                {
                    testStep.PreviousStepId = (i - 1).ToString();
                }
                AddStep(testStep);
            }
            TestResult testResult = new TestResult();
            testResult.StepId = Test.Length.ToString();
            testResult.StepProgressLabel = "Result";
            testResult.PreviousStepId = (Test.Length - 1).ToString();
            testResult.StepState = StepState.NotStarted;
            testResult.WizardController = this;
            AddStep(testResult);
        }

        /// <summary>
        /// True for every label except exactly "Vibra test", compared case-sensitively, so only
        /// that step gets no audio warning.
        /// </summary>
        private static bool IfAudioWaringRequired(string stepHeaderLabel)
        {
            return (String.Compare(stepHeaderLabel, "Vibra test") != 0);
        }

        /// <summary>
        /// Empties the base wizard's step list and resets its current step, state and busy flag, so
        /// a following AddSteps starts IDs at 0 again and Steps[i] matches _testsToRun[i].
        /// </summary>
        public void InitializeWizardController()
        {
            this.m_Steps.Clear();
            m_Steps = new List<IWizardStep>();
            m_CurrentStep = null;
            m_State = WizardState.Idle;
            m_Busy = false;
        }
    }
}
