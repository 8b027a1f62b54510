/*
 * Hosts a rule script editor and debugger as a WinForms user control. The script is compiled
 * through the active rule of a RulesEngine, and the control then drives that rule's runtime to
 * completion or one step at a time. Compile resets the UI and the compiler state, then hands the
 * compiler's XML result to _compilerResult and _analyzeResult, which fill the results and symbol
 * grids. If that succeeds, the runtime back end is initialized and the source is copied into
 * gridDebugView. Run and single step first gather input values once through _prepareSymbols and
 * push them into the runtime with _supplySymbols. After each run or step, the runtime's state is
 * read back into the grids, the line pointer and up to four symbol watcher tabs. Shared flags such
 * as _icodeLoaded, _symbolsCollected, _status and _execLine tie these steps together, so their
 * order matters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Text;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using FileUtilities;
using GenericUtilities;
using StialRuntime;

namespace CommonControls
{
    public partial class RulesDebugger : UserControl
    {
        private string _command = string.Empty;
        /// <summary>
        /// Raised by the Save button. Load shows that button only when a handler has been attached
        /// before the control loads.
        /// </summary>
        public event EventNotification _saveEvent;
        /// <summary>
        /// Raised by the Cancel button. Like Save, the button is visible only when a handler is
        /// present at Load time.
        /// </summary>
        public event EventNotification _cancelEvent;
        /// <summary>
        /// Starts as a placeholder item with a fresh GUID. Load replaces it with
        /// "debugger_default_rule" when no engine has been supplied.
        /// </summary>
        private GenericItem _ruleItem = null;
        /// <summary>
        /// Set to true once a debugResult has been processed. The breakpoint, single step, run and
        /// reset handlers all return at once while it is false.
        /// </summary>
        private bool _icodeLoaded = false;
        /// <summary>
        /// Makes sure the symbol value dialog is shown only once per load or reset. It is cleared
        /// again by compileResult, debugResult and resetResult.
        /// </summary>
        private bool _symbolsCollected = false;
        private bool _initialized = false;
        /// <summary>
        /// Set by the editor's text_changed notification. It is cleared when SourceCode is assigned
        /// and when the control loads.
        /// </summary>
        private bool _changed = false;
        private bool _useDefaultSourceCode = false;
        /// <summary>
        /// The line chosen for a breakpoint, taken from the editor cursor or from a debug grid
        /// click. The runtime receives this value plus one. -1 means nothing is selected.
        /// </summary>
        private int _lineSelected = -1; 
        /// <summary>
        /// Row index in gridDebugView that currently shows the "--&gt;" pointer. -1 means no row is
        /// marked.
        /// </summary>
        private int _execLine = -1;
        /// <summary>
        /// Values the user entered in frmSetSymbolValues. _supplySymbols pushes them into the
        /// runtime once and then sets this to null.
        /// </summary>
        private List<RuleSymbol> _symbols = null;
        private string _symbolName = string.Empty;
        private string _symbolValue = string.Empty;
        private string _sourceCode = string.Empty;
        EventNotification _commonTextEvent = null;
        private EventNotification _clientTextEvent = null;
        private EventNotification _clientCompilerEvent = null;
        private EventNotification _consoleEvent = null;
        private bool _debuggingInProgress = false;
        /// <summary>
        /// Rebuilt on every XML analysis from the compiler's symbol frames, so callers see only the
        /// latest compile's symbols.
        /// </summary>
        private List<SilSymbol> _compiledSymbols = null;
        private RulesDB _rulesDB = null;
        private RulesEngine _rulesEngine = null;
        private string _ruleID = string.Empty;
        /// <summary>
        /// The last successful compile XML, kept so that _prepareSymbols can look for "${...}"
        /// inputs before the first run.
        /// </summary>
        private string _compiledCodeResult = string.Empty;
        private string _formattedIcode = string.Empty;
        /// <summary>
        /// Either the code read from the compiler XML or "SUCCESS"/"FAILURE" taken from the
        /// runtime's CallResult.
        /// </summary>
        private string _status = "SUCCESS";
        /// <summary>
        /// A status row is added to the results grid only when _status differs from this value.
        /// Repeated steps with the same status therefore add no new status line.
        /// </summary>
        private string _lastStatus = string.Empty;
        private Color _fgColorStatus = Color.Navy;
        private Color _fgColorGood = Color.Green;
        private Color _fgColorGood2 = Color.Maroon;
        private Color _fgColorBad = Color.Red;
        /// <summary>
        /// The symbol whose properties the watcher panel shows. It is chosen by double-clicking a
        /// symbol row.
        /// </summary>
        private SilSymbol _symbolInFocus = null;
        /// <summary>
        /// Keys are editor line numbers and values are true. Presence of a key means a breakpoint
        /// is set there, which makes F9 a toggle.
        /// </summary>
        private Hashtable _breakpoints = new Hashtable();
        private string _interfaceSymbolName = string.Empty;
        /// <summary>
        /// Maps a symbol name to one of the four watcher slots (0 to 3). A symbol keeps the same
        /// tab each time it is shown.
        /// </summary>
        private Dictionary<string, int> _symbolValueTabs = new Dictionary<string, int>();
        private int _symbolValueTabIndex = 0;
        /// <summary>
        /// Set by the close button on the watcher panel. While it is true, later runs and steps do
        /// not reopen the panel.
        /// </summary>
        private bool _watcherClosedByUser = false;
        private string _defaultSourceCode = string.Empty;
        /// <summary>
        /// Indexed by the numeric type code in the compiler XML. A missing type attribute reads as
        /// -1 and is mapped to 0, the "invalid" entry.
        /// </summary>
        private static string[] _symbolTypes = new string[] { "invalid", "string", 
            "constant", "alphanumeric", "decimal", "integer", "long integer", "memo", 
            "class method", "label", "external variable", "code segment", "data segment", 
            "stack segment", "const segment", "private code segment", "file name", 
            "descriptor", "double", "byte", "bigint", "date", "pointer", "boolean", 
            "undefined", "segment", "group", "table", "element", "object" };
        /// <summary>
        /// When false, a plain symbol name clashes with an already seen "${name}" reference during
        /// compile analysis.
        /// </summary>
        private bool _duplicatesAllowed = false;
        /// <summary>
        /// Records whether the last console write started a new row. Both resets clear it.
        /// </summary>
        private bool _needNewLine = false;

        /// <summary>
        /// The constructor sets up a placeholder rule item, routes editor notifications to
        /// _commonTextEventHandler and creates the console delegate. The console delegate is only
        /// given to the engine later, in Load. The UI starts in editable mode.
        /// </summary>
        public RulesDebugger()
        {
            InitializeComponent();

            _ruleItem = new GenericItem();
            _ruleItem.ItemID = Guid.NewGuid().ToString();
            _ruleItem.ItemName = "no_default_rule";
            
            _commonTextEvent = new EventNotification(_commonTextEventHandler);
            txtSourceCode.CommonTextEvent = _commonTextEvent;

            _consoleEvent = new EventNotification(_consoleEventHandler);

            // Leaves the editor writable with only Compile (and Dup.Allow) enabled, subject to the
            // user's right to compile.
            _resetUI(false);
        }

        public RulesDB RulesDB
        {
            get { return _rulesDB; }
            set { _rulesDB = value; }
        }

        public RulesEngine Engine
        {
            get { return _rulesEngine; }
            set { _rulesEngine = value; }
        }

        /// <summary>
        /// Assigning the script either shows it in the text editor or, for XML, in the read-only
        /// tree. In both cases any compile and debug state is discarded.
        /// </summary>
        public string SourceCode
        {
            get { return _sourceCode; }
            set
            {
                _sourceCode = value;

                // This reads the field, not the InterfaceSymbolName getter, so the template is
                // only produced after a name has been set or the getter has already filled in its
                // fallback. With "inboundData" the first line becomes "inPar = ${inboundData};".
                if(_sourceCode.Length == 0 && _useDefaultSourceCode && _interfaceSymbolName.Length > 0)
                {
                    _sourceCode = string.Format("inPar = ${{{0}}};\r\nif (<condition>)\r\n\treturn true;\r\nelse\r\n\treturn false;\r\n", _interfaceSymbolName);
                }

                // Text that starts with "<" and ends with ">" is treated as XML. It is loaded into
                // the tree view, and every debugging button is disabled because there is nothing
                // to compile.
                if (_sourceCode.StartsWith("<") && _sourceCode.EndsWith(">"))
                {
                    customTree1.LoadXml(_sourceCode);

                    _resetCompiler();
                    _debuggingInProgress = false;
                    txtSourceCode.Visible = false;
                    txtSourceCode.ReadOnly = false;
                    gridDebugView.Visible = false;
                    btnBreakpoint.Enabled = false;
                    btnSingleStep.Enabled = false;
                    btnCompile.Enabled = false;
                    btnDupAllowed.Enabled = false;
                    btnStop.Enabled = false;
                    btnRun.Enabled = false;
                    btnReset.Enabled = false;
                    btnFormatIcode.Enabled = false;
                    gridSymbols.Rows.Clear();
                    gridCompilerResults.Rows.Clear();
                    customTree1.Visible = true;
                }
                else
                {
                    // Plain script text goes to the editor, which is then brought back to the
                    // editable, not-compiled state.
                    txtSourceCode.Visible = true;

                    customTree1.Visible = false;
                    txtSourceCode.Initialized = false;
                    txtSourceCode.Text = _sourceCode;
                    txtSourceCode.Initialized = true;
                    _resetUI(false);
                    _resetCompiler();
                }

                // Cleared last, so that any text_changed raised while the new text was loading
                // does not leave the control marked as edited.
                _changed = false;
            }
        }

        public bool UseDefaultSourceCode
        {
            get { return _useDefaultSourceCode; }
            set { _useDefaultSourceCode = value; }
        }

        public GenericItem RuleItem
        {
            get { return _ruleItem; }
            set { _ruleItem = value; }
        }


        public string RuleID
        {
            get { return _ruleID; }
            set { _ruleID = value; }
        }


        public EventNotification SaveEvent
        {
            get { return _saveEvent; }
            set { _saveEvent = value; }
        }


        public EventNotification CancelEvent
        {
            get { return _cancelEvent; }
            set { _cancelEvent = value; }
        }

        /// <summary>
        /// Always allows the host to close the control. No state is checked.
        /// </summary>
        public bool Closing()
        {
            return true;
        }

        public string InterfaceSymbolName
        {
            get 
            {
                // An empty name is replaced by "inboundData" the first time it is read, and the
                // field keeps that value afterwards.
                if (_interfaceSymbolName.Length == 0) _interfaceSymbolName = "inboundData";
                return _interfaceSymbolName; 
            }
            set 
            { 
                _interfaceSymbolName = value; 
            }
        }

        /// <summary>
        /// Read-only. It is set by editor edits and cleared by assigning SourceCode or by Load.
        /// </summary>
        public bool Changed
        {
            get { return _changed; }
        }

        /// <summary>
        /// Null until the first XML compile analysis. After that it holds the symbols from the most
        /// recently analyzed frame.
        /// </summary>
        public List<SilSymbol> CompiledSymbols
        {
            get { return _compiledSymbols; }
        }

        public EventNotification ClientTextEvent
        {
            get { return _clientTextEvent; }
            set { _clientTextEvent = value; }
        }

        public EventNotification CompilerEvent
        {
            get { return _clientCompilerEvent; }
            set { _clientCompilerEvent = value; }
        }

        public CommonText Editor
        {
            get { return txtSourceCode; }
        }

        public DataGridView StatusGrid
        {
            get { return gridCompilerResults; }
        }

        public DataGridView SymbolsGrid
        {
            get { return gridSymbols; }
        }

        /// <summary>
        /// Locking the editor disables Compile and Dup.Allow. Unlocking turns them back on only for
        /// users allowed by _mayCompile.
        /// </summary>
        public bool ReadOnly
        {
            get { return txtSourceCode.ReadOnly; }
            set
            {
                if (value)
                {
                    txtSourceCode.ReadOnly = true;
                    btnCompile.Enabled = false;
                    btnDupAllowed.Enabled = false;
                }
                else
                {
                    txtSourceCode.ReadOnly = false;
                    btnCompile.Enabled = _mayCompile;
                    btnDupAllowed.Enabled = _mayCompile;
                }
            }
        }

        /// <summary>
        /// Users without the "debug_rules" right cannot compile or change the duplicates setting,
        /// so a reset or unlock of the editor does not enable those buttons for them.
        /// </summary>
        private bool _mayCompile
        {
            // With no RulesDB attached, every user is treated as permitted.
            get { return _rulesDB == null || _rulesDB.CurrentUser.HasAccessRight("debug_rules", false); }
        }

        public bool DebuggingInProgress
        {
            get { return _debuggingInProgress; }
        }

        public bool DuplicatesAllowed
        {
            get { return _duplicatesAllowed; }
            set { _duplicatesAllowed = value; }
        }

        /// <summary>
        /// Unlike Stop, this passes resetAll, so the symbol grid is emptied as well as the results
        /// grid.
        /// </summary>
        public void StopAndReset()
        {
            _resetUI(true);
            _resetCompiler();
        }

        #region Event Handlers
        /// <summary>
        /// Applies the user's grid colors, hides the watcher panel and shows Save/Cancel only if
        /// handlers exist. At run time (not in the designer) it also makes sure an engine exists
        /// and routes its console output here.
        /// </summary>
        private void RulesDebugger_Load(object sender, EventArgs e)
        {
            Utilities.SetGridColors(gridSymbols, Utilities.GetUserSymbol("RS_GridSelectionColor"));
            Utilities.SetGridColors(gridCompilerResults, Utilities.GetUserSymbol("RS_GridSelectionColor"));
            Utilities.SetGridColors(gridConsole, Utilities.GetUserSymbol("RS_GridSelectionColor"));

            panelWatchers.Visible = false;

            // Handlers must be attached before the control loads. Attaching one later does not
            // make its button appear.
            btnSave.Visible = _saveEvent != null;
            btnCancel.Visible = _cancelEvent != null;

            _changed = false;
            _initialized = true;

            if (!DesignMode)
            {
                // With no engine supplied, a new engine is built over whatever RulesDB is set
                // (possibly null), and a default rule item is looked up with a null second
                // argument.
                if (_rulesEngine == null)
                {
                    _ruleItem = new GenericItem();
                    _ruleItem.ItemID = Guid.NewGuid().ToString();
                    _ruleItem.ItemName = "debugger_default_rule";
                    _rulesEngine = new RulesEngine(_rulesDB);
                    _rulesEngine.FindRule(_ruleItem, null);
                }

                // Console output from the rule is written to gridConsole through
                // _consoleEventHandler.
                _rulesEngine.ConsoleEvent = _consoleEvent;

                if (!_mayCompile)
                {
                    btnCompile.Enabled = false;
                    btnDupAllowed.Enabled = false;
                }

                // The button text carries the duplicates setting. btnDupAllowed_Click compares
                // against these exact strings, so both places must stay in step.
                if (_duplicatesAllowed)
                {
                    btnDupAllowed.Text = "Dup.Allow";
                }
                else
                {
                    btnDupAllowed.Text = "No Duplicates";
                }

            }

            // Opens on the compiler results view instead of the console.
            _showSymbolsConsole("compilerResults");
        }

        /// <summary>
        /// Keeps _sourceCode and _changed in step with the editor and passes both notifications on
        /// to the client, if one is attached. It always returns true.
        /// </summary>
        private object _commonTextEventHandler(object cmd, object data)
        {
            switch ((string)cmd)
            {
                case "text_changed":
                    _sourceCode = (string)data;
                    _changed = true;
                    if (_clientTextEvent != null) _clientTextEvent.Invoke("text_changed", _sourceCode);
                    break;

                case "refresh_text":
                    if (_clientTextEvent != null) _clientTextEvent.Invoke("refresh_text", (string)data);
                    break;
            }

            return true;
        }

        /// <summary>
        /// Splits the incoming text into lines. The first piece is appended to the last console
        /// row, and each later piece starts a new row. For example, "abc\ndef" written after a row
        /// "x" gives rows "xabc" and "def".
        /// </summary>
        private object _consoleEventHandler(object cmd, object data)
        {
            TokenString tokens = new TokenString((string)data, true, false);
            tokens.CaseSensitive = true;
            int lines = tokens.SplitByLine();
            bool newLine = false; // start false

            for (int loop = 0; loop < lines; loop++)
            {
                string item = tokens[loop];
                _consoleWriteItem(item, newLine);
                newLine = true; // each item after the first starts a new line
            }

            return true;
        }

        /// <summary>
        /// Appends to the last row unless a new line is requested or the grid is empty. Before a
        /// row is added, the oldest rows are dropped while there are more than 500, so the grid
        /// holds at most 501 rows.
        /// </summary>
        private void _consoleWriteItem(string data, bool newLine)
        {
            int rowIndex = 0;

            if (newLine || gridConsole.Rows.Count == 0)
            {
                // wipe off the first line, if necessary
                while (gridConsole.Rows.Count > 500)
                {
                    gridConsole.Rows.RemoveAt(0);
                }

                rowIndex = gridConsole.Rows.Add();
                gridConsole.Rows[rowIndex].Cells[0].Value = data;
            }
            else
            {
                rowIndex = gridConsole.Rows.Count - 1;
                // The last row's text is extended in place, which is how output that arrives in
                // pieces stays on one line.
                string text = (string)gridConsole.Rows[rowIndex].Cells[0].Value;
                text += data;
                gridConsole.Rows[rowIndex].Cells[0].Value = text;
            }

            _needNewLine = newLine;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (_saveEvent != null)
            {
                _saveEvent("save", null);
            }
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (_cancelEvent != null)
            {
                _cancelEvent("cancel", null);
            }
        }

        /// <summary>
        /// F5 to F10 mirror the toolbar buttons, and each click happens only when its button is
        /// enabled. The key is consumed either way, so a disabled action does not pass the key on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);

            switch (e.KeyCode)
            {
                case Keys.F5:
                    if (btnRun.Enabled) btnRun.PerformClick();
                    return true;
                case Keys.F6:
                    if (btnStop.Enabled) btnStop.PerformClick();
                    return true;
                case Keys.F7:
                    if (btnReset.Enabled) btnReset.PerformClick();
                    return true;
                case Keys.F8:
                    if (btnCompile.Enabled) btnCompile.PerformClick();
                    return true;
                case Keys.F9:
                    if (btnBreakpoint.Enabled) btnBreakpoint.PerformClick();
                    return true;
                case Keys.F10:
                    if (btnSingleStep.Enabled) btnSingleStep.PerformClick();
                    return true;
                // Ctrl+S asks the client to save the current item and Ctrl+Shift+S to save all
                // items. The key is swallowed even if no client is attached. Plain S falls through
                // to normal handling.
                case Keys.S:
                    if (e.Modifiers.HasFlag(Keys.Control))
                    {
                        if (_clientTextEvent != null)
                        {
                            string cmd = e.Modifiers.HasFlag(Keys.Shift) ? "save_all_items" : "save_item";
                            bool t = (bool)_clientTextEvent(cmd, null);
                        }
                        return true;
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Debugging methods
        /// <summary>
        /// Returns the control to editing mode: the editor is writable, the source view replaces
        /// the debug grid, and only the compile-related buttons may be enabled. resetAll also
        /// empties the symbol grid.
        /// </summary>
        private void _resetUI(bool resetAll = false)
        {
            _debuggingInProgress = false;
            txtSourceCode.Visible = true;
            txtSourceCode.ReadOnly = false;
            gridDebugView.Visible = false;
            btnBreakpoint.Enabled = false;
            btnSingleStep.Enabled = false;
            btnCompile.Enabled = _mayCompile;
            btnDupAllowed.Enabled = _mayCompile;
            btnStop.Enabled = false;
            btnRun.Enabled = false;
            btnReset.Enabled = false;
            btnFormatIcode.Enabled = false;
            gridCompilerResults.Rows.Clear();
            gridConsole.Rows.Clear();
            _needNewLine = false;
            gridCompilerResults.Visible = true;

            if (resetAll)
            {
                gridSymbols.Rows.Clear();
                gridCompilerResults.Rows.Clear();
            }

            // Also hides the watcher panel and drops the values held by symbols tagged in the
            // grid.
            _closeForms(false);
        }

        /// <summary>
        /// Discards runtime-facing state: flags, status history, the console, breakpoints and the
        /// editor's line highlight. A later compile starts from nothing.
        /// </summary>
        private void _resetCompiler()
        {
            _lineSelected = -1;
            _icodeLoaded = false;
            _symbolsCollected = false;
            _status = string.Empty;
            _lastStatus = string.Empty;
            _debuggingInProgress = false;
            gridCompilerResults.Rows.Clear();
            gridConsole.Rows.Clear();
            _needNewLine = false;
            // Breakpoints are not carried across compiles. Both the local table and the editor
            // markers are cleared together.
            _breakpoints = new Hashtable();
            txtSourceCode.LineNumberToHighlight = -1;
            txtSourceCode.ClearBreakpoints();
            txtSourceCode.Invalidate(true);
            _closeForms(false);
            
        }

        /// <summary>
        /// Looks in the compile XML for any symbol whose name starts with "${". If one is found,
        /// frmSetSymbolValues collects values for it. If the dialog is cancelled, the method
        /// returns false and _symbolsCollected stays false, so the next run or step asks again.
        /// </summary>
        private bool _prepareSymbols()
        {
            int symbolCount = 0;

            try
            {
                XmlHelper xh = new XmlHelper();
                xh.LoadXml(_compiledCodeResult);

                XmlNodeList symbols = xh.XML.SelectNodes("//compiler/symbols/frame/symbol");

                foreach (XmlNode symbol in symbols)
                {
                    string name = xh.GetStringAttr(symbol, "", "name", true);
                    if (name.StartsWith("${"))
                    {
                        symbolCount++;
                        // One match is enough to need the dialog, so the count is only ever 0 or
                        // 1.
                        break;
                    }
                }
            }
            catch (Exception)
            {
                // Unreadable XML is treated as having no inputs, and execution goes ahead without
                // the dialog.
                symbolCount = 0;
            }

            if (symbolCount > 0)
            {
                frmSetSymbolValues frm = new frmSetSymbolValues();
                frm.CompileResult = _compiledCodeResult;

                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }
                _symbols = frm.Symbols;
            }
            else
            {
                // With no inputs, the symbol list is set to null, so _supplySymbols has nothing to
                // send.
                _symbols = null;
            }

            _symbolsCollected = true;
            return true;
        }

        private void btnCompile_Click(object sender, EventArgs e)
        {
            _compileHandler();
        }

        /// <summary>
        /// Both resets run before compiling, so old results, breakpoints and watcher contents
        /// cannot mix with the new compile.
        /// </summary>
        private void _compileHandler()
        {
            _resetUI(false);
            _resetCompiler();
            _runCompiler("compile");
        }

        private void btnBreakpoint_Click(object sender, EventArgs e)
        {
            _breakpointHandler();
        }

        /// <summary>
        /// Toggles a breakpoint on the editor's current line. The runtime is told first, and then
        /// the local table and the editor marker are updated to match.
        /// </summary>
        private void _breakpointHandler()
        {
            if (!_icodeLoaded)
            {
                return;
            }

            _lineSelected = txtSourceCode.LineNumber;

            if (_breakpoints[_lineSelected] != null)
            {
                _runCompiler("clearBreakpoint");
                _breakpoints.Remove(_lineSelected);
                txtSourceCode.Breakpoint(_lineSelected,false);
            }
            else
            {
                _runCompiler("setBreakpoint");
                _breakpoints.Add(_lineSelected, true);
                txtSourceCode.Breakpoint(_lineSelected, true);
            }

            txtSourceCode.Invalidate(true);
        }

        private void btnSingleStep_Click(object sender, EventArgs e)
        {
            _singleStepHandler();
        }

        /// <summary>
        /// Gathers input values once if needed, then runs a single step. The watcher is refreshed
        /// afterwards because values may have changed.
        /// </summary>
        private void _singleStepHandler()
        {
            if (!_icodeLoaded)
            {
                return;
            }

            if (!_symbolsCollected)
            {
                // make sure we collect symbols just once before running/stepping
                if (!_prepareSymbols())
                {
                    return;
                }
            }

            _runCompiler("singleStep");
            _showSymbols();
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            _executeHandler();
        }

        /// <summary>
        /// Same preconditions as single step. The difference is that the runtime is set to run
        /// until a breakpoint or until execution ends.
        /// </summary>
        private void _executeHandler()
        {
            if (!_icodeLoaded)
            {
                return;
            }

            if (!_symbolsCollected)
            {
                // make sure we collect symbols just once before running/stepping
                if (!_prepareSymbols())
                {
                    return;
                }
            }

            _runCompiler("run");
            _showSymbols();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            _stopHandler();
        }

        /// <summary>
        /// Stopping simply throws away all debugging state and unlocks the editor. The runtime
        /// itself is not called.
        /// </summary>
        private void _stopHandler()
        {
            _resetUI(false);
            _resetCompiler();
        }

        private void btnReset_Click(object sender, EventArgs e)
        {
            _resetHandler();
        }

        /// <summary>
        /// Reinitializes the runtime from the current icode without recompiling, and clears the
        /// watchers.
        /// </summary>
        private void _resetHandler()
        {
            if (!_icodeLoaded)
            {
                return;
            }

            _runCompiler("reset");
            _closeForms(false);
        }

        /// <summary>
        /// Sets one runtime symbol by name. An empty value leaves the symbol unchanged. The
        /// designer hides this button.
        /// </summary>
        private void btnSetData_Click(object sender, EventArgs e)
        {
            frmDefineSymbol frm = new frmDefineSymbol();

            if (frm.ShowDialog() == DialogResult.OK && frm.SymbolValue.Length > 0)
            {
                _rulesEngine.ActiveRule.Runtime.SetSymbol(frm.SymbolName, frm.SymbolValue);
            }
        }

        /// <summary>
        /// Shows the icode captured by the last successful "formattedIcode" step. The text inside
        /// /compiler/result/data is HTML-decoded before it is displayed.
        /// </summary>
        private void btnFormatIcodeCompiled_Click(object sender, EventArgs e)
        {
            if (_formattedIcode.Length == 0)
            {
                MessageBox.Show("Formatted icode hasn't been loaded");
                return;
            }

            XmlDocument xml = new XmlDocument();
            // A null resolver stops the XML parser from fetching external resources.
            xml.XmlResolver = null;

            try
            {
                xml.LoadXml(_formattedIcode);
                XmlNode node = xml.SelectSingleNode("/compiler/result/data");

                if (node != null)
                {
                    frmGenericViewer frmDisplay = new frmGenericViewer();
                    frmDisplay.Data = HttpUtility.HtmlDecode(node.InnerText);
                    frmDisplay.Title = "Icode (compiled)";
                    frmDisplay.ShowDialog();
                }
                else
                {
                    MessageBox.Show("data is incorrectly formatted -- icode node is missing");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Error encountered while loading formatted icode information [{0}]", ex.Message));
            }
        }

        /// <summary>
        /// Shows the runtime's icode stack next to gridDebugView, so the view can match
        /// instructions to source rows.
        /// </summary>
        private void btnFormatIcodeRuntime_Click(object sender, EventArgs e)
        {
            frmViewIcode frm = new frmViewIcode();
            frm.IcodeStack = _rulesEngine.ActiveRule.Runtime.IcodeStack;
            frm.SourceCode = gridDebugView;
            frm.ShowDialog();
        }

        private void btnFormatIcode_Click(object sender, EventArgs e)
        {

        }
        #endregion

        private void gridDebugView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // The line number column holds the 1-based ints written by debugResult, so this cast
            // depends on that column always holding an int.
            _lineSelected = (int)gridDebugView.SelectedRows[0].Cells["gridColLineNumber"].Value;
        }

        #region Compiler-related methods
        /// <summary>
        /// Handles each compiler or runtime result by its cmd name and returns a boolean as an
        /// object. Commands not listed here, such as the breakpointResult sent by _runCompiler,
        /// fall through and return false without changing anything.
        /// </summary>
        private object _compilerResult(string cmd, string param,SilResult runtimeResult=null)
        {
            switch (cmd)
            {
                // Compiling counts as successful only if the XML parses and the status is exactly
                // "SUCCESS". Even then, the run buttons stay off until debugResult enables them.
                // The client is told the result either way.
                case "compileResult":
                    _icodeLoaded = false;
                    _symbolsCollected = false;
                    gridSymbols.Rows.Clear();
                    bool compiledOk = false;

                    if (_analyzeResult(param))
                    {
                        if (_status == "SUCCESS")
                        {
                            _compiledCodeResult = param;
                            _debuggingInProgress = true;
                            txtSourceCode.ReadOnly = true;
                            btnBreakpoint.Enabled = false;
                            btnSingleStep.Enabled = false;
                            btnStop.Enabled = false;
                            btnRun.Enabled = false;
                            btnRun.Text = "Run";
                            btnReset.Enabled = false;
                            btnFormatIcode.Enabled = true;
                            compiledOk = true;
                        }
                    }
                    if (_clientCompilerEvent != null)
                    {
                        _clientCompilerEvent(cmd, compiledOk);
                    }

                    return compiledOk;

                // The runtimeResult argument sends _analyzeResult down its runtime branch. The
                // debug grid is then rebuilt from the editor text, one row per line, numbered from
                // 1.
                case "debugResult":
                    if (_analyzeResult(param, runtimeResult))
                    {
                        TokenString source = new TokenString(txtSourceCode.Text, true, false, false, false);
                        source.SplitByLine();
                        int lineNumber = 0;
                        gridDebugView.Rows.Clear();

                        foreach (string src in source.Items)
                        {
                            int rowIndex = gridDebugView.Rows.Add();
                            gridDebugView.Rows[rowIndex].Cells["gridColBreakpoint"].Value = string.Empty;
                            gridDebugView.Rows[rowIndex].Cells["gridColLineNumber"].Value = ++lineNumber;
                            gridDebugView.Rows[rowIndex].Cells["gridColText"].Value = src;
                            gridDebugView.CurrentCell = gridDebugView.Rows[rowIndex].Cells[0];
                        }
                        gridDebugView.CurrentCell = gridDebugView.Rows[0].Cells[0];

                        // Execution controls are enabled only on success. Compile and Dup.Allow
                        // are disabled, so the script cannot be recompiled until Stop.
                        if (_status == "SUCCESS")
                        {
                            _debuggingInProgress = true;
                            txtSourceCode.ReadOnly = true;
                            btnBreakpoint.Enabled = true;
                            btnSingleStep.Enabled = true;
                            btnCompile.Enabled = false;
                            btnDupAllowed.Enabled = false;
                            btnStop.Enabled = true;
                            btnRun.Enabled = true;
                            btnRun.Text = "Run";
                            btnReset.Enabled = true;
                        }
                        else
                        {
                            _debuggingInProgress = true;
                        }
                        btnFormatIcode.Enabled = true;

                    }

                    // Set even when the analysis failed, so the run and step handlers treat the
                    // code as loaded from this point on.
                    _icodeLoaded = true;
                    _symbolsCollected = false;
                    return true;
                // A paused single step changes Run to "Continue". Running to the end sets it back.
                case "singleStepResult":
                    if (_analyzeResult(param, runtimeResult))
                    {
                        btnRun.Text = "Continue";
                    }
                    return true;
                case "executeResult":
                    if (_analyzeResult(param, runtimeResult))
                    {
                        btnRun.Text = "Run";
                    }
                    return true;
                // After the runtime has been reinitialized, the pointer arrow and editor highlight
                // are removed and the view returns to the first line. Clearing _symbolsCollected
                // makes the next run ask for input values again.
                case "resetResult":
                    if (_analyzeResult(param, runtimeResult))
                    {
                        btnRun.Text = "Run";
                        btnRun.Enabled = true;
                        btnSingleStep.Enabled = true;
                        btnBreakpoint.Enabled = true;
                    }
                    _symbolsCollected = false;
                    if (_execLine >= 0 && _execLine < gridDebugView.Rows.Count)
                    {
                        gridDebugView.Rows[_execLine].Cells["gridColPointer"].Value = string.Empty;
                    }
                    gridDebugView.CurrentCell = gridDebugView.Rows[0].Cells[0];
                    gridDebugView.FirstDisplayedScrollingRowIndex = 0;
                    txtSourceCode.LineNumberToHighlight = -1;
                    txtSourceCode.Invalidate(true);
                    return true;

                // Takes the <icode> element from the compiler XML and stores its outer XML as the
                // active rule's executable icode. A missing node or a parse error only produces a
                // message.
                case "executableIcode":
                    XmlDocument xml = new XmlDocument();
                    xml.XmlResolver = null;

                    try
                    {
                        xml.LoadXml(param);
                        XmlNode node = xml.SelectSingleNode("/compiler/result/icode");

                        if (node != null)
                        {
                            _rulesEngine.ActiveRule.Icode = node.OuterXml;
                        }
                        else
                        {
                            MessageBox.Show("icode data is incorrectly formatted -- icode node is missing");
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(string.Format("Error encountered while loading icode [{0}]", ex.Message));
                    }
                    return true;

                // Kept for the "Compiled" icode viewer. Nothing is parsed here.
                case "formattedIcode":
                    _formattedIcode = param;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Fills the results and symbol grids from one of two sources. With a runtimeResult, it
        /// reads the live runtime state. Without one, it parses compiler XML. It returns false only
        /// if the XML has no result node or cannot be read.
        /// </summary>
        private bool _analyzeResult(string resultXml, SilResult runtimeResult = null)
        {
            Color fg = Color.White;

            if(runtimeResult != null)
            {
                // don't go to the xml
                // instead, use the runtime result directly

                gridSymbols.Rows.Clear();
                // The status comes from the engine's current runtime result. It does not come from
                // the runtimeResult argument, which only selects this branch and is passed on to
                // _resetLinePointer.
                _status = _rulesEngine.ActiveRule.Runtime.Result.CallResult ? "SUCCESS" : "FAILURE";

                if (!_status.Equals(_lastStatus))
                {
                    _addLineToGrid(_fgColorStatus, new RuleSymbol("1", "gridColumnCompileResultType", "status"),
                        new RuleSymbol("1", "gridColumnCompileResultValue", _status));
                }
                _lastStatus = _status;
                fg = gridCompilerResults.ForeColor;

                switch (_rulesEngine.ActiveRule.Runtime.Result.ResultType)
                {
                    // A paused run moves the pointer to the current line and leaves every button
                    // as it was, so execution can go on.
                    case SilResult.ExecutionResultType.Breakpoint:
                    case SilResult.ExecutionResultType.SingleStep:
                        _resetLinePointer(_rulesEngine.ActiveRule.Runtime.LineNumber.ToString(),runtimeResult);
                        break;
                    // For finished or aborted runs, the pointer is moved to the last line and then
                    // the editor highlight is cleared with "-1". The grid arrow stays on that last
                    // line. Only Reset remains enabled.
                    case SilResult.ExecutionResultType.ResourceExceededEx:
                    case SilResult.ExecutionResultType.FatalAborted:
                        fg = _fgColorBad;
                        _resetLinePointer(_rulesEngine.ActiveRule.Runtime.LineNumber.ToString(),runtimeResult);
                        btnRun.Text = "Run";
                        btnRun.Enabled = false;
                        btnSingleStep.Enabled = false;
                        btnBreakpoint.Enabled = false;
                        btnReset.Enabled = true;
                        _resetLinePointer("-1",runtimeResult);
                        break;
                    case SilResult.ExecutionResultType.ReturnStatement:
                    case SilResult.ExecutionResultType.EndOfExecution:
                    case SilResult.ExecutionResultType.ExitStatement:
                        fg = _fgColorGood;
                        _resetLinePointer(_rulesEngine.ActiveRule.Runtime.LineNumber.ToString(),runtimeResult);
                        btnRun.Text = "Run";
                        btnRun.Enabled = false;
                        btnSingleStep.Enabled = false;
                        btnBreakpoint.Enabled = false;
                        btnReset.Enabled = true;
                        _resetLinePointer("-1",runtimeResult);
                        break;
                    case SilResult.ExecutionResultType.StopStatement:
                        fg = _fgColorGood2;
                        _resetLinePointer(_rulesEngine.ActiveRule.Runtime.LineNumber.ToString(),runtimeResult);
                        btnRun.Text = "Run";
                        btnRun.Enabled = false;
                        btnSingleStep.Enabled = false;
                        btnBreakpoint.Enabled = false;
                        btnReset.Enabled = true;
                        _resetLinePointer("-1",runtimeResult);
                        break;
                    // Any other result type disables everything but Reset and keeps the default
                    // text color.
                    default:
                        btnRun.Text = "Run";
                        btnRun.Enabled = false;
                        btnSingleStep.Enabled = false;
                        btnBreakpoint.Enabled = false;
                        btnReset.Enabled = true;
                        break;
                        
                }

                _showSymbols();
                
                // A line summary row is added only when the runtime reports a positive line. It
                // includes the first error's text if there is one.
                if (_rulesEngine.ActiveRule.Runtime.LineNumber > 0)
                {
                    string text = string.Empty;

                    if (_rulesEngine.ActiveRule.Runtime.Result.Errors.Items.Count > 0)
                    {
                        text = string.Format("occurred at line: {0} [{1}]", 
                            _rulesEngine.ActiveRule.Runtime.LineNumber, _rulesEngine.ActiveRule.Runtime.Result.Errors.Items[0].Text);
                    }
                    else
                    {
                        text = string.Format("occurred at line: {0}", _rulesEngine.ActiveRule.Runtime.LineNumber);
                    }

                    _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", 
                        _rulesEngine.ActiveRule.Runtime.Result.ResultType.ToString()),
                        new RuleSymbol("1", "gridColumnCompileResultValue", text));
                }

                // Each runtime error gets its own red row, headed "code:" followed by its error
                // code.
                foreach (ErrorManagerItem error in _rulesEngine.ActiveRule.Runtime.Result.Errors.Items)
                {
                    _addLineToGrid(_fgColorBad, new RuleSymbol("1", "gridColumnCompileResultType", string.Format("code:{0}",error.Code)),
                        new RuleSymbol("1", "gridColumnCompileResultValue", error.Text));
                }

                int loop = 0;
                // Lists every frame's symbols except names that are blank or start with the
                // skipped internal prefixes. Each row's Tag holds the symbol so that a
                // double-click can open it in a watcher.
                foreach (StackFrame sf in _rulesEngine.ActiveRule.Runtime.RunningObject.StackFrames.Frames)
                {
                    foreach (SilSymbol symbol in sf.Symbols.Values)
                    {
                        if (symbol.Name == "$JAVASCRIPT_MODULE") continue;
                        if (symbol.Name.StartsWith("$RULE_")) continue;
                        if (symbol.Name.StartsWith("MTH$")) continue;
                        if (symbol.Name.StartsWith("REL$")) continue;
                        if (symbol.Name.Trim().Length == 0) continue;

                        string value = symbol.ValueObject == null ? string.Empty : symbol.ValueObject.GetString(true);
                        string type = symbol.ValueObject == null ? "unassigned" : symbol.ValueObject.Type;

                        int rowIndex = gridSymbols.Rows.Add();
                        // Frame numbers are shown only when there is more than one frame. For
                        // example, with two frames, symbol x in the second frame is listed as "1:
                        // x".
                        if (_rulesEngine.ActiveRule.Runtime.RunningObject.StackFrames.Count == 1)
                        {
                            // only one stack frame -- no need to number them..
                            gridSymbols.Rows[rowIndex].Cells["gridColSymbolName"].Value = symbol.Name;
                        }
                        else
                        {
                            gridSymbols.Rows[rowIndex].Cells["gridColSymbolName"].Value = string.Format("{0}: {1}", loop, symbol.Name);
                        }
                        gridSymbols.Rows[rowIndex].Cells["gridColSymbolType"].Value = type;
                        gridSymbols.Rows[rowIndex].Cells["gridColSymbolValue"].Value = value;
                        gridSymbols.Rows[rowIndex].Tag = symbol;

                    }
                    loop++;
                }

                // also show the return value, if any..

                string rvLabel = "*RETURN*";
                string rvType = "UNKNOWN";
                string rvValue = string.Empty;
                
                // A "*RETURN*" row is always added. Its type is "UNKNOWN" and its value is empty
                // until the runtime has a return value.
                if (_rulesEngine.ActiveRule.Runtime.ReturnValue != null)
                {
                    rvValue = _rulesEngine.ActiveRule.Runtime.ReturnValue.GetString(true);
                    rvType = _rulesEngine.ActiveRule.Runtime.ReturnValue.Type;

                }

                int returnRowIndex = gridSymbols.Rows.Add();
                gridSymbols.Rows[returnRowIndex].Cells["gridColSymbolName"].Value = rvLabel;
                gridSymbols.Rows[returnRowIndex].Cells["gridColSymbolType"].Value = rvType;
                gridSymbols.Rows[returnRowIndex].Cells["gridColSymbolValue"].Value = rvValue;
            }
            else
            {
                // XML branch: it reads the status, the output lines, any execution snapshot and
                // the symbol frames. _compiledSymbols is rebuilt as it goes.
                gridCompilerResults.Rows.Clear();
                _compiledSymbols = new List<SilSymbol>();

                fg = gridCompilerResults.ForeColor;
                XmlHelper xh = new XmlHelper();

                try
                {
                    xh.LoadXml(resultXml);
                    XmlNode retNode = xh.XML.SelectSingleNode("//compiler/result");

                    if (retNode == null)
                    {
                        MessageBox.Show("ERROR: return node is missing");
                        return false;
                    }

                    _status = xh.GetStringValue(retNode, "code", true);

                    if (!_status.Equals(_lastStatus))
                    {
                        _addLineToGrid(_fgColorStatus, new RuleSymbol("1", "gridColumnCompileResultType", "status"),
                            new RuleSymbol("1", "gridColumnCompileResultValue", _status));
                    }
                    _lastStatus = _status;

                    gridSymbols.Rows.Clear();

                    Hashtable allReferences = new Hashtable();

                    string prefix = "details:";
                    XmlNodeList errors = xh.XML.SelectNodes("//compiler/output/line");

                    foreach (XmlNode error in errors)
                    {
                        string desc = error.InnerText;

                        // Blank lines and the literal "unknown yet" are skipped. Only the first
                        // row shown gets the "details:" label, and later rows leave that column
                        // empty.
                        if (desc.Trim().Length == 0) continue;
                        if (desc == "unknown yet") continue;

                        _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", prefix),
                            new RuleSymbol("1", "gridColumnCompileResultValue", desc));
                        prefix = string.Empty;
                    }
                    // SelectSingleNode returns the first execution element under an output line,
                    // if there is one.
                    XmlNode executionInfo = xh.XML.SelectSingleNode("//compiler/output/line/execution");

                    if (executionInfo != null)
                    {
                        string cmdName = xh.GetStringAttr(executionInfo, "cmd", "name", false);
                        if (cmdName.Length > 0)
                        {
                            string line = xh.GetStringAttr(executionInfo, "cmd", "line", false);
                            string callSP = xh.GetStringAttr(executionInfo, "cmd", "callSP", false);
                            string execIP = xh.GetStringAttr(executionInfo, "cmd", "execIP", false);
                            string errorMsg = xh.GetStringAttr(executionInfo, "cmd", "errMsg", false);

                            _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", "error"),
                                new RuleSymbol("1", "gridColumnCompileResultValue", errorMsg));

                            _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", "exec_ip"),
                                new RuleSymbol("1", "gridColumnCompileResultValue", execIP));

                            _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", "call_sp"),
                                new RuleSymbol("1", "gridColumnCompileResultValue", callSP));

                            _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", "line_number"),
                                new RuleSymbol("1", "gridColumnCompileResultValue", line));

                            string symbolValues = executionInfo.InnerText;
                            // singleStepTrigger only moves the pointer. endOfExecution also leaves
                            // Reset as the only enabled execution button.
                            if (cmdName == "singleStepTrigger")
                            {
                                _resetLinePointer(line,runtimeResult);
                            }
                            else if (cmdName == "endOfExecution")
                            {
                                _resetLinePointer(line,runtimeResult);
                                btnRun.Text = "Run";
                                btnRun.Enabled = false;
                                btnSingleStep.Enabled = false;
                                btnBreakpoint.Enabled = false;
                                btnReset.Enabled = true;
                            }

                            // The execution element's inner text is itself a watchList XML
                            // document. Only entries with a non-empty value sym are listed, and
                            // their names are recorded for the clash checks below.
                            if (symbolValues.Length > 0)
                            {
                                XmlHelper xse = new XmlHelper();
                                xse.LoadXml(symbolValues);

                                XmlNodeList watchList = xse.XML.SelectNodes("/watchList/elem");

                                foreach (XmlNode elem in watchList)
                                {
                                    string watchName = xse.GetStringAttr(elem, "", "name", true);
                                    string watchValue = xse.GetStringAttr(elem, "", "value", true);
                                    int watchDataType = (int)xse.GetNumericAttr(elem, "sym[@name='data_type']", "value", true);


                                    if (watchName == "$JAVASCRIPT_MODULE") continue;
                                    if (watchName.StartsWith("$RULE_")) continue;
                                    if (watchName.StartsWith("MTH$_")) continue;
                                    if (watchName.StartsWith("REL$_")) continue;

                                    string symValue = xse.GetStringAttr(elem, "sym[@name=\"value\"]", "value", false);

                                    if (symValue.Length > 0)
                                    {
                                        // Hashtable.Add throws on a repeated watch name. The outer
                                        // catch reports that and returns false.
                                        allReferences.Add(watchName, watchValue);
                                        int rowIndex = gridSymbols.Rows.Add();
                                        gridSymbols.Rows[rowIndex].Cells["gridColSymbolName"].Value = watchName;
                                        gridSymbols.Rows[rowIndex].Cells["gridColSymbolType"].Value = _symbolTypes[watchDataType];
                                        gridSymbols.Rows[rowIndex].Cells["gridColSymbolValue"].Value = symValue;
                                    }

                                }
                            }
                        }
                    }

                    // Frames 0 and 1 are tried in order, and the loop stops after the first frame
                    // that contains any symbol nodes. Frame 1 is read only when frame 0 is empty.
                    bool allowDuplicates = _duplicatesAllowed;

                    for (int loop = 0; loop < 2; loop++)
                    {
                        XmlNodeList symbols = xh.XML.SelectNodes(string.Format("//compiler/symbols/frame[@id='{0}']/symbol", loop.ToString()));

                        foreach (XmlNode symbol in symbols)
                        {
                            string name = xh.GetStringAttr(symbol, "", "name", true);
                            int type = (int)xh.GetNumericAttr(symbol, "", "type", false);
                            if (type == -1) type = 0;

                            string value = symbol.InnerText;

                            // see if this is a uniqueness issue..

                            // first, if we are not permitting duplicates, check the current hashtable..
                            bool found = false;

                            // When duplicates are not allowed, a plain name clashes with an
                            // already seen "${name}". For example, "${total}" followed by "total"
                            // is reported as ambiguous.
                            if (!allowDuplicates)
                            {
                                if (!name.StartsWith("${") && allReferences.Contains(string.Format("${{{0}}}", name))) found = true;
                            }

                            // An exact name seen twice always clashes, whatever the duplicates
                            // setting.
                            if (!found)
                            {
                                // next, prevent duplicate values, regardless of settings
                                if (allReferences.Contains(name)) found = true;
                            }

                            if (!found)
                            {
                                // Internal names are neither listed nor recorded, so they can
                                // never clash.
                                if (name != "$JAVASCRIPT_MODULE" &&
                                    !name.StartsWith("$RULE_") &&
                                    !name.StartsWith("MTH$_") &&
                                    !name.StartsWith("REL$_"))
                                {
                                    allReferences.Add(name, value);
                                    int rowIndex = gridSymbols.Rows.Add();
                                    gridSymbols.Rows[rowIndex].Cells["gridColSymbolName"].Value = name;
                                    gridSymbols.Rows[rowIndex].Cells["gridColSymbolType"].Value = _symbolTypes[type];
                                    gridSymbols.Rows[rowIndex].Cells["gridColSymbolValue"].Value = value;

                                    // A standalone symbol carrying the compiled type and value is
                                    // kept for the CompiledSymbols property.
                                    SilSymbol s = new SilSymbol(-1, null, false);
                                    s.Name = name;
                                    s.DataType = type;
                                    s.SetValue(new MemoryObjectMorph(value, (SymbolDataType)type));
                                    _compiledSymbols.Add(s);
                                }

                            }
                            else
                            {
                                // The first clash adds a failure row, forces _status to "FAILURE"
                                // and stops the frame scan. A "SUCCESS" code in the XML is
                                // therefore overridden, and compileResult will not enable
                                // debugging.
                                _addLineToGrid(fg, new RuleSymbol("1", "gridColumnCompileResultType", prefix),
                                    new RuleSymbol("1", "gridColumnCompileResultValue", string.Format("FAILURE: reference analyzer detected ambiguous use of symbol [{0}]", name)));

                                _status = "FAILURE";
                                break;
                            }

                        }
                        // Only one non-empty frame is ever analyzed.
                        if (symbols.Count > 0) break;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception while parsing shows a message and returns false. Rows added
                    // before the failure stay in the grids.
                    MessageBox.Show(string.Format("ERROR: while loading compiler result [{0}]", ex.Message));
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Each RuleSymbol's Name picks the results grid column and its Value fills that cell. Only
        /// the first cell is colored, and the grid scrolls to the new row.
        /// </summary>
        private void _addLineToGrid(Color color, params RuleSymbol[] list)
        {
            int rowIndex = gridCompilerResults.Rows.Add();
            int index = 0;

            foreach (RuleSymbol symbol in list)
            {
                gridCompilerResults.Rows[rowIndex].Cells[symbol.Name].Value = symbol.Value;
                if (index == 0)
                {
                    gridCompilerResults.Rows[rowIndex].Cells[symbol.Name].Style.ForeColor = color;
                }
                index++;
            }

            gridCompilerResults.FirstDisplayedScrollingRowIndex = rowIndex;
        }

        /// <summary>
        /// "-1" only clears the editor highlight and leaves the grid arrow where it is. Any other
        /// line moves the arrow from _execLine to the matching row. The grid itself scrolls only
        /// for XML-driven calls, where runtimeResult is null.
        /// </summary>
        private void _resetLinePointer(string lineNumber,SilResult runtimeResult)
        {
            if (lineNumber == "-1")
            {
                txtSourceCode.LineNumberToHighlight = -1;
                txtSourceCode.Invalidate(true);
                return;
            }

            int rowIndex = _findLineNumber(lineNumber);

            // A line with no matching row leaves the pointer and highlight unchanged.
            if (rowIndex != -1)
            {
                if (_execLine >= 0 && _execLine < gridDebugView.Rows.Count)
                {
                    gridDebugView.Rows[_execLine].Cells["gridColPointer"].Value = string.Empty;
                }
                _execLine = rowIndex;
                if (_execLine >= 0 && _execLine < gridDebugView.Rows.Count)
                {
                    gridDebugView.Rows[_execLine].Cells["gridColPointer"].Value = "-->";
                    if (runtimeResult == null)
                    {
                        gridDebugView.CurrentCell = gridDebugView.Rows[_execLine].Cells[0];
                        gridDebugView.FirstDisplayedScrollingRowIndex = _execLine;
                    }
                    txtSourceCode.LineNumberToHighlight = int.Parse(lineNumber);
                    txtSourceCode.Invalidate(true);
                }
            }
        }

        private int _findLineNumber(string lineNumber)
        {
            int lineNo = int.Parse(lineNumber);

            for (int loop = 0; loop < gridDebugView.Rows.Count; loop++)
            {
                int lineInfo = (int)gridDebugView.Rows[loop].Cells["gridColLineNumber"].Value;
                if (lineInfo == lineNo)
                {
                    return loop;
                }
            }
            return -1;
        }
        #endregion

        #region Symbol Supply Routine
        /// <summary>
        /// Pushes the values gathered by _prepareSymbols into the runtime and then discards them.
        /// Later runs or steps send nothing until a reset or a new load makes _prepareSymbols run
        /// again.
        /// </summary>
        private void _supplySymbols()
        {
            // symbols, if any were gathered, returns a vector of all symbols to supply..

            if (_symbols != null)
            {
                foreach (RuleSymbol symbol in _symbols)
                {
                    if (symbol.ExternalSourceName.Length > 0)
                    {
                        // means we should load the contents of the file into the symbol...

                        // first, test if it's a native snapshot file.
                        // if so, restore it as a map and use the symbol capability to inject it

                        try
                        {
                            // A file naming an external source is checked first for the
                            // //object/processInfo shape. If it matches, it is restored through
                            // SnapshotTools and set as a map. Otherwise its raw text is used, and
                            // an empty file is skipped.
                            if (_isUserObject(symbol.ExternalSourceName))
                            {
                                SnapshotTools st = new SnapshotTools();
                                object map = st.Restore(symbol.ExternalSourceName);

                                _rulesEngine.ActiveRule.Runtime.SetSymbol(symbol.Name, map);
                            }
                            else
                            {
                                using (System.IO.StreamReader sr = new System.IO.StreamReader(symbol.ExternalSourceName))
                                {
                                    string value = sr.ReadToEnd();
                                    sr.Close();
                                    if (value.Length > 0)
                                    {
                                        _rulesEngine.ActiveRule.Runtime.SetSymbol(symbol.Name, value);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure is reported for that one symbol, and the loop goes on with
                            // the rest.
                            MessageBox.Show(string.Format("Error encountered while loading [{0}] into symbol [{1}]: {2}",
                                symbol.ExternalSourceName, symbol.Name, ex.Message));
                        }

                    }
                    else if (symbol.Value != null) // for any value including empty, plug it in
                    {
                        _rulesEngine.ActiveRule.Runtime.SetSymbol(symbol.Name, symbol.Value);
                    }

                }

                _symbols = null;
            }
        }

        /// <summary>
        /// Returns true only if the file loads as XML and contains an object/processInfo node.
        /// Unreadable files or files that are not XML give false.
        /// </summary>
        private bool _isUserObject(string fileName)
        {
            try
            {
                XmlDocument data = new XmlDocument();
                data.XmlResolver = null;
                data.Load(fileName);
                XmlNode node = data.SelectSingleNode("//object/processInfo");

                if (node == null)
                {
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Convenience overloads that fill the missing parameters with empty strings.
        /// </summary>
        private void _runCompiler(string cmd)
        {
            _runCompiler(cmd, "", "");
        }

        private void _runCompiler(string cmd, string p1)
        {
            _runCompiler(cmd, p1, "");
        }

        /// <summary>
        /// Runs one compiler or runtime action on the engine's active rule and sends its result to
        /// _compilerResult.
        /// </summary>
        private void _runCompiler(string cmd, string p1, string p2)
        {
            switch (cmd)
            {
                case "compile":
                    // An all-whitespace script is not compiled, so the control stays in the state
                    // the callers' resets left it in.
                    if (txtSourceCode.Text.Trim().Length == 0) return;

                    // Makes sure a rule exists to hold the script when none is active.
                    if(_rulesEngine.ActiveRule == null)
                    {
                        _rulesEngine.CreateDefaultRule(null);
                    }

                    _rulesEngine.ActiveRule.Script = txtSourceCode.Text;
                    
                    // On success, the order is: analyze the compile, capture the formatted icode,
                    // mark the runtime unloaded, initialize the back end from the icode, then
                    // build the debug view. If formatIcode fails, debugResult never runs and
                    // _icodeLoaded stays false.
                    if (_rulesEngine.ActiveRule.Compile())
                    {
                        if (((bool)_compilerResult("compileResult", _rulesEngine.ActiveRule.CompilationResult)))
                        {
                            // the result was good on the compile, so call the formatIcode as well..
                            if (_rulesEngine.ActiveRule.Stial.Call("formatIcode", ""))
                            {
                                _compilerResult("formattedIcode", _rulesEngine.ActiveRule.Stial.Text);

                                _rulesEngine.ActiveRule.Runtime.Loaded = false;
                                _rulesEngine.ActiveRule.Runtime.InitializeBackEnd(_rulesEngine.ActiveRule.Icode);
                                _compilerResult("debugResult", string.Empty, _rulesEngine.ActiveRule.Runtime.Result);
                            }
                        }
                    }
                    else
                    {
                        // A failed compile is still analyzed, so its error lines appear in the
                        // results grid.
                        _compilerResult("compileResult", _rulesEngine.ActiveRule.CompilationResult);
                    }
                    break;
                case "reset":
                    // The view is reset only when the back end reinitializes successfully.
                    if (_rulesEngine.ActiveRule.Runtime.InitializeBackEnd(_rulesEngine.ActiveRule.Icode))
                    {
                        _compilerResult("resetResult", string.Empty, _rulesEngine.ActiveRule.Runtime.Result);
                    }
                    break;

                case "run":
                    // Input values must reach the runtime before it executes. A "runStarted" row
                    // marks only the first execution after a load.
                    _supplySymbols();

                    if (_rulesEngine.ActiveRule.Runtime.GetExecutionCount() == 0)
                    {
                        _addLineToGrid(Color.Green, new RuleSymbol("1", "gridColumnCompileResultType", "runStarted"),
                            new RuleSymbol("1", "gridColumnCompileResultValue", ""));
                    }
                    // Single-step mode is switched off so that execution continues until a
                    // breakpoint or the end.
                    _rulesEngine.ActiveRule.Runtime.SetSingleStep(false, false, false);
                    _rulesEngine.ActiveRule.Runtime.Execute(true);
                    _compilerResult("executeResult", string.Empty, _rulesEngine.ActiveRule.Runtime.Result);
                    break;

                case "singleStep":
                    _supplySymbols();

                    if (_rulesEngine.ActiveRule.Runtime.GetExecutionCount() == 0)
                    {
                        _addLineToGrid(Color.Green, new RuleSymbol("1", "gridColumnCompileResultType", "runStarted"),
                            new RuleSymbol("1", "gridColumnCompileResultValue", ""));
                    }

                    // Single-step mode is switched on, so Execute returns after one step.
                    _rulesEngine.ActiveRule.Runtime.SetSingleStep(true, true, true);
                    _rulesEngine.ActiveRule.Runtime.Execute(true);
                    _compilerResult("singleStepResult", string.Empty, _rulesEngine.ActiveRule.Runtime.Result);
                    break;

                case "setBreakpoint":
                case "clearBreakpoint":
                    if (cmd == "setBreakpoint")
                    {
                        // The runtime is given the selected line plus one.
                        if (_rulesEngine.ActiveRule.Runtime.SetBreakpoint(_lineSelected + 1, false))
                        {
                            _compilerResult("breakpointResult", string.Empty, _rulesEngine.ActiveRule.Runtime.Result);
                        }
                    }
                    else
                    {
                        if (_rulesEngine.ActiveRule.Runtime.ClearBreakpoint(_lineSelected + 1))
                        {
                            _compilerResult("breakpointResult", string.Empty, _rulesEngine.ActiveRule.Runtime.Result);
                        }
                    }
                    break;

                case "formatIcode":
                    if (_rulesEngine.ActiveRule.Stial.Call("formatIcode", ""))
                    {
                        _compilerResult("formattedIcode", _rulesEngine.ActiveRule.Stial.Text);
                    }
                    break;
            }
        }

        /// <summary>
        /// Opens the double-clicked results row as text: the type, a dash rule of the same length,
        /// then the value. For example, "status" is underlined with six dashes. Header clicks
        /// (index -1) are ignored.
        /// </summary>
        private void gridCompilerResults_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            string type = (string)gridCompilerResults.Rows[e.RowIndex].Cells["gridColumnCompileResultType"].Value;
            string desc = (string)gridCompilerResults.Rows[e.RowIndex].Cells["gridColumnCompileResultValue"].Value;

            frmViewText frm = new frmViewText();
            frm.CustomText = string.Format("{0}\r\n{1}\r\n{2}", type, new string('-', type.Length), desc);
            frm.ShowDialog();
        }


        /// <summary>
        /// Only rows built from runtime state carry a symbol in Tag. For rows from compiler XML or
        /// the "*RETURN*" row, _symbolInFocus becomes null and nothing is shown. Double-clicking
        /// undoes an earlier close of the watcher panel.
        /// </summary>
        private void gridSymbols_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex == -1 || e.ColumnIndex == -1) return;

            SilSymbol symbol = (SilSymbol)gridSymbols.Rows[e.RowIndex].Tag;

            _watcherClosedByUser = false;

            _symbolInFocus = symbol;
            _showSymbols();
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            _updateTitle();
        }

        /// <summary>
        /// Turns the focused symbol's value into a name-to-text table and shows it in its watcher
        /// tab. Value kinds not handled here still open the panel, with an empty table.
        /// </summary>
        private void _showSymbols()
        {
            if (_symbolInFocus == null) return;

            // by the time we get here, the symbol name is taken care of, and this symbol just need to light up in the right place

            if (_watcherClosedByUser) return;

            Hashtable values = new Hashtable();

            if (_symbolInFocus.ValueObject != null)
            {
                switch (_symbolInFocus.ValueObject.MorphType)
                {
                    // A built-in object lists its non-null properties by object name. A built-in
                    // array lists its items as "[0]", "[1]" and so on.
                    case SymbolDataType.SilverObject:
                        SilBuiltInBase obj = (SilBuiltInBase)_symbolInFocus.ValueObject.GetObject();
                        if (obj.GetType() == typeof(SilBuiltInObject))
                        {
                            SilBuiltInObject bo = (SilBuiltInObject)_symbolInFocus.ValueObject.GetObject();
                            foreach (MemoryObjectMorph item in bo.Properties.Values)
                            {
                                if (item != null)
                                {
                                    values.Add(item.GetObjectName(), item.GetString(true));
                                }
                            }
                        }
                        else if (obj.GetType() == typeof(SilBuiltInArrayObject))
                        {
                            SilBuiltInArrayObject bao = (SilBuiltInArrayObject)_symbolInFocus.ValueObject.GetObject();
                            int index = 0;
                            foreach (MemoryObjectMorph ain in bao.Items)
                            {
                                values.Add(string.Format("[{0}]", index++), ain.GetString(true));
                            }
                        }
                        break;
                    // For reflected .NET objects, every public non-indexer property of a listed
                    // simple type is read and turned into text.
                    case SymbolDataType.Reflection:
                        object value = _symbolInFocus.ValueObject.GetObject();
                        Type valueType = value.GetType();
                        System.Reflection.PropertyInfo[] pInfos = valueType.GetProperties();
                        // Only the property types listed below are shown; properties of any other
                        // type, and indexers, are skipped.
                        foreach (System.Reflection.PropertyInfo pInfo in pInfos)
                        {
                            if (pInfo.GetIndexParameters().Length > 0)
                                continue;
                            Type type = pInfo.PropertyType;
                            if (type == typeof(string))
                            {
                                string v = (string)pInfo.GetValue(value);
                                values.Add(pInfo.Name, v);
                            }
                            else if (type == typeof(int) || type == typeof(Int16) || type == typeof(Int64))
                            {
                                // Convert.ToInt64 covers int, Int16 and Int64 with one code path.
                                long v = Convert.ToInt64(pInfo.GetValue(value));
                                values.Add(pInfo.Name, v.ToString());
                            }
                            else if (type == typeof(double))
                            {
                                double v = (double)pInfo.GetValue(value);
                                values.Add(pInfo.Name, v.ToString());
                            }
                            else if (type == typeof(float))
                            {
                                float v = (float)pInfo.GetValue(value);
                                values.Add(pInfo.Name, v.ToString());
                            }
                            else if (type == typeof(byte))
                            {
                                byte v = (byte)pInfo.GetValue(value);
                                values.Add(pInfo.Name, v.ToString());
                            }
                            else if (type == typeof(char))
                            {
                                char v = (char)pInfo.GetValue(value);
                                values.Add(pInfo.Name, new string(v, 1));
                            }
                            else if (type == typeof(bool))
                            {
                                bool v = (bool)pInfo.GetValue(value);
                                values.Add(pInfo.Name, v.ToString());
                            }
                            else if (type == typeof(byte[]))
                            {
                                byte[] bytes = (byte[])pInfo.GetValue(value);
                                StringBuilder sb = new StringBuilder();
                                foreach (byte b in bytes)
                                {
                                    if (sb.Length > 0) sb.Append(",");
                                    // Bytes are shown as two-digit lowercase hex joined by commas.
                                    // For example, { 1, 255 } becomes "01,ff".
                                    sb.AppendFormat("{0:x2}", b);
                                }
                                values.Add(pInfo.Name, sb.ToString());
                            }
                            else if (type == typeof(char[]))
                            {
                                char[] chars = (char[])pInfo.GetValue(value);
                                StringBuilder sb = new StringBuilder();
                                foreach (char c in chars)
                                {
                                    if (sb.Length > 0) sb.Append(",");
                                    sb.AppendFormat("{0}", c);
                                }
                                values.Add(pInfo.Name, sb.ToString());
                            }
                            else if (type == typeof(DateTime))
                            {
                                DateTime v = (DateTime)pInfo.GetValue(value);
                                // Dates use a fixed pattern with milliseconds, for example
                                // "2020/01/31 13:05:09.250".
                                values.Add(pInfo.Name, v.ToString("yyyy/MM/dd HH:mm:ss.fff"));
                            }
                        }
                        break;
                }
            }

            panelWatchers.Visible = true;
            _updateValues(_symbolInFocus.Name, values);
        }

        private void _updateValues(string symName, Hashtable values)
        {
            int tabIndex = -1;
            if (!_symbolValueTabs.TryGetValue(symName, out tabIndex))
            {
                // A symbol not seen before takes the next watch slot, and the counter wraps to 0
                // once it reaches 4. A symbol seen before keeps its slot. For example, the fifth
                // new symbol reuses slot 0, and both names stay mapped to it.
                if (_symbolValueTabIndex >= 4)
                {
                    _symbolValueTabIndex = 0;
                }

                tabIndex = _symbolValueTabIndex++;
                _symbolValueTabs.Add(symName, tabIndex);
            }

            // Turns the slot number into its watcher control and tab page. Slots above 3 cannot
            // occur because of the wrap above.
            SymbolWatcher sw = null;
            TabPage page = null;

            switch (tabIndex)
            {
                case 0:
                    sw = symbolWatcher1;
                    page = tabWatch1;
                    break;
                case 1:
                    sw = symbolWatcher2;
                    page = tabWatch2;
                    break;
                case 2:
                    sw = symbolWatcher3;
                    page = tabWatch3;
                    break;
                case 3:
                    sw = symbolWatcher4;
                    page = tabWatch4;
                    break;
            }

            // Refreshes the watcher, brings its tab to the front and updates the panel title.
            sw.UpdateSymbols(symName, values);
            tabControl1.SelectedTab = page;
            _updateTitle();
        }

        /// <summary>
        /// Titles the panel after the symbol shown in the selected tab. It falls back to "Symbol
        /// values" when that watcher is empty.
        /// </summary>
        private void _updateTitle()
        {
            string name = string.Empty;

            switch (tabControl1.SelectedTab.Name)
            {
                case "tabWatch1":
                    name = symbolWatcher1.SymbolName;
                    break;
                case "tabWatch2":
                    name = symbolWatcher2.SymbolName;
                    break;
                case "tabWatch3":
                    name = symbolWatcher3.SymbolName;
                    break;
                case "tabWatch4":
                    name = symbolWatcher4.SymbolName;
                    break;
            }

            if (name.Length > 0)
            {
                lblWatchedSymbol.Text = string.Format("{0}: properties", name);
            }
            else
            {
                lblWatchedSymbol.Text = "Symbol values";
            }
        }

        /// <summary>
        /// When a form reports exiting under the name "frmViewSymbols", the focused symbol is
        /// dropped.
        /// </summary>
        private object _formExitingEventHandler(object cmd, object data)
        {
            switch ((string)cmd)
            {
                case "frmViewSymbols":
                    _symbolInFocus = null;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Empties all four watchers, hides the panel and resets its title. It then drops the
        /// values held by symbols tagged in the symbol grid.
        /// </summary>
        private void _closeForms(bool closeAll = false)
        {
            symbolWatcher1.Clear(closeAll);
            symbolWatcher2.Clear(closeAll);
            symbolWatcher3.Clear(closeAll);
            symbolWatcher4.Clear(closeAll);
            panelWatchers.Visible = false;
            lblWatchedSymbol.Text = "Symbol values";

            foreach (DataGridViewRow row in gridSymbols.Rows)
            {
                SilSymbol symbol = (SilSymbol)row.Tag;
                if (symbol != null)
                {
                    // Rows stay in the grid afterwards, so a later double-click on one of them
                    // shows an empty property table until a run rebuilds the rows.
                    symbol.ValueObject = null; // free up any held objects..
                }
            }
        }

        /// <summary>
        /// Only hides the panel. Watcher contents and slot assignments are kept for the next
        /// double-click.
        /// </summary>
        private void btnCloseWatchers_Click(object sender, EventArgs e)
        {
            _watcherClosedByUser = true;
            panelWatchers.Visible = false;
        }

        private void btnFormatRawIcode_Click(object sender, EventArgs e)
        {
            // Nothing is shown until a compile has stored icode on the active rule.
            if (_rulesEngine.ActiveRule.Icode.Length > 0)
            {
                frmViewXml frm = new frmViewXml();
                frm.XmlText = _rulesEngine.ActiveRule.Icode;
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// The button text is the source of truth: "Dup.Allow" means duplicates are allowed. A
        /// click flips both the text and _duplicatesAllowed, and the change takes effect at the
        /// next compile analysis.
        /// </summary>
        private void btnDupAllowed_Click(object sender, EventArgs e)
        {
            if(btnDupAllowed.Text == "Dup.Allow") 
            {
                btnDupAllowed.Text = "No Duplicates";
                _duplicatesAllowed = false;
            }
            else
            {
                btnDupAllowed.Text = "Dup.Allow";
                _duplicatesAllowed = true;
            }
        }

        private void btnConsole_Click(object sender, EventArgs e)
        {
            _showSymbolsConsole("console");    
        }

        private void btnCompilerResults_Click(object sender, EventArgs e)
        {
            _showSymbolsConsole("compilerResults");    
        }

        /// <summary>
        /// Shows one of the two lower-left grids and marks its button in bold. A name other than
        /// the two handled here changes nothing.
        /// </summary>
        private void _showSymbolsConsole(string name)
        {
            switch (name)
            {
                case "compilerResults":
                    gridCompilerResults.Visible = true;
                    gridConsole.Visible = false;
                    btnCompilerResults.Font = new Font(btnCompilerResults.Font, FontStyle.Bold);
                    btnConsole.Font = new Font(btnConsole.Font, FontStyle.Regular);
                    break;
                case "console":
                    gridCompilerResults.Visible = false;
                    gridConsole.Visible = true;
                    btnCompilerResults.Font = new Font(btnCompilerResults.Font, FontStyle.Regular);
                    btnConsole.Font = new Font(btnConsole.Font, FontStyle.Bold);
                    break;
            }
        }
    }
}
