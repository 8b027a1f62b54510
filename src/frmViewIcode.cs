/*
 * Shows a runtime icode token list as a read-only grid, one row per token, in list order. The
 * caller sets IcodeStack and SourceCode before the form loads. The Load handler walks the tokens
 * and formats each field into its column. On the first token of each source line, it also fetches
 * that line's text from the SourceCode grid through _findSourceText. Each row keeps its token in
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GenericUtilities;
using StialRuntime;

namespace CommonControls
{
    public partial class frmViewIcode : Form
    {
        /// <summary>
        /// Tokens to display. Only the Load handler reads this list, so it must be set before the
        /// form is shown.
        /// </summary>
        List<SilToken> _icodeStack;
        /// <summary>
        /// Grid of program source; _findSourceText reads its gridColLineNumber and gridColText
        /// cells.
        /// </summary>
        DataGridView _sourceCode;

        public frmViewIcode()
        {
            InitializeComponent();
        }
        
        public List<SilToken> IcodeStack
        {
            get { return _icodeStack; }
            set { _icodeStack = value; }
        }

        public DataGridView SourceCode
        {
            get { return _sourceCode; }
            set { _sourceCode = value; }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void frmViewIcode_Load(object sender, EventArgs e)
        {
            Utilities.SetGridColors(gridIcode, Utilities.GetUserSymbol("RS_GridSelectionColor"));
            // Holds the previous token's line, so the line number and source text appear only on
            // the first row of each line. The -1 starts the comparison before any token has been
            // seen.
            int currentLineNumber = -1;
            string oper;
            foreach (SilToken myToken in _icodeStack)
            {
                oper = String.Empty;
                // The op value is used as a one-based index into the name tables, hence the -1.
                // For if and while tests, an op of 0 leaves the column blank.
                if (myToken.Token.type == TokenType.Oper)
                    oper = SilToken.MathOperNames[(int)myToken.Token.op-1];
                else if (myToken.Token.type == TokenType.IfTest || myToken.Token.type == TokenType.WhileTest)
                {
                    if (myToken.Token.op > 0)
                        oper = SilToken.LogicalOperNames[(int)myToken.Token.op - 1];
                }
                int rowIndex = gridIcode.Rows.Add();
                if (currentLineNumber != myToken.Token.line_n)
                {
                    gridIcode.Rows[rowIndex].Cells["gridColLineNumber"].Value = string.Format("{0}{1}", myToken.Token.line_n,
                        myToken.Token.new_statement ? "*" : "");
                    gridIcode.Rows[rowIndex].Cells["gridColSourceText"].Value = _findSourceText(myToken.Token.line_n);
                }
                gridIcode.Rows[rowIndex].Cells["gridColIcodeNumber"].Value = myToken.Token.icode_record_n;
                string tokenType = myToken.Token.type.ToString().Substring(5);
                // Built-in function tokens show the function name in brackets instead of the type
                // name, looked up by funcType.
                if (myToken.Token.type == TokenType.BuiltInFunction)
                    tokenType = String.Format("[{0}]", SilToken.BuiltInFunctionNames[(int)myToken.Token.funcType]);
                gridIcode.Rows[rowIndex].Cells["gridColTokenType"].Value = tokenType;
                gridIcode.Rows[rowIndex].Cells["gridColOper"].Value = oper;
                if (myToken.Token.op1 != null)
                    gridIcode.Rows[rowIndex].Cells["gridColOp1"].Value = myToken.Token.op1.Name;
                if (myToken.Token.op2 != null)
                    gridIcode.Rows[rowIndex].Cells["gridColOp2"].Value = myToken.Token.op2.Name;
                if (myToken.Token.res != null)
                    gridIcode.Rows[rowIndex].Cells["gridColRes"].Value = myToken.Token.res.Name;
                if (myToken.Token.sym != null)
                    gridIcode.Rows[rowIndex].Cells["gridColSym"].Value = myToken.Token.sym.Name;
                if (myToken.Token.type == TokenType.IfTest || myToken.Token.type == TokenType.Else)
                {
                    SilJump jumpLabel = myToken.Token.jump_TF_label;
                    if (jumpLabel != null)
                    {
                        // A nonzero jumpToTrue wins; otherwise jumpToFalse is shown, and a target
                        // of -1 prints as end. For example, jumpToTrue 0 with jumpToFalse 12 gives
                        // F:12, and jumpToTrue -1 gives T:end.
                        int jumpTo = (jumpLabel.jumpToTrue != 0 ? jumpLabel.jumpToTrue : jumpLabel.jumpToFalse);
                        gridIcode.Rows[rowIndex].Cells["gridColJump"].Value = string.Format("{0}:{1}",
                            (jumpLabel.jumpToTrue != 0 ? "T" : "F"), (jumpTo != -1 ? jumpTo.ToString() : "end"));
                    }
                }
                else if (myToken.Token.type == TokenType.Goto)
                {
                    SilJump jumpLabel = myToken.Token.jump_TF_label;
                    if (jumpLabel != null)
                    {
                        // Same target choice as the if/else case, but without the T/F prefix.
                        int jumpTo = (jumpLabel.jumpToTrue != 0 ? jumpLabel.jumpToTrue : jumpLabel.jumpToFalse);
                        gridIcode.Rows[rowIndex].Cells["gridColJump"].Value = (jumpTo != -1 ? jumpTo.ToString() : "end");
                    }
                }
                // Zero argument counts and zero flags leave their cells empty.
                if (myToken.Token.num_of_arg != 0)
                    gridIcode.Rows[rowIndex].Cells["gridColArgs"].Value = myToken.Token.num_of_arg.ToString();
                gridIcode.Rows[rowIndex].Cells["gridColFlags"].Value = (myToken.Token.tok_flags != 0 ? myToken.Token.tok_flags.ToString() : string.Empty);
                // Keeps the token with its row so later code can read it back from Tag.
                gridIcode.Rows[rowIndex].Tag = myToken;

                currentLineNumber = myToken.Token.line_n;
            }
        }

        private string _findSourceText(int lineNumber)
        {
            // Linear scan that returns the text of the first row whose line number matches, or an
            // empty string when none does. Each line-number cell must hold a boxed int for the
            // cast.
            foreach (DataGridViewRow gridRow in _sourceCode.Rows)
            {
                int lineN = (int)gridRow.Cells["gridColLineNumber"].Value;
                if (lineN == lineNumber)
                {
                    return (string)gridRow.Cells["gridColText"].Value;
                }
            }
            return string.Empty;
        }
    }
}
