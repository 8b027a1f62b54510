namespace CommonControls
{
    partial class RulesDebugger
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ToolStrip toolStrip2;
        private System.Windows.Forms.ToolStripButton btnRun;
        private System.Windows.Forms.ToolStripButton btnCompile;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton btnBreakpoint;
        private System.Windows.Forms.ToolStripButton btnSingleStep;
        private System.Windows.Forms.ToolStripButton btnSetData;
        private System.Windows.Forms.DataGridView gridDebugView;
        private System.Windows.Forms.ToolStripLabel lblStatus;
        private System.Windows.Forms.ToolStripButton btnStop;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColPointer;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColBreakpoint;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColLineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColText;
        private System.Windows.Forms.SplitContainer splitContainer3;
        private System.Windows.Forms.DataGridView gridSymbols;
        private CommonText txtSourceCode;
        private System.Windows.Forms.ToolStripButton btnReset;
        private System.Windows.Forms.ToolStripButton btnSave;
        private System.Windows.Forms.DataGridView gridCompilerResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnCompileResultType;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColumnCompileResultValue;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.Panel panelWatchers;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.ToolStrip toolStrip4;
        private System.Windows.Forms.ToolStripLabel lblWatchedSymbol;
        private System.Windows.Forms.ToolStripButton btnCloseWatchers;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabWatch1;
        private CommonControls.SymbolWatcher symbolWatcher1;
        private System.Windows.Forms.TabPage tabWatch2;
        private CommonControls.SymbolWatcher symbolWatcher2;
        private System.Windows.Forms.TabPage tabWatch3;
        private CommonControls.SymbolWatcher symbolWatcher3;
        private System.Windows.Forms.TabPage tabWatch4;
        private CommonControls.SymbolWatcher symbolWatcher4;
        private System.Windows.Forms.ToolStripDropDownButton btnFormatIcode;
        private System.Windows.Forms.ToolStripMenuItem btnFormatIcodeCompiled;
        private System.Windows.Forms.ToolStripMenuItem btnFormatIcodeRuntime;
        private System.Windows.Forms.ToolStripMenuItem btnFormatRawIcode;
        private CustomTree customTree1;
        private System.Windows.Forms.ToolStripButton btnDupAllowed;
        private System.Windows.Forms.ToolStrip toolStrip3;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton btnConsole;
        private System.Windows.Forms.ToolStripButton btnCompilerResults;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSymbolName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSymbolType;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSymbolValue;
        private System.Windows.Forms.DataGridView gridConsole;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.ToolStripButton btnCancel;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RulesDebugger));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
            this.toolStrip2 = new System.Windows.Forms.ToolStrip();
            this.btnCompile = new System.Windows.Forms.ToolStripButton();
            this.btnRun = new System.Windows.Forms.ToolStripButton();
            this.btnStop = new System.Windows.Forms.ToolStripButton();
            this.btnReset = new System.Windows.Forms.ToolStripButton();
            this.btnBreakpoint = new System.Windows.Forms.ToolStripButton();
            this.btnSingleStep = new System.Windows.Forms.ToolStripButton();
            this.lblStatus = new System.Windows.Forms.ToolStripLabel();
            this.btnFormatIcode = new System.Windows.Forms.ToolStripDropDownButton();
            this.btnFormatIcodeRuntime = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFormatIcodeCompiled = new System.Windows.Forms.ToolStripMenuItem();
            this.btnFormatRawIcode = new System.Windows.Forms.ToolStripMenuItem();
            this.btnDupAllowed = new System.Windows.Forms.ToolStripButton();
            this.btnSetData = new System.Windows.Forms.ToolStripButton();
            this.btnSave = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtSourceCode = new CommonControls.CommonText();
            this.customTree1 = new CommonControls.CustomTree();
            this.gridDebugView = new System.Windows.Forms.DataGridView();
            this.gridColPointer = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColBreakpoint = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.splitContainer3 = new System.Windows.Forms.SplitContainer();
            this.gridConsole = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridCompilerResults = new System.Windows.Forms.DataGridView();
            this.gridColumnCompileResultType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColumnCompileResultValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnCompilerResults = new System.Windows.Forms.ToolStripButton();
            this.btnConsole = new System.Windows.Forms.ToolStripButton();
            this.gridSymbols = new System.Windows.Forms.DataGridView();
            this.gridColSymbolName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColSymbolType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColSymbolValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolStrip3 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.panelWatchers = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabWatch1 = new System.Windows.Forms.TabPage();
            this.symbolWatcher1 = new CommonControls.SymbolWatcher();
            this.tabWatch2 = new System.Windows.Forms.TabPage();
            this.symbolWatcher2 = new CommonControls.SymbolWatcher();
            this.tabWatch3 = new System.Windows.Forms.TabPage();
            this.symbolWatcher3 = new CommonControls.SymbolWatcher();
            this.tabWatch4 = new System.Windows.Forms.TabPage();
            this.symbolWatcher4 = new CommonControls.SymbolWatcher();
            this.toolStrip4 = new System.Windows.Forms.ToolStrip();
            this.lblWatchedSymbol = new System.Windows.Forms.ToolStripLabel();
            this.btnCloseWatchers = new System.Windows.Forms.ToolStripButton();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStrip2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDebugView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
            this.splitContainer3.Panel1.SuspendLayout();
            this.splitContainer3.Panel2.SuspendLayout();
            this.splitContainer3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridConsole)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompilerResults)).BeginInit();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols)).BeginInit();
            this.toolStrip3.SuspendLayout();
            this.panelWatchers.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabWatch1.SuspendLayout();
            this.tabWatch2.SuspendLayout();
            this.tabWatch3.SuspendLayout();
            this.tabWatch4.SuspendLayout();
            this.toolStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip2
            // 
            this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCompile,
            this.btnRun,
            this.btnStop,
            this.btnReset,
            this.btnBreakpoint,
            this.btnSingleStep,
            this.lblStatus,
            this.btnFormatIcode,
            this.btnDupAllowed,
            this.btnSetData,
            this.btnSave,
            this.btnCancel});
            this.toolStrip2.Location = new System.Drawing.Point(0, 0);
            this.toolStrip2.Name = "toolStrip2";
            this.toolStrip2.Padding = new System.Windows.Forms.Padding(0);
            this.toolStrip2.Size = new System.Drawing.Size(592, 36);
            this.toolStrip2.TabIndex = 4;
            this.toolStrip2.Text = "toolStrip2";
            // 
            // btnCompile
            // 
            this.btnCompile.Image = ((System.Drawing.Image)(resources.GetObject("btnCompile.Image")));
            this.btnCompile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCompile.Name = "btnCompile";
            this.btnCompile.Size = new System.Drawing.Size(48, 33);
            this.btnCompile.Text = "Compile";
            this.btnCompile.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCompile.ToolTipText = "Compile code and prepare to run (F8)";
            this.btnCompile.Click += new System.EventHandler(this.btnCompile_Click);
            // 
            // btnRun
            // 
            this.btnRun.Image = ((System.Drawing.Image)(resources.GetObject("btnRun.Image")));
            this.btnRun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(30, 33);
            this.btnRun.Text = "Run";
            this.btnRun.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRun.ToolTipText = "Execute Code (F5)";
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnStop
            // 
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(33, 33);
            this.btnStop.Text = "Stop";
            this.btnStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnStop.ToolTipText = "Stop debugging and enable editing (F6)";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnReset
            // 
            this.btnReset.Image = ((System.Drawing.Image)(resources.GetObject("btnReset.Image")));
            this.btnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(39, 33);
            this.btnReset.Text = "Reset";
            this.btnReset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnReset.ToolTipText = "Restart script execution (F7)";
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnBreakpoint
            // 
            this.btnBreakpoint.Image = ((System.Drawing.Image)(resources.GetObject("btnBreakpoint.Image")));
            this.btnBreakpoint.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBreakpoint.Name = "btnBreakpoint";
            this.btnBreakpoint.Size = new System.Drawing.Size(62, 33);
            this.btnBreakpoint.Text = "Breakpoint";
            this.btnBreakpoint.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBreakpoint.ToolTipText = "Set/Clear breakpoint (F9)";
            this.btnBreakpoint.Click += new System.EventHandler(this.btnBreakpoint_Click);
            // 
            // btnSingleStep
            // 
            this.btnSingleStep.Image = ((System.Drawing.Image)(resources.GetObject("btnSingleStep.Image")));
            this.btnSingleStep.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSingleStep.Name = "btnSingleStep";
            this.btnSingleStep.Size = new System.Drawing.Size(64, 33);
            this.btnSingleStep.Text = "Single Step";
            this.btnSingleStep.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSingleStep.ToolTipText = "Single Step (F10)";
            this.btnSingleStep.Click += new System.EventHandler(this.btnSingleStep_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.lblStatus.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lblStatus.ForeColor = System.Drawing.Color.Blue;
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 33);
            // 
            // btnFormatIcode
            // 
            this.btnFormatIcode.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnFormatIcodeRuntime,
            this.btnFormatIcodeCompiled,
            this.btnFormatRawIcode});
            this.btnFormatIcode.Image = ((System.Drawing.Image)(resources.GetObject("btnFormatIcode.Image")));
            this.btnFormatIcode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFormatIcode.Name = "btnFormatIcode";
            this.btnFormatIcode.Size = new System.Drawing.Size(72, 33);
            this.btnFormatIcode.Text = "View Icode";
            this.btnFormatIcode.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            // 
            // btnFormatIcodeRuntime
            // 
            this.btnFormatIcodeRuntime.Image = ((System.Drawing.Image)(resources.GetObject("btnFormatIcodeRuntime.Image")));
            this.btnFormatIcodeRuntime.Name = "btnFormatIcodeRuntime";
            this.btnFormatIcodeRuntime.Size = new System.Drawing.Size(125, 22);
            this.btnFormatIcodeRuntime.Text = "Runtime";
            this.btnFormatIcodeRuntime.Click += new System.EventHandler(this.btnFormatIcodeRuntime_Click);
            // 
            // btnFormatIcodeCompiled
            // 
            this.btnFormatIcodeCompiled.Image = ((System.Drawing.Image)(resources.GetObject("btnFormatIcodeCompiled.Image")));
            this.btnFormatIcodeCompiled.Name = "btnFormatIcodeCompiled";
            this.btnFormatIcodeCompiled.Size = new System.Drawing.Size(125, 22);
            this.btnFormatIcodeCompiled.Text = "Compiled";
            this.btnFormatIcodeCompiled.Click += new System.EventHandler(this.btnFormatIcodeCompiled_Click);
            // 
            // btnFormatRawIcode
            // 
            this.btnFormatRawIcode.Image = ((System.Drawing.Image)(resources.GetObject("btnFormatRawIcode.Image")));
            this.btnFormatRawIcode.Name = "btnFormatRawIcode";
            this.btnFormatRawIcode.Size = new System.Drawing.Size(125, 22);
            this.btnFormatRawIcode.Text = "Raw Icode";
            this.btnFormatRawIcode.Click += new System.EventHandler(this.btnFormatRawIcode_Click);
            // 
            // btnDupAllowed
            // 
            this.btnDupAllowed.Image = ((System.Drawing.Image)(resources.GetObject("btnDupAllowed.Image")));
            this.btnDupAllowed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDupAllowed.Name = "btnDupAllowed";
            this.btnDupAllowed.Size = new System.Drawing.Size(59, 33);
            this.btnDupAllowed.Text = "Dup.Allow";
            this.btnDupAllowed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnDupAllowed.Click += new System.EventHandler(this.btnDupAllowed_Click);
            // 
            // btnSetData
            // 
            this.btnSetData.Image = ((System.Drawing.Image)(resources.GetObject("btnSetData.Image")));
            this.btnSetData.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSetData.Name = "btnSetData";
            this.btnSetData.Size = new System.Drawing.Size(56, 33);
            this.btnSetData.Text = "Set Value";
            this.btnSetData.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSetData.Visible = false;
            this.btnSetData.Click += new System.EventHandler(this.btnSetData_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
            this.btnSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(35, 33);
            this.btnSave.Text = "Save";
            this.btnSave.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSave.ToolTipText = "Save current script";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel1.Controls.Add(this.txtSourceCode);
            this.splitContainer1.Panel1.Controls.Add(this.customTree1);
            this.splitContainer1.Panel1.Controls.Add(this.gridDebugView);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer3);
            this.splitContainer1.Size = new System.Drawing.Size(592, 545);
            this.splitContainer1.SplitterDistance = 289;
            this.splitContainer1.TabIndex = 0;
            // 
            // txtSourceCode
            // 
            this.txtSourceCode.AllowBreakpoints = true;
            this.txtSourceCode.BackgroundColor = System.Drawing.Color.White;
            this.txtSourceCode.CommonTextEvent = null;
            this.txtSourceCode.CursorPosition = 0;
            this.txtSourceCode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtSourceCode.FontSize = 12F;
            this.txtSourceCode.ForegroundColor = System.Drawing.SystemColors.WindowText;
            this.txtSourceCode.FunctionKeyEvent = null;
            this.txtSourceCode.Initialized = false;
            this.txtSourceCode.LineNumberToHighlight = 0;
            this.txtSourceCode.Location = new System.Drawing.Point(0, 36);
            this.txtSourceCode.Margin = new System.Windows.Forms.Padding(1);
            this.txtSourceCode.Name = "txtSourceCode";
            this.txtSourceCode.NormalBackgroundColor = System.Drawing.Color.White;
            this.txtSourceCode.ReadOnly = false;
            this.txtSourceCode.ReadOnlyBackgroundColor = System.Drawing.Color.White;
            this.txtSourceCode.RefreshEnabled = true;
            this.txtSourceCode.RightJustified = false;
            this.txtSourceCode.Size = new System.Drawing.Size(592, 253);
            this.txtSourceCode.TabIndex = 0;
            this.txtSourceCode.Wrap = false;
            // 
            // customTree1
            // 
            this.customTree1.ActiveNode = null;
            this.customTree1.AdjustItemEvent = null;
            this.customTree1.AllowSelection = false;
            this.customTree1.ClientSearchEvent = null;
            this.customTree1.ClientTextEvent = null;
            this.customTree1.CutNode = null;
            this.customTree1.Debugging = false;
            this.customTree1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.customTree1.FolderControlEnabled = true;
            this.customTree1.GetNextIdEvent = null;
            this.customTree1.ImageIndex = 13;
            this.customTree1.ItemCheckedEvent = null;
            this.customTree1.ItemSelectedEvent = null;
            this.customTree1.Location = new System.Drawing.Point(0, 36);
            this.customTree1.Name = "customTree1";
            this.customTree1.ReadOnly = true;
            this.customTree1.SelectedImageIndex = 13;
            this.customTree1.Size = new System.Drawing.Size(592, 253);
            this.customTree1.TabIndex = 6;
            this.customTree1.UseImages = true;
            this.customTree1.Visible = false;
            this.customTree1.VisibleProperties = true;
            // 
            // gridDebugView
            // 
            this.gridDebugView.AllowUserToAddRows = false;
            this.gridDebugView.AllowUserToDeleteRows = false;
            this.gridDebugView.AllowUserToResizeColumns = false;
            this.gridDebugView.AllowUserToResizeRows = false;
            this.gridDebugView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridDebugView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridDebugView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridDebugView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColPointer,
            this.gridColBreakpoint,
            this.gridColLineNumber,
            this.gridColText});
            this.gridDebugView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridDebugView.Location = new System.Drawing.Point(0, 36);
            this.gridDebugView.MultiSelect = false;
            this.gridDebugView.Name = "gridDebugView";
            this.gridDebugView.ReadOnly = true;
            this.gridDebugView.RowHeadersVisible = false;
            this.gridDebugView.RowTemplate.Height = 20;
            this.gridDebugView.RowTemplate.ReadOnly = true;
            this.gridDebugView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridDebugView.Size = new System.Drawing.Size(592, 253);
            this.gridDebugView.TabIndex = 5;
            this.gridDebugView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridDebugView_CellClick);
            // 
            // gridColPointer
            // 
            dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gridColPointer.DefaultCellStyle = dataGridViewCellStyle24;
            this.gridColPointer.Frozen = true;
            this.gridColPointer.HeaderText = "";
            this.gridColPointer.Name = "gridColPointer";
            this.gridColPointer.ReadOnly = true;
            this.gridColPointer.Width = 40;
            // 
            // gridColBreakpoint
            // 
            dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.gridColBreakpoint.DefaultCellStyle = dataGridViewCellStyle25;
            this.gridColBreakpoint.Frozen = true;
            this.gridColBreakpoint.HeaderText = "BP";
            this.gridColBreakpoint.MaxInputLength = 1;
            this.gridColBreakpoint.Name = "gridColBreakpoint";
            this.gridColBreakpoint.ReadOnly = true;
            this.gridColBreakpoint.Width = 40;
            // 
            // gridColLineNumber
            // 
            dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.gridColLineNumber.DefaultCellStyle = dataGridViewCellStyle26;
            this.gridColLineNumber.HeaderText = "Line";
            this.gridColLineNumber.Name = "gridColLineNumber";
            this.gridColLineNumber.ReadOnly = true;
            this.gridColLineNumber.Width = 50;
            // 
            // gridColText
            // 
            this.gridColText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColText.HeaderText = "Text";
            this.gridColText.Name = "gridColText";
            this.gridColText.ReadOnly = true;
            // 
            // splitContainer3
            // 
            this.splitContainer3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitContainer3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer3.Location = new System.Drawing.Point(0, 0);
            this.splitContainer3.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer3.Name = "splitContainer3";
            // 
            // splitContainer3.Panel1
            // 
            this.splitContainer3.Panel1.Controls.Add(this.gridConsole);
            this.splitContainer3.Panel1.Controls.Add(this.gridCompilerResults);
            this.splitContainer3.Panel1.Controls.Add(this.toolStrip1);
            // 
            // splitContainer3.Panel2
            // 
            this.splitContainer3.Panel2.Controls.Add(this.gridSymbols);
            this.splitContainer3.Panel2.Controls.Add(this.toolStrip3);
            this.splitContainer3.Size = new System.Drawing.Size(592, 252);
            this.splitContainer3.SplitterDistance = 305;
            this.splitContainer3.SplitterWidth = 2;
            this.splitContainer3.TabIndex = 5;
            // 
            // gridConsole
            // 
            this.gridConsole.AllowUserToAddRows = false;
            this.gridConsole.AllowUserToDeleteRows = false;
            this.gridConsole.AllowUserToOrderColumns = true;
            this.gridConsole.AllowUserToResizeRows = false;
            this.gridConsole.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridConsole.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridConsole.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridConsole.ColumnHeadersVisible = false;
            this.gridConsole.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn2});
            this.gridConsole.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridConsole.Location = new System.Drawing.Point(0, 25);
            this.gridConsole.MultiSelect = false;
            this.gridConsole.Name = "gridConsole";
            this.gridConsole.ReadOnly = true;
            this.gridConsole.RowHeadersVisible = false;
            this.gridConsole.RowTemplate.Height = 18;
            this.gridConsole.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridConsole.Size = new System.Drawing.Size(305, 227);
            this.gridConsole.TabIndex = 2;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Value";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // gridCompilerResults
            // 
            this.gridCompilerResults.AllowUserToAddRows = false;
            this.gridCompilerResults.AllowUserToDeleteRows = false;
            this.gridCompilerResults.AllowUserToOrderColumns = true;
            this.gridCompilerResults.AllowUserToResizeRows = false;
            this.gridCompilerResults.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridCompilerResults.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridCompilerResults.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridCompilerResults.ColumnHeadersVisible = false;
            this.gridCompilerResults.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColumnCompileResultType,
            this.gridColumnCompileResultValue});
            this.gridCompilerResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridCompilerResults.Location = new System.Drawing.Point(0, 25);
            this.gridCompilerResults.MultiSelect = false;
            this.gridCompilerResults.Name = "gridCompilerResults";
            this.gridCompilerResults.ReadOnly = true;
            this.gridCompilerResults.RowHeadersVisible = false;
            this.gridCompilerResults.RowTemplate.Height = 18;
            this.gridCompilerResults.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridCompilerResults.Size = new System.Drawing.Size(305, 227);
            this.gridCompilerResults.TabIndex = 1;
            this.gridCompilerResults.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridCompilerResults_CellMouseDoubleClick);
            // 
            // gridColumnCompileResultType
            // 
            this.gridColumnCompileResultType.HeaderText = "Type";
            this.gridColumnCompileResultType.Name = "gridColumnCompileResultType";
            this.gridColumnCompileResultType.ReadOnly = true;
            // 
            // gridColumnCompileResultValue
            // 
            this.gridColumnCompileResultValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColumnCompileResultValue.HeaderText = "Value";
            this.gridColumnCompileResultValue.Name = "gridColumnCompileResultValue";
            this.gridColumnCompileResultValue.ReadOnly = true;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnCompilerResults,
            this.btnConsole});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(305, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnCompilerResults
            // 
            this.btnCompilerResults.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnCompilerResults.ForeColor = System.Drawing.Color.Blue;
            this.btnCompilerResults.Image = ((System.Drawing.Image)(resources.GetObject("btnCompilerResults.Image")));
            this.btnCompilerResults.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCompilerResults.Name = "btnCompilerResults";
            this.btnCompilerResults.Size = new System.Drawing.Size(85, 22);
            this.btnCompilerResults.Text = "compiler results";
            this.btnCompilerResults.Click += new System.EventHandler(this.btnCompilerResults_Click);
            // 
            // btnConsole
            // 
            this.btnConsole.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnConsole.ForeColor = System.Drawing.Color.Blue;
            this.btnConsole.Image = ((System.Drawing.Image)(resources.GetObject("btnConsole.Image")));
            this.btnConsole.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnConsole.Name = "btnConsole";
            this.btnConsole.Size = new System.Drawing.Size(47, 22);
            this.btnConsole.Text = "console";
            this.btnConsole.Click += new System.EventHandler(this.btnConsole_Click);
            // 
            // gridSymbols
            // 
            this.gridSymbols.AllowUserToAddRows = false;
            this.gridSymbols.AllowUserToDeleteRows = false;
            this.gridSymbols.AllowUserToResizeRows = false;
            this.gridSymbols.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridSymbols.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridSymbols.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColSymbolName,
            this.gridColSymbolType,
            this.gridColSymbolValue});
            this.gridSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSymbols.GridColor = System.Drawing.Color.WhiteSmoke;
            this.gridSymbols.Location = new System.Drawing.Point(0, 25);
            this.gridSymbols.Margin = new System.Windows.Forms.Padding(2);
            this.gridSymbols.MultiSelect = false;
            this.gridSymbols.Name = "gridSymbols";
            this.gridSymbols.ReadOnly = true;
            this.gridSymbols.RowHeadersVisible = false;
            dataGridViewCellStyle27.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridSymbols.RowsDefaultCellStyle = dataGridViewCellStyle27;
            this.gridSymbols.RowTemplate.Height = 20;
            this.gridSymbols.Size = new System.Drawing.Size(285, 227);
            this.gridSymbols.TabIndex = 2;
            this.gridSymbols.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridSymbols_CellMouseDoubleClick);
            // 
            // gridColSymbolName
            // 
            this.gridColSymbolName.HeaderText = "Name";
            this.gridColSymbolName.Name = "gridColSymbolName";
            this.gridColSymbolName.ReadOnly = true;
            this.gridColSymbolName.Width = 110;
            // 
            // gridColSymbolType
            // 
            this.gridColSymbolType.HeaderText = "Type";
            this.gridColSymbolType.Name = "gridColSymbolType";
            this.gridColSymbolType.ReadOnly = true;
            this.gridColSymbolType.Width = 70;
            // 
            // gridColSymbolValue
            // 
            this.gridColSymbolValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColSymbolValue.HeaderText = "Value";
            this.gridColSymbolValue.Name = "gridColSymbolValue";
            this.gridColSymbolValue.ReadOnly = true;
            // 
            // toolStrip3
            // 
            this.toolStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2});
            this.toolStrip3.Location = new System.Drawing.Point(0, 0);
            this.toolStrip3.Name = "toolStrip3";
            this.toolStrip3.Size = new System.Drawing.Size(285, 25);
            this.toolStrip3.TabIndex = 4;
            this.toolStrip3.Text = "toolStrip3";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel2.ForeColor = System.Drawing.Color.Blue;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(54, 22);
            this.toolStripLabel2.Text = "symbols";
            // 
            // panelWatchers
            // 
            this.panelWatchers.Controls.Add(this.tabControl1);
            this.panelWatchers.Controls.Add(this.toolStrip4);
            this.panelWatchers.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelWatchers.Location = new System.Drawing.Point(595, 0);
            this.panelWatchers.Name = "panelWatchers";
            this.panelWatchers.Size = new System.Drawing.Size(200, 545);
            this.panelWatchers.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl1.Controls.Add(this.tabWatch1);
            this.tabControl1.Controls.Add(this.tabWatch2);
            this.tabControl1.Controls.Add(this.tabWatch3);
            this.tabControl1.Controls.Add(this.tabWatch4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 25);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(200, 520);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabWatch1
            // 
            this.tabWatch1.Controls.Add(this.symbolWatcher1);
            this.tabWatch1.Location = new System.Drawing.Point(4, 4);
            this.tabWatch1.Name = "tabWatch1";
            this.tabWatch1.Padding = new System.Windows.Forms.Padding(3);
            this.tabWatch1.Size = new System.Drawing.Size(192, 494);
            this.tabWatch1.TabIndex = 0;
            this.tabWatch1.Text = "Watch 1";
            this.tabWatch1.UseVisualStyleBackColor = true;
            // 
            // symbolWatcher1
            // 
            this.symbolWatcher1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolWatcher1.Location = new System.Drawing.Point(3, 3);
            this.symbolWatcher1.Name = "symbolWatcher1";
            this.symbolWatcher1.Size = new System.Drawing.Size(186, 488);
            this.symbolWatcher1.TabIndex = 0;
            // 
            // tabWatch2
            // 
            this.tabWatch2.Controls.Add(this.symbolWatcher2);
            this.tabWatch2.Location = new System.Drawing.Point(4, 4);
            this.tabWatch2.Name = "tabWatch2";
            this.tabWatch2.Padding = new System.Windows.Forms.Padding(3);
            this.tabWatch2.Size = new System.Drawing.Size(192, 494);
            this.tabWatch2.TabIndex = 1;
            this.tabWatch2.Text = "Watch 2";
            this.tabWatch2.UseVisualStyleBackColor = true;
            // 
            // symbolWatcher2
            // 
            this.symbolWatcher2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolWatcher2.Location = new System.Drawing.Point(3, 3);
            this.symbolWatcher2.Name = "symbolWatcher2";
            this.symbolWatcher2.Size = new System.Drawing.Size(186, 488);
            this.symbolWatcher2.TabIndex = 0;
            // 
            // tabWatch3
            // 
            this.tabWatch3.Controls.Add(this.symbolWatcher3);
            this.tabWatch3.Location = new System.Drawing.Point(4, 4);
            this.tabWatch3.Name = "tabWatch3";
            this.tabWatch3.Padding = new System.Windows.Forms.Padding(3);
            this.tabWatch3.Size = new System.Drawing.Size(192, 494);
            this.tabWatch3.TabIndex = 2;
            this.tabWatch3.Text = "Watch 3";
            this.tabWatch3.UseVisualStyleBackColor = true;
            // 
            // symbolWatcher3
            // 
            this.symbolWatcher3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolWatcher3.Location = new System.Drawing.Point(3, 3);
            this.symbolWatcher3.Name = "symbolWatcher3";
            this.symbolWatcher3.Size = new System.Drawing.Size(186, 488);
            this.symbolWatcher3.TabIndex = 0;
            // 
            // tabWatch4
            // 
            this.tabWatch4.Controls.Add(this.symbolWatcher4);
            this.tabWatch4.Location = new System.Drawing.Point(4, 4);
            this.tabWatch4.Name = "tabWatch4";
            this.tabWatch4.Padding = new System.Windows.Forms.Padding(3);
            this.tabWatch4.Size = new System.Drawing.Size(192, 494);
            this.tabWatch4.TabIndex = 3;
            this.tabWatch4.Text = "Watch 4";
            this.tabWatch4.UseVisualStyleBackColor = true;
            // 
            // symbolWatcher4
            // 
            this.symbolWatcher4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.symbolWatcher4.Location = new System.Drawing.Point(3, 3);
            this.symbolWatcher4.Name = "symbolWatcher4";
            this.symbolWatcher4.Size = new System.Drawing.Size(186, 488);
            this.symbolWatcher4.TabIndex = 0;
            // 
            // toolStrip4
            // 
            this.toolStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblWatchedSymbol,
            this.btnCloseWatchers});
            this.toolStrip4.Location = new System.Drawing.Point(0, 0);
            this.toolStrip4.Name = "toolStrip4";
            this.toolStrip4.Size = new System.Drawing.Size(200, 25);
            this.toolStrip4.TabIndex = 2;
            this.toolStrip4.Text = "toolStrip4";
            // 
            // lblWatchedSymbol
            // 
            this.lblWatchedSymbol.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblWatchedSymbol.ForeColor = System.Drawing.Color.Blue;
            this.lblWatchedSymbol.Name = "lblWatchedSymbol";
            this.lblWatchedSymbol.Size = new System.Drawing.Size(0, 22);
            // 
            // btnCloseWatchers
            // 
            this.btnCloseWatchers.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btnCloseWatchers.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnCloseWatchers.Image = ((System.Drawing.Image)(resources.GetObject("btnCloseWatchers.Image")));
            this.btnCloseWatchers.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCloseWatchers.Name = "btnCloseWatchers";
            this.btnCloseWatchers.Size = new System.Drawing.Size(23, 22);
            this.btnCloseWatchers.Text = "toolStripButton1";
            this.btnCloseWatchers.ToolTipText = "Close properties window";
            this.btnCloseWatchers.Click += new System.EventHandler(this.btnCloseWatchers_Click);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Right;
            this.splitter1.Location = new System.Drawing.Point(592, 0);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(3, 545);
            this.splitter1.TabIndex = 2;
            this.splitter1.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Image = ((System.Drawing.Image)(resources.GetObject("btnCancel.Image")));
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(43, 33);
            this.btnCancel.Text = "Cancel";
            this.btnCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCancel.ToolTipText = "Cancel and ignore changes";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // RulesDebugger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelWatchers);
            this.Name = "RulesDebugger";
            this.Size = new System.Drawing.Size(795, 545);
            this.Load += new System.EventHandler(this.RulesDebugger_Load);
            this.toolStrip2.ResumeLayout(false);
            this.toolStrip2.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDebugView)).EndInit();
            this.splitContainer3.Panel1.ResumeLayout(false);
            this.splitContainer3.Panel1.PerformLayout();
            this.splitContainer3.Panel2.ResumeLayout(false);
            this.splitContainer3.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
            this.splitContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridConsole)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCompilerResults)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols)).EndInit();
            this.toolStrip3.ResumeLayout(false);
            this.toolStrip3.PerformLayout();
            this.panelWatchers.ResumeLayout(false);
            this.panelWatchers.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabWatch1.ResumeLayout(false);
            this.tabWatch2.ResumeLayout(false);
            this.tabWatch3.ResumeLayout(false);
            this.tabWatch4.ResumeLayout(false);
            this.toolStrip4.ResumeLayout(false);
            this.toolStrip4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
