/*
 * Tests a RulesDebugger control through xUnit. Each test opens a window from Ui.Open and picks a
 * rule node in its tree, then presses debugger keys or toolbar buttons and reads the status,
 * symbols, console and watcher grids. The assertions show what the keys do: F8 compiles, F9 sets a
 * breakpoint at the cursor, F5 runs or continues, F10 steps, F7 resets and F6 stops. Every test
 * that runs or steps a rule presses F8 first, because Run is disabled after a failed compile. The
 * helpers find controls by name through Ui.Get and answer dialogs through Ui.Answer, and private
 * handlers are called through Ui.Call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FileUtilities;
using StialRuntime;
using Xunit;

namespace CommonControls.Tests
{
    public class DebuggerTests
    {
        const string Discount = "Core rules/Pricing/discount";

        /// <summary>
        /// Looks up a toolbar item by its control name. The tests read Available for hidden buttons
        /// and Enabled for disabled ones.
        /// </summary>
        static ToolStripItem Button(RulesDebugger d, string name)
        {
            return Ui.Get<ToolStripItem>(d, name);
        }

        /// <summary>
        /// Event args for a left-button double click (click count 2) on column 0 of the given row,
        /// passed straight to the private grid handlers.
        /// </summary>
        static DataGridViewCellMouseEventArgs DoubleClick(int row)
        {
            return new DataGridViewCellMouseEventArgs(0, row, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
        }

        /// <summary>
        /// The text of one column for every row; Convert.ToString turns a null cell into an empty
        /// string.
        /// </summary>
        static string[] Column(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();
        }

        /// <summary>The value column of the last row of a grid whose first column is name.</summary>
        static string Value(DataGridView grid, string name)
        {
            // Takes the last cell of each row rather than a fixed column, so one helper serves
            // grids of any width. LastOrDefault picks the newest matching row and gives null when
            // no row has the name.
            return grid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells[0].Value) == name)
                .Select(r => Convert.ToString(r.Cells[r.Cells.Count - 1].Value)).LastOrDefault();
        }

        /// <summary>Presses a key that asks for the inputs and fills ${order} with a value or a file.</summary>
        static void Inputs(RulesDebugger d, Keys key, string value, string file = "")
        {
            // Ui.Answer presses the key and handles the frmSetSymbolValues dialog with the
            // callback, closing it as OK. Row 0 must be ${order}, so this helper only fits rules
            // whose first input is that symbol. An empty value together with a file name feeds the
            // input from the file.
            var form = Ui.Answer<frmSetSymbolValues>(() => Ui.Key(d, key), DialogResult.OK, f =>
            {
                var row = Ui.Get<DataGridView>(f, "gridSymbols").Rows[0];
                Assert.Equal("${order}", row.Cells["gridColSymbolName"].Value);
                row.Cells["gridColSymbolValue"].Value = value;
                row.Cells["gridColSymbolFile"].Value = file;
                Ui.Get<Button>(f, "btnOK").PerformClick();
            });
            // A null form means the key opened no symbol-value dialog, and the test fails.
            Assert.NotNull(form);
        }

        /// <summary>Presses a debugger key; fails instead of hanging when a dialog opens.</summary>
        static void Press(RulesDebugger d, Keys key)
        {
            Assert.Null(Ui.Answer<Form>(() => Ui.Key(d, key), DialogResult.Cancel));
        }

        static int LineStart(RulesDebugger d, int line0)
        {
            string text = d.Editor.Text;
            int index = 0;
            for (int i = 0; i < line0; i++)
                index = text.IndexOf('\n', index) + 1;
            return index;
        }

        static string TempFile(string text)
        {
            // Each call writes a new GUID-named file under cc-tests in the temp folder, so tests
            // never share input files.
            string path = Path.Combine(Path.GetTempPath(), "cc-tests", Guid.NewGuid() + ".txt");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        [Fact]
        public void RuleEditing_TemplateEditsReachTheRuleAndSaveCancelKeys()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                var node = Ui.Node(w.Tree, "Core rules/limit");
                var limit = (RuleDetail)node.Tag;
                // The limit rule starts with the ${order} input line, in SourceCode and in the
                // editor alike. Nothing is marked as changed right after the node is selected.
                Assert.StartsWith("inPar = ${order};", d.SourceCode);
                Assert.StartsWith("inPar = ${order};", d.Editor.Text);
                Assert.False(d.Changed);
                Assert.True(Button(d, "btnSave").Available && Button(d, "btnCancel").Available);

                var box = Ui.Get<RichTextBox>(d.Editor, "txtEditor");
                // Setting the inner RichTextBox text flows straight into the selected RuleDetail's
                // Script. It marks the rule, the debugger and the tree node as changed; the node
                // label gains " *".
                box.Text = "return 1;";
                Assert.Equal("return 1;", limit.Script);
                Assert.True(limit.Changed);
                Assert.True(d.Changed);
                Assert.Equal("limit *", node.Text);

                // Reads the store's private _fileName so the saved text can be checked on disk.
                string store = Ui.Get<string>(w.Store, "_fileName");
                Button(d, "btnSave").PerformClick();
                Assert.Contains("return 1;", File.ReadAllText(store));
                Assert.False(limit.Changed);

                var seen = new List<object>();
                var host = d.ClientTextEvent;
                // Wraps ClientTextEvent so each command name is recorded while the original host
                // handler still runs, which lets the saves reach the file. The recorded order is
                // the text edit, then Ctrl+S as save_item, then Ctrl+Shift+S as save_all_items.
                d.ClientTextEvent = (c, x) => { seen.Add(c); return host(c, x); };
                box.Text = "return 2;";
                Assert.True(Ui.Key(d, Keys.Control | Keys.S));
                Assert.True(Ui.Key(d, Keys.Control | Keys.Shift | Keys.S));
                Assert.Equal(new object[] { "text_changed", "save_item", "save_all_items" }, seen);
                Assert.Contains("return 2;", File.ReadAllText(store));

                box.Text = "return 3;";
                Assert.True(d.Changed);
                // Cancel restores the editor, the script and the node label to the last saved
                // text, here return 2;.
                Button(d, "btnCancel").PerformClick();
                Assert.False(d.Changed);
                Assert.Equal("return 2;", d.Editor.Text);
                Assert.Equal("return 2;", limit.Script);
                Assert.Equal("limit", node.Text);

                // In read-only mode Compile is disabled, and F8 leaves the status grid empty.
                d.ReadOnly = true;
                Assert.True(d.Editor.ReadOnly);
                Assert.False(Button(d, "btnCompile").Enabled);
                Press(d, Keys.F8);
                Assert.Empty(d.StatusGrid.Rows);
            }
        }

        [Fact]
        public void Compile_ShowsStatusSymbolsAmbiguityAndNeedsTheRight()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                var results = new List<object>();
                // Records each compile outcome as name:ok so the last assertion can check all four
                // compiles in order.
                d.CompilerEvent = (c, ok) => { results.Add(c + ":" + ok); return true; };
                Ui.Node(w.Tree, Discount);
                Press(d, Keys.F8);
                Assert.Equal("SUCCESS", Value(d.StatusGrid, "status"));
                // After a successful compile the symbols grid lists the input ${order} first, then
                // total.
                Assert.Equal(new[] { "${order}", "total" }, Column(d.SymbolsGrid, 0).Take(2));
                Assert.True(Button(d, "btnRun").Enabled);

                Ui.Node(w.Tree, "Core rules/limit");
                Press(d, Keys.F8);
                Assert.Equal("FAILURE", Value(d.StatusGrid, "status"));
                // The limit rule as stored fails at its second line, and Run is disabled.
                Assert.StartsWith("line 2", Value(d.StatusGrid, "details:"));
                Assert.False(Button(d, "btnRun").Enabled);

                var dup = Button(d, "btnDupAllowed");
                Assert.Equal("No Duplicates", dup.Text);
                // Reading ${x} and assigning x in the same rule counts as ambiguous. That holds
                // until btnDupAllowed switches from No Duplicates to Dup.Allow and the rule is
                // compiled again.
                d.SourceCode = "x = ${x};\r\nreturn x;\r\n";
                Press(d, Keys.F8);
                Assert.Contains("FAILURE: reference analyzer detected ambiguous use of symbol [x]", Column(d.StatusGrid, 1));
                dup.PerformClick();
                Assert.Equal("Dup.Allow", dup.Text);
                Press(d, Keys.F8);
                Assert.DoesNotContain(Column(d.StatusGrid, 1), s => s.Contains("ambiguous"));
                Assert.Equal(new object[] { "compileResult:True", "compileResult:False", "compileResult:False", "compileResult:True" }, results);
            }

            // A debugger built by hand on a new RulesDB path. Both buttons start disabled and stay
            // disabled after setting source and clearing ReadOnly, so those assignments alone do
            // not enable them.
            string path = Path.Combine(Path.GetTempPath(), "cc-tests", Guid.NewGuid().ToString(), "rules.xml");
            using (var form = new Form())
            {
                var db = new RulesDB(path);
                var d = new RulesDebugger { RulesDB = db, Engine = new RulesEngine(db) };
                form.Controls.Add(d);
                form.Show();
                Assert.False(Button(d, "btnCompile").Enabled);
                Assert.False(Button(d, "btnDupAllowed").Enabled);
                d.SourceCode = "x = 1;\r\nreturn x;\r\n";
                d.ReadOnly = false;
                Assert.False(Button(d, "btnCompile").Enabled);
                Assert.False(Button(d, "btnDupAllowed").Enabled);
            }
        }

        [Fact]
        public void Debug_RunsToBreakpointContinuesStepsResetsAndStops()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                Ui.Node(w.Tree, Discount);
                Press(d, Keys.F8);
                // Puts the cursor at the start of the fourth line and sets a breakpoint there with
                // F9.
                d.Editor.CursorPosition = LineStart(d, 3);
                Press(d, Keys.F9);

                Inputs(d, Keys.F5, "150");
                Assert.Equal("occurred at line: 4", Value(d.StatusGrid, "Breakpoint"));
                Assert.Equal(4, d.Editor.LineNumberToHighlight);
                Assert.Equal("140", Value(d.SymbolsGrid, "total"));
                Assert.Empty(Column(Ui.Get<DataGridView>(d, "gridConsole"), 0));

                // Continuing finishes the rule: it returns 140 and prints "total: 140". Run stays
                // off until F7 resets.
                Press(d, Keys.F5);
                Assert.Equal("140", Value(d.SymbolsGrid, "*RETURN*"));
                Assert.Equal("total: 140", Column(Ui.Get<DataGridView>(d, "gridConsole"), 0)[0]);
                Assert.False(Button(d, "btnRun").Enabled);

                Press(d, Keys.F7);
                Assert.True(Button(d, "btnRun").Enabled);
                Inputs(d, Keys.F10, "50");
                Assert.Equal("occurred at line: 2", Value(d.StatusGrid, "SingleStep"));
                Assert.Equal(2, d.Editor.LineNumberToHighlight);
                Press(d, Keys.F10);
                Assert.Equal(4, d.Editor.LineNumberToHighlight);
                Assert.True(d.Editor.ReadOnly);

                // F6 ends the session: editing and compiling come back, while Run stays off until
                // the next compile.
                Press(d, Keys.F6);
                Assert.False(d.Editor.ReadOnly);
                Assert.False(d.DebuggingInProgress);
                Assert.True(Button(d, "btnCompile").Enabled);
                Assert.False(Button(d, "btnRun").Enabled);
            }
        }

        [Fact]
        public void Debug_ErrorsAndFileInputs()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                Ui.Node(w.Tree, "Core rules/limit");
                d.SourceCode = "x = 1;\r\ny = x / 0;\r\nreturn y;\r\n";
                Press(d, Keys.F8);
                Press(d, Keys.F5);
                Assert.Equal("FAILURE", Value(d.StatusGrid, "status"));
                Assert.Equal("occurred at line: 2 [division by zero]", Value(d.StatusGrid, "FatalAborted"));
                Assert.Contains("division by zero", Column(d.StatusGrid, 1).Where((s, i) => Column(d.StatusGrid, 0)[i].StartsWith("code:")));
                Assert.False(Button(d, "btnRun").Enabled);

                Ui.Node(w.Tree, Discount);
                Press(d, Keys.F8);
                // An empty value with a file that holds 250 feeds the input from the file, so the
                // discount rule returns 240.
                Inputs(d, Keys.F5, "", TempFile("250"));
                Assert.Equal("240", Value(d.SymbolsGrid, "*RETURN*"));
            }
        }

        [Fact]
        public void SetData_HiddenButtonHandlerSetsSymbolAndIgnoresEmptyValue()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                // btnSetData is hidden, so its click handler is called directly.
                Assert.False(Button(d, "btnSetData").Available);
                Ui.Node(w.Tree, Discount);
                Press(d, Keys.F8);
                Inputs(d, Keys.F10, "150");
                Assert.Equal("150", Value(d.SymbolsGrid, "total"));

                Action setData = () => Ui.Call(d, "btnSetData_Click", null, EventArgs.Empty);
                // An empty value leaves total at 150 in the first stack frame rather than clearing
                // it.
                Assert.NotNull(Ui.Answer<frmDefineSymbol>(setData, DialogResult.OK, f => { f.SymbolName = "total"; f.SymbolValue = ""; }));
                var frame = d.Engine.ActiveRule.Runtime.RunningObject.StackFrames.Frames[0];
                Assert.Equal("150", frame.Symbols["total"].ValueObject.GetString(true));

                // A value of 50 replaces total, and the rule continued with F5 returns that 50.
                Ui.Answer<frmDefineSymbol>(setData, DialogResult.OK, f => { f.SymbolName = "total"; f.SymbolValue = "50"; });
                Assert.Equal("50", frame.Symbols["total"].ValueObject.GetString(true));
                Press(d, Keys.F5);
                Assert.Equal("50", Value(d.SymbolsGrid, "*RETURN*"));
            }
        }

        [Fact]
        public void Watchers_FourTabsWrapObjectAndArrayValuesAndClose()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                Ui.Node(w.Tree, "Core rules/limit");
                // The symbols a, b and c plus the injected list and text give more candidates than
                // the four watcher tabs.
                d.SourceCode = "a = ${order};\r\nb = 2;\r\nc = 3;\r\nreturn a;\r\n";
                Press(d, Keys.F8);
                // The input comes from an XML file. The watcher later shows its id and name
                // children, but not the empty processInfo element.
                string snapshot = TempFile("<object><processInfo/><id>7</id><name>box</name></object>");
                Inputs(d, Keys.F10, "", snapshot);
                // SetSymbol adds an ArrayList and a StringBuilder, so the watchers show array
                // items as [0] and [1] and a plain .NET object by its properties.
                d.Engine.ActiveRule.Runtime.SetSymbol("list", new ArrayList { "x", "y" });
                d.Engine.ActiveRule.Runtime.SetSymbol("text", new System.Text.StringBuilder("hi"));
                Press(d, Keys.F5);

                var grid = d.SymbolsGrid;
                var tabs = Ui.Get<TabControl>(d, "tabControl1");
                Action<string> watch = name =>
                {
                    // Finds a symbol's row by name and double-clicks it through the private grid
                    // handler. The assertion message names a symbol that is missing.
                    int row = Array.IndexOf(Column(grid, 0), name);
                    Assert.True(row >= 0, name);
                    Ui.Call(d, "gridSymbols_CellMouseDoubleClick", grid, DoubleClick(row));
                };
                Func<int, SymbolWatcher> watcher = n => Ui.Get<SymbolWatcher>(d, "symbolWatcher" + n);
                Func<int, string[]> rows = n =>
                {
                    var g = Ui.Get<DataGridView>(watcher(n), "gridValues");
                    return g.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + "=" + r.Cells[1].Value).ToArray();
                };

                var names = new[] { "${order}", "list", "a", "b", "c" };
                // Watching the first four names fills tabWatch1 to tabWatch4 in order and selects
                // each new tab.
                for (int i = 0; i < 4; i++)
                {
                    watch(names[i]);
                    Assert.Equal("tabWatch" + (i + 1), tabs.SelectedTab.Name);
                    Assert.Equal(names[i], watcher(i + 1).SymbolName);
                }
                Assert.True(Ui.Get<Panel>(d, "panelWatchers").Visible);
                Assert.Equal(new[] { "id=7", "name=box" }, rows(1));
                Assert.Equal(new[] { "[0]=x", "[1]=y" }, rows(2));

                // A fifth watch goes back to tabWatch1 for c, while tab 4 keeps b.
                watch("c");
                Assert.Equal("tabWatch1", tabs.SelectedTab.Name);
                Assert.Equal("c", watcher(1).SymbolName);
                Assert.Equal("b", watcher(4).SymbolName);
                // The next watch lands on tab 2 and replaces list, and the StringBuilder shows its
                // Length as 2.
                watch("text");
                Assert.Contains("Length=2", rows(2));

                Button(d, "btnCloseWatchers").PerformClick();
                Assert.False(Ui.Get<Panel>(d, "panelWatchers").Visible);
            }
        }

        [Fact]
        public void IcodeViews_RuntimeCompiledRawAndResultText()
        {
            using (var w = Ui.Open())
            {
                var d = w.Debugger;
                Ui.Node(w.Tree, Discount);
                Press(d, Keys.F8);

                string[] types = null, lines = null;
                // The runtime icode dialog lists token types and line numbers. Line cells carry a
                // trailing asterisk, as in 1* for the first row and 5* further down.
                Assert.NotNull(Ui.Answer<frmViewIcode>(() => Button(d, "btnFormatIcodeRuntime").PerformClick(), DialogResult.OK, f =>
                {
                    var g = Ui.Get<DataGridView>(f, "gridIcode");
                    types = g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["gridColTokenType"].Value)).ToArray();
                    lines = g.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells["gridColLineNumber"].Value)).ToArray();
                }));
                Assert.Contains("Oper", types);
                Assert.Contains("[print]", types);
                Assert.Equal("1*", lines[0]);
                Assert.Contains("5*", lines);

                // The compiled view keeps source tokens such as ${order} and the quoted "total: "
                // literal.
                var compiled = Ui.Answer<frmGenericViewer>(() => Button(d, "btnFormatIcodeCompiled").PerformClick());
                Assert.Equal("Icode (compiled)", compiled.Title);
                Assert.Contains("${order}", compiled.Data);
                Assert.Contains("\"total: \"", compiled.Data);

                var raw = Ui.Answer<frmViewXml>(() => Button(d, "btnFormatRawIcode").PerformClick());
                // The raw view shows the rule's Icode text as it is stored.
                Assert.Equal(d.Engine.ActiveRule.Icode, raw.XmlText);

                // Double-clicking the first status row opens its text as the name, a dashed
                // underline and the value on separate lines; here the underline has six dashes,
                // one for each letter of status.
                var text = Ui.Answer<frmViewText>(() => Ui.Call(d, "gridCompilerResults_CellMouseDoubleClick", d.StatusGrid, DoubleClick(0)));
                Assert.Equal("status\r\n------\r\nSUCCESS", text.CustomText);
            }
        }
    }
}
