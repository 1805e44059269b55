using System;
using System.Windows.Forms;
using Nokia.CareSuite.WinForms.Wizard;
using Nokia.CareSuite.PlugIns.HardwareTest.Properties;


namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    // PRQA_ERROR_481 ++
    public partial class TestStep : WizardStep
    // PRQA_ERROR_481 --
    {
        #region Private properties
        /// <summary>
        /// Set by the ui constructor or by PluginUI. The parameterless constructor leaves it null,
        /// so ShowAudioWarning and the button handlers need it set first.
        /// </summary>
        private HardwareTestUI _pluginUI;
        private static object instance;
        #endregion

        #region Constructor

        // PRQA_ERROR_180,212 ++
        public TestStep()
        {
            InitializeComponent();
            // Yes and No stay hidden until a question is shown.
            ShowButtons(false);
        }
        // PRQA_ERROR_180,212 --

        public void SetAudioWarningSupport(bool show)
        {
            // The panel's visibility and the flag decide whether ShowAudioWarning waits for the
            // play button or starts the test at once.
            tableLayoutPanel2.Visible = show;

            m_isAudioWarningSupported = show;
        }

        // PRQA_ERROR_480 ++
        public void ShowAudioWarning()
        // PRQA_ERROR_480 --
        {
            // (1) hide buttons
            EnableButtons(false);
            ShowButtons(false);

            // (2) check if audio warning is supported
            // PRQA_ERROR_410 ++
            if (!m_isAudioWarningSupported)
            // PRQA_ERROR_410 --
            {
                // start test
                VisblePlayQuestion(false);
                // There is no warning to play, so the test starts straight away without the play
                // panel.
                _pluginUI.Controller.ExecuteTest();
                return;
            }

            // (3) show question if audio warning is supported
            VisblePlayQuestion(true);

            // (4) there is no need to show test question
            VisibleTestQuestion(false);

            // Wizard buttons stay enabled while waiting for Play. playButton_Click disables them
            // before starting the test.
            _pluginUI.EnableWizardButtons(true);

            EnablePlayButton();
        }

        // PRQA_ERROR_180,212 ++
        public TestStep(HardwareTestUI ui)
        {
            // PRQA_ERROR_180,212 --
            InitializeComponent();
            ShowButtons(false);
            _pluginUI = ui;

            if (null == instance)
            {
                instance = new object();
            }
        }

        /// <summary>
        /// Defaults to true, so until SetAudioWarningSupport is called, ShowAudioWarning waits for
        /// the play button.
        /// </summary>
        private bool m_isAudioWarningSupported = true;
        #endregion

        #region Public methods
        /// <summary>
        /// When called off the UI thread it queues itself with BeginInvoke and returns before the
        /// buttons change.
        /// </summary>
        public void ShowButtons(bool show)
        {
            // PRQA_ERROR_011,007 ++
            MethodInvoker ShowButtonsDelegate = null;
            //PRQA_ERROR_011,007 --

            // If this control is been used for an other thread, invoke the method reile been in the same thread
            if (this.InvokeRequired)
            {
                if (null == ShowButtonsDelegate)
                {
                    // PRQA_ERROR_011,007 ++
                    ShowButtonsDelegate = delegate { ShowButtons(show); };
                    // PRQA_ERROR_011,007 --
                }

                this.BeginInvoke(ShowButtonsDelegate);
            }
            else
            {
                this.YesBtn.Visible = show;
                this.NoBtn.Visible = show;

                // Focus takes effect only when the buttons are being shown, since a hidden control
                // cannot take focus.
                this.YesBtn.Focus();
            }
        }

        public void EnablePlayButton()
        {
            this.playButton.Enabled = true;
            this.soundWarningActionLabel.Enabled = true;
        }

        // PRQA_ERROR_537 ++
        public void EnableButtons(bool enable)
        // PRQA_ERROR_537 --
        {
            // PRQA_ERROR_011,007 ++
            MethodInvoker EnableButtonsDelegate = null;
            //PRQA_ERROR_011,007 --

            // If this control is been used for an other thread, invoke the method reile been in the same thread
            if (this.InvokeRequired)
            {
                if (null == EnableButtonsDelegate)
                {
                    // PRQA_ERROR_011,007 ++
                    EnableButtonsDelegate = delegate { EnableButtons(enable); };
                    // PRQA_ERROR_011,007 --
                }

                this.BeginInvoke(EnableButtonsDelegate);
            }
            else
            {
                this.YesBtn.Enabled = enable;
                this.NoBtn.Enabled = enable;
            }
        }

        // PRQA_ERROR_514 ++
        public string TestQuestion { set {
        // PRQA_ERROR_514 --
            // PRQA_ERROR_011,007 ++
            MethodInvoker ShowTestQuestionDelegate = null;
            //PRQA_ERROR_011,007 --

            // If this control is been used for an other thread, invoke the method reile been in the same thread
            if (this.InvokeRequired)
            {
                if (null == ShowTestQuestionDelegate)
                {
                    // PRQA_ERROR_011,007 ++
                    ShowTestQuestionDelegate = delegate { TestQuestion = value; };
                    // PRQA_ERROR_011,007 --
                }

                this.BeginInvoke(ShowTestQuestionDelegate);
            }
            else
            {
                // On the UI thread, setting the question is what enables and shows Yes and No.
                this.label2.Text = value;
                this.EnableButtons(true);
                // PRQA_ERROR_485 ++
                this.VisibleTestQuestion(true);
                // PRQA_ERROR_485 --
            }
        }}

        public HardwareTestUI PluginUI
        {
            set { this._pluginUI = value; }
        }
        #endregion

        #region Private methods
        private void YesBtn_Click(object sender, EventArgs e)
        {
            // Buttons and wizard navigation are locked before the answer goes out, so a second
            // click cannot send a second answer.
            EnableButtons(false);
            _pluginUI.EnableWizardButtons(false);
            _pluginUI.SendUserInteractionResult(Nokia.Omsi.ChoiceId.Yes);
        }

        private void NoBtn_Click(object sender, EventArgs e)
        {
            // Set the variable to true so next step could be loaded
            WizardController.CurrentStep.CanContinueToNextStepIfFails = true;
            // The flag is set before the answer is sent. Yes never sets it.
            EnableButtons(false);
            _pluginUI.EnableWizardButtons(false);
            _pluginUI.SendUserInteractionResult(Nokia.Omsi.ChoiceId.No);
        }

        // PRQA_ERROR_302,280 ++
        public override bool ValidateData()
        // PRQA_ERROR_302,280 --
        {
            return true;
        }
        #endregion

        private void playButton_Click(object sender, EventArgs e)
        {
            // Stays disabled until the next ShowAudioWarning calls EnablePlayButton, so one prompt
            // cannot start the test twice from this button.
            this.playButton.Enabled = false;
            this.soundWarningActionLabel.Enabled = false;
            _pluginUI.EnableWizardButtons(false);

            _pluginUI.Controller.ExecuteTest();
        }

        private void VisibleTestQuestion(bool value)
        {
            // ShowButtons may defer the button change to the UI thread, while the label is set
            // directly.
            ShowButtons(value);
            label2.Visible = value;
        }

        private void VisblePlayQuestion(bool value)
        {
            tableLayoutPanel2.Visible = value;
        }

        /// <summary>
        /// Hides both the question and the play panel. The audio warning flag is kept.
        /// </summary>
        public void CleanTestUI()
        {
            VisibleTestQuestion(false);
            VisblePlayQuestion(false);
        }
    }
}
