/*
 * Lists name/value pairs in a two-column read-only grid, and remembers its window size and
 * position in UserPreferences when one is supplied. Callers add pairs with AddItem or set Items,
 * then the Load handler fills the grid through Update; Clear empties both lists and the grid.
 * Moving or resizing the window writes the new bounds back to the preferences. Closing reports
 * "close" through UpdateEvent, and Ctrl+C copies the selected rows to the clipboard.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GenericUtilities;

namespace CommonControls
{
    public partial class frmViewItems : Form
    {
        /// <summary>
        /// _names and _values are paired by index. _values decides the row count, so it may hold
        /// more entries than _names.
        /// </summary>
        List<string> _names = new List<string>();
        List<string> _values = new List<string>();
        string _title = "Errors";
        bool _showAll;
        EventNotification _updateEvent;

        UserPreferences _preferences;
        /// <summary>
        /// Stays false during the constructor, so the resize and move handlers ignore the bounds
        /// applied from preferences there.
        /// </summary>
        bool _initialized=false;

        public frmViewItems(UserPreferences preferences=null)
        {
            InitializeComponent();
            _preferences = preferences;
            if (_preferences != null)
            {
                // A manual start position makes the form keep the Location set below instead of a
                // system-chosen one.
                StartPosition = FormStartPosition.Manual;
                // Missing keys are first seeded with the form's current bounds and saved, so the
                // reads below find a value.
                if (_preferences["item_view_window_height"] == null)
                    _preferences["item_view_window_height"] = this.Height.ToString();
                if (_preferences["item_view_window_width"] == null)
                    _preferences["item_view_window_width"] = this.Width.ToString();
                if (_preferences["item_view_window_x"] == null)
                    _preferences["item_view_window_x"] = this.Location.X.ToString();
                if (_preferences["item_view_window_y"] == null)
                    _preferences["item_view_window_y"] = this.Location.Y.ToString();
                _preferences.Save();
                Height = (int) Utilities.GetNumericValue(_preferences["item_view_window_height"]);
                Width = (int)Utilities.GetNumericValue(_preferences["item_view_window_width"]);
                Point pos = new Point(
                    (int) Utilities.GetNumericValue(_preferences["item_view_window_x"]),
                    (int) Utilities.GetNumericValue(_preferences["item_view_window_y"])
                );
                Location = pos;
            }
            _initialized = true;
        }

        public void AddItem(string itemName, string text)
        {
            _names.Add(itemName);
            _values.Add(text);
        }

        public List<string> Items
        {
            get { return _values; }
            // Replacing the values does not touch _names, so names still pair with values by
            // position.
            set { _values = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }

        public bool ShowAll
        {
            get { return _showAll; }
            set { _showAll = value; }
        }

        public bool InTaskbar
        {
            get { return ShowInTaskbar; }
            // Showing the form in the taskbar also keeps it above other windows, and hiding it
            // from the taskbar turns that off.
            set { ShowInTaskbar = value;TopMost = value; }
        }

        public EventNotification UpdateEvent
        {
            get { return _updateEvent; }
            set { _updateEvent = value; }
        }

        public UserPreferences Preferences
        {
            get { return _preferences; }
            // Setting this after construction does not reapply the stored size or position; it
            // only changes where later moves and resizes are saved.
            set { _preferences = value; }
        }

        public void Clear()
        {
            gridItems.Rows.Clear();
            _names.Clear();
            _values.Clear();
        }

        /// <summary>
        /// Appends rows without clearing the grid first, so refilling needs Clear beforehand. With
        /// 3 values and 1 name, row 0 shows the name. Rows 1 and 2 get an empty name when ShowAll
        /// is set, and otherwise their name cell is left unset.
        /// </summary>
        public void Update()
        {
            Utilities.SetGridColors(gridItems, Utilities.GetUserSymbol("RS_GridSelectionColor"));
            for (int i=0; i < _values.Count; i++)
            {
                int rowIndex = gridItems.Rows.Add();
                if (i < _names.Count || _showAll)
                    gridItems.Rows[rowIndex].Cells["gridColItemName"].Value = i < _names.Count ? _names[i] : String.Empty;
                gridItems.Rows[rowIndex].Cells["gridColItemValue"].Value = _values[i];
            }
            this.Text = _title;
            // With no names at all the name column is hidden, which also makes Ctrl+C copy values
            // alone.
            gridColItemName.Visible = _names.Count > 0;
        }

        private void frmViewItems_Load(object sender, EventArgs e)
        {
            Update();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            // Ctrl+C copies each selected row on its own CRLF-ended line. A row is written as
            // name:value while the name column is shown, otherwise as the value alone; a row named
            // E1 with value bad gives "E1:bad".
            if (e.KeyCode==Keys.C && e.Modifiers.HasFlag(Keys.Control))
            {
                StringBuilder copyBuffer = new StringBuilder();
                try
                {
                    foreach (DataGridViewRow gridRow in gridItems.Rows)
                    {
                        if (gridRow.Selected)
                        {
                            string data = (string)gridRow.Cells["gridColItemValue"].Value;
                            if (gridColItemName.Visible)
                                copyBuffer.AppendFormat("{0}:{1}\r\n", gridRow.Cells["gridColItemName"].Value,
                                    data);
                            else
                                copyBuffer.AppendFormat("{0}\r\n", data);
                        }
                    }
                    // Clipboard.SetText throws on an empty string. With nothing selected, that
                    // exception ends in the catch, and the key falls through to the base handler;
                    // a failure to copy selected rows is shown to the user.
                    Clipboard.SetText(copyBuffer.ToString());
                }
                catch (Exception ex)
                {
                    if (copyBuffer.Length > 0)
                        MessageBox.Show(ex.Message);
                }
                if (copyBuffer.Length > 0)
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void frmViewItems_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Tells the owner the window is closing; "close" is the only message this form sends
            // through UpdateEvent.
            if (_updateEvent != null)
                _updateEvent("close");
        }

        private void frmViewItems_ResizeEnd(object sender, EventArgs e)
        {
            // Skips changes made during construction and does nothing without preferences.
            // Otherwise each finished resize saves the new size at once.
            if (!_initialized)
                return;
            if (_preferences == null)
                return;
            _preferences["item_view_window_height"] = this.Height.ToString();
            _preferences["item_view_window_width"] = this.Width.ToString();
            _preferences.Save();
        }

        private void frmViewItems_LocationChanged(object sender, EventArgs e)
        {
            // Applies the same construction and preferences checks as the resize handler, then
            // saves each new position at once.
            if (!_initialized)
                return;
            if (_preferences == null)
                return;
            _preferences["item_view_window_x"] = this.Location.X.ToString();
            _preferences["item_view_window_y"] = this.Location.Y.ToString();
            _preferences.Save();
        }
    }
}
