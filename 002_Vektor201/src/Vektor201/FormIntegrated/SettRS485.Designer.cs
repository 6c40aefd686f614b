namespace Vektor201.FormIntegrated
{
    partial class SettRS485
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
            this.labAddressLinePult = new System.Windows.Forms.Label();
            this.nudAddressLinePult = new System.Windows.Forms.NumericUpDown();
            this.chbCrypto = new System.Windows.Forms.CheckBox();
            this.labMaxLengthTransaction = new System.Windows.Forms.Label();
            this.nudMaxLengthTransaction = new System.Windows.Forms.NumericUpDown();
            this.labTimeBorderFaultBlock = new System.Windows.Forms.Label();
            this.nudTimeBorderFaultBlock = new System.Windows.Forms.NumericUpDown();
            this.labRepeatSendFaultBlock = new System.Windows.Forms.Label();
            this.nudRepeatSendFaultBlock = new System.Windows.Forms.NumericUpDown();
            this.btOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.nudAddressLinePult)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxLengthTransaction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeBorderFaultBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeatSendFaultBlock)).BeginInit();
            this.SuspendLayout();
            // 
            // labAddressLinePult
            // 
            this.labAddressLinePult.AutoSize = true;
            this.labAddressLinePult.Location = new System.Drawing.Point(12, 15);
            this.labAddressLinePult.Name = "labAddressLinePult";
            this.labAddressLinePult.Size = new System.Drawing.Size(170, 13);
            this.labAddressLinePult.TabIndex = 0;
            this.labAddressLinePult.Text = "Адрес пульта на линии";
            // 
            // nudAddressLinePult
            // 
            this.nudAddressLinePult.Location = new System.Drawing.Point(200, 12);
            this.nudAddressLinePult.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudAddressLinePult.Name = "nudAddressLinePult";
            this.nudAddressLinePult.Size = new System.Drawing.Size(72, 20);
            this.nudAddressLinePult.TabIndex = 1;
            // 
            // chbCrypto
            // 
            this.chbCrypto.AutoSize = true;
            this.chbCrypto.Location = new System.Drawing.Point(15, 40);
            this.chbCrypto.Name = "chbCrypto";
            this.chbCrypto.Size = new System.Drawing.Size(90, 17);
            this.chbCrypto.TabIndex = 2;
            this.chbCrypto.Text = "Шифрование";
            this.chbCrypto.UseVisualStyleBackColor = true;
            // 
            // labMaxLengthTransaction
            // 
            this.labMaxLengthTransaction.AutoSize = true;
            this.labMaxLengthTransaction.Location = new System.Drawing.Point(12, 71);
            this.labMaxLengthTransaction.Name = "labMaxLengthTransaction";
            this.labMaxLengthTransaction.Size = new System.Drawing.Size(170, 13);
            this.labMaxLengthTransaction.TabIndex = 3;
            this.labMaxLengthTransaction.Text = "Максимальная длина транзакции";
            // 
            // nudMaxLengthTransaction
            // 
            this.nudMaxLengthTransaction.Location = new System.Drawing.Point(200, 68);
            this.nudMaxLengthTransaction.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudMaxLengthTransaction.Name = "nudMaxLengthTransaction";
            this.nudMaxLengthTransaction.Size = new System.Drawing.Size(72, 20);
            this.nudMaxLengthTransaction.TabIndex = 4;
            // 
            // labTimeBorderFaultBlock
            // 
            this.labTimeBorderFaultBlock.AutoSize = true;
            this.labTimeBorderFaultBlock.Location = new System.Drawing.Point(12, 99);
            this.labTimeBorderFaultBlock.Name = "labTimeBorderFaultBlock";
            this.labTimeBorderFaultBlock.Size = new System.Drawing.Size(170, 13);
            this.labTimeBorderFaultBlock.TabIndex = 5;
            this.labTimeBorderFaultBlock.Text = "Время до неисправности блока, с";
            // 
            // nudTimeBorderFaultBlock
            // 
            this.nudTimeBorderFaultBlock.Location = new System.Drawing.Point(200, 96);
            this.nudTimeBorderFaultBlock.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudTimeBorderFaultBlock.Name = "nudTimeBorderFaultBlock";
            this.nudTimeBorderFaultBlock.Size = new System.Drawing.Size(72, 20);
            this.nudTimeBorderFaultBlock.TabIndex = 6;
            // 
            // labRepeatSendFaultBlock
            // 
            this.labRepeatSendFaultBlock.AutoSize = true;
            this.labRepeatSendFaultBlock.Location = new System.Drawing.Point(12, 127);
            this.labRepeatSendFaultBlock.Name = "labRepeatSendFaultBlock";
            this.labRepeatSendFaultBlock.Size = new System.Drawing.Size(170, 13);
            this.labRepeatSendFaultBlock.TabIndex = 7;
            this.labRepeatSendFaultBlock.Text = "Повторов до неисправности блока";
            // 
            // nudRepeatSendFaultBlock
            // 
            this.nudRepeatSendFaultBlock.Location = new System.Drawing.Point(200, 124);
            this.nudRepeatSendFaultBlock.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.nudRepeatSendFaultBlock.Name = "nudRepeatSendFaultBlock";
            this.nudRepeatSendFaultBlock.Size = new System.Drawing.Size(72, 20);
            this.nudRepeatSendFaultBlock.TabIndex = 8;
            // 
            // btOk
            // 
            this.btOk.Location = new System.Drawing.Point(116, 158);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(75, 23);
            this.btOk.TabIndex = 9;
            this.btOk.Text = "ОК";
            this.btOk.UseVisualStyleBackColor = true;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(197, 158);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 10;
            this.btCancel.Text = "Отмена";
            this.btCancel.UseVisualStyleBackColor = true;
            // 
            // SettRS485
            // 
            this.AcceptButton = this.btOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(284, 192);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btOk);
            this.Controls.Add(this.nudAddressLinePult);
            this.Controls.Add(this.labAddressLinePult);
            this.Controls.Add(this.chbCrypto);
            this.Controls.Add(this.nudMaxLengthTransaction);
            this.Controls.Add(this.labMaxLengthTransaction);
            this.Controls.Add(this.nudTimeBorderFaultBlock);
            this.Controls.Add(this.labTimeBorderFaultBlock);
            this.Controls.Add(this.nudRepeatSendFaultBlock);
            this.Controls.Add(this.labRepeatSendFaultBlock);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettRS485";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Настройки RS485";
            ((System.ComponentModel.ISupportInitialize)(this.nudAddressLinePult)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxLengthTransaction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTimeBorderFaultBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudRepeatSendFaultBlock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labAddressLinePult;
        private System.Windows.Forms.NumericUpDown nudAddressLinePult;
        private System.Windows.Forms.CheckBox chbCrypto;
        private System.Windows.Forms.Label labMaxLengthTransaction;
        private System.Windows.Forms.NumericUpDown nudMaxLengthTransaction;
        private System.Windows.Forms.Label labTimeBorderFaultBlock;
        private System.Windows.Forms.NumericUpDown nudTimeBorderFaultBlock;
        private System.Windows.Forms.Label labRepeatSendFaultBlock;
        private System.Windows.Forms.NumericUpDown nudRepeatSendFaultBlock;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Button btCancel;
    }
}
