using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Nokia.CareSuite.OperationStrategies.Abstract;
using Nokia.CareSuite.PlugIns.HardwareTest;
using Nokia.CareSuite.ServiceToolApplicationUI;
using Nokia.CareSuite.WinForms.Forms;
using Nokia.CareSuite.WinForms.Views;
using Xunit;

namespace HardwareTest.Tests
{
    public class WizardTests
    {
        /// <summary>
        /// This key is the command name prefixed with "Application.SelectPlugIn.", so "Software
        /// Update" is stored as "Application.SelectPlugIn.Software Update".
        /// </summary>
        private const string SoftwareUpdate = "Application.SelectPlugIn.Software Update";

        [Fact]
        public void PhoneConnectedFillsTheSelectionScreen()
        {
            using (PlugInHost host = new PlugInHost())
            {
                // A connected phone gives exactly one test set, with the four tests listed below
                // in this order.
                Assert.Equal(new object[] { "Phone tests" }, host.ComboBox.Items.Cast<object>().ToArray());
                Assert.Equal(new[] { "Display test", "Earpiece test", "Vibra test", "Keypad test" },
                             host.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
                Assert.Equal("The hardware tests this phone offers.", host.Find<TextBox>("testDescriptionTextBox").Text);
                Assert.True(host.ComboBox.Enabled && host.Tree.Enabled);
                // Start stays disabled until tests are chosen.
                Assert.False(host.StartButton.Enabled);
            }
        }

        [Fact]
        public void RunningTestsReportsEachResultOnTheResultPage()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Display test", "Vibra test");
                Assert.True(PlugInHost.StepControl<Button>(host.CurrentStep, "playButton").Parent.Visible);
                host.Answer("YesBtn");
                // Step ids are the positions of the chosen tests as strings, so the second test is
                // step "1".
                PlugInHost.PumpUntil(() => host.Controller.CurrentStep.StepId == "1");
                Assert.False(PlugInHost.StepControl<Button>(host.CurrentStep, "playButton").Parent.Visible);
                host.WaitForQuestion();
                Assert.Equal("Did the Vibra test work as expected?", PlugInHost.StepControl<Label>(host.CurrentStep, "label2").Text);
                host.Answer("NoBtn");
                host.WaitForResultPage();

                Assert.Equal(new[] { "Display test - passed", "Vibra test - failed" }, host.ResultLines());
                // No Software Update command is registered here, so Finish stays disabled; the
                // next test registers one and gets a "Next>" button.
                Assert.False(host.Wizard.FinishButton.Enabled);
            }
        }

        [Fact]
        public void FinishLogsEveryKindOfResultAndOpensSoftwareUpdate()
        {
            string selected = null;
            // CommandRepository is used through its type, so the command stays registered for
            // other tests unless the finally block removes it.
            CommandRepository.AddCommand(new SelectPlugInCommand("Software Update", plugIn => selected = plugIn));
            try
            {
                using (PlugInHost host = new PlugInHost())
                {
                    // FM radio test is not among the four tests the phone offers, so it is
                    // reported as not supported.
                    host.Import("<xml><testset name=\"Mixed\" info=\"x\"><test name=\"Display test\"><parameters/></test>" +
                        "<test name=\"Earpiece test\"><parameters/></test><test name=\"Vibra test\"><parameters/></test>" +
                        "<test name=\"FM radio test\"><parameters/></test></testset></xml>");
                    host.StartTests("Display test", "Earpiece test", "Vibra test", "FM radio test");
                    host.Answer("YesBtn");
                    PlugInHost.PumpUntil(() => host.Controller.CurrentStep.StepId == "1");
                    // Next on the Earpiece step skips that test without an answer.
                    host.Wizard.NextButton.PerformClick();
                    host.Answer("NoBtn");
                    host.WaitForResultPage();

                    Assert.Equal(new[] { "Display test - passed", "Earpiece test - skipped", "Vibra test - failed", "FM radio test - not supported" },
                                 host.ResultLines());
                    Assert.Equal("&Next>", host.Wizard.FinishButton.Text);
                    host.Wizard.FinishButton.PerformClick();

                    Assert.Equal("Software Update", selected);
                    // After Finish, the selection screen is shown again.
                    Assert.True(host.StartButton.Parent.Visible);
                    string log = host.Output.ToString();
                    // Only one of the four passed. Skipped and unsupported tests are both logged
                    // as "Skipped:".
                    Assert.Contains("Result: 1 of 4 tests passed", log);
                    Assert.Contains("Step failed: Vibra test", log);
                    Assert.Contains("Skipped: Earpiece test", log);
                    Assert.Contains("Skipped: FM radio test", log);
                }
            }
            finally
            {
                CommandRepository.Commands.Remove(SoftwareUpdate);
            }
        }

        [Fact]
        public void SkipWhileTheTestRunsReportsItSkipped()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Display test", "Vibra test");
                host.WaitForQuestion();
                // Next while the first test waits for its answer records that test as skipped.
                host.Wizard.NextButton.PerformClick();
                host.Answer("YesBtn");
                host.WaitForResultPage();

                Assert.Equal(new[] { "Display test - skipped", "Vibra test - passed" }, host.ResultLines());
            }
        }

        [Fact]
        public void BackRunsThePreviousTestAgainAndSkippingItKeepsItsResult()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Display test", "Vibra test");
                host.Answer("YesBtn");
                PlugInHost.PumpUntil(() => host.Controller.CurrentStep.StepId == "1");
                host.WaitForQuestion();
                // Back returns to step "0". The wait also covers the play button being enabled
                // again, which shows that the test is ready to run once more.
                host.Wizard.BackButton.PerformClick();
                PlugInHost.PumpUntil(() => host.Controller.CurrentStep.StepId == "0" &&
                                           PlugInHost.StepControl<Button>(host.CurrentStep, "playButton").Enabled);

                // Skipping the rerun keeps the first run's result of "passed".
                host.Wizard.NextButton.PerformClick();
                host.Answer("NoBtn");
                host.WaitForResultPage();

                Assert.Equal(new[] { "Display test - passed", "Vibra test - failed" }, host.ResultLines());
            }
        }

        [Fact]
        public void BackFromTheResultPageRunsTheLastTestAgain()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Vibra test");
                host.Answer("YesBtn");
                host.WaitForResultPage();
                host.Wizard.BackButton.PerformClick();
                // The new answer replaces the earlier "passed" for the rerun test.
                host.Answer("NoBtn");
                host.WaitForResultPage();

                Assert.Equal(new[] { "Vibra test - failed" }, host.ResultLines());
            }
        }

        [Fact]
        public void CancelClosesTheWizardAndLogsOnlyFromTheResultPage()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Vibra test");
                host.WaitForQuestion();
                host.Wizard.CancelButton.PerformClick();
                // Cancel before the result page drops the wizard and logs nothing; only a cancel
                // from the result page writes the summary.
                Assert.Null(host.Wizard);
                Assert.True(host.StartButton.Parent.Visible && host.StartButton.Enabled);
                Assert.DoesNotContain("Result:", host.Output.ToString());

                host.StartTests("Vibra test");
                host.Answer("YesBtn");
                host.WaitForResultPage();
                host.Wizard.CancelButton.PerformClick();
                Assert.Contains("Result: 1 of 1 tests passed", host.Output.ToString());
            }
        }

        [Fact]
        public void CopyPutsTheResultsOnTheClipboard()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Vibra test");
                host.Answer("YesBtn");
                host.WaitForResultPage();
                PlugInHost.StepControl<TreeView>(host.CurrentStep, "treeView1").ContextMenuStrip.Items[0].PerformClick();

                // The copied text is the set name, then each result on its own line, indented with
                // a tab and joined by "\n".
                Assert.Equal("Phone tests\n\tVibra test - passed", Clipboard.GetText());
            }
        }

        [Fact]
        public void DisconnectDuringATestShowsTheErrorAndClosesTheWizard()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.StartTests("Vibra test");
                host.WaitForQuestion();
                // Error dialogs are collected until the wizard is gone, and exactly one must
                // appear.
                List<ErrorDialog> dialogs = PlugInHost.ErrorDialogsWhile(host.Phone.Disconnect, () => host.Wizard == null);

                Assert.Equal("The phone has been disconnected.", dialogs.Single().Message);
                // The selection controls stay disabled until the phone connects again.
                Assert.False(host.StartButton.Enabled || host.ComboBox.Enabled || host.Tree.Enabled);
                host.Phone.Connect();
                PlugInHost.PumpUntil(() => host.ComboBox.Enabled && host.Tree.Enabled);
            }
        }

        [Fact]
        public void APhoneTakenAwayNoLongerReachesThePlugIn()
        {
            using (PlugInHost host = new PlugInHost())
            {
                // After the device is cleared, a disconnect must not reach the plug-in, so no
                // error dialog appears.
                host.Controller.SetDevice(null);
                Assert.Empty(PlugInHost.ErrorDialogsWhile(host.Phone.Disconnect, () => true));

                host.Phone.Connect();
                host.Controller.SetDevice(host.Phone);
                PlugInHost.PumpUntil(() => host.ComboBox.Items.Count > 0);
                host.StartTests("Vibra test");
                host.WaitForQuestion();
                // The device is cleared while a test runs, so Cancel closes the wizard but leaves
                // the controls disabled.
                host.Controller.SetDevice(null);
                host.Wizard.CancelButton.PerformClick();
                Assert.Null(host.Wizard);
                Assert.False(host.StartButton.Enabled || host.ComboBox.Enabled || host.Tree.Enabled);
            }
        }

        [Fact]
        public void EachRequestCarriesOnlyItsOwnTestsParameters()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.Controller.OperationCompleted(new OperationCompletedEventArgs(this,
                    "<xml><testset name=\"Tuned tests\" info=\"x\"><test name=\"Vibra test\"></test>" +
                    "<test name=\"Keypad test\"><parameters><keys>12</keys></parameters></test></testset></xml>"));
                // Index 1 is the imported set; index 0 is the phone's own set.
                host.ComboBox.SelectedIndex = 1;
                host.StartTests("Vibra test", "Keypad test");
                // Each request holds only the current test's element, as ASCII bytes. The Keypad
                // parameters appear only once its own step starts.
                Assert.Equal("<xml><test name=\"Vibra test\"></test></xml>", Encoding.ASCII.GetString(host.Controller.Test));
                host.Answer("YesBtn");
                PlugInHost.PumpUntil(() => host.Controller.CurrentStep.StepId == "1");

                Assert.Equal("<xml><test name=\"Keypad test\"><parameters><keys>12</keys></parameters></test></xml>",
                             Encoding.ASCII.GetString(host.Controller.Test));
            }
        }

        [Fact]
        public void DefinitionsThatAreNotXmlGoToTheExceptionService()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.Controller.OperationCompleted(new OperationCompletedEventArgs(this, "not xml"));

                Assert.Contains("There was a problem while parsing XML input data", host.Errors.ToString());
                // The text that is not XML adds no set, so only the phone's set remains.
                Assert.Single(host.Controller.TestsSetList);
            }
        }
    }
}
