namespace CommonControls
{
    partial class frmViewItems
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.gridItems = new System.Windows.Forms.DataGridView();
            this.gridColItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColItemValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 239);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(449, 26);
            this.panel1.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnOK.Location = new System.Drawing.Point(0, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(60, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // gridItems
            // 
            this.gridItems.AllowUserToAddRows = false;
            this.gridItems.AllowUserToDeleteRows = false;
            this.gridItems.AllowUserToResizeRows = false;
            this.gridItems.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridItems.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridItems.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColItemName,
            this.gridColItemValue});
            this.gridItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridItems.GridColor = System.Drawing.Color.WhiteSmoke;
            this.gridItems.Location = new System.Drawing.Point(0, 0);
            this.gridItems.Name = "gridItems";
            this.gridItems.RowHeadersVisible = false;
            this.gridItems.RowTemplate.Height = 20;
            this.gridItems.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridItems.Size = new System.Drawing.Size(449, 239);
            this.gridItems.TabIndex = 2;
            // 
            // gridColItemName
            // 
            this.gridColItemName.HeaderText = "Item name";
            this.gridColItemName.Name = "gridColItemName";
            this.gridColItemName.ReadOnly = true;
            this.gridColItemName.Width = 150;
            // 
            // gridColItemValue
            // 
            this.gridColItemValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColItemValue.HeaderText = "Item value";
            this.gridColItemValue.Name = "gridColItemValue";
            this.gridColItemValue.ReadOnly = true;
            // 
            // frmViewItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(449, 265);
            this.Controls.Add(this.gridItems);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmViewItems";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Errors";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmViewItems_FormClosing);
            this.Load += new System.EventHandler(this.frmViewItems_Load);
            this.ResizeEnd += new System.EventHandler(this.frmViewItems_ResizeEnd);
            this.LocationChanged += new System.EventHandler(this.frmViewItems_LocationChanged);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridItems)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.DataGridView gridItems;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColItemValue;
    }
}
