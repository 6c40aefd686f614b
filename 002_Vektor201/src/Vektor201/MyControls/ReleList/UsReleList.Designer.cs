namespace Vektor201.MyControls.ReleList
{
    partial class UsReleList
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
            this.SuspendLayout();
            // 
            // UsReleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UsReleList";
            this.Size = new System.Drawing.Size(429, 443);
            this.Click += new System.EventHandler(this.UsReleList_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UsReleList_Paint);
            this.Resize += new System.EventHandler(this.UsReleList_Resize);
            this.ResumeLayout(false);
        }
    }
}
