namespace Vektor201.MyControls.State
{
    partial class UsItemState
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
            this.panelInfo = new System.Windows.Forms.Panel();
            this.labInfo = new System.Windows.Forms.Label();
            this.panelNumber = new System.Windows.Forms.Panel();
            this.labNumber = new System.Windows.Forms.Label();
            this.panelInfo.SuspendLayout();
            this.panelNumber.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelInfo
            // 
            this.panelInfo.Controls.Add(this.labInfo);
            this.panelInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelInfo.Location = new System.Drawing.Point(205, 3);
            this.panelInfo.Name = "panelInfo";
            this.panelInfo.Size = new System.Drawing.Size(464, 30);
            this.panelInfo.TabIndex = 1;
            // 
            // labInfo
            // 
            this.labInfo.AutoSize = true;
            this.labInfo.Location = new System.Drawing.Point(6, 8);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(64, 13);
            this.labInfo.TabIndex = 1;
            this.labInfo.Text = "Не считана";
            // 
            // panelNumber
            // 
            this.panelNumber.Controls.Add(this.labNumber);
            this.panelNumber.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelNumber.Location = new System.Drawing.Point(3, 3);
            this.panelNumber.Name = "panelNumber";
            this.panelNumber.Size = new System.Drawing.Size(202, 30);
            this.panelNumber.TabIndex = 3;
            // 
            // labNumber
            // 
            this.labNumber.AutoSize = true;
            this.labNumber.Location = new System.Drawing.Point(3, 8);
            this.labNumber.Name = "labNumber";
            this.labNumber.Size = new System.Drawing.Size(41, 13);
            this.labNumber.TabIndex = 0;
            this.labNumber.Text = "Номер";
            // 
            // UsItemState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelInfo);
            this.Controls.Add(this.panelNumber);
            this.Name = "UsItemState";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(672, 36);
            this.panelInfo.ResumeLayout(false);
            this.panelInfo.PerformLayout();
            this.panelNumber.ResumeLayout(false);
            this.panelNumber.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panelInfo;
        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.Panel panelNumber;
        private System.Windows.Forms.Label labNumber;
    }
}
