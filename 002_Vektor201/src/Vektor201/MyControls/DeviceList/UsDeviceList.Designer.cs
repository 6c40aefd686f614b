namespace Vektor201.MyControls.DeviceList
{
    partial class UsDeviceList
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            this.labNoItems = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labNoItems
            // 
            this.labNoItems.Dock = System.Windows.Forms.DockStyle.Top;
            this.labNoItems.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labNoItems.Location = new System.Drawing.Point(0, 0);
            this.labNoItems.Name = "labNoItems";
            this.labNoItems.Size = new System.Drawing.Size(353, 26);
            this.labNoItems.TabIndex = 1;
            this.labNoItems.Text = "Список пустой";
            this.labNoItems.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labNoItems.Visible = false;
            // 
            // UsDeviceList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.Controls.Add(this.labNoItems);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "UsDeviceList";
            this.Size = new System.Drawing.Size(353, 552);
            this.Click += new System.EventHandler(this.UsDeviceList_Click);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labNoItems;
    }
}
