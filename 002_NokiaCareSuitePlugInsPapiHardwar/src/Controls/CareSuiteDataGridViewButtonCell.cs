/*
 * Makes a DataGridView image cell act as a play button. As the mouse moves it switches between
 * idle, hover and pressed bitmaps and a default or hand cursor. It raises ButtonClicked on
 * mouse-up only when the last mouse move found the cursor inside the image's content bounds. While
 * ButtonEnabled is false, it shows a disabled image and skips all of this hover and click
 * handling.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace Nokia.CareSuite.PlugIns.PapiHardwareTest.Controls {
    [ExcludeFromCodeCoverage]
    internal sealed class CareSuiteDataGridViewButtonCell : DataGridViewImageCell {
        private readonly Bitmap buttonStartImage;
        private readonly Bitmap buttonOverImage;
        private readonly Bitmap buttonPressedImage;
        /// <summary>
        /// Set only by OnMouseMove, and cleared on mouse leave. It decides whether mouse-down shows
        /// the pressed image and whether mouse-up raises ButtonClicked.
        /// </summary>
        private bool buttonClickable;
        private bool enabled = true;

        public CareSuiteDataGridViewButtonCell() {
            buttonStartImage = Properties.Resources.small_btn_play;
            buttonOverImage = Properties.Resources.small_btn_play_over;
            buttonPressedImage = Properties.Resources.small_btn_play_pressed;

            Value = buttonStartImage;
        }

        public event EventHandler ButtonClicked;

        public bool ButtonEnabled {
            get { return enabled; }
            set {
                if (value == enabled) {
                    return;
                }
                enabled = value;
                // Re-enabling loads the idle play image again, the same bitmap the constructor
                // stores as buttonStartImage.
                Value = enabled ? Properties.Resources.small_btn_play : Properties.Resources.small_btn_play_disabled;
                if (DataGridView != null) {
                    DataGridView.InvalidateCell(this);
                }
            }
        }

        /// <summary>
        /// ContentBounds is relative to the cell, so it is offset by the cell's display rectangle
        /// to get grid client coordinates. For example, a cell at (100,40) with content at (5,3),
        /// 16x16, gives (105,43,16,16). That rectangle is compared with the cursor converted into
        /// the same client space.
        /// </summary>
        private bool IsCursorOverButton {
            get {
                Rectangle boundsRectangle = ContentBounds;
                Rectangle cellRectangle = DataGridView.GetCellDisplayRectangle(ColumnIndex, RowIndex, true);
                var boundsControlRectangle = new Rectangle(cellRectangle.X + boundsRectangle.X, cellRectangle.Y + boundsRectangle.Y,
                    boundsRectangle.Width, boundsRectangle.Height);

                Point point = DataGridView.PointToClient(Cursor.Position);
                return boundsControlRectangle.Contains(point);
            }
        }

        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e) {
            if (enabled) {
                if (IsCursorOverButton) {
                    SetView(buttonOverImage, Cursors.Hand);
                    buttonClickable = true;
                } else {
                    SetView(buttonStartImage, Cursors.Default);
                    buttonClickable = false;
                }

                // Repaints the cell so the new Value is drawn right away.
                DataGridView.InvalidateCell(this);
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseLeave(int rowIndex) {
            if (enabled) {
                buttonClickable = false;
                SetView(buttonStartImage, Cursors.Default);
                DataGridView.InvalidateCell(this);
            }
            base.OnMouseLeave(rowIndex);
        }

        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e) {
            if (enabled && buttonClickable) {
                SetView(buttonPressedImage, Cursors.Hand);
                DataGridView.InvalidateCell(this);
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e) {
            if (enabled && buttonClickable) {
                SetView(buttonOverImage, Cursors.Hand);
                DataGridView.InvalidateCell(this);
                // The image goes back to hover before subscribers run, because the cursor is still
                // over the button.
                OnButtonClicked();
            }
            base.OnMouseUp(e);
        }

        private void SetView(Bitmap buttonImage, Cursor cursor) {
            Cursor.Current = cursor;
            Value = buttonImage;
        }

        private void OnButtonClicked() {
            // The handler is copied first, so an unsubscribe between the null check and the call
            // cannot lead to a null call.
            var handler = ButtonClicked;
            if (handler != null) {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
