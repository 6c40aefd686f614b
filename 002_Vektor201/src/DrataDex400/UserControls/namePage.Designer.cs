namespace DrataDex400.UserControls
{
  partial class namePage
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
      this.labName = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labName
      // 
      this.labName.Dock = System.Windows.Forms.DockStyle.Fill;
      this.labName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold);
      this.labName.Location = new System.Drawing.Point(0, 0);
      this.labName.Name = "labName";
      this.labName.Size = new System.Drawing.Size(361, 42);
      this.labName.TabIndex = 0;
      this.labName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // namePage
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.labName);
      this.Name = "namePage";
      this.Size = new System.Drawing.Size(361, 42);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Label labName;
  }
}
