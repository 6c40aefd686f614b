namespace Vektor201.MyControls
{
    partial class ContentBlock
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ContentBlock));
            this.labName = new System.Windows.Forms.Label();
            this.panelCaption = new System.Windows.Forms.Panel();
            this.llShowAllDevice = new System.Windows.Forms.LinkLabel();
            this.panelSetZone = new System.Windows.Forms.Panel();
            this.chbAutoZoneNumber = new System.Windows.Forms.CheckBox();
            this.panelButton = new System.Windows.Forms.Panel();
            this.panelQuery = new System.Windows.Forms.Panel();
            this.btQuery = new System.Windows.Forms.Button();
            this.panelCancel = new System.Windows.Forms.Panel();
            this.btCancel = new System.Windows.Forms.Button();
            this.panelOk = new System.Windows.Forms.Panel();
            this.btOk = new System.Windows.Forms.Button();
            this.panelDel = new System.Windows.Forms.Panel();
            this.btDelDevice = new System.Windows.Forms.Button();
            this.panelMove = new System.Windows.Forms.Panel();
            this.btMoveDevice = new System.Windows.Forms.Button();
            this.panelAdd = new System.Windows.Forms.Panel();
            this.btAddDevice = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.cbNumberDevice = new System.Windows.Forms.ComboBox();
            this.panelCaption.SuspendLayout();
            this.panelSetZone.SuspendLayout();
            this.panelButton.SuspendLayout();
            this.panelQuery.SuspendLayout();
            this.panelCancel.SuspendLayout();
            this.panelOk.SuspendLayout();
            this.panelDel.SuspendLayout();
            this.panelMove.SuspendLayout();
            this.panelAdd.SuspendLayout();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labName.BackColor = System.Drawing.Color.Transparent;
            this.labName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
            this.labName.Location = new System.Drawing.Point(3, 6);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(519, 25);
            this.labName.TabIndex = 0;
            this.labName.Text = "Name";
            this.labName.Click += new System.EventHandler(this.Caption_Click);
            // 
            // panelCaption
            // 
            this.panelCaption.BackColor = System.Drawing.Color.FromArgb(245, 176, 108);
            this.panelCaption.Controls.Add(this.labName);
            this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCaption.Location = new System.Drawing.Point(0, 0);
            this.panelCaption.Name = "panelCaption";
            this.panelCaption.Size = new System.Drawing.Size(525, 34);
            this.panelCaption.TabIndex = 1;
            this.panelCaption.Click += new System.EventHandler(this.Caption_Click);
            // 
            // llShowAllDevice
            // 
            this.llShowAllDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llShowAllDevice.AutoSize = true;
            this.llShowAllDevice.Location = new System.Drawing.Point(422, 12);
            this.llShowAllDevice.Name = "llShowAllDevice";
            this.llShowAllDevice.Size = new System.Drawing.Size(77, 13);
            this.llShowAllDevice.TabIndex = 4;
            this.llShowAllDevice.TabStop = true;
            this.llShowAllDevice.Text = "Показать все";
            this.llShowAllDevice.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llShowAllDevice_LinkClicked);
            // 
            // panelSetZone
            // 
            this.panelSetZone.Controls.Add(this.cbNumberDevice);
            this.panelSetZone.Controls.Add(this.chbAutoZoneNumber);
            this.panelSetZone.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelSetZone.Location = new System.Drawing.Point(228, 0);
            this.panelSetZone.Name = "panelSetZone";
            this.panelSetZone.Size = new System.Drawing.Size(173, 40);
            this.panelSetZone.TabIndex = 2;
            this.panelSetZone.Visible = false;
            // 
            // chbAutoZoneNumber
            // 
            this.chbAutoZoneNumber.AutoSize = true;
            this.chbAutoZoneNumber.Checked = true;
            this.chbAutoZoneNumber.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAutoZoneNumber.ForeColor = System.Drawing.Color.Black;
            this.chbAutoZoneNumber.Location = new System.Drawing.Point(1, 3);
            this.chbAutoZoneNumber.Name = "chbAutoZoneNumber";
            this.chbAutoZoneNumber.Size = new System.Drawing.Size(111, 30);
            this.chbAutoZoneNumber.TabIndex = 6;
            this.chbAutoZoneNumber.Text = "Автоматически \r\nназначать адрес";
            this.chbAutoZoneNumber.UseVisualStyleBackColor = true;
            this.chbAutoZoneNumber.CheckedChanged += new System.EventHandler(this.chbAutoZoneNumber_CheckedChanged);
            // 
            // panelButton
            // 
            this.panelButton.BackColor = System.Drawing.Color.FromArgb(247, 222, 198);
            this.panelButton.Controls.Add(this.panelSetZone);
            this.panelButton.Controls.Add(this.llShowAllDevice);
            this.panelButton.Controls.Add(this.panelQuery);
            this.panelButton.Controls.Add(this.panelCancel);
            this.panelButton.Controls.Add(this.panelOk);
            this.panelButton.Controls.Add(this.panelDel);
            this.panelButton.Controls.Add(this.panelMove);
            this.panelButton.Controls.Add(this.panelAdd);
            this.panelButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelButton.Location = new System.Drawing.Point(0, 34);
            this.panelButton.Name = "panelButton";
            this.panelButton.Size = new System.Drawing.Size(525, 40);
            this.panelButton.TabIndex = 9;
            this.panelButton.Click += new System.EventHandler(this.panelButton_Click);
            // 
            // panelQuery
            // 
            this.panelQuery.Controls.Add(this.btQuery);
            this.panelQuery.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelQuery.Location = new System.Drawing.Point(190, 0);
            this.panelQuery.Name = "panelQuery";
            this.panelQuery.Size = new System.Drawing.Size(38, 40);
            this.panelQuery.TabIndex = 11;
            this.panelQuery.Visible = false;
            // 
            // btQuery
            // 
            this.btQuery.BackColor = System.Drawing.Color.Transparent;
            this.btQuery.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btQuery.BackgroundImage")));
            this.btQuery.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btQuery.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btQuery.Location = new System.Drawing.Point(4, 3);
            this.btQuery.Name = "btQuery";
            this.btQuery.Size = new System.Drawing.Size(32, 32);
            this.btQuery.TabIndex = 3;
            this.btQuery.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btQuery, "Помощь");
            this.btQuery.UseVisualStyleBackColor = false;
            this.btQuery.Click += new System.EventHandler(this.btQuery_Click);
            // 
            // panelCancel
            // 
            this.panelCancel.Controls.Add(this.btCancel);
            this.panelCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCancel.Location = new System.Drawing.Point(152, 0);
            this.panelCancel.Name = "panelCancel";
            this.panelCancel.Size = new System.Drawing.Size(38, 40);
            this.panelCancel.TabIndex = 10;
            this.panelCancel.Visible = false;
            // 
            // btCancel
            // 
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.BackgroundImage = global::Vektor201.Properties.Resources.Back;
            this.btCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btCancel.Location = new System.Drawing.Point(3, 3);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(32, 32);
            this.btCancel.TabIndex = 3;
            this.btCancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btCancel, "Назад");
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // panelOk
            // 
            this.panelOk.Controls.Add(this.btOk);
            this.panelOk.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOk.Location = new System.Drawing.Point(114, 0);
            this.panelOk.Name = "panelOk";
            this.panelOk.Size = new System.Drawing.Size(38, 40);
            this.panelOk.TabIndex = 9;
            this.panelOk.Visible = false;
            // 
            // btOk
            // 
            this.btOk.BackColor = System.Drawing.Color.Transparent;
            this.btOk.BackgroundImage = global::Vektor201.Properties.Resources.Ok;
            this.btOk.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btOk.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btOk.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btOk.Location = new System.Drawing.Point(3, 3);
            this.btOk.Name = "btOk";
            this.btOk.Size = new System.Drawing.Size(32, 32);
            this.btOk.TabIndex = 3;
            this.btOk.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btOk, "Применить");
            this.btOk.UseVisualStyleBackColor = false;
            this.btOk.Click += new System.EventHandler(this.btOk_Click);
            // 
            // panelDel
            // 
            this.panelDel.Controls.Add(this.btDelDevice);
            this.panelDel.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDel.Location = new System.Drawing.Point(76, 0);
            this.panelDel.Name = "panelDel";
            this.panelDel.Size = new System.Drawing.Size(38, 40);
            this.panelDel.TabIndex = 8;
            // 
            // btDelDevice
            // 
            this.btDelDevice.BackColor = System.Drawing.Color.Transparent;
            this.btDelDevice.BackgroundImage = global::Vektor201.Properties.Resources.Delete;
            this.btDelDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btDelDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btDelDevice.Location = new System.Drawing.Point(3, 3);
            this.btDelDevice.Name = "btDelDevice";
            this.btDelDevice.Size = new System.Drawing.Size(32, 32);
            this.btDelDevice.TabIndex = 3;
            this.btDelDevice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btDelDevice, "Удалить");
            this.btDelDevice.UseVisualStyleBackColor = false;
            this.btDelDevice.EnabledChanged += new System.EventHandler(this.btDelDevice_EnabledChanged);
            this.btDelDevice.Click += new System.EventHandler(this.btDelDevice_Click);
            // 
            // panelMove
            // 
            this.panelMove.Controls.Add(this.btMoveDevice);
            this.panelMove.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelMove.Location = new System.Drawing.Point(38, 0);
            this.panelMove.Name = "panelMove";
            this.panelMove.Size = new System.Drawing.Size(38, 40);
            this.panelMove.TabIndex = 7;
            // 
            // btMoveDevice
            // 
            this.btMoveDevice.BackColor = System.Drawing.Color.Transparent;
            this.btMoveDevice.BackgroundImage = global::Vektor201.Properties.Resources.edit;
            this.btMoveDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btMoveDevice.Location = new System.Drawing.Point(3, 3);
            this.btMoveDevice.Name = "btMoveDevice";
            this.btMoveDevice.Size = new System.Drawing.Size(32, 32);
            this.btMoveDevice.TabIndex = 5;
            this.btMoveDevice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btMoveDevice, "Изменить");
            this.btMoveDevice.UseVisualStyleBackColor = false;
            this.btMoveDevice.EnabledChanged += new System.EventHandler(this.btMoveDevice_EnabledChanged);
            this.btMoveDevice.Click += new System.EventHandler(this.btMoveDevice_Click);
            // 
            // panelAdd
            // 
            this.panelAdd.Controls.Add(this.btAddDevice);
            this.panelAdd.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelAdd.Location = new System.Drawing.Point(0, 0);
            this.panelAdd.Name = "panelAdd";
            this.panelAdd.Size = new System.Drawing.Size(38, 40);
            this.panelAdd.TabIndex = 6;
            // 
            // btAddDevice
            // 
            this.btAddDevice.BackColor = System.Drawing.Color.Transparent;
            this.btAddDevice.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btAddDevice.BackgroundImage")));
            this.btAddDevice.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btAddDevice.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.btAddDevice.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAddDevice.Location = new System.Drawing.Point(4, 3);
            this.btAddDevice.Name = "btAddDevice";
            this.btAddDevice.Size = new System.Drawing.Size(32, 32);
            this.btAddDevice.TabIndex = 2;
            this.btAddDevice.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btAddDevice.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btAddDevice, "Добавить");
            this.btAddDevice.UseVisualStyleBackColor = false;
            this.btAddDevice.EnabledChanged += new System.EventHandler(this.btAddDevice_EnabledChanged);
            this.btAddDevice.Click += new System.EventHandler(this.btAddDevice_Click);
            // 
            // cbNumberDevice
            // 
            this.cbNumberDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cbNumberDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNumberDevice.FormattingEnabled = true;
            this.cbNumberDevice.Location = new System.Drawing.Point(112, 10);
            this.cbNumberDevice.Name = "cbNumberDevice";
            this.cbNumberDevice.Size = new System.Drawing.Size(58, 21);
            this.cbNumberDevice.TabIndex = 7;
            // 
            // ContentBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelButton);
            this.Controls.Add(this.panelCaption);
            this.Name = "ContentBlock";
            this.Size = new System.Drawing.Size(525, 74);
            this.Load += new System.EventHandler(this.ContentBlock_Load);
            this.panelCaption.ResumeLayout(false);
            this.panelSetZone.ResumeLayout(false);
            this.panelSetZone.PerformLayout();
            this.panelButton.ResumeLayout(false);
            this.panelButton.PerformLayout();
            this.panelQuery.ResumeLayout(false);
            this.panelCancel.ResumeLayout(false);
            this.panelOk.ResumeLayout(false);
            this.panelDel.ResumeLayout(false);
            this.panelMove.ResumeLayout(false);
            this.panelAdd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Panel panelCaption;
        private System.Windows.Forms.Panel panelButton;
        private System.Windows.Forms.LinkLabel llShowAllDevice;
        private System.Windows.Forms.Button btAddDevice;
        private System.Windows.Forms.Button btDelDevice;
        private System.Windows.Forms.Button btMoveDevice;
        private System.Windows.Forms.Panel panelDel;
        private System.Windows.Forms.Panel panelMove;
        private System.Windows.Forms.Panel panelAdd;
        private System.Windows.Forms.Panel panelCancel;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Panel panelOk;
        private System.Windows.Forms.Button btOk;
        private System.Windows.Forms.Panel panelSetZone;
        private System.Windows.Forms.CheckBox chbAutoZoneNumber;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panelQuery;
        private System.Windows.Forms.Button btQuery;
        private System.Windows.Forms.ComboBox cbNumberDevice;
    }
}
