using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Shows an XML document as a tree through a CustomTree docked in the form. The tree is
    /// filled as soon as XmlText is set, so the form need not be shown first; text that does not
    /// parse leaves the tree empty (the parser message is in the tree's LastError).
    /// </summary>
    public partial class frmViewXml : Form
    {
        string _xmlText = string.Empty;

        public frmViewXml()
        {
            InitializeComponent();
        }

        public string XmlText
        {
            get { return _xmlText; }
            set
            {
                _xmlText = value ?? string.Empty;
                treeXml.LoadXml(_xmlText);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
