namespace CommonControls
{
    partial class CommonText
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
            this.panelGutter = new CommonControls.CommonText.GutterPanel();
            this.txtEditor = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // panelGutter
            // 
            this.panelGutter.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.panelGutter.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelGutter.Location = new System.Drawing.Point(0, 0);
            this.panelGutter.Name = "panelGutter";
            this.panelGutter.Size = new System.Drawing.Size(40, 200);
            this.panelGutter.TabIndex = 1;
            this.panelGutter.Paint += new System.Windows.Forms.PaintEventHandler(this.panelGutter_Paint);
            // 
            // txtEditor
            // 
            this.txtEditor.AcceptsTab = true;
            this.txtEditor.BackColor = System.Drawing.Color.White;
            this.txtEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEditor.DetectUrls = false;
            this.txtEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtEditor.HideSelection = false;
            this.txtEditor.Location = new System.Drawing.Point(40, 0);
            this.txtEditor.Name = "txtEditor";
            this.txtEditor.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
            this.txtEditor.Size = new System.Drawing.Size(260, 200);
            this.txtEditor.TabIndex = 0;
            this.txtEditor.Text = "";
            this.txtEditor.WordWrap = false;
            this.txtEditor.SelectionChanged += new System.EventHandler(this.txtEditor_SelectionChanged);
            this.txtEditor.VScroll += new System.EventHandler(this.txtEditor_VScroll);
            this.txtEditor.TextChanged += new System.EventHandler(this.txtEditor_TextChanged);
            this.txtEditor.Resize += new System.EventHandler(this.txtEditor_VScroll);
            // 
            // CommonText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.txtEditor);
            this.Controls.Add(this.panelGutter);
            this.Name = "CommonText";
            this.Size = new System.Drawing.Size(300, 200);
            this.ResumeLayout(false);
        }

        private CommonControls.CommonText.GutterPanel panelGutter;
        private System.Windows.Forms.RichTextBox txtEditor;
    }
}
