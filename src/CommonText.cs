using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GenericUtilities;

namespace CommonControls
{
    /// <summary>
    /// Source editor: a RichTextBox with a gutter on the left that shows line numbers, breakpoint
    /// marks and the highlighted line. Line indexes are 0-based except LineNumberToHighlight.
    /// </summary>
    public partial class CommonText : UserControl
    {
        private EventNotification _commonTextEvent = null;
        private EventNotification _functionKeyEvent = null;
        private bool _initialized = false;
        private bool _allowBreakpoints = true;
        private bool _refreshEnabled = true;
        private bool _rightJustified = false;
        private int _lineNumberToHighlight = 0;
        private float _fontSize = 10F;
        private Color _normalBackgroundColor = Color.White;
        private Color _readOnlyBackgroundColor = Color.FromArgb(240, 240, 240);
        /// <summary>
        /// 0-based line indexes that carry a breakpoint mark.
        /// </summary>
        private HashSet<int> _breakpoints = new HashSet<int>();
        /// <summary>
        /// Index of the first character of each line of the text, so _lineStarts.Count is the
        /// number of lines (at least 1). Rebuilt whenever the text changes.
        /// </summary>
        private List<int> _lineStarts = new List<int>() { 0 };

        public CommonText()
        {
            InitializeComponent();
            FontSize = _fontSize;
            txtEditor.BackColor = _normalBackgroundColor;
        }

        /// <summary>
        /// Double-buffered panel so the gutter does not flicker while scrolling.
        /// </summary>
        public class GutterPanel : Panel
        {
            public GutterPanel()
            {
                DoubleBuffered = true;
                ResizeRedraw = true;
            }
        }

        #region Properties
        /// <summary>
        /// The text of the editor. Setting it raises CommonTextEvent("text_changed") only while
        /// Initialized is true.
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return txtEditor == null ? base.Text : txtEditor.Text; }
            set
            {
                if (txtEditor == null)
                {
                    base.Text = value;
                    return;
                }
                txtEditor.Text = value ?? string.Empty;
                _applyAlignment();
            }
        }

        public bool ReadOnly
        {
            get { return txtEditor.ReadOnly; }
            set
            {
                txtEditor.ReadOnly = value;
                txtEditor.BackColor = value ? _readOnlyBackgroundColor : _normalBackgroundColor;
            }
        }

        /// <summary>
        /// While true, every change of the editor text raises CommonTextEvent("text_changed", Text).
        /// </summary>
        public bool Initialized
        {
            get { return _initialized; }
            set { _initialized = value; }
        }

        public EventNotification CommonTextEvent
        {
            get { return _commonTextEvent; }
            set { _commonTextEvent = value; }
        }

        /// <summary>
        /// When set, F1 to F12 pressed in the editor raise it as ("function_key", keyData) and are
        /// consumed. When null, the keys go on to the parent's ProcessCmdKey.
        /// </summary>
        public EventNotification FunctionKeyEvent
        {
            get { return _functionKeyEvent; }
            set { _functionKeyEvent = value; }
        }

        /// <summary>
        /// 0-based line of the caret.
        /// </summary>
        [Browsable(false)]
        public int LineNumber
        {
            get { return _lineOf(txtEditor.SelectionStart); }
        }

        public int CursorPosition
        {
            get { return txtEditor.SelectionStart; }
            set
            {
                txtEditor.SelectionStart = Math.Max(0, Math.Min(value, txtEditor.TextLength));
                txtEditor.SelectionLength = 0;
                txtEditor.ScrollToCaret();
                _refreshGutter();
            }
        }

        /// <summary>
        /// 1-based line drawn highlighted in the gutter; 0 or -1 for none. The line is scrolled into
        /// view when it is outside the visible part of the editor.
        /// </summary>
        public int LineNumberToHighlight
        {
            get { return _lineNumberToHighlight; }
            set
            {
                _lineNumberToHighlight = value;
                if (value > 0 && value <= _lineStarts.Count && IsHandleCreated)
                {
                    int y = _lineY(value - 1);
                    if (y < 0 || y + txtEditor.Font.Height > txtEditor.ClientSize.Height)
                    {
                        CursorPosition = _lineStarts[value - 1];
                    }
                }
                _refreshGutter();
            }
        }

        /// <summary>
        /// When false, Breakpoint(line, true) is ignored and the gutter has no mark column.
        /// </summary>
        public bool AllowBreakpoints
        {
            get { return _allowBreakpoints; }
            set
            {
                _allowBreakpoints = value;
                if (!value) _breakpoints.Clear();
                _updateGutterWidth();
                _refreshGutter();
            }
        }

        /// <summary>
        /// Point size of the monospace font of the editor and the gutter.
        /// </summary>
        public float FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value > 0 ? value : 10F;
                txtEditor.Font = new Font(FontFamily.GenericMonospace, _fontSize);
                panelGutter.Font = txtEditor.Font;
                _applyAlignment();
                _updateGutterWidth();
                _refreshGutter();
            }
        }

        /// <summary>
        /// The current background of the editor (ReadOnly replaces it with NormalBackgroundColor
        /// or ReadOnlyBackgroundColor).
        /// </summary>
        public Color BackgroundColor
        {
            get { return txtEditor.BackColor; }
            set { txtEditor.BackColor = value; }
        }

        public Color ForegroundColor
        {
            get { return txtEditor.ForeColor; }
            set { txtEditor.ForeColor = value; }
        }

        public Color NormalBackgroundColor
        {
            get { return _normalBackgroundColor; }
            set
            {
                _normalBackgroundColor = value;
                if (!txtEditor.ReadOnly) txtEditor.BackColor = value;
            }
        }

        public Color ReadOnlyBackgroundColor
        {
            get { return _readOnlyBackgroundColor; }
            set
            {
                _readOnlyBackgroundColor = value;
                if (txtEditor.ReadOnly) txtEditor.BackColor = value;
            }
        }

        /// <summary>
        /// When false, the gutter is not repainted on edits and scrolling (e.g. while a caller loads
        /// a large text); setting it back to true repaints it.
        /// </summary>
        public bool RefreshEnabled
        {
            get { return _refreshEnabled; }
            set
            {
                _refreshEnabled = value;
                if (value)
                {
                    _updateGutterWidth();
                    _refreshGutter();
                }
            }
        }

        /// <summary>
        /// Aligns every line of the editor to the right.
        /// </summary>
        public bool RightJustified
        {
            get { return _rightJustified; }
            set
            {
                bool changed = _rightJustified != value;
                _rightJustified = value;
                if (changed) _applyAlignment(true);
            }
        }

        /// <summary>
        /// Word wrap. Wrapped continuation lines get no number in the gutter.
        /// </summary>
        public bool Wrap
        {
            get { return txtEditor.WordWrap; }
            set
            {
                txtEditor.WordWrap = value;
                txtEditor.ScrollBars = value ? RichTextBoxScrollBars.Vertical : RichTextBoxScrollBars.Both;
                _refreshGutter();
            }
        }
        #endregion

        #region Breakpoints
        /// <summary>
        /// Sets or clears the breakpoint mark of a 0-based line. Call Invalidate(true) or let the
        /// next repaint show it.
        /// </summary>
        public void Breakpoint(int line0, bool set)
        {
            if (set && _allowBreakpoints && line0 >= 0)
                _breakpoints.Add(line0);
            else
                _breakpoints.Remove(line0);
            _refreshGutter();
        }

        public void ClearBreakpoints()
        {
            _breakpoints.Clear();
            _refreshGutter();
        }
        #endregion

        #region Keys and editor events
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if (key >= Keys.F1 && key <= Keys.F12 && _functionKeyEvent != null)
            {
                _functionKeyEvent("function_key", keyData);
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void txtEditor_TextChanged(object sender, EventArgs e)
        {
            _buildLineStarts();
            if (_refreshEnabled) _updateGutterWidth();
            _refreshGutter();
            OnTextChanged(e);
            if (_initialized && _commonTextEvent != null)
            {
                _commonTextEvent("text_changed", txtEditor.Text);
            }
        }

        private void txtEditor_VScroll(object sender, EventArgs e)
        {
            _refreshGutter();
        }

        private void txtEditor_SelectionChanged(object sender, EventArgs e)
        {
            _refreshGutter();
        }
        #endregion

        #region Gutter
        private void panelGutter_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Font font = txtEditor.Font;
            int lineHeight = font.Height;
            int markWidth = _markWidth;
            int offset = _editorOffsetY();
            int first = _lineOf(txtEditor.GetCharIndexFromPosition(new Point(1, 1)));

            // The last pixels take the editor's background, as a margin before the text.
            using (SolidBrush margin = new SolidBrush(txtEditor.BackColor))
            {
                g.FillRectangle(margin, panelGutter.Width - 4, 0, 4, panelGutter.Height);
            }
            g.DrawLine(SystemPens.ControlDark, panelGutter.Width - 5, 0, panelGutter.Width - 5, panelGutter.Height);
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Far;
                for (int line = Math.Max(0, first - 1); line < _lineStarts.Count; line++)
                {
                    int y = _lineY(line) + offset;
                    if (y > panelGutter.Height) break;
                    if (y + lineHeight < 0) continue;

                    bool highlighted = line + 1 == _lineNumberToHighlight;
                    if (highlighted)
                    {
                        g.FillRectangle(Brushes.Gold, 0, y, panelGutter.Width - 5, lineHeight);
                    }
                    if (_breakpoints.Contains(line))
                    {
                        int d = Math.Max(6, lineHeight - 6);
                        g.FillEllipse(Brushes.Firebrick, (markWidth - d) / 2, y + (lineHeight - d) / 2, d, d);
                    }
                    if (highlighted && _allowBreakpoints)
                    {
                        int h = lineHeight / 2 - 2;
                        Point[] arrow = new Point[] { new Point(3, y + 2), new Point(3 + h, y + lineHeight / 2),
                            new Point(3, y + lineHeight - 2) };
                        g.FillPolygon(Brushes.DarkGreen, arrow);
                    }
                    RectangleF rect = new RectangleF(markWidth, y, panelGutter.Width - markWidth - 6, lineHeight);
                    g.DrawString((line + 1).ToString(), font, highlighted ? Brushes.Black : Brushes.Gray, rect, format);
                }
            }
        }

        private void _refreshGutter()
        {
            if (_refreshEnabled && panelGutter != null) panelGutter.Invalidate();
        }

        private void _updateGutterWidth()
        {
            int digits = Math.Max(2, _lineStarts.Count.ToString().Length);
            int width = _markWidth + TextRenderer.MeasureText(new string('0', digits), txtEditor.Font).Width + 10;
            if (panelGutter.Width != width) panelGutter.Width = width;
        }

        /// <summary>
        /// Width of the gutter's mark column: a line high with breakpoints, else a narrow strip.
        /// </summary>
        private int _markWidth
        {
            get { return _allowBreakpoints ? txtEditor.Font.Height : 4; }
        }

        /// <summary>
        /// Distance from the top of the gutter to the top of the editor's client area.
        /// </summary>
        private int _editorOffsetY()
        {
            if (!txtEditor.IsHandleCreated || !panelGutter.IsHandleCreated) return 0;
            return panelGutter.PointToClient(txtEditor.PointToScreen(Point.Empty)).Y;
        }

        /// <summary>
        /// Top of a 0-based line in editor client coordinates.
        /// </summary>
        private int _lineY(int line)
        {
            int index = _lineStarts[line];
            // The position of the empty line after a final newline is not reported by every
            // editor, so it is taken as one line below the newline that ends the line before.
            if (index > 0 && index >= txtEditor.TextLength)
            {
                return txtEditor.GetPositionFromCharIndex(index - 1).Y + txtEditor.Font.Height;
            }
            return txtEditor.GetPositionFromCharIndex(index).Y;
        }
        #endregion

        #region Helpers
        private void _buildLineStarts()
        {
            string text = txtEditor.Text;
            _lineStarts.Clear();
            _lineStarts.Add(0);
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\n') _lineStarts.Add(i + 1);
            }
        }

        /// <summary>
        /// 0-based line that holds a character index.
        /// </summary>
        private int _lineOf(int index)
        {
            int pos = _lineStarts.BinarySearch(index);
            return pos >= 0 ? pos : Math.Max(0, ~pos - 1);
        }

        /// <summary>
        /// Applies RightJustified to the whole text, keeping the selection. With force false it
        /// does nothing for left-aligned text, which is the editor's default.
        /// </summary>
        private void _applyAlignment(bool force = false)
        {
            if (txtEditor == null || (!_rightJustified && !force)) return;
            bool initialized = _initialized;
            int start = txtEditor.SelectionStart;
            int length = txtEditor.SelectionLength;
            _initialized = false;
            txtEditor.SelectAll();
            txtEditor.SelectionAlignment = _rightJustified ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            txtEditor.Select(start, length);
            _initialized = initialized;
        }
        #endregion
    }
}
