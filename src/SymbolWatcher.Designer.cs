namespace CommonControls
{
    partial class SymbolWatcher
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
            this.gridValues = new System.Windows.Forms.DataGridView();
            this.gridColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).BeginInit();
            this.SuspendLayout();
            // 
            // gridValues
            // 
            this.gridValues.AllowUserToAddRows = false;
            this.gridValues.AllowUserToDeleteRows = false;
            this.gridValues.AllowUserToResizeRows = false;
            this.gridValues.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridValues.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridValues.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColName,
            this.gridColValue});
            this.gridValues.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridValues.GridColor = System.Drawing.Color.WhiteSmoke;
            this.gridValues.Location = new System.Drawing.Point(0, 0);
            this.gridValues.Name = "gridValues";
            this.gridValues.ReadOnly = true;
            this.gridValues.RowHeadersVisible = false;
            this.gridValues.RowTemplate.Height = 20;
            this.gridValues.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridValues.Size = new System.Drawing.Size(186, 300);
            this.gridValues.TabIndex = 0;
            // 
            // gridColName
            // 
            this.gridColName.HeaderText = "Name";
            this.gridColName.Name = "gridColName";
            this.gridColName.ReadOnly = true;
            this.gridColName.Width = 80;
            // 
            // gridColValue
            // 
            this.gridColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColValue.HeaderText = "Value";
            this.gridColValue.Name = "gridColValue";
            this.gridColValue.ReadOnly = true;
            // 
            // SymbolWatcher
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridValues);
            this.Name = "SymbolWatcher";
            this.Size = new System.Drawing.Size(186, 300);
            this.Load += new System.EventHandler(this.SymbolWatcher_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridValues)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView gridValues;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColValue;
    }
}
