namespace Vektor201.MyControls.Menu
{
    partial class usMenu
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
                private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(usMenu));
            this.usMenuListItems = new ListItems.usListItems();
            this.timerMenu = new System.Windows.Forms.Timer(this.components);
            this.panelButtonMenu = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // usMenuListItems
            // 
            this.usMenuListItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.usMenuListItems.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(222)))), ((int)(((byte)(198)))));
            this.usMenuListItems.Location = new System.Drawing.Point(2, 37);
            this.usMenuListItems.Name = "usMenuListItems";
            this.usMenuListItems.Size = new System.Drawing.Size(311, 380);
            this.usMenuListItems.TabIndex = 47;
            // 
            // timerMenu
            // 
            this.timerMenu.Interval = 10;
            this.timerMenu.Tick += new System.EventHandler(this.timerMenu_Tick);
            // 
            // panelButtonMenu
            // 
            this.panelButtonMenu.BackColor = System.Drawing.Color.Transparent;
            this.panelButtonMenu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelButtonMenu.BackgroundImage")));
            this.panelButtonMenu.Location = new System.Drawing.Point(0, 0);
            this.panelButtonMenu.Name = "panelButtonMenu";
            this.panelButtonMenu.Size = new System.Drawing.Size(100, 30);
            this.panelButtonMenu.TabIndex = 46;
            this.panelButtonMenu.Click += new System.EventHandler(this.panelButtonMenu_Click);
            this.panelButtonMenu.Paint += new System.Windows.Forms.PaintEventHandler(this.panelButtonMenu_Paint);
            // 
            // usMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.usMenuListItems);
            this.Controls.Add(this.panelButtonMenu);
            this.Name = "usMenu";
            this.Size = new System.Drawing.Size(313, 417);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.usMenu_KeyPress);
            this.ResumeLayout(false);

        }
        #endregion
        private System.Windows.Forms.Panel panelButtonMenu;
        private System.Windows.Forms.Timer timerMenu;

        private ListItems.usListItems usMenuListItems;
    }
}
