namespace Vektor201.MyControls.TakticaPanel
{
    partial class UsTakticaPanel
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
            this.labZone = new System.Windows.Forms.Label();
            this.panelControls = new System.Windows.Forms.Panel();
            this.labDescription = new System.Windows.Forms.Label();
            this.tbDescription = new System.Windows.Forms.TextBox();
            this.labDelayOut = new System.Windows.Forms.Label();
            this.cbDelayOut = new System.Windows.Forms.ComboBox();
            this.labDelayFaultZone = new System.Windows.Forms.Label();
            this.cbDelayFaultZone = new System.Windows.Forms.ComboBox();
            this.chbAlarmButton = new System.Windows.Forms.CheckBox();
            this.chbAutoTake = new System.Windows.Forms.CheckBox();
            this.chbLedDisconnect = new System.Windows.Forms.CheckBox();
            this.chbTihAlarm = new System.Windows.Forms.CheckBox();
            this.panelControls.SuspendLayout();
            this.SuspendLayout();
            // 
            // labZone
            // 
            this.labZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.labZone.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labZone.Location = new System.Drawing.Point(0, 0);
            this.labZone.Name = "labZone";
            this.labZone.Size = new System.Drawing.Size(570, 18);
            this.labZone.TabIndex = 0;
            this.labZone.Text = "Зона не выбрана";
            this.labZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labZone.Click += new System.EventHandler(this.UsTakticaPanel_Click);
            // 
            // panelControls
            // 
            this.panelControls.Controls.Add(this.chbTihAlarm);
            this.panelControls.Controls.Add(this.chbLedDisconnect);
            this.panelControls.Controls.Add(this.chbAutoTake);
            this.panelControls.Controls.Add(this.chbAlarmButton);
            this.panelControls.Controls.Add(this.cbDelayFaultZone);
            this.panelControls.Controls.Add(this.labDelayFaultZone);
            this.panelControls.Controls.Add(this.cbDelayOut);
            this.panelControls.Controls.Add(this.labDelayOut);
            this.panelControls.Controls.Add(this.tbDescription);
            this.panelControls.Controls.Add(this.labDescription);
            this.panelControls.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControls.Location = new System.Drawing.Point(0, 18);
            this.panelControls.Name = "panelControls";
            this.panelControls.Size = new System.Drawing.Size(570, 116);
            this.panelControls.TabIndex = 1;
            this.panelControls.Click += new System.EventHandler(this.UsTakticaPanel_Click);
            // 
            // labDescription
            // 
            this.labDescription.AutoSize = true;
            this.labDescription.Location = new System.Drawing.Point(6, 6);
            this.labDescription.Name = "labDescription";
            this.labDescription.Size = new System.Drawing.Size(83, 13);
            this.labDescription.TabIndex = 0;
            this.labDescription.Text = "Описание зоны";
            // 
            // tbDescription
            // 
            this.tbDescription.Location = new System.Drawing.Point(130, 3);
            this.tbDescription.MaxLength = 58;
            this.tbDescription.Name = "tbDescription";
            this.tbDescription.Size = new System.Drawing.Size(315, 20);
            this.tbDescription.TabIndex = 1;
            // 
            // labDelayOut
            // 
            this.labDelayOut.AutoSize = true;
            this.labDelayOut.Location = new System.Drawing.Point(6, 29);
            this.labDelayOut.Name = "labDelayOut";
            this.labDelayOut.Size = new System.Drawing.Size(118, 13);
            this.labDelayOut.TabIndex = 2;
            this.labDelayOut.Text = "Задержка на выход, с";
            // 
            // cbDelayOut
            // 
            this.cbDelayOut.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDelayOut.FormattingEnabled = true;
            this.cbDelayOut.Location = new System.Drawing.Point(130, 26);
            this.cbDelayOut.Name = "cbDelayOut";
            this.cbDelayOut.Size = new System.Drawing.Size(69, 21);
            this.cbDelayOut.TabIndex = 3;
            // 
            // labDelayFaultZone
            // 
            this.labDelayFaultZone.AutoSize = true;
            this.labDelayFaultZone.Location = new System.Drawing.Point(210, 29);
            this.labDelayFaultZone.Name = "labDelayFaultZone";
            this.labDelayFaultZone.Size = new System.Drawing.Size(150, 13);
            this.labDelayFaultZone.TabIndex = 4;
            this.labDelayFaultZone.Text = "Задержка неисправности, с";
            // 
            // cbDelayFaultZone
            // 
            this.cbDelayFaultZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDelayFaultZone.FormattingEnabled = true;
            this.cbDelayFaultZone.Location = new System.Drawing.Point(375, 26);
            this.cbDelayFaultZone.Name = "cbDelayFaultZone";
            this.cbDelayFaultZone.Size = new System.Drawing.Size(69, 21);
            this.cbDelayFaultZone.TabIndex = 5;
            // 
            // chbAlarmButton
            // 
            this.chbAlarmButton.AutoSize = true;
            this.chbAlarmButton.Location = new System.Drawing.Point(9, 49);
            this.chbAlarmButton.Name = "chbAlarmButton";
            this.chbAlarmButton.Size = new System.Drawing.Size(114, 17);
            this.chbAlarmButton.TabIndex = 6;
            this.chbAlarmButton.Text = "Тревожная кнопка";
            this.chbAlarmButton.UseVisualStyleBackColor = true;
            // 
            // chbAutoTake
            // 
            this.chbAutoTake.AutoSize = true;
            this.chbAutoTake.Location = new System.Drawing.Point(150, 49);
            this.chbAutoTake.Name = "chbAutoTake";
            this.chbAutoTake.Size = new System.Drawing.Size(84, 17);
            this.chbAutoTake.TabIndex = 7;
            this.chbAutoTake.Text = "Автовзятие";
            this.chbAutoTake.UseVisualStyleBackColor = true;
            // 
            // chbLedDisconnect
            // 
            this.chbLedDisconnect.AutoSize = true;
            this.chbLedDisconnect.Location = new System.Drawing.Point(260, 49);
            this.chbLedDisconnect.Name = "chbLedDisconnect";
            this.chbLedDisconnect.Size = new System.Drawing.Size(150, 17);
            this.chbLedDisconnect.TabIndex = 8;
            this.chbLedDisconnect.Text = "Отключение светодиода";
            this.chbLedDisconnect.UseVisualStyleBackColor = true;
            // 
            // chbTihAlarm
            // 
            this.chbTihAlarm.AutoSize = true;
            this.chbTihAlarm.Location = new System.Drawing.Point(9, 67);
            this.chbTihAlarm.Name = "chbTihAlarm";
            this.chbTihAlarm.Size = new System.Drawing.Size(98, 17);
            this.chbTihAlarm.TabIndex = 9;
            this.chbTihAlarm.Text = "Тихая тревога";
            this.chbTihAlarm.UseVisualStyleBackColor = true;
            // 
            // UsTakticaPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.labZone);
            this.Name = "UsTakticaPanel";
            this.Size = new System.Drawing.Size(570, 134);
            this.Click += new System.EventHandler(this.UsTakticaPanel_Click);
            this.panelControls.ResumeLayout(false);
            this.panelControls.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label labZone;
        private System.Windows.Forms.Panel panelControls;
        private System.Windows.Forms.Label labDescription;
        private System.Windows.Forms.TextBox tbDescription;
        private System.Windows.Forms.Label labDelayOut;
        private System.Windows.Forms.ComboBox cbDelayOut;
        private System.Windows.Forms.Label labDelayFaultZone;
        private System.Windows.Forms.ComboBox cbDelayFaultZone;
        private System.Windows.Forms.CheckBox chbAlarmButton;
        private System.Windows.Forms.CheckBox chbAutoTake;
        private System.Windows.Forms.CheckBox chbLedDisconnect;
        private System.Windows.Forms.CheckBox chbTihAlarm;
    }
}
