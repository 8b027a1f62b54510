using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Asks for the name and description of a new folder under FolderPath. FolderName and
    /// Desription (the caller's spelling) read the text boxes, so they hold the typed values after
    /// OK.
    /// </summary>
    public partial class frmCreateFolder : Form
    {
        public frmCreateFolder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The parent folder, shown read-only.
        /// </summary>
        public string FolderPath
        {
            get { return txtFolderPath.Text; }
            set { txtFolderPath.Text = value ?? string.Empty; }
        }

        public string FolderName
        {
            get { return txtFolderName.Text; }
            set { txtFolderName.Text = value ?? string.Empty; }
        }

        public string Desription
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value ?? string.Empty; }
        }

        private void frmCreateFolder_Load(object sender, EventArgs e)
        {
            txtFolderName.Focus();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
