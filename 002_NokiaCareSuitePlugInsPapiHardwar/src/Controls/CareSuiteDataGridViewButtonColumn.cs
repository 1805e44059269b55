using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Controls
{
    /// <summary>
    ///     Represents a data grid view button column.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public sealed class CareSuiteDataGridViewButtonColumn : DataGridViewColumn
    {
        /// <summary>
        ///     Initializes a new instance of the CareSuiteDataGridViewButtonColumn type.
        /// </summary>
        public CareSuiteDataGridViewButtonColumn()
            : base(new CareSuiteDataGridViewButtonCell())
        {
        }

        /// <summary>
        ///     Gets or sets the cell template.
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                // Only CareSuiteDataGridViewButtonCell or a subtype is accepted, so every new
                // row's cell in this column is that button cell.
                if (value is CareSuiteDataGridViewButtonCell)
                {
                    base.CellTemplate = value;
                }
                else
                {
                    // Null also fails the type test and ends up here, so the template can never be
                    // cleared.
                    throw new System.InvalidCastException(
                        "CellTemplate must be of type CareSuiteDataGridViewButtonCell");
                }
            }
        }
    }
}
