using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// A read-only, monospaced view of a block of text with a Close button. Title is the window
    /// text. frmViewText is the same window under another name.
    /// </summary>
    public partial class frmGenericViewer : Form
    {
        string _data = string.Empty;

        public frmGenericViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Returns the text as given. The box shows it with bare LF or CR line ends turned into
        /// CRLF, which the multi-line text box needs to break lines.
        /// </summary>
        public string Data
        {
            get { return _data; }
            set
            {
                _data = value ?? string.Empty;
                txtData.Text = _data.Replace("\r\n", "\n").Replace("\r", "\n").Replace("\n", "\r\n");
                txtData.SelectionStart = 0;
                txtData.SelectionLength = 0;
            }
        }

        public string Title
        {
            get { return this.Text; }
            set { this.Text = value ?? string.Empty; }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
