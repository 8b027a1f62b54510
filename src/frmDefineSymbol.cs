using System;
using System.Windows.Forms;

namespace CommonControls
{
    /// <summary>
    /// Asks for a symbol name and a value to set in the running rule. Both properties read the
    /// text boxes, so they hold the typed text after OK and are never null.
    /// </summary>
    public partial class frmDefineSymbol : Form
    {
        public frmDefineSymbol()
        {
            InitializeComponent();
        }

        public string SymbolName
        {
            get { return txtSymbolName.Text ?? string.Empty; }
            set { txtSymbolName.Text = value ?? string.Empty; }
        }

        public string SymbolValue
        {
            get { return txtSymbolValue.Text ?? string.Empty; }
            set { txtSymbolValue.Text = value ?? string.Empty; }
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
