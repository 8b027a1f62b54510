namespace CommonControls
{
    partial class frmViewIcode
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridIcode = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.gridColLineNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColIcodeNumber = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColTokenType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColOper = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColOp1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColOp2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColRes = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColSym = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColJump = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColArgs = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColFlags = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColSourceText = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridIcode)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridIcode
            // 
            this.gridIcode.AllowUserToAddRows = false;
            this.gridIcode.AllowUserToDeleteRows = false;
            this.gridIcode.AllowUserToResizeRows = false;
            this.gridIcode.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridIcode.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridIcode.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColLineNumber,
            this.gridColIcodeNumber,
            this.gridColTokenType,
            this.gridColOper,
            this.gridColOp1,
            this.gridColOp2,
            this.gridColRes,
            this.gridColSym,
            this.gridColJump,
            this.gridColArgs,
            this.gridColFlags,
            this.gridColSourceText});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridIcode.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridIcode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridIcode.GridColor = System.Drawing.Color.WhiteSmoke;
            this.gridIcode.Location = new System.Drawing.Point(0, 0);
            this.gridIcode.Name = "gridIcode";
            this.gridIcode.RowHeadersVisible = false;
            this.gridIcode.RowTemplate.Height = 20;
            this.gridIcode.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridIcode.Size = new System.Drawing.Size(1038, 330);
            this.gridIcode.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 330);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1038, 26);
            this.panel1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(0, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gridColLineNumber
            // 
            this.gridColLineNumber.HeaderText = "Line";
            this.gridColLineNumber.Name = "gridColLineNumber";
            this.gridColLineNumber.ReadOnly = true;
            this.gridColLineNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColLineNumber.Width = 40;
            // 
            // gridColIcodeNumber
            // 
            this.gridColIcodeNumber.HeaderText = "Icode";
            this.gridColIcodeNumber.Name = "gridColIcodeNumber";
            this.gridColIcodeNumber.ReadOnly = true;
            this.gridColIcodeNumber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColIcodeNumber.Width = 50;
            // 
            // gridColTokenType
            // 
            this.gridColTokenType.HeaderText = "Token";
            this.gridColTokenType.Name = "gridColTokenType";
            this.gridColTokenType.ReadOnly = true;
            this.gridColTokenType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridColOper
            // 
            this.gridColOper.HeaderText = "Oper";
            this.gridColOper.Name = "gridColOper";
            this.gridColOper.ReadOnly = true;
            this.gridColOper.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColOper.Width = 50;
            // 
            // gridColOp1
            // 
            this.gridColOp1.HeaderText = "Op1";
            this.gridColOp1.Name = "gridColOp1";
            this.gridColOp1.ReadOnly = true;
            this.gridColOp1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridColOp2
            // 
            this.gridColOp2.HeaderText = "Op2";
            this.gridColOp2.Name = "gridColOp2";
            this.gridColOp2.ReadOnly = true;
            this.gridColOp2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridColRes
            // 
            this.gridColRes.HeaderText = "Res";
            this.gridColRes.Name = "gridColRes";
            this.gridColRes.ReadOnly = true;
            this.gridColRes.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridColSym
            // 
            this.gridColSym.HeaderText = "Sym";
            this.gridColSym.Name = "gridColSym";
            this.gridColSym.ReadOnly = true;
            this.gridColSym.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridColJump
            // 
            this.gridColJump.HeaderText = "Jump";
            this.gridColJump.Name = "gridColJump";
            this.gridColJump.ReadOnly = true;
            this.gridColJump.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColJump.Width = 50;
            // 
            // gridColArgs
            // 
            this.gridColArgs.HeaderText = "Args";
            this.gridColArgs.Name = "gridColArgs";
            this.gridColArgs.ReadOnly = true;
            this.gridColArgs.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColArgs.Width = 40;
            // 
            // gridColFlags
            // 
            this.gridColFlags.HeaderText = "Flags";
            this.gridColFlags.Name = "gridColFlags";
            this.gridColFlags.ReadOnly = true;
            this.gridColFlags.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColFlags.Width = 50;
            // 
            // gridColSourceText
            // 
            this.gridColSourceText.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColSourceText.HeaderText = "Source Text";
            this.gridColSourceText.Name = "gridColSourceText";
            this.gridColSourceText.ReadOnly = true;
            this.gridColSourceText.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // frmViewIcode
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(1038, 356);
            this.Controls.Add(this.gridIcode);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewIcode";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Icode (runtime)";
            this.Load += new System.EventHandler(this.frmViewIcode_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridIcode)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridIcode;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColLineNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColIcodeNumber;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColTokenType;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColOper;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColOp1;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColOp2;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColRes;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSym;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColJump;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColArgs;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColFlags;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSourceText;
    }
}
