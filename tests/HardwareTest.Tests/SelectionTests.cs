/*
 * Checks how the plug-in's test set list behaves: importing files, choosing a set, checking tests
 * and deleting a set. Each test builds a fresh PlugInHost, whose phone supplies one set of its
 * own. The tests then change the list by importing XML, or by handing a strategy result straight
 * to the controller. They read back the controller's TestsSetList, the combo box, the tree and the
 * description box.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Nokia.CareSuite.OperationStrategies.Abstract;
using Nokia.CareSuite.PlugIns.HardwareTest;
using Xunit;

namespace HardwareTest.Tests
{
    public class SelectionTests
    {
        /// <summary>
        /// The tests derive their variants from this one-set, one-test file by string replacement.
        /// One variant removes the info attribute, and another inserts an XML comment before the
        /// test.
        /// </summary>
        private const string ExtraSet =
            "<xml><testset name=\"Extra tests\" info=\"From a file.\"><test name=\"FM radio test\"><parameters/></test></testset></xml>";

        private static string[] TreeTests(PlugInHost host)
        {
            return host.Tree.Nodes[0].Nodes.Cast<TreeNode>().Select(node => node.Text).ToArray();
        }

        [Fact]
        public void ImportingAFileAddsItsSetsAndAFileBreakingTheSchemaAddsNothing()
        {
            using (PlugInHost host = new PlugInHost())
            {
                // Both imports are expected to be rejected: the first set has no info attribute
                // and the second has no test. The list and the combo box still hold only the
                // phone's own set.
                host.Import(ExtraSet.Replace(" info=\"From a file.\"", ""));
                host.Import("<xml><testset name=\"No tests\" info=\"x\"/></xml>");
                Assert.Single(host.Controller.TestsSetList);
                Assert.Single(host.ComboBox.Items);

                // An XML comment among the tests must not stop the import. The new set becomes the
                // one selected, and its tests and description are shown.
                host.Import(ExtraSet.Replace("<test ", "<!-- A comment among the tests. --><test "));
                Assert.Equal(2, host.Controller.TestsSetList.Count);
                Assert.Equal("Extra tests", host.ComboBox.Text);
                Assert.Equal(new[] { "FM radio test" }, TreeTests(host));
                Assert.Equal("From a file.", host.Find<TextBox>("testDescriptionTextBox").Text);
            }
        }

        [Fact]
        public void ChoosingATestSetShowsItsTestsAndDescription()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.Import(ExtraSet);
                // Index 0 is the phone's own set and index 1 is the imported one.
                host.ComboBox.SelectedIndex = 0;
                Assert.Equal("Display test", TreeTests(host)[0]);
                Assert.Equal("The hardware tests this phone offers.", host.Find<TextBox>("testDescriptionTextBox").Text);
                host.ComboBox.SelectedIndex = 1;
                Assert.Equal(new[] { "FM radio test" }, TreeTests(host));
            }
        }

        [Fact]
        public void EverySetInTheListShowsItsOwnTests()
        {
            using (PlugInHost host = new PlugInHost())
            {
                // Calling OperationCompleted directly imitates a strategy returning this XML.
                // Index 2 exists only if both sets are added next to the phone's set, so Set B
                // sits third.
                host.Controller.OperationCompleted(new OperationCompletedEventArgs(this,
                    "<xml><testset name=\"Set A\" info=\"a\"><test name=\"A test\"><parameters/></test></testset>" +
                    "<testset name=\"Set B\" info=\"b\"><test name=\"B test\"><parameters/></test></testset></xml>"));
                host.ComboBox.SelectedIndex = 2;
                Assert.Equal(new[] { "B test" }, TreeTests(host));

                // Dropping and giving back the phone reloads the list. The pump waits for the
                // combo box to refill before the import, and the imported set's tests must still
                // be what is shown.
                host.Controller.SetDevice(null);
                host.Controller.SetDevice(host.Phone);
                PlugInHost.PumpUntil(() => host.ComboBox.Items.Count > 0);
                host.Import(ExtraSet);
                Assert.Equal(new[] { "FM radio test" }, TreeTests(host));
            }
        }

        [Fact]
        public void CheckingFollowsTheSetAndStartFollowsTheChecks()
        {
            using (PlugInHost host = new PlugInHost())
            {
                // Node 0 is the set node. Checking it checks every test, and Start is enabled.
                // Unchecking one test clears the set's box, but Start stays enabled while any test
                // is checked. Unchecking the set clears every test and disables Start. The phone's
                // set needs at least two tests for Nodes[1].
                TreeNode set = host.Tree.Nodes[0];
                host.CheckByUser(set, true);
                Assert.True(set.Nodes.Cast<TreeNode>().All(node => node.Checked));
                Assert.True(host.StartButton.Enabled);

                host.CheckByUser(set.Nodes[1], false);
                Assert.False(set.Checked);
                Assert.True(host.StartButton.Enabled);

                host.CheckByUser(set, false);
                Assert.True(set.Nodes.Cast<TreeNode>().All(node => !node.Checked));
                Assert.False(host.StartButton.Enabled);
            }
        }

        [Fact]
        public void DeletingRemovesTheSelectedSet()
        {
            using (PlugInHost host = new PlugInHost())
            {
                host.Import(ExtraSet);
                PictureBox delete = host.Find<PictureBox>("deletePictureBox");
                // PictureBox has no PerformClick, so the protected Control.OnClick is invoked by
                // reflection to raise Click.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(delete, new object[] { EventArgs.Empty });

                // After the selected imported set is deleted, only the phone's set remains, and it
                // is shown.
                Assert.Equal(new object[] { "Phone tests" }, host.ComboBox.Items.Cast<object>().ToArray());
                Assert.Single(host.Controller.TestsSetList);
                Assert.Equal("Display test", TreeTests(host)[0]);
            }
        }
    }
}
