namespace Vektor201.DialogForm
{
    partial class FSelectState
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
            this.btStartSistem = new System.Windows.Forms.Button();
            this.btFindFault = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btStartSistem
            // 
            this.btStartSistem.Location = new System.Drawing.Point(12, 12);
            this.btStartSistem.Name = "btStartSistem";
            this.btStartSistem.Size = new System.Drawing.Size(260, 40);
            this.btStartSistem.TabIndex = 0;
            this.btStartSistem.Text = "Запуск системы (измерение адресных линий)";
            this.btStartSistem.UseVisualStyleBackColor = true;
            this.btStartSistem.Click += new System.EventHandler(this.btStartSistem_Click);
            // 
            // btFindFault
            // 
            this.btFindFault.Location = new System.Drawing.Point(12, 58);
            this.btFindFault.Name = "btFindFault";
            this.btFindFault.Size = new System.Drawing.Size(260, 40);
            this.btFindFault.TabIndex = 1;
            this.btFindFault.Text = "Неисправности/Информация адресных устройств";
            this.btFindFault.UseVisualStyleBackColor = true;
            this.btFindFault.Click += new System.EventHandler(this.btFindFault_Click);
            // 
            // FSelectState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 110);
            this.Controls.Add(this.btFindFault);
            this.Controls.Add(this.btStartSistem);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FSelectState";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Состояние";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btStartSistem;
        private System.Windows.Forms.Button btFindFault;
    }
}
