/*
 * Builds a read-only grid that fills the view, with one row per test (name, details and a button
 * cell), and wires each row's button to raise TestSelected with that row's Test. The view
 * subscribes to its own event in the constructor, so every click opens a modal HardwareTestDialog
 * for the test. That handler is added before any outside one, and ShowDialog blocks, so outside
 * subscribers run only after the dialog has closed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nokia.CareSuite.PlugIns.PapiHardwareTest.Controls;
using Nokia.CareSuite.PlugIns.PapiHardwareTest.Dialogs;
using Nokia.CareSuite.WinForms.Views;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest
{
    /// <summary>
    ///     Lists the hardware tests with a play button in each row; a click opens the test's dialog.
    /// </summary>
    public sealed class HardwareTestView : UserControlView
    {
        private readonly DataGridView testsGridView = new DataGridView();

        /// <summary>
        ///     Initializes a new instance of the HardwareTestView type.
        /// </summary>
        /// <param name="tests">The tests to list</param>
        public HardwareTestView(IEnumerable<Test> tests)
        {
            testsGridView.Dock = DockStyle.Fill;
            testsGridView.ReadOnly = true;
            testsGridView.AllowUserToAddRows = false;
            testsGridView.AllowUserToDeleteRows = false;
            testsGridView.RowHeadersVisible = false;
            testsGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            testsGridView.Columns.Add("TestName", "Test");
            testsGridView.Columns.Add("TestDetails", "Details");
            // The button column is the third one, index 2, which the cell lookup in the loop
            // depends on.
            testsGridView.Columns.Add(new CareSuiteDataGridViewButtonColumn { FillWeight = 20 });

            foreach (Test test in tests)
            {
                // Copied so each row's handler keeps its own test; some older C# compilers shared
                // one foreach variable across iterations.
                Test rowTest = test;
                int rowIndex = testsGridView.Rows.Add(test.Name, test.Details);
                // The cast assumes every cell of that column is a CareSuiteDataGridViewButtonCell
                // and throws InvalidCastException otherwise.
                var buttonCell = (CareSuiteDataGridViewButtonCell)testsGridView.Rows[rowIndex].Cells[2];
                buttonCell.ButtonClicked += (sender, e) => OnTestSelected(new TestSelectedEventArgs(rowTest));
            }

            Controls.Add(testsGridView);
            TestSelected += (sender, e) => ShowTestDialog(e.Test);
        }

        /// <summary>
        ///     Occurs when a row's play button is clicked.
        /// </summary>
        public event EventHandler<TestSelectedEventArgs> TestSelected;

        private void OnTestSelected(TestSelectedEventArgs e)
        {
            var handler = TestSelected;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        private void ShowTestDialog(Test test)
        {
            using (var dialog = new HardwareTestDialog(test))
            {
                // Blocks until the dialog closes; a form shown modally is not disposed on close,
                // hence the using block.
                dialog.ShowDialog(this);
            }
        }
    }
}
