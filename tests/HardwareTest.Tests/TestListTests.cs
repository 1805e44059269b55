/*
 * Checks the plug-in's test list view and its single-test dialog without the host. Tests are built
 * either from plain delegates or through PhoneTest, which runs and stops a named test on a
 * connected phone stub and records the stop in _stopped. The constructor installs a
 * WindowsFormsSynchronizationContext, so work posted from a running routine reaches the dialog
 * only while PlugInHost.PumpUntil pumps. xUnit creates a new instance for each test, so the phone
 * and _stopped start fresh every time, and Dispose disposes every open form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using HostLibraries.Devices;
using Nokia.CareSuite.PlugIns.PapiHardwareTest;
using Nokia.CareSuite.PlugIns.PapiHardwareTest.Controls;
using Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs;
using Resources = Nokia.CareSuite.PlugIns.PapiHardwareTest.Properties.Resources;
using Xunit;

namespace HardwareTest.Tests
{
    public class TestListTests : IDisposable
    {
        private readonly Phone _phone = new Phone("Test phone") { ProgressStepDelay = TimeSpan.FromMilliseconds(30) };
        private bool _stopped;

        public TestListTests()
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            _phone.Connect();
        }

        public void Dispose()
        {
            // ToArray copies OpenForms first, because disposing a form removes it from that
            // collection during enumeration.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                form.Dispose();
            }
        }

        private Test PhoneTest(string name)
        {
            // The arguments are the name, the details, the routine that runs the test and the
            // routine that stops it. The stop routine records that it was called before stopping
            // the phone's test.
            return new Test(name, null, progress => _phone.RunNamedTest(name, progress),
                            progress => { _stopped = true; _phone.StopNamedTest(); });
        }

        private static HardwareTestDialog Show(Test test)
        {
            HardwareTestDialog dialog = new HardwareTestDialog(test);
            dialog.Show();
            return dialog;
        }

        /// <summary>
        /// Mnemonic ampersands are stripped, so "&amp;Start" matches "Start". Single throws when no
        /// button or more than one has the text.
        /// </summary>
        private static Button ButtonOf(Form dialog, string text) => dialog.Controls.OfType<Button>().Single(button => button.Text.Replace("&", "") == text);

        /// <summary>
        /// The message is the second Label in the dialog's Controls order; the first holds the test
        /// name, as the row test reads it.
        /// </summary>
        private static string Message(Form dialog) => dialog.Controls.OfType<Label>().ElementAt(1).Text;

        private static int Bar(Form dialog) => dialog.Controls.OfType<ProgressBar>().Single().Value;

        private static void RunToEnd(HardwareTestDialog dialog)
        {
            ButtonOf(dialog, "Start").PerformClick();
            PlugInHost.PumpUntil(() => ButtonOf(dialog, "Start").Enabled);
        }

        /// <summary>
        /// The first pixel of each image is compared as a quick way to tell which image a cell
        /// shows.
        /// </summary>
        private static Color Colour(object image) => ((Bitmap)image).GetPixel(0, 0);

        [Fact]
        public void ClickingARowsPlayButtonOpensTheDialogForThatTest()
        {
            HardwareTestView view = new HardwareTestView(new[] { PhoneTest("Display test"), PhoneTest("Vibra test") }) { Dock = DockStyle.Fill };
            Form window = new Form { Width = 500, Height = 300 };
            window.Controls.Add(view);
            window.Show();
            Application.DoEvents();
            DataGridView grid = view.Controls.OfType<DataGridView>().Single();
            // Column 2 must hold a button cell in every row.
            Assert.All(grid.Rows.Cast<DataGridViewRow>(), row => Assert.IsType<CareSuiteDataGridViewButtonCell>(row.Cells[2]));
            Test selected = null;
            view.TestSelected += (sender, e) => selected = e.Test;

            DataGridViewCell cell = grid.Rows[1].Cells[2];
            Rectangle cellBounds = grid.GetCellDisplayRectangle(2, 1, true);
            Rectangle content = cell.ContentBounds;
            // The pointer is moved to the centre of row 1's button. The cell's display rectangle
            // is in grid coordinates, and ContentBounds is relative to the cell. For example, a
            // cell at (200, 22) with content (5, 3, 20, 16) gives (215, 33).
            Cursor.Position = grid.PointToScreen(new Point(cellBounds.X + content.X + content.Width / 2, cellBounds.Y + content.Y + content.Height / 2));
            DataGridViewCellMouseEventArgs mouse = new DataGridViewCellMouseEventArgs(2, 1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
            // The protected mouse handlers of DataGridViewCell are invoked by reflection with
            // left-button arguments for column 2, row 1, imitating a hover, a press and a release.
            Action<string> send = name => typeof(DataGridViewCell).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic,
                null, new[] { typeof(DataGridViewCellMouseEventArgs) }, null).Invoke(cell, new object[] { mouse });
            send("OnMouseMove");
            Assert.Equal(Colour(Resources.small_btn_play_over), Colour(cell.Value));
            send("OnMouseDown");
            Assert.Equal(Colour(Resources.small_btn_play_pressed), Colour(cell.Value));

            string shownTest = null;
            // Releasing the button is expected to open the dialog. AnswerModal reads the dialog's
            // first label as the test shown, then presses Close.
            PlugInHost.AnswerModal(() => send("OnMouseUp"), form => form is HardwareTestDialog, dialog =>
            {
                shownTest = dialog.Controls.OfType<Label>().First().Text;
                ButtonOf(dialog, "Close").PerformClick();
            });

            Assert.Equal("Vibra test", selected.Name);
            Assert.Equal("Vibra test", shownTest);
        }

        [Fact]
        public void StartRunsTheTestToCompletedOrFailed()
        {
            using (ManualResetEvent gate = new ManualResetEvent(false))
            {
                // After reporting 40, the routine blocks on the gate, so the in-progress message,
                // the bar and the disabled Start can be checked. Setting the gate lets the routine
                // finish, and the bar then reads 100.
                HardwareTestDialog dialog = Show(new Test("Display test", "", progress => { progress.Report(40); gate.WaitOne(); }, progress => { }));
                Assert.Equal("The test has not been started.", Message(dialog));
                ButtonOf(dialog, "Start").PerformClick();
                PlugInHost.PumpUntil(() => Bar(dialog) == 40);
                Assert.Equal("Testing...", Message(dialog));
                Assert.False(ButtonOf(dialog, "Start").Enabled);
                gate.Set();
                PlugInHost.PumpUntil(() => ButtonOf(dialog, "Start").Enabled);
                Assert.Equal(100, Bar(dialog));
                Assert.Equal("The test has been completed.", Message(dialog));
            }

            // With the phone disconnected, the same phone test is expected to end with the failed
            // message.
            _phone.Disconnect();
            HardwareTestDialog failing = Show(PhoneTest("Display test"));
            RunToEnd(failing);
            Assert.Equal("The test failed.", Message(failing));
        }

        [Fact]
        public void ProgressOutsideTheRangeIsShownWithinIt()
        {
            // Setting ProgressBar.Value outside its range throws in WinForms. A report of 150 must
            // still let the run end as completed.
            HardwareTestDialog dialog = Show(new Test("Display test", "", progress => progress.Report(150), progress => { }));
            RunToEnd(dialog);
            Assert.Equal("The test has been completed.", Message(dialog));
        }

        [Fact]
        public void ClosingABusyDialogAsksFirst()
        {
            // The longer delay keeps the test running while Close is pressed twice.
            _phone.ProgressStepDelay = TimeSpan.FromMilliseconds(200);
            HardwareTestDialog dialog = Show(PhoneTest("Vibra test"));
            ButtonOf(dialog, "Start").PerformClick();
            // The warning box is recognized as any other form titled "Hardware test".
            Func<Form, bool> warning = form => form != dialog && form.Text == "Hardware test";
            Action<string> close = answer => PlugInHost.AnswerModal(() => ButtonOf(dialog, "Close").PerformClick(), warning,
                box => box.Controls.OfType<Button>().Single(button => button.Text.Contains(answer)).PerformClick());

            // Answering No keeps the dialog open and does not call the stop routine. Answering Yes
            // calls it and hides the dialog.
            close("No");
            Assert.True(dialog.Visible);
            Assert.False(_stopped);
            close("Yes");
            Assert.True(_stopped);
            Assert.False(dialog.Visible);
        }

        [Fact]
        public void ATestKeepsItsRules()
        {
            HardwareTestRoutine routine = progress => { };
            // An empty name, a null run routine and a null stop routine are each rejected with
            // ArgumentNullException. Null details become an empty string.
            Assert.Throws<ArgumentNullException>(() => new Test("", "", routine, routine));
            Assert.Throws<ArgumentNullException>(() => new Test("A", "", null, routine));
            Assert.Throws<ArgumentNullException>(() => new Test("A", "", routine, null));
            Assert.Equal(string.Empty, new Test("A", null, routine, routine).Details);
        }
    }
}
