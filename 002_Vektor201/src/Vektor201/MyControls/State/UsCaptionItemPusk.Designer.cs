namespace Vektor201.MyControls.State
{
    partial class UsCaptionItemPusk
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
            this.labLine2 = new System.Windows.Forms.Label();
            this.labLine1 = new System.Windows.Forms.Label();
            this.labNumber = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labLine2
            // 
            this.labLine2.AutoSize = true;
            this.labLine2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labLine2.Location = new System.Drawing.Point(315, 8);
            this.labLine2.Name = "labLine2";
            this.labLine2.Size = new System.Drawing.Size(60, 13);
            this.labLine2.TabIndex = 2;
            this.labLine2.Text = "Линия №2";
            // 
            // labLine1
            // 
            this.labLine1.AutoSize = true;
            this.labLine1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labLine1.Location = new System.Drawing.Point(177, 8);
            this.labLine1.Name = "labLine1";
            this.labLine1.Size = new System.Drawing.Size(60, 13);
            this.labLine1.TabIndex = 1;
            this.labLine1.Text = "Линия №1";
            // 
            // labNumber
            // 
            this.labNumber.AutoSize = true;
            this.labNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.labNumber.Location = new System.Drawing.Point(14, 8);
            this.labNumber.Name = "labNumber";
            this.labNumber.Size = new System.Drawing.Size(75, 13);
            this.labNumber.TabIndex = 0;
            this.labNumber.Text = "Устройство";
            // 
            // UsCaptionItemPusk
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labLine2);
            this.Controls.Add(this.labLine1);
            this.Controls.Add(this.labNumber);
            this.Name = "UsCaptionItemPusk";
            this.Size = new System.Drawing.Size(449, 29);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labLine2;
        private System.Windows.Forms.Label labLine1;
        private System.Windows.Forms.Label labNumber;
    }
}
