namespace DrataDex400.DialogForm
{
  partial class SelectTypeFile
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
      this.rbCSV = new System.Windows.Forms.RadioButton();
      this.rbTXT = new System.Windows.Forms.RadioButton();
      this.labPath = new System.Windows.Forms.Label();
      this.tbPath = new System.Windows.Forms.TextBox();
      this.btPath = new System.Windows.Forms.Button();
      this.labNameFile = new System.Windows.Forms.Label();
      this.tbNameFile = new System.Windows.Forms.TextBox();
      this.labMessage = new System.Windows.Forms.Label();
      this.btOk = new System.Windows.Forms.Button();
      this.btCancel = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // rbCSV
      // 
      this.rbCSV.AutoSize = true;
      this.rbCSV.Checked = true;
      this.rbCSV.Location = new System.Drawing.Point(15, 12);
      this.rbCSV.Name = "rbCSV";
      this.rbCSV.Size = new System.Drawing.Size(46, 17);
      this.rbCSV.TabIndex = 0;
      this.rbCSV.TabStop = true;
      this.rbCSV.Text = "CSV";
      this.rbCSV.UseVisualStyleBackColor = true;
      // 
      // rbTXT
      // 
      this.rbTXT.AutoSize = true;
      this.rbTXT.Location = new System.Drawing.Point(80, 12);
      this.rbTXT.Name = "rbTXT";
      this.rbTXT.Size = new System.Drawing.Size(46, 17);
      this.rbTXT.TabIndex = 1;
      this.rbTXT.Text = "TXT";
      this.rbTXT.UseVisualStyleBackColor = true;
      // 
      // labPath
      // 
      this.labPath.AutoSize = true;
      this.labPath.Location = new System.Drawing.Point(12, 42);
      this.labPath.Name = "labPath";
      this.labPath.Size = new System.Drawing.Size(39, 13);
      this.labPath.TabIndex = 2;
      this.labPath.Text = "Папка";
      // 
      // tbPath
      // 
      this.tbPath.Location = new System.Drawing.Point(90, 39);
      this.tbPath.Name = "tbPath";
      this.tbPath.Size = new System.Drawing.Size(250, 20);
      this.tbPath.TabIndex = 3;
      // 
      // btPath
      // 
      this.btPath.Location = new System.Drawing.Point(346, 37);
      this.btPath.Name = "btPath";
      this.btPath.Size = new System.Drawing.Size(30, 23);
      this.btPath.TabIndex = 4;
      this.btPath.Text = "...";
      this.btPath.UseVisualStyleBackColor = true;
      this.btPath.Click += new System.EventHandler(this.btPath_Click);
      // 
      // labNameFile
      // 
      this.labNameFile.AutoSize = true;
      this.labNameFile.Location = new System.Drawing.Point(12, 70);
      this.labNameFile.Name = "labNameFile";
      this.labNameFile.Size = new System.Drawing.Size(64, 13);
      this.labNameFile.TabIndex = 5;
      this.labNameFile.Text = "Имя файла";
      // 
      // tbNameFile
      // 
      this.tbNameFile.Location = new System.Drawing.Point(90, 67);
      this.tbNameFile.Name = "tbNameFile";
      this.tbNameFile.Size = new System.Drawing.Size(250, 20);
      this.tbNameFile.TabIndex = 6;
      // 
      // labMessage
      // 
      this.labMessage.ForeColor = System.Drawing.Color.Red;
      this.labMessage.Location = new System.Drawing.Point(12, 95);
      this.labMessage.Name = "labMessage";
      this.labMessage.Size = new System.Drawing.Size(364, 18);
      this.labMessage.TabIndex = 7;
      // 
      // btOk
      // 
      this.btOk.Location = new System.Drawing.Point(220, 118);
      this.btOk.Name = "btOk";
      this.btOk.Size = new System.Drawing.Size(75, 23);
      this.btOk.TabIndex = 8;
      this.btOk.Text = "ОК";
      this.btOk.UseVisualStyleBackColor = true;
      this.btOk.Click += new System.EventHandler(this.btOk_Click);
      // 
      // btCancel
      // 
      this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.btCancel.Location = new System.Drawing.Point(301, 118);
      this.btCancel.Name = "btCancel";
      this.btCancel.Size = new System.Drawing.Size(75, 23);
      this.btCancel.TabIndex = 9;
      this.btCancel.Text = "Отмена";
      this.btCancel.UseVisualStyleBackColor = true;
      // 
      // SelectTypeFile
      // 
      this.AcceptButton = this.btOk;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btCancel;
      this.ClientSize = new System.Drawing.Size(388, 153);
      this.Controls.Add(this.btCancel);
      this.Controls.Add(this.btOk);
      this.Controls.Add(this.labMessage);
      this.Controls.Add(this.tbNameFile);
      this.Controls.Add(this.labNameFile);
      this.Controls.Add(this.btPath);
      this.Controls.Add(this.tbPath);
      this.Controls.Add(this.labPath);
      this.Controls.Add(this.rbTXT);
      this.Controls.Add(this.rbCSV);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectTypeFile";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Сохранить в файл";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.RadioButton rbCSV;
    private System.Windows.Forms.RadioButton rbTXT;
    private System.Windows.Forms.Label labPath;
    private System.Windows.Forms.TextBox tbPath;
    private System.Windows.Forms.Button btPath;
    private System.Windows.Forms.Label labNameFile;
    private System.Windows.Forms.TextBox tbNameFile;
    private System.Windows.Forms.Label labMessage;
    private System.Windows.Forms.Button btOk;
    private System.Windows.Forms.Button btCancel;
  }
}
