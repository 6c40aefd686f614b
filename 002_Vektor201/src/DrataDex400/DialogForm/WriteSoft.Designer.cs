namespace DrataDex400.DialogForm
{
  partial class WriteSoft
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
      this.labFile = new System.Windows.Forms.Label();
      this.tbFile = new System.Windows.Forms.TextBox();
      this.btSelectFile = new System.Windows.Forms.Button();
      this.btWrite = new System.Windows.Forms.Button();
      this.progressBar1 = new System.Windows.Forms.ProgressBar();
      this.labInfo = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // labFile
      // 
      this.labFile.AutoSize = true;
      this.labFile.Location = new System.Drawing.Point(12, 15);
      this.labFile.Name = "labFile";
      this.labFile.Size = new System.Drawing.Size(98, 13);
      this.labFile.TabIndex = 0;
      this.labFile.Text = "Файл прошивки";
      // 
      // tbFile
      // 
      this.tbFile.Location = new System.Drawing.Point(116, 12);
      this.tbFile.Name = "tbFile";
      this.tbFile.ReadOnly = true;
      this.tbFile.Size = new System.Drawing.Size(250, 20);
      this.tbFile.TabIndex = 1;
      // 
      // btSelectFile
      // 
      this.btSelectFile.Location = new System.Drawing.Point(372, 10);
      this.btSelectFile.Name = "btSelectFile";
      this.btSelectFile.Size = new System.Drawing.Size(100, 23);
      this.btSelectFile.TabIndex = 2;
      this.btSelectFile.Text = "Выбрать файл";
      this.btSelectFile.UseVisualStyleBackColor = true;
      this.btSelectFile.Click += new System.EventHandler(this.btSelectFile_Click);
      // 
      // btWrite
      // 
      this.btWrite.Enabled = false;
      this.btWrite.Location = new System.Drawing.Point(372, 39);
      this.btWrite.Name = "btWrite";
      this.btWrite.Size = new System.Drawing.Size(100, 23);
      this.btWrite.TabIndex = 3;
      this.btWrite.Text = "Записать";
      this.btWrite.UseVisualStyleBackColor = true;
      this.btWrite.Click += new System.EventHandler(this.btWrite_Click);
      // 
      // progressBar1
      // 
      this.progressBar1.Location = new System.Drawing.Point(15, 39);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new System.Drawing.Size(351, 23);
      this.progressBar1.TabIndex = 4;
      // 
      // labInfo
      // 
      this.labInfo.AutoSize = true;
      this.labInfo.Location = new System.Drawing.Point(12, 72);
      this.labInfo.Name = "labInfo";
      this.labInfo.Size = new System.Drawing.Size(0, 13);
      this.labInfo.TabIndex = 5;
      // 
      // WriteSoft
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(484, 96);
      this.Controls.Add(this.labInfo);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.btWrite);
      this.Controls.Add(this.btSelectFile);
      this.Controls.Add(this.tbFile);
      this.Controls.Add(this.labFile);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "WriteSoft";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Прошивка прибора";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label labFile;
    private System.Windows.Forms.TextBox tbFile;
    private System.Windows.Forms.Button btSelectFile;
    private System.Windows.Forms.Button btWrite;
    private System.Windows.Forms.ProgressBar progressBar1;
    private System.Windows.Forms.Label labInfo;
  }
}
