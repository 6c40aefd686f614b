namespace Vektor201.FormIntegrated
{
  partial class FState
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
      this.usListState1 = new Vektor201.MyControls.State.UsListState();
      this.SuspendLayout();
      // 
      // usListState1
      // 
      this.usListState1.AutoScroll = true;
      this.usListState1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.usListState1.Location = new System.Drawing.Point(0, 0);
      this.usListState1.Name = "usListState1";
      this.usListState1.Size = new System.Drawing.Size(1023, 617);
      this.usListState1.TabIndex = 0;
      this.usListState1.AutoCheckClick += new Vektor201.MyControls.State.UsListState.AutoCheckClickD(this.usListState1_AutoCheckClick);
      // 
      // FState
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(1023, 617);
      this.Controls.Add(this.usListState1);
      this.Name = "FState";
      this.Text = "Неисправности/Информация адресных устройств";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FState_FormClosing);
      this.ResumeLayout(false);
    }

    private Vektor201.MyControls.State.UsListState usListState1;
  }
}
