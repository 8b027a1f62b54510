using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Renames a folder or rule and edits its description. The new name starts as the old one;
    /// NewName and Description read the text boxes, so they hold the typed values after OK.
    /// </summary>
    public partial class frmRename : Form
    {
        string _itemTypeName = string.Empty;

        public frmRename()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the old name also seeds the new-name box with it.
        /// </summary>
        public string OldName
        {
            get { return txtOldName.Text; }
            set
            {
                txtOldName.Text = value ?? string.Empty;
                txtNewName.Text = txtOldName.Text;
            }
        }

        /// <summary>
        /// The kind of item, such as "Folder" or "Rule"; it goes into the window title.
        /// </summary>
        public string ItemTypeName
        {
            get { return _itemTypeName; }
            set
            {
                _itemTypeName = value ?? string.Empty;
                this.Text = _itemTypeName.Length > 0 ? string.Format("Rename {0}", _itemTypeName) : "Rename";
            }
        }

        public string NewName
        {
            get { return txtNewName.Text; }
            set { txtNewName.Text = value ?? string.Empty; }
        }

        public string Description
        {
            get { return txtDescription.Text; }
            set { txtDescription.Text = value ?? string.Empty; }
        }

        private void frmRename_Load(object sender, EventArgs e)
        {
            txtNewName.Focus();
            txtNewName.SelectAll();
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
