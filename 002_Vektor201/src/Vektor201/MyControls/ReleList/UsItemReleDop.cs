/*
 * Shows one extension block's settings as a selectable list item: a painted text summary normally,
 * or combo boxes in edit mode. DrawForm picks which panels show from the block's type and address,
 * sizes the control to match, fills the combos and selects the block's current values. SaveData
 * writes the combo choices back into the same block object. Clicks raise ClickItem, and the parent
 * can then call ActivateItem, EditControl and their opposites.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using static LibrarySYRETIA.Classes.ExtensionClassis;

namespace Vektor201.MyControls.ReleList
{
    public class UsItemReleDop : UserControl
    {
        /// <summary>
        /// The block that DrawForm and Paint read from and SaveData writes to.
        /// </summary>
        private BlockExtension CurrentBlock;
        private bool IgnoreClick;
        private IContainer components;
        private ComboBox cbControlLineTM;
        private Label label19;
        private ComboBox cbControlLineAdress;
        private Label label13;
        private GroupBox gbControlOut;
        private ComboBox cbIn3;
        private Label label3;
        private ComboBox cbIn2;
        private Label label2;
        private ComboBox cbIn1;
        private Label label1;
        private Panel panelSettCB;
        private Panel panelEdit;

        /// <summary>
        /// Read by GetColorFon and GetColorBorder when painting, so it changes background and
        /// border.
        /// </summary>
        public bool Select { get; set; }

        public event ClickItemD ClickItem;
        public delegate void ClickItemD(UsItemReleDop sender);

        /// <summary>
        /// Starts in view mode with the edit panel hidden; call DrawForm to fill and size the
        /// control.
        /// </summary>
        public UsItemReleDop(BlockExtension block)
        {
            InitializeComponent();
            CurrentBlock = block;
            panelEdit.Visible = false;
        }

        public void DrawForm()
        {
            // A relay block at address 0, or any panel extension, gets both groups: 38 + 66 = 104
            // pixels with the designer sizes.
            if (CurrentBlock.Type == BlockExtension.EnTypeBlockExtension.BlockRele && CurrentBlock.Address == 0 ||
                CurrentBlock.Type == BlockExtension.EnTypeBlockExtension.PanelExtension)
            {
                panelSettCB.Visible = true;
                gbControlOut.Visible = true;
                this.Height = panelSettCB.Height + gbControlOut.Height;
            }
            else if (CurrentBlock.Type == BlockExtension.EnTypeBlockExtension.BlockRele && CurrentBlock.Address != 0)
            {
                panelSettCB.Visible = false;
                gbControlOut.Visible = false;
                this.Height = 0;
            }
            else
            {
                panelSettCB.Visible = false;
                gbControlOut.Visible = true;
                this.Height = gbControlOut.Height;
            }
            // The combos are filled before values are selected so the items being looked up exist.
            FillCombobox();
            LoadDataControls();
        }

        /// <summary>
        /// Items are cleared first, so calling DrawForm again does not duplicate them.
        /// </summary>
        private void FillCombobox()
        {
            cbControlLineAdress.Items.Clear();
            // Value 0 maps to false and 1 to true through Convert.ToBoolean in SaveData, so false
            // means ring.
            cbControlLineAdress.Items.Add(new NV("Кольцо", 0));
            cbControlLineAdress.Items.Add(new NV("Лучи", 1));
            cbControlLineTM.Items.Clear();
            // Reversed polarity: false is stored for "Да", which matches the text drawn in Paint.
            cbControlLineTM.Items.Add(new NV("Да", 0));
            cbControlLineTM.Items.Add(new NV("Нет", 1));
            ForControls.FillComboboxNo0Yes1(cbIn1);
            ForControls.FillComboboxNo0Yes1(cbIn2);
            ForControls.FillComboboxNo0Yes1(cbIn3);
        }

        private void LoadDataControls()
        {
            // Each bool is converted to 0 or 1 and used to pick the combo item with that value.
            ForControls.SelectValueComboBox(cbControlLineAdress, System.Convert.ToInt32(CurrentBlock.ControlLineAdress));
            ForControls.SelectValueComboBox(cbControlLineTM, System.Convert.ToInt32(CurrentBlock.ControlLineTM));
            ForControls.SelectValueComboBox(cbIn1, System.Convert.ToInt32(CurrentBlock.OutDKP.Out1));
            ForControls.SelectValueComboBox(cbIn2, System.Convert.ToInt32(CurrentBlock.OutDKP.Out2));
            ForControls.SelectValueComboBox(cbIn3, System.Convert.ToInt32(CurrentBlock.OutDKP.Out3));
        }

        private void cb_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Shows the combos, which cover the control while the painted summary is suppressed.
        /// </summary>
        public void EditControl()
        {
            this.panelEdit.Visible = true;
            this.IgnoreClick = true;
        }

        public void NoEditControl()
        {
            this.panelEdit.Visible = false;
            this.IgnoreClick = false;
        }

        public void ActivateItem()
        {
            this.Select = true;
            this.Invalidate();

            // Same color GetColorFon returns when Select is set.
            BackColor = Color.FromArgb(244, 204, 204);
        }

        public void DeActivateItem()
        {
            this.Select = false;
            this.Invalidate();
            BackColor = Color.Transparent;
        }

        /// <summary>
        /// Each combo must have a selected item; otherwise the cast yields null and reading Value
        /// throws.
        /// </summary>
        public void SaveData()
        {
            CurrentBlock.ControlLineAdress = System.Convert.ToBoolean(((NV)cbControlLineAdress.SelectedItem).Value);
            CurrentBlock.ControlLineTM = System.Convert.ToBoolean(((NV)cbControlLineTM.SelectedItem).Value);
            CurrentBlock.OutDKP.Out1 = System.Convert.ToBoolean(((NV)cbIn1.SelectedItem).Value);
            CurrentBlock.OutDKP.Out2 = System.Convert.ToBoolean(((NV)cbIn2.SelectedItem).Value);
            CurrentBlock.OutDKP.Out3 = System.Convert.ToBoolean(((NV)cbIn3.SelectedItem).Value);
        }

        /// <summary>
        /// Raises ClickItem for clicks on the control, the settings panel and every combo, as wired
        /// in InitializeComponent.
        /// </summary>
        private void UsItemReleDop_Click(object sender, System.EventArgs e)
        {
            ClickItem?.Invoke(this);
        }

        /// <summary>
        /// Redraws background and a border that is 2 px black when selected and 1 px gray
        /// otherwise; the pen is created per call and disposed here.
        /// </summary>
        private void UsItemReleDop_Paint(object sender, PaintEventArgs e)
        {
            using Brush fon = new SolidBrush(GetColorFon());
            using Pen border = GetColorBorder();
            e.Graphics.FillRectangle(fon, new Rectangle(0, 0, Width, Height));
            e.Graphics.DrawRectangle(border, new Rectangle(1, 1, Width - 2, Height - 2));

            // Text is drawn only in view mode, straight from the block, so it reflects saved
            // values rather than the combos.
            if (!panelEdit.Visible)
            {
                using FontFamily family = new FontFamily("Microsoft Sans Serif");
                using Font font = new Font(family, 8);
                e.Graphics.DrawString("Контролировать линию ТМ : " + (CurrentBlock.ControlLineTM == false ? "Да" : "Нет"), font, Brushes.Black, new Point(10, 3));
                e.Graphics.DrawString("Конфигурация адресной линии : " + (CurrentBlock.ControlLineAdress == false ? "Кольцо" : "Лучи"), font, Brushes.Black, new Point(10, 15));

                e.Graphics.DrawString("Вход №1 : " + (CurrentBlock.OutDKP.Out1 == true ? "Да" : "Нет"), font, Brushes.Black, new Point(10, 28));
                e.Graphics.DrawString("Вход №2 : " + (CurrentBlock.OutDKP.Out2 == true ? "Да" : "Нет"), font, Brushes.Black, new Point(10, 43));
                e.Graphics.DrawString("Вход (Неисправность РИП) : " + (CurrentBlock.OutDKP.Out3 == true ? "Да" : "Нет"), font, Brushes.Black, new Point(10, 58));
            }
        }

        private Color GetColorFon()
        {
            if (Select == true)
                return Color.FromArgb(244, 204, 204);

            return Color.Transparent;
        }

        private Pen GetColorBorder()
        {
            if (Select == true)
                return new Pen(Color.Black, 2);

            return new Pen(Color.Gray, 1);
        }

        /// <summary>
        /// Repaints so the border and summary follow the new size.
        /// </summary>
        private void panelEdit_Resize(object sender, System.EventArgs e)
        {
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both panels dock to the top inside panelEdit, so hiding the settings panel moves the
        /// input group up.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbControlLineTM = new System.Windows.Forms.ComboBox();
            this.label19 = new System.Windows.Forms.Label();
            this.cbControlLineAdress = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.gbControlOut = new System.Windows.Forms.GroupBox();
            this.cbIn3 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbIn2 = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbIn1 = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.panelSettCB = new System.Windows.Forms.Panel();
            this.panelEdit = new System.Windows.Forms.Panel();
            this.gbControlOut.SuspendLayout();
            this.panelSettCB.SuspendLayout();
            this.panelEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbControlLineTM
            // 
            this.cbControlLineTM.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbControlLineTM.FormattingEnabled = true;
            this.cbControlLineTM.Location = new System.Drawing.Point(151, 7);
            this.cbControlLineTM.Name = "cbControlLineTM";
            this.cbControlLineTM.Size = new System.Drawing.Size(85, 21);
            this.cbControlLineTM.TabIndex = 9;
            this.cbControlLineTM.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
            this.cbControlLineTM.Click += new System.EventHandler(this.UsItemReleDop_Click);
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(1, 10);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(144, 13);
            this.label19.TabIndex = 8;
            this.label19.Text = "Контролировать линию ТМ";
            // 
            // cbControlLineAdress
            // 
            this.cbControlLineAdress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbControlLineAdress.FormattingEnabled = true;
            this.cbControlLineAdress.Location = new System.Drawing.Point(434, 7);
            this.cbControlLineAdress.Name = "cbControlLineAdress";
            this.cbControlLineAdress.Size = new System.Drawing.Size(85, 21);
            this.cbControlLineAdress.TabIndex = 7;
            this.cbControlLineAdress.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
            this.cbControlLineAdress.Click += new System.EventHandler(this.UsItemReleDop_Click);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(251, 10);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(171, 23);
            this.label13.TabIndex = 6;
            this.label13.Text = "Конфигурация адресной линии";
            // 
            // gbControlOut
            // 
            this.gbControlOut.Controls.Add(this.cbIn3);
            this.gbControlOut.Controls.Add(this.label3);
            this.gbControlOut.Controls.Add(this.cbIn2);
            this.gbControlOut.Controls.Add(this.label2);
            this.gbControlOut.Controls.Add(this.cbIn1);
            this.gbControlOut.Controls.Add(this.label1);
            this.gbControlOut.Dock = System.Windows.Forms.DockStyle.Top;
            this.gbControlOut.Location = new System.Drawing.Point(0, 38);
            this.gbControlOut.Name = "gbControlOut";
            this.gbControlOut.Size = new System.Drawing.Size(606, 66);
            this.gbControlOut.TabIndex = 10;
            this.gbControlOut.TabStop = false;
            this.gbControlOut.Text = "Контроль входов питания прибора";
            // 
            // cbIn3
            // 
            this.cbIn3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIn3.FormattingEnabled = true;
            this.cbIn3.Location = new System.Drawing.Point(450, 22);
            this.cbIn3.Name = "cbIn3";
            this.cbIn3.Size = new System.Drawing.Size(69, 21);
            this.cbIn3.TabIndex = 5;
            this.cbIn3.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
            this.cbIn3.Click += new System.EventHandler(this.UsItemReleDop_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(295, 25);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(145, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Вход (Неисправность РИП)";
            // 
            // cbIn2
            // 
            this.cbIn2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIn2.FormattingEnabled = true;
            this.cbIn2.Location = new System.Drawing.Point(210, 22);
            this.cbIn2.Name = "cbIn2";
            this.cbIn2.Size = new System.Drawing.Size(69, 21);
            this.cbIn2.TabIndex = 3;
            this.cbIn2.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
            this.cbIn2.Click += new System.EventHandler(this.UsItemReleDop_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(153, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Вход №2";
            // 
            // cbIn1
            // 
            this.cbIn1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbIn1.FormattingEnabled = true;
            this.cbIn1.Location = new System.Drawing.Point(63, 22);
            this.cbIn1.Name = "cbIn1";
            this.cbIn1.Size = new System.Drawing.Size(69, 21);
            this.cbIn1.TabIndex = 1;
            this.cbIn1.SelectedIndexChanged += new System.EventHandler(this.cb_SelectedIndexChanged);
            this.cbIn1.Click += new System.EventHandler(this.UsItemReleDop_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(51, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Вход №1";
            // 
            // panelSettCB
            // 
            this.panelSettCB.Controls.Add(this.cbControlLineAdress);
            this.panelSettCB.Controls.Add(this.label13);
            this.panelSettCB.Controls.Add(this.cbControlLineTM);
            this.panelSettCB.Controls.Add(this.label19);
            this.panelSettCB.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelSettCB.Location = new System.Drawing.Point(0, 0);
            this.panelSettCB.Name = "panelSettCB";
            this.panelSettCB.Size = new System.Drawing.Size(606, 38);
            this.panelSettCB.TabIndex = 11;
            this.panelSettCB.Click += new System.EventHandler(this.UsItemReleDop_Click);
            // 
            // panelEdit
            // 
            this.panelEdit.Controls.Add(this.gbControlOut);
            this.panelEdit.Controls.Add(this.panelSettCB);
            this.panelEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEdit.Location = new System.Drawing.Point(0, 0);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(606, 116);
            this.panelEdit.TabIndex = 12;
            this.panelEdit.Resize += new System.EventHandler(this.panelEdit_Resize);
            // 
            // UsItemReleDop
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEdit);
            this.Name = "UsItemReleDop";
            this.Size = new System.Drawing.Size(606, 116);
            this.Click += new System.EventHandler(this.UsItemReleDop_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UsItemReleDop_Paint);
            this.gbControlOut.ResumeLayout(false);
            this.gbControlOut.PerformLayout();
            this.panelSettCB.ResumeLayout(false);
            this.panelSettCB.PerformLayout();
            this.panelEdit.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
