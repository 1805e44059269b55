/*
 * TestResult is a wizard step that shows the outcome of a hardware test set as a tree.
 * FillTreeView parses an XML result string and adds one child per test under a root node named
 * after the set. It also builds a matching image list in which index 0 is a blank cover image and
 * index n+1 is the icon for the nth test. It returns whether no test failed. The copy handler
 * reads that tree back into indented text for the clipboard, and the selection handler keeps the
 * highlight icon matching each node's own icon, so both expect FillTreeView to have built the root
 * node first.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Xml;
using System.Globalization;
using System.IO;
using Nokia.CareSuite.WinForms.Wizard;
using Nokia.CareSuite.OperationStrategies;
using Nokia.CareSuite.PlugIns.HardwareTest.Properties;

namespace Nokia.CareSuite.PlugIns.HardwareTest
{
    // PRQA_ERROR_481 ++
    public partial class TestResult : WizardStep
    // PRQA_ERROR_481 --
    {
        public TestResult()
        {
            this.InitializeComponent();
            // InitializeComponent has already set this to "TestStepId2", so this assignment
            // overrides it and the step names no following step.
            this.NextStepId = null;
        }

        // PRQA_ERROR_302,280 ++
        public override bool ValidateData()
        {
            // The step has no user input, so it always accepts.
            return true;
        }
        // PRQA_ERROR_302,280 --

        // PRQA_ERROR_050 ++
        public bool FillTreeView(string fullResult, string testSetName)
        {
            try
            {
                // The nodes are cleared and the image list is replaced on every call, so the image
                // indices of a previous fill never shift the ones built now.
                treeView1.Nodes.Clear();
                if (treeView1.ImageList != null)
                {
                    treeView1.ImageList.Dispose();
                }
                treeView1.ImageList = new ImageList();
                treeView1.Nodes.Add(testSetName);
                // j counts the tests added so far; test j uses image j + 1 because slot 0 holds
                // the cover image.
                int j = 0;
                // Only a "failed" result clears this flag; "skipped", "not supported" and unknown
                // values leave it true.
                bool bolResult = true;

                // Add "cover" Image instead of first icon
                treeView1.ImageList.Images.Add(Nokia.CareSuite.PlugIns.HardwareTest.Properties.Resources.EmptyIcon);

                XmlReaderSettings myReaderSettings = new XmlReaderSettings();
                myReaderSettings.ConformanceLevel = ConformanceLevel.Document;
                myReaderSettings.IgnoreWhitespace = true;
                myReaderSettings.IgnoreComments = true;

                TextReader txtReader = new StringReader(fullResult);
                XmlReader myReader = XmlReader.Create(txtReader, myReaderSettings);

                // An empty result document returns false with only the root node present and
                // unexpanded.
                if (fullResult.Equals(@"<xml></xml>"))
                {
                    return false;
                }

                while (myReader.Read())
                {
                    if (myReader.NodeType == XmlNodeType.Element)
                    {
                        // Only elements named "test" become nodes, and the label is the value of
                        // the element's first attribute whatever that attribute is called, so each
                        // test element needs at least one attribute.
                        if (string.Compare(myReader.Name, "test") == 0)
                        {
                            StringBuilder testResultAppend = new StringBuilder();
                            testResultAppend.Append(myReader.GetAttribute(0));
                            // Scans forward to this test's result element and reads its text
                            // node. ImageIndex j + 1 assumes exactly one image per test, so any
                            // other value, or no result before the test ends, adds the blank one.
                            while (myReader.Read())
                            {
                                if (myReader.NodeType == XmlNodeType.EndElement && string.Equals(myReader.Name, "test"))
                                {
                                    treeView1.ImageList.Images.Add(Resources.EmptyIcon);
                                    break;
                                }
                                // After the reader is on the result element, one more Read moves
                                // it to the text node whose Value is compared. For example, a
                                // first test with the attribute "Mic" and the result "passed"
                                // becomes "Mic - passed" with image 1.
                                if (string.Equals(myReader.Name, "result"))
                                {
                                    myReader.Read();
                                    if (string.Equals(myReader.Value, "passed"))
                                    {
                                        treeView1.ImageList.Images.Add(Resources.stepcompleteicon);
                                        testResultAppend.Append(" - passed");
                                        break;
                                    }
                                    else if (string.Equals(myReader.Value, "failed"))
                                    {
                                        treeView1.ImageList.Images.Add(Resources.stepnotokicon);
                                        testResultAppend.Append(" - failed");
                                        bolResult = false;
                                        break;
                                    }
                                    else if (string.Equals(myReader.Value, "skipped"))
                                    {
                                        treeView1.ImageList.Images.Add(Resources.stepskippedicon);
                                        testResultAppend.Append(" - skipped");
                                        break;
                                    }
                                    else if (string.Equals(myReader.Value, "not supported"))
                                    {
                                        treeView1.ImageList.Images.Add(Resources.stepskippedicon);
                                        testResultAppend.Append(" - not supported");
                                        break;
                                    }
                                    else
                                    {
                                        treeView1.ImageList.Images.Add(Resources.EmptyIcon);
                                        break;
                                    }
                                }
                            }

                            treeView1.Nodes[0].Nodes.Add(testResultAppend.ToString());
                            // With three tests, the nodes at positions 0, 1 and 2 get images 1, 2
                            // and 3, matching the order in which the icons were added after the
                            // cover image.
                            treeView1.Nodes[0].Nodes[j].ImageIndex = j + 1;
                            j++;
                        }
                    }
                }

                treeView1.ExpandAll();
                // This is also true when the document holds no test elements at all.
                return bolResult;
            }
            catch
            {
                throw;
            }
        }
        // PRQA_ERROR_050 --

        /// <summary>
        /// This method perform a copy to clipboard
        /// </summary>
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // The clipboard is cleared before anything can fail, so a failure later in this
                // method leaves it empty.
                Clipboard.Clear();

                // PRQA_ERROR_323 ++
                StringBuilder sbClipBoardContent = new StringBuilder();
                // PRQA_ERROR_323 --

                sbClipBoardContent.Append(treeView1.Nodes[0].Text);
                // For a root "Audio" with the children "Mic - passed" and "Ear - failed", the text
                // becomes "Audio\n\tMic - passed\n\tEar - failed".
                for (int i = 0; i < treeView1.Nodes[0].Nodes.Count; i++)
                {
                    sbClipBoardContent.Append("\n\t");
                    sbClipBoardContent.Append(treeView1.Nodes[0].Nodes[i].Text);
                }
                // PRQA_ERROR_016,047,020 ++
                if (sbClipBoardContent.Length > 0)
                {
                    Clipboard.SetText(sbClipBoardContent.ToString());
                }
                // PRQA_ERROR_016,020 --
            }
            catch (Exception ex)
            {
                // Errors, such as a missing root node, are only written to the trace with a
                // timestamp; nothing is shown to the user.
                Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, "{0} CopyToClipboard() failed, message: {1}", DateTime.Now, ex.Message));
                // PRQA_ERROR_051 ++
            }
            // PRQA_ERROR_051 --
        }

        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Selections reported with an Unknown action leave the icons as they are.
            if (!e.Action.Equals(TreeViewAction.Unknown))
            {
                if (treeView1.SelectedNode.Parent != null)
                {
                    // SelectedImageIndex applies to the whole tree, so it is set to the selected
                    // child's own icon to keep its pass or fail mark visible while highlighted.
                    // Children sit one level under the root, so the node's Index addresses
                    // Nodes[0].Nodes directly.
                    treeView1.SelectedImageIndex = treeView1.Nodes[0].Nodes[treeView1.SelectedNode.Index].ImageIndex;
                }
                else
                {
                    treeView1.SelectedImageIndex = treeView1.Nodes[0].ImageIndex;
                    // Selecting the root also expands all of its children again.
                    treeView1.Nodes[0].ExpandAll();
                }
            }
        }
    }
}
