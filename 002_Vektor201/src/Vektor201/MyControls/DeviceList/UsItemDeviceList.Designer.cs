namespace Vektor201.MyControls.DeviceList
{
  partial class UsItemDeviceList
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
      this.panelEditDescription = new System.Windows.Forms.Panel();
      this.tbDescription = new System.Windows.Forms.TextBox();
      this.label1 = new System.Windows.Forms.Label();
      this.panelEditDescription.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelEditDescription
      // 
      this.panelEditDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panelEditDescription.Controls.Add(this.tbDescription);
      this.panelEditDescription.Controls.Add(this.label1);
      this.panelEditDescription.Location = new System.Drawing.Point(3, 30);
      this.panelEditDescription.Name = "panelEditDescription";
      this.panelEditDescription.Size = new System.Drawing.Size(284, 28);
      this.panelEditDescription.TabIndex = 1;
      this.panelEditDescription.Visible = false;
      this.panelEditDescription.Click += new System.EventHandler(this.UsItemDeviceList_Click);
      // 
      // tbDescription
      // 
      this.tbDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.tbDescription.Location = new System.Drawing.Point(71, 3);
      this.tbDescription.MaxLength = 10;
      this.tbDescription.Name = "tbDescription";
      this.tbDescription.Size = new System.Drawing.Size(210, 20);
      this.tbDescription.TabIndex = 1;
      this.tbDescription.TextChanged += new System.EventHandler(this.TbDescription_TextChanged);
      // 
      // label1
      // 
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(3, 6);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(63, 13);
      this.label1.TabIndex = 0;
      this.label1.Text = "Описание: ";
      this.label1.Click += new System.EventHandler(this.UsItemDeviceList_Click);
      // 
      // UsItemDeviceList
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.panelEditDescription);
      this.Name = "UsItemDeviceList";
      this.Size = new System.Drawing.Size(290, 61);
      this.Click += new System.EventHandler(this.UsItemDeviceList_Click);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.UsItemDeviceList_Paint);
      this.Resize += new System.EventHandler(this.UsItemDeviceList_Resize);
      this.panelEditDescription.ResumeLayout(false);
      this.panelEditDescription.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel panelEditDescription;
    private System.Windows.Forms.TextBox tbDescription;
    private System.Windows.Forms.Label label1;
  }
}
