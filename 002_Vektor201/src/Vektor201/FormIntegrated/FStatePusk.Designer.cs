namespace Vektor201.FormIntegrated
{
  partial class FStatePusk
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
      this.btSaveToFile = new System.Windows.Forms.Button();
      this.labInfo = new System.Windows.Forms.Label();
      this.btStart = new System.Windows.Forms.Button();
      this.btClose = new System.Windows.Forms.Button();
      this.panelItems = new System.Windows.Forms.Panel();
      this.panel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btSaveToFile);
      this.panel1.Controls.Add(this.labInfo);
      this.panel1.Controls.Add(this.btStart);
      this.panel1.Controls.Add(this.btClose);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.panel1.Location = new System.Drawing.Point(0, 562);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(573, 37);
      this.panel1.TabIndex = 0;
      // 
      // btSaveToFile
      // 
      this.btSaveToFile.Location = new System.Drawing.Point(93, 6);
      this.btSaveToFile.Name = "btSaveToFile";
      this.btSaveToFile.Size = new System.Drawing.Size(119, 23);
      this.btSaveToFile.TabIndex = 2;
      this.btSaveToFile.Text = "Сохранить в файл";
      this.btSaveToFile.UseVisualStyleBackColor = true;
      this.btSaveToFile.Click += new System.EventHandler(this.btSaveToFile_Click);
      // 
      // labInfo
      // 
      this.labInfo.AutoSize = true;
      this.labInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
      this.labInfo.Location = new System.Drawing.Point(229, 8);
      this.labInfo.Name = "labInfo";
      this.labInfo.Size = new System.Drawing.Size(0, 20);
      this.labInfo.TabIndex = 1;
      // 
      // btStart
      // 
      this.btStart.Location = new System.Drawing.Point(12, 6);
      this.btStart.Name = "btStart";
      this.btStart.Size = new System.Drawing.Size(75, 23);
      this.btStart.TabIndex = 0;
      this.btStart.Text = "Запустить";
      this.btStart.UseVisualStyleBackColor = true;
      this.btStart.Click += new System.EventHandler(this.btStart_Click);
      // 
      // btClose
      // 
      this.btClose.Location = new System.Drawing.Point(486, 6);
      this.btClose.Name = "btClose";
      this.btClose.Size = new System.Drawing.Size(75, 23);
      this.btClose.TabIndex = 0;
      this.btClose.Text = "Закрыть";
      this.btClose.UseVisualStyleBackColor = true;
      this.btClose.Click += new System.EventHandler(this.btClose_Click);
      // 
      // panelItems
      // 
      this.panelItems.AutoScroll = true;
      this.panelItems.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panelItems.Location = new System.Drawing.Point(0, 0);
      this.panelItems.Name = "panelItems";
      this.panelItems.Size = new System.Drawing.Size(573, 562);
      this.panelItems.TabIndex = 0;
      // 
      // FStatePusk
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(573, 599);
      this.Controls.Add(this.panelItems);
      this.Controls.Add(this.panel1);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FStatePusk";
      this.Text = "Измерение характеристик адресных линий прибора";
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.ResumeLayout(false);
    }

    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.Button btClose;
    private System.Windows.Forms.Panel panelItems;
    private System.Windows.Forms.Label labInfo;
    private System.Windows.Forms.Button btStart;
    private System.Windows.Forms.Button btSaveToFile;
  }
}
