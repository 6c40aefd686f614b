namespace Vektor201.MyControls.ListItems
{
    partial class usItemListItems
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelImageItem = new System.Windows.Forms.Panel();
            this.labNameItem = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // panelImageItem
            // 
            this.panelImageItem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelImageItem.Location = new System.Drawing.Point(0, 0);
            this.panelImageItem.Name = "panelImageItem";
            this.panelImageItem.Size = new System.Drawing.Size(44, 50);
            this.panelImageItem.TabIndex = 0;
            this.panelImageItem.Click += new System.EventHandler(this.ClickItem_Click);
            this.panelImageItem.MouseEnter += new System.EventHandler(this.Item_MouseEnter);
            this.panelImageItem.MouseLeave += new System.EventHandler(this.Items_MouseLeave);
            // 
            // labNameItem
            // 
            this.labNameItem.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labNameItem.AutoSize = true;
            this.labNameItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labNameItem.Location = new System.Drawing.Point(50, 13);
            this.labNameItem.Name = "labNameItem";
            this.labNameItem.Size = new System.Drawing.Size(80, 18);
            this.labNameItem.TabIndex = 1;
            this.labNameItem.Text = "Name Item";
            this.labNameItem.Click += new System.EventHandler(this.ClickItem_Click);
            this.labNameItem.MouseEnter += new System.EventHandler(this.Item_MouseEnter);
            this.labNameItem.MouseLeave += new System.EventHandler(this.Items_MouseLeave);
            // 
            // usItemListItems
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labNameItem);
            this.Controls.Add(this.panelImageItem);
            this.Name = "usItemListItems";
            this.Size = new System.Drawing.Size(313, 50);
            this.Click += new System.EventHandler(this.ClickItem_Click);
            this.MouseEnter += new System.EventHandler(this.Item_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.Items_MouseLeave);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panelImageItem;
        private System.Windows.Forms.Label labNameItem;
    }
}
