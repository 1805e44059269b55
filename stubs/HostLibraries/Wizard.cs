// Stands in for the host's wizard library: steps, the controller that moves between them and the
// control that shows the current step with its Back, Next, Finish and Cancel buttons.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.WinForms.Wizard
{
    public enum StepState
    {
        NotStarted,
        InProgress,
        Completed,
        Passed = Completed,
        Failed,
        Skipped,
        UnKnown
    }

    public enum WizardState
    {
        Idle,
        Finished
    }

    public interface IWizardStep
    {
        string StepId { get; set; }
        string NextStepId { get; set; }
        string PreviousStepId { get; set; }
        StepState StepState { get; set; }
        string StepHeaderLabel { get; set; }
        string StepProgressLabel { get; set; }
        bool CanContinueToNextStepIfFails { get; set; }
        WizardController WizardController { get; set; }
        bool ValidateData();
    }

    public class WizardStep : UserControl, IWizardStep
    {
        public string StepId { get; set; }
        public string NextStepId { get; set; }
        public string PreviousStepId { get; set; }
        public StepState StepState { get; set; }
        public string StepHeaderLabel { get; set; }
        public string StepProgressLabel { get; set; }
        public bool CanContinueToNextStepIfFails { get; set; }
        public WizardController WizardController { get; set; }

        public virtual bool ValidateData()
        {
            return true;
        }
    }

    public class WizardController
    {
        protected List<IWizardStep> m_Steps = new List<IWizardStep>();
        protected IWizardStep m_CurrentStep;
        protected WizardState m_State = WizardState.Idle;
        protected bool m_Busy;

        /// <summary>The wizard control this controller was last given to; it follows GoToStep.</summary>
        internal WizardUI UI { get; set; }

        public IList<IWizardStep> Steps
        {
            get { return m_Steps; }
        }

        public IWizardStep CurrentStep
        {
            get { return m_CurrentStep; }
        }

        public WizardState State
        {
            get { return m_State; }
            set { m_State = value; }
        }

        public void AddStep(IWizardStep step)
        {
            m_Steps.Add(step);
        }

        public IWizardStep GetStep(string stepId)
        {
            return m_Steps.Find(step => step.StepId == stepId);
        }

        public void GoToStep(string stepId)
        {
            IWizardStep step = GetStep(stepId);
            if (step == null)
            {
                return;
            }
            m_CurrentStep = step;
            if (UI != null)
            {
                UI.ShowStep(step);
            }
        }

        public void Finish()
        {
            m_State = WizardState.Finished;
        }
    }

    public class WizardUI : UserControl
    {
        private readonly Label _header = new Label();
        private readonly Panel _stepHost = new Panel();
        private readonly FlowLayoutPanel _buttons = new FlowLayoutPanel();
        private WizardController _controller;

        public WizardUI()
        {
            NextButton = NewButton("&Next>");
            BackButton = NewButton("<&Back");
            FinishButton = NewButton("&Finish");
            CancelButton = NewButton("&Cancel");
            FinishButton.Visible = false;
            _buttons.FlowDirection = FlowDirection.RightToLeft;
            _buttons.Dock = DockStyle.Bottom;
            _buttons.AutoSize = true;
            _buttons.Controls.AddRange(new Control[] { CancelButton, FinishButton, NextButton, BackButton });
            _header.Dock = DockStyle.Top;
            _header.Font = new Font(Font, FontStyle.Bold);
            _header.Height = 28;
            _stepHost.Dock = DockStyle.Fill;
            Controls.Add(_stepHost);
            Controls.Add(_header);
            Controls.Add(_buttons);
            MinimumSize = new Size(460, 360);
            Size = MinimumSize;

            NextButton.Click += (sender, e) => MoveNext();
            BackButton.Click += (sender, e) => GoTo(CurrentStep == null ? null : CurrentStep.PreviousStepId);
            CancelButton.Click += (sender, e) =>
            {
                if (WizardCanceled != null)
                {
                    WizardCanceled(this, EventArgs.Empty);
                }
            };
        }

        public event EventHandler WizardCanceled;

        public Button NextButton { get; private set; }
        public Button BackButton { get; private set; }
        public Button FinishButton { get; private set; }
        public Button CancelButton { get; private set; }
        public bool HideBackButtonIfNoPreviousStep { get; set; }
        public bool ProgressBarColorReflectsWizardState { get; set; }

        public WizardController WizardController
        {
            get { return _controller; }
            set
            {
                _controller = value;
                _controller.UI = this;
            }
        }

        private IWizardStep CurrentStep
        {
            get { return _controller == null ? null : _controller.CurrentStep; }
        }

        public void InitializeWizardUI()
        {
            if (_controller.CurrentStep == null && _controller.Steps.Count > 0)
            {
                _controller.GoToStep(_controller.Steps[0].StepId);
            }
        }

        /// <summary>Keeps room for a step when the wizard sizes itself to its content.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(Math.Max(proposedSize.Width, 460), 400);
        }

        internal void ShowStep(IWizardStep step)
        {
            Control control = (Control)step;
            _header.Text = step.StepHeaderLabel;
            if (!_stepHost.Controls.Contains(control))
            {
                _stepHost.Controls.Clear();
                control.Dock = DockStyle.Fill;
                _stepHost.Controls.Add(control);
            }
            BackButton.Visible = !(HideBackButtonIfNoPreviousStep && step.PreviousStepId == null);
        }

        private void MoveNext()
        {
            IWizardStep step = CurrentStep;
            if (step != null && step.ValidateData() &&
                (step.StepState != StepState.Failed || step.CanContinueToNextStepIfFails))
            {
                GoTo(step.NextStepId);
            }
        }

        private void GoTo(string stepId)
        {
            if (stepId != null)
            {
                _controller.GoToStep(stepId);
            }
        }

        private static Button NewButton(string text)
        {
            return new Button { Text = text, AutoSize = true, MinimumSize = new Size(75, 28) };
        }
    }
}
