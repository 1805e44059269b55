using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.HardwareTest;
using Xunit;

namespace HardwareTest.Tests
{
    public class WizardTests
    {
        [Fact]
        public void PhoneConnectedFillsTheSelectionScreen()
        {
            using (PlugInHost host = new PlugInHost())
            {
                Assert.Equal(new object[] { "Phone tests" }, host.ComboBox.Items.Cast<object>().ToArray());
                Assert.Equal(new[] { "Display test", "Earpiece test", "Vibra test", "Keypad test" },
                             host.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray());
                Assert.Equal("The hardware tests this phone offers.", host.Find<TextBox>("testDescriptionTextBox").Text);
                Assert.True(host.ComboBox.Enabled && host.Tree.Enabled);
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
                PlugInHost.PumpUntil(() => host.Controller.CurrentStep.StepId == "1");
                Assert.False(PlugInHost.StepControl<Button>(host.CurrentStep, "playButton").Parent.Visible);
                host.WaitForQuestion();
                Assert.Equal("Did the Vibra test work as expected?", PlugInHost.StepControl<Label>(host.CurrentStep, "label2").Text);
                host.Answer("NoBtn");
                host.WaitForResultPage();

                Assert.Equal(new[] { "Display test - passed", "Vibra test - failed" }, host.ResultLines());
            }
        }
    }
}
