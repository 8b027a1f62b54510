using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Asks for confirmation before an item is removed. It shows "NameTitle: RuleName" followed by
    /// two free lines; OK confirms the removal, Cancel keeps the item.
    /// </summary>
    public partial class frmRemove : Form
    {
        string _ruleName = string.Empty;
        string _nameTitle = string.Empty;

        public frmRemove()
        {
            InitializeComponent();
        }

        public string RuleName
        {
            get { return _ruleName; }
            set { _ruleName = value ?? string.Empty; _updateNameLine(); }
        }

        /// <summary>
        /// The caption in front of the name, such as "Rule".
        /// </summary>
        public string NameTitle
        {
            get { return _nameTitle; }
            set { _nameTitle = value ?? string.Empty; _updateNameLine(); }
        }

        public string Line1
        {
            get { return lblLine1.Text; }
            set { lblLine1.Text = value ?? string.Empty; }
        }

        public string Line2
        {
            get { return lblLine2.Text; }
            set { lblLine2.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// With no title only the name is shown; "Rule" and "Tax" give "Rule: Tax".
        /// </summary>
        private void _updateNameLine()
        {
            lblName.Text = _nameTitle.Length > 0 ? string.Format("{0}: {1}", _nameTitle, _ruleName) : _ruleName;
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
