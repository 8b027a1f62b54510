namespace CommonControls
{
    partial class frmSetSymbolValues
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
            this.gridSymbols = new System.Windows.Forms.DataGridView();
            this.gridColSymbolName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColSymbolValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColSymbolFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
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
            this.gridColSymbolValue,
            this.gridColSymbolFile});
            this.gridSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSymbols.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridSymbols.GridColor = System.Drawing.Color.WhiteSmoke;
            this.gridSymbols.Location = new System.Drawing.Point(0, 0);
            this.gridSymbols.MultiSelect = false;
            this.gridSymbols.Name = "gridSymbols";
            this.gridSymbols.RowHeadersVisible = false;
            this.gridSymbols.RowTemplate.Height = 20;
            this.gridSymbols.Size = new System.Drawing.Size(584, 233);
            this.gridSymbols.TabIndex = 0;
            // 
            // gridColSymbolName
            // 
            this.gridColSymbolName.HeaderText = "Symbol";
            this.gridColSymbolName.Name = "gridColSymbolName";
            this.gridColSymbolName.ReadOnly = true;
            this.gridColSymbolName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.gridColSymbolName.Width = 130;
            // 
            // gridColSymbolValue
            // 
            this.gridColSymbolValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColSymbolValue.FillWeight = 50F;
            this.gridColSymbolValue.HeaderText = "Value";
            this.gridColSymbolValue.Name = "gridColSymbolValue";
            this.gridColSymbolValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // gridColSymbolFile
            // 
            this.gridColSymbolFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColSymbolFile.FillWeight = 50F;
            this.gridColSymbolFile.HeaderText = "File (instead of value)";
            this.gridColSymbolFile.Name = "gridColSymbolFile";
            this.gridColSymbolFile.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 233);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 28);
            this.panel1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(425, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(506, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmSetSymbolValues
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(584, 261);
            this.Controls.Add(this.gridSymbols);
            this.Controls.Add(this.panel1);
            this.MinimizeBox = false;
            this.Name = "frmSetSymbolValues";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Symbol Values";
            ((System.ComponentModel.ISupportInitialize)(this.gridSymbols)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridSymbols;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSymbolName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSymbolValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColSymbolFile;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
