/*
 * Builds one instance of the hardware test plug-in inside a shown WinForms window and drives it
 * the way a user would, all on the test thread. The constructor installs a
 * WindowsFormsSynchronizationContext before anything can capture it, so work posted back to this
 * thread runs only while PumpUntil or DoEvents pumps messages. Tests reach controls by name
 * through Find and StepControl, tick tree boxes through CheckByUser, and answer windows opened
 * during an action through AnswerModal and ErrorDialogsWhile, whose WinForms timers fire inside
 * that same pumping. Console output is redirected for the host's lifetime, and Dispose must run to
 * restore it. Test parallelization is turned off because the console writers are process-wide.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HostLibraries.Devices;
using Nokia.CareSuite.Framework;
using Nokia.CareSuite.PlugIns.HardwareTest;
using Nokia.CareSuite.ServiceToolFramework;
using Nokia.CareSuite.ServiceToolFramework.ActionReportLogging;
using Nokia.CareSuite.WinForms.Forms;
using Nokia.CareSuite.WinForms.Wizard;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HardwareTest.Tests
{
    /// <summary>
    /// Joins plug-in 1 as the host does: services in the core, the controller, its view in a
    /// window, and the phone given through SetDevice. Standard output and error are captured.
    /// </summary>
    internal sealed class PlugInHost : IDisposable
    {
        /// <summary>
        /// Field initializers run before the constructor body, so these hold the original writers
        /// before they are replaced. Dispose puts them back.
        /// </summary>
        private readonly TextWriter _out = Console.Out;
        private readonly TextWriter _error = Console.Error;

        public PlugInHost()
        {
            // This must be installed before the controller is created. The stub runner's Start
            // captures SynchronizationContext.Current, so strategy callbacks queue to this thread
            // and run only while it pumps.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Console.SetOut(Output);
            Console.SetError(Errors);
            ApplicationCore core = new ApplicationCore();
            core.ServiceManager.AddService(new ServiceToolExceptionService());
            core.ServiceManager.AddService(new ActionReportLogManager());
            Controller = new HardwareTestController(core);
            UI = new HardwareTestUI(Controller) { Dock = DockStyle.Fill };
            Window = new Form { Width = 700, Height = 600 };
            Window.Controls.Add(UI);
            Window.Show();
            Phone = new Phone("Test phone");
            Phone.Connect();
            Controller.SetDevice(Phone);
            // The combo box may fill only after queued work runs, so the constructor pumps until
            // it has an item. It throws TimeoutException after 10 seconds.
            PumpUntil(() => ComboBox.Items.Count > 0);
        }

        public StringWriter Output { get; } = new StringWriter();
        public StringWriter Errors { get; } = new StringWriter();
        public Phone Phone { get; }
        public HardwareTestController Controller { get; }
        public HardwareTestUI UI { get; }
        public Form Window { get; }

        /// <summary>
        /// Searches the whole UI by control name. Single throws if the name matches no control or
        /// more than one.
        /// </summary>
        public ComboBox ComboBox => Find<ComboBox>("selectedTestSetComboBox");
        public TreeView Tree => Find<TreeView>("selectedTestTreeView");
        public Button StartButton => Find<Button>("startButton");
        /// <summary>
        /// This is null until the UI holds a WizardUI child. SingleOrDefault throws if it holds
        /// two.
        /// </summary>
        public WizardUI Wizard => UI.Controls.OfType<WizardUI>().SingleOrDefault();
        public Control CurrentStep => (Control)Controller.CurrentStep;

        public T Find<T>(string name) where T : Control => StepControl<T>(UI, name);

        public static T StepControl<T>(Control step, string name) where T : Control => (T)step.Controls.Find(name, true).Single();

        /// <summary>
        /// The condition is checked before any pumping, so a condition that already holds returns
        /// at once. Otherwise each round pumps messages, sleeps 5 ms and checks again. For example,
        /// a condition met after three rounds costs about 15 ms plus handler time. Past the limit,
        /// 10000 ms by default, it throws TimeoutException.
        /// </summary>
        public static void PumpUntil(Func<bool> condition, int milliseconds = 10000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds)
                {
                    throw new TimeoutException("The condition was not met in time.");
                }
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        /// <summary>Imports a test set file holding the given XML, as the import command does.</summary>
        public void Import(string xml)
        {
            // The GUID makes the file name unique for each import. The finally block deletes the
            // file even if the import throws.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            File.WriteAllText(path, xml);
            try
            {
                new ImportTestSetCommand(UI, Controller).ImportTestSetFile(path);
                // DoEvents makes one pass, so only work already queued is handled before
                // returning.
                Application.DoEvents();
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>Checks or unchecks a tree node as a click on its box does.</summary>
        public void CheckByUser(TreeNode node, bool check)
        {
            // Setting Checked raises AfterCheck with TreeViewAction.Unknown. The private handler
            // is then called by reflection with ByMouse, the action a click on the box gives.
            node.Checked = check;
            typeof(HardwareTestUI).GetMethod("selectedTestTreeView_AfterCheck", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(UI, new object[] { Tree, new TreeViewEventArgs(node, TreeViewAction.ByMouse) });
        }

        /// <summary>Checks the named tests and presses Start.</summary>
        public void StartTests(params string[] names)
        {
            // Only the direct children of the first root node are visited. Each one is checked if
            // its text is among the names and unchecked otherwise, so earlier checks are cleared.
            foreach (TreeNode node in Tree.Nodes[0].Nodes)
            {
                CheckByUser(node, names.Contains(node.Text));
            }
            StartButton.PerformClick();
            PumpUntil(() => Wizard != null && Controller.CurrentStep != null);
        }

        /// <summary>Presses Play whenever the current step waits for it, until the condition holds.</summary>
        public void PlayUntil(Func<bool> condition)
        {
            // In each round, a Play button on the current TestStep is clicked when its parent is
            // visible and it is enabled. The click comes before the condition is checked.
            PumpUntil(() =>
            {
                Button play = CurrentStep is TestStep ? StepControl<Button>(CurrentStep, "playButton") : null;
                if (play != null && play.Parent.Visible && play.Enabled)
                {
                    play.PerformClick();
                }
                return condition();
            });
        }

        public void WaitForQuestion()
        {
            // A question counts as shown once YesBtn is enabled and label2 has text. StepControl
            // throws if the current step lacks either control.
            PlayUntil(() => StepControl<Button>(CurrentStep, "YesBtn").Enabled && StepControl<Label>(CurrentStep, "label2").Text.Length > 0);
        }

        public void Answer(string button)
        {
            WaitForQuestion();
            StepControl<Button>(CurrentStep, button).PerformClick();
        }

        public void WaitForResultPage() => PlayUntil(() => CurrentStep is TestResult && Wizard.CancelButton.Text == "&Finish");

        public string[] ResultLines()
        {
            TreeView results = StepControl<TreeView>(CurrentStep, "treeView1");
            return results.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        /// <summary>
        /// Runs the action; the first window it opens that matches is handed to answer (or closed)
        /// and returned.
        /// </summary>
        public static Form AnswerModal(Action action, Func<Form, bool> matches, Action<Form> answer = null)
        {
            // The WinForms timer ticks on this thread, including inside the message loop of a
            // modal dialog that the action opens. Only the first matching form is taken. The timer
            // stops before the answer runs, so windows the answer opens are not picked up. With no
            // answer, the form is closed.
            Form found = null;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                Form open = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && matches(form));
                if (open != null && found == null)
                {
                    found = open;
                    timer.Stop();
                    (answer ?? (form => form.Close()))(open);
                }
            };
            timer.Start();
            action();
            // If no matching form has appeared by the time the action returns, pumping continues.
            // It throws TimeoutException after 10 seconds.
            PumpUntil(() => found != null);
            timer.Dispose();
            return found;
        }

        /// <summary>
        /// Runs the action, then pumps for at least a second and until the condition holds,
        /// closing every error dialog that opens; returns those dialogs.
        /// </summary>
        public static List<ErrorDialog> ErrorDialogsWhile(Action action, Func<bool> until)
        {
            // Every 300 ms the closer records each visible ErrorDialog once and closes it. Pumping
            // ends only when the condition holds and more than 1000 ms have passed since the
            // action returned. For example, a condition true at 200 ms still pumps to about 1000
            // ms, which gives the closer at least three ticks.
            List<ErrorDialog> dialogs = new List<ErrorDialog>();
            using (System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 300 })
            {
                closer.Tick += (sender, e) =>
                {
                    foreach (ErrorDialog open in Application.OpenForms.OfType<ErrorDialog>().Where(form => form.Visible).ToArray())
                    {
                        if (!dialogs.Contains(open))
                        {
                            dialogs.Add(open);
                        }
                        open.Close();
                    }
                };
                closer.Start();
                action();
                Stopwatch watch = Stopwatch.StartNew();
                PumpUntil(() => until() && watch.ElapsedMilliseconds > 1000);
            }
            return dialogs;
        }

        public void Dispose()
        {
            // Disposing the window also disposes the plug-in view it contains.
            Window.Dispose();
            Console.SetOut(_out);
            Console.SetError(_error);
        }
    }
}
