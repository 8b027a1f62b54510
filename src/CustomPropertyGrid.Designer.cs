namespace CommonControls
{
    partial class CustomPropertyGrid
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.gridControl = new System.Windows.Forms.DataGridView();
            this.gridColName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.gridColValueSaved = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).BeginInit();
            this.SuspendLayout();
            // 
            // gridControl
            // 
            this.gridControl.AllowUserToAddRows = false;
            this.gridControl.AllowUserToDeleteRows = false;
            this.gridControl.AllowUserToResizeRows = false;
            this.gridControl.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridControl.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridControl.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridControl.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.gridColName,
            this.gridColValue,
            this.gridColValueSaved});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridControl.DefaultCellStyle = dataGridViewCellStyle1;
            this.gridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl.GridColor = System.Drawing.SystemColors.Window;
            this.gridControl.Location = new System.Drawing.Point(0, 0);
            this.gridControl.MultiSelect = false;
            this.gridControl.Name = "gridControl";
            this.gridControl.RowHeadersVisible = false;
            this.gridControl.RowTemplate.Height = 18;
            this.gridControl.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridControl.Size = new System.Drawing.Size(221, 193);
            this.gridControl.TabIndex = 0;
            this.gridControl.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridControl_CellClick);
            this.gridControl.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridControl_CellMouseDoubleClick);
            this.gridControl.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridControl_CellValueChanged);
            // 
            // gridColName
            // 
            this.gridColName.HeaderText = "Name";
            this.gridColName.Name = "gridColName";
            this.gridColName.ReadOnly = true;
            // 
            // gridColValue
            // 
            this.gridColValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.gridColValue.HeaderText = "Value";
            this.gridColValue.Name = "gridColValue";
            // 
            // gridColValueSaved
            // 
            this.gridColValueSaved.HeaderText = "ValueSaved";
            this.gridColValueSaved.Name = "gridColValueSaved";
            this.gridColValueSaved.ReadOnly = true;
            this.gridColValueSaved.Visible = false;
            // 
            // CustomPropertyGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl);
            this.Name = "CustomPropertyGrid";
            this.Size = new System.Drawing.Size(221, 193);
            this.Load += new System.EventHandler(this.CustomPropertyGrid_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView gridControl;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColName;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn gridColValueSaved;
    }
}
