/*
 * Draws a check box centred in a DataGridView column header and toggles it when clicked. Paint
 * records where the box was drawn, in grid coordinates, and OnMouseClick uses that position to
 * hit-test the click, then reports the column index and state through CheckEvent and repaints the
 * cell.
 */
using System.Windows.Forms;
using System.Drawing;

namespace ZENROVIA.CommClass
{
    public class DataGridViewCheckBoxHeaderCell_New : DataGridViewColumnHeaderCell
    {
        /// <summary>
        /// Starts true, so the header first draws checked.
        /// </summary>
        public bool _checked = true;
        Point checkBoxLocation;
        Size checkBoxSize;
        Point _cellLocation;
        System.Windows.Forms.VisualStyles.CheckBoxState _cbState= System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
        public event CheckStatusEventHander CheckEvent;
        public event DataGridViewCheckBoxHeaderEventHander OnCheckBoxClicked;


        public delegate void CheckStatusEventHander(int columnsIndex, bool flag);

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {

            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value,
                formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);

            Point p = new Point();
            Size s = CheckBoxRenderer.GetGlyphSize(graphics, System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            // Example: a cell at (100,0), 80 by 24, with a 13 by 13 glyph puts the box at (133,6).
            p.X = cellBounds.Location.X + (cellBounds.Width / 2) - (s.Width / 2)-1;
            p.Y = cellBounds.Location.Y + (cellBounds.Height / 2) - (s.Height / 2);
            _cellLocation = cellBounds.Location;
            checkBoxLocation = p;
            checkBoxSize = s;
            if (_checked)
                _cbState = System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal;
            else
                _cbState = System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal;
            CheckBoxRenderer.DrawCheckBox(graphics, checkBoxLocation, _cbState);
        }

        /// <summary>
        /// 刷新当前列头（重新绘制单元格）
        /// </summary>
        public void Refresh()
        {
            this.DataGridView.InvalidateCell(this);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            //当点击的位置在CheckBox内时
            Point p = new Point(e.X + this._cellLocation.X, e.Y + this._cellLocation.Y);

            if (p.X >= this.checkBoxLocation.X && p.X <= this.checkBoxLocation.X + this.checkBoxSize.Width
            &&p.Y>=this.checkBoxLocation.Y && !(p.Y>this.checkBoxLocation.Y + this.checkBoxSize.Height))
            {
                _checked = !_checked;                
            }
            // The handler runs on every header click, even outside the box with the state
            // unchanged, and the repaint is requested only when a handler is attached.
            if (CheckEvent != null)
            {
                CheckEvent(e.ColumnIndex, _checked);
                this.Refresh();
            }
            base.OnMouseClick(e);
        }
      
    }
}
