namespace DrataDex400.UserControls.Journal
{
  partial class JournalBlock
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
      this.listView1 = new System.Windows.Forms.ListView();
      this.columnTime = new System.Windows.Forms.ColumnHeader();
      this.columnEvent = new System.Windows.Forms.ColumnHeader();
      this.SuspendLayout();
      // 
      // listView1
      // 
      this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnTime,
            this.columnEvent});
      this.listView1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.listView1.FullRowSelect = true;
      this.listView1.HideSelection = false;
      this.listView1.Location = new System.Drawing.Point(0, 0);
      this.listView1.Name = "listView1";
      this.listView1.Size = new System.Drawing.Size(1050, 707);
      this.listView1.TabIndex = 0;
      this.listView1.UseCompatibleStateImageBehavior = false;
      this.listView1.View = System.Windows.Forms.View.Details;
      // 
      // columnTime
      // 
      this.columnTime.Text = "Время";
      this.columnTime.Width = 130;
      // 
      // columnEvent
      // 
      this.columnEvent.Text = "Событие";
      this.columnEvent.Width = 880;
      // 
      // JournalBlock
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.listView1);
      this.Name = "JournalBlock";
      this.Size = new System.Drawing.Size(1050, 707);
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.ListView listView1;
    private System.Windows.Forms.ColumnHeader columnTime;
    private System.Windows.Forms.ColumnHeader columnEvent;
  }
}
