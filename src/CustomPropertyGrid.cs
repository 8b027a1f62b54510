/*
 * Shows the items of a PropertyHelper as name/value rows in a DataGridView and writes edits back
 * into those items. Refresh rebuilds the rows from SelectedObject and clears the helper's Ready
 * flag while it runs, so the click and value-change handlers skip the changes it makes itself.
 * After that, a click sends the row's name and row to SelectionChangedEvent, and an edit stores
 * the value in the matching property and sends name and property to ValueChangedEvent.
 */
using System;
using System.Windows.Forms;
using System.Text;
using GenericUtilities;

namespace CommonControls
{
	public partial class CustomPropertyGrid : UserControl
	{
        private event EventNotification _selectionChangedEvent;
        private event EventNotification _valueChangedEvent;

        private PropertyHelper _properties = new PropertyHelper();

        public CustomPropertyGrid()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // get screen resolution
            ScreenResolution info = new ScreenResolution();
            // Rows grow above 1200 pixels of screen height by one pixel per full 100 pixels from a
            // base of 20, so 1600 gives 20 + 400 / 100 = 24 and 1250 gives 20; at 1200 or less the
            // designer's height of 18 stays.
            info.GetDimensions();

            // set row heights
            if (info.ScreenHeight > 1200)
            {
                gridControl.RowTemplate.Height = 20 + (info.ScreenHeight - 1200)
                                                / 100;
            }
		}

        public EventNotification SelectionChangedEvent
        {
            get { return _selectionChangedEvent; }
            set { _selectionChangedEvent = value; }
        }

        public EventNotification ValueChangedEvent
        {
            get { return _valueChangedEvent; }
            set { _valueChangedEvent = value; }
        }

        /// <summary>
        /// Setting this only swaps the helper; the rows shown change only when Refresh is called.
        /// </summary>
        public PropertyHelper SelectedObject
        {
            get { return _properties; }
            set { _properties = value; }
        }

        public void Refresh()
        {
            // Cleared first so that Rows.Add, the cell assignments and the CurrentCell move below
            // do not reach the handlers as user clicks or edits.
            _properties.Ready = false;

            // clear rows
            gridControl.Rows.Clear();

            // add a row per property
            foreach (CustomProperty p in _properties.Items)
            {
                int rowIndex = gridControl.Rows.Add();
                gridControl.Rows[rowIndex].Cells["gridColName"].Value = p.Name;
                gridControl.Rows[rowIndex].Cells["gridColValue"].Value = p.Value;
                // The hidden column keeps a copy of the value as it was loaded.
                gridControl.Rows[rowIndex].Cells["gridColValueSaved"].Value = p.Value;
                gridControl.Rows[rowIndex].Cells["gridColValue"].ReadOnly = p.ReadOnly;
            }

            // move to first row
            if (gridControl.Rows.Count > 0)
            {
                // Starts on the Value cell of the first row; skipped when there are no properties.
                gridControl.CurrentCell = gridControl.Rows[0].Cells["gridColValue"];
            }

            _properties.Ready = true;
        }

        public bool ReadOnly
        {
            get { return gridControl.ReadOnly; }
            set { gridControl.ReadOnly = value; }
        }

        #region Event Handlers

        private void gridControl_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Index -1 marks a header cell, which carries no property.
            if (e.RowIndex != -1 &&
                e.ColumnIndex != -1 &&
                _properties.Ready)
            {
                DataGridView grid = (DataGridView) sender;
                string name = (string) grid.Rows[e.RowIndex].Cells["gridColName"].Value;

                if (_selectionChangedEvent != null)
                {
                    _selectionChangedEvent(name, grid.Rows[e.RowIndex]);
                }
            }
        }

        private void gridControl_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1  &&
                e.ColumnIndex != -1 &&
                _properties.Ready)
            {
                DataGridView grid = (DataGridView)sender;
                string name = (string) grid.Rows[e.RowIndex].Cells["gridColName"].Value;
                object objValue = grid.Rows[e.RowIndex].Cells["gridColValue"].Value;

                CustomProperty p = _properties[name];
                // The value is stored into the property before listeners are told, so they already
                // see the new value.
                p.Value = objValue;

                if (_valueChangedEvent != null)
                {
                    _valueChangedEvent(name, p);
                }
            }            
        }

        #endregion

        private void CustomPropertyGrid_Load(object sender, EventArgs e)
        {
            Utilities.SetGridColors(gridControl, Utilities.GetUserSymbol("RS_GridSelectionColor"));
        }

        private void gridControl_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header double-clicks are ignored; unlike the other handlers, this one does not check
            // Ready.
            if (e.RowIndex == -1 ||
                e.ColumnIndex == -1)
            {
                return;
            }

            DataGridView grid = (DataGridView)sender;
            string name = (string)grid.Rows[e.RowIndex].Cells["gridColName"].Value;
            string value = Utilities.GetStringValue(grid.Rows[e.RowIndex], "gridColValue");
            frmGenericViewer frmGen = new frmGenericViewer();

            // The text is the name, a blank line, the value heading over a 15-dash rule, then the
            // value.
            StringBuilder newText = new StringBuilder();
            newText.AppendFormat("Property Name: {0}\r\n\r\n", name);
            newText.AppendFormat("Property Value:\r\n{0}\r\n{1}",
                                        new string('-', 15),
                                        value);
            frmGen.Data = newText.ToString();
            frmGen.Title = "Properties";
            frmGen.ShowDialog();
            // Disposed here because a form closed after ShowDialog is hidden rather than disposed.
            frmGen.Dispose();
        }
    }
}
