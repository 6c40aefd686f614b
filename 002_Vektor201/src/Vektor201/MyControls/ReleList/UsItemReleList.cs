/*
 * Shows one output channel of a block as a list item and lets the user edit its type, delay,
 * operating time and zone mask. Edits stay in the combo boxes and in MaskZoneTemp, a private copy
 * of the channel's mask. CurrentRele changes only when SaveData runs. EditControl and Cancel both
 * re-copy the mask from the channel, so unsaved picks are discarded. Zone choices made elsewhere
 * arrive through SetMaskZoneToTemp. Clicks raise ClickItem. While the edit panel is open, clicks
 * and type changes also raise BlockedPanelZone, so the host can lock its zone panel. All item text
 * is drawn in Paint rather than held in labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using static LibrarySYRETIA.Classes.ExtensionClassis;

namespace Vektor201.MyControls.ReleList
{
    /// <summary>
    /// Канал (выход) дополнительного блока
    /// </summary>
    public class UsItemReleList : UserControl
    {
        private BlockExtension CurrentBlock;
        private IContainer components;
        private Panel panelEdit;
        private ComboBox cbType;
        private Label labType;
        private ComboBox cbDelay;
        private Label labDelay;
        private ComboBox cbTimeWork;
        private Label labTimeWork;

        /// <summary>
        /// Канал коммутации
        /// </summary>
        public ChannelConnect CurrentRele { get; set; }

        /// <summary>
        /// Маска зон, выбранная при редактировании (до нажатия ОК)
        /// </summary>
        public byte[] MaskZoneTemp { get; private set; }

        public bool Select { get; set; }

        public event ClickItemD ClickItem;
        public delegate void ClickItemD(UsItemReleList sender);

        /// <summary>
        /// Тип канала без зон блокирует панель зон
        /// </summary>
        public event BlockedPanelZoneD BlockedPanelZone;
        public delegate void BlockedPanelZoneD(UsItemReleList sender, bool res);

        public UsItemReleList(BlockExtension block, ChannelConnect channel)
        {
            InitializeComponent();
            CurrentBlock = block;
            CurrentRele = channel;
            // Cloning keeps MaskZoneTemp separate from the channel's own array, so changing it
            // never alters the channel before SaveData.
            MaskZoneTemp = (byte[])channel.MaskZone.Clone();
            panelEdit.Visible = false;
            FillCombobox();
        }

        #region Отображение
        public void DrawForm()
        {
            LoadDataControls();
            Invalidate();
        }

        private void FillCombobox()
        {
            cbType.Items.Clear();
            foreach (ChannelConnect.EnTypeChannelCommunication type in Enum.GetValues(typeof(ChannelConnect.EnTypeChannelCommunication)))
                cbType.Items.Add(new NV(type.GetDescription(), (int)type));
            // Delay and operating time use the same value list, so LoadDataControls can select
            // either value the same way.
            ForControls.FillCombobox(cbDelay, 0, 256, 1);
            ForControls.FillCombobox(cbTimeWork, 0, 256, 1);
        }

        private void LoadDataControls()
        {
            ForControls.SelectValueComboBox(cbType, (int)CurrentRele.Type);
            ForControls.SelectValueComboBox(cbDelay, CurrentRele.Delay);
            ForControls.SelectValueComboBox(cbTimeWork, CurrentRele.TimeWork);
        }

        /// <summary>
        /// Канал виден, если блок существует (выходы АКП видны всегда)
        /// </summary>
        public void SetVisible()
        {
            // The block at address 0 is always shown; any other block is hidden once IsDelete
            // reports it deleted.
            Visible = CurrentBlock.Address == 0 || !CurrentBlock.IsDelete();
        }

        /// <summary>
        /// Тип канала, выбранный в списке, назначается на зоны
        /// </summary>
        private bool IsTypeWithZone()
        {
            // With nothing selected, the null-conditional yields 0, which is cast to the enum's
            // zero value; only NoneUse and ZoneSostPuscNotificationOrFire count as types without
            // zones.
            var type = (ChannelConnect.EnTypeChannelCommunication)(((NV)cbType.SelectedItem)?.Value ?? 0);
            return type != ChannelConnect.EnTypeChannelCommunication.NoneUse &&
                   type != ChannelConnect.EnTypeChannelCommunication.ZoneSostPuscNotificationOrFire;
        }
        #endregion

        #region Редактирование
        public void EditControl()
        {
            // The mask is re-copied on each edit start, so picks left over from an earlier unsaved
            // session are dropped.
            MaskZoneTemp = (byte[])CurrentRele.MaskZone.Clone();
            LoadDataControls();
            panelEdit.Visible = true;
        }

        public void NoEditControl()
        {
            panelEdit.Visible = false;
            Invalidate();
        }

        public void SetMaskZoneToTemp(byte[] mask)
        {
            // Only the overlapping bytes are copied: a 4-byte mask given to an 8-byte temp changes
            // bytes 0–3 and leaves bytes 4–7 as they were.
            Array.Copy(mask, 0, MaskZoneTemp, 0, Math.Min(mask.Length, MaskZoneTemp.Length));
        }

        /// <summary>
        /// Записать изменения в канал
        /// </summary>
        public void SaveData()
        {
            CurrentRele.Type = (ChannelConnect.EnTypeChannelCommunication)((NV)cbType.SelectedItem).Value;
            CurrentRele.Delay = ((NV)cbDelay.SelectedItem).Value;
            CurrentRele.TimeWork = ((NV)cbTimeWork.SelectedItem).Value;
            // RefToZone must be decided before the copy below, because a type without zones zeroes
            // the temp mask and the channel then gets an all-zero mask.
            CurrentRele.RefToZone = IsTypeWithZone();
            if (!CurrentRele.RefToZone) ArrayOperation.FillByteArrayValue(MaskZoneTemp, 0);
            // MaskZoneTemp was cloned from this same array, so the full-length copy fits.
            Array.Copy(MaskZoneTemp, 0, CurrentRele.MaskZone, 0, CurrentRele.MaskZone.Length);
            // IsMaskZone is true when at least one byte is nonzero, found by comparing against a
            // freshly allocated zero array of equal length.
            CurrentRele.IsMaskZone = !ArrayOperation.CompareTwoArray(CurrentRele.MaskZone, new byte[CurrentRele.MaskZone.Length]);
            Invalidate();
        }

        /// <summary>
        /// Отменить изменения
        /// </summary>
        public void Cancel()
        {
            // Reverts the mask and the controls but leaves the edit panel open; NoEditControl
            // hides it.
            MaskZoneTemp = (byte[])CurrentRele.MaskZone.Clone();
            LoadDataControls();
        }

        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Selection changes made while the panel is hidden do not raise the event. This
            // includes the LoadDataControls call in EditControl, which runs before the panel
            // becomes visible.
            if (panelEdit.Visible)
                BlockedPanelZone?.Invoke(this, !IsTypeWithZone());
        }
        #endregion

        #region Выделение
        public void ActivateItem()
        {
            this.Select = true;
            this.Invalidate();
            // Uses the same pink as the fill in Paint, so the selected look matches before and
            // after a repaint.
            BackColor = Color.FromArgb(244, 204, 204);
        }

        public void DeActivateItem()
        {
            this.Select = false;
            this.Invalidate();
            BackColor = Color.Transparent;
        }

        private void UsItemReleList_Click(object sender, EventArgs e)
        {
            // Clicks on the edit panel and on each combo box are wired here too, so a click
            // anywhere on the item selects it.
            ClickItem?.Invoke(this);
            if (panelEdit.Visible)
                BlockedPanelZone?.Invoke(this, !IsTypeWithZone());
        }
        #endregion

        private void UsItemReleList_Paint(object sender, PaintEventArgs e)
        {
            using Brush fon = new SolidBrush(Select ? Color.FromArgb(244, 204, 204) : Color.Transparent);
            using Pen border = Select ? new Pen(Color.Black, 2) : new Pen(Color.Gray, 1);
            e.Graphics.FillRectangle(fon, new Rectangle(0, 0, Width, Height));
            e.Graphics.DrawRectangle(border, new Rectangle(1, 1, Width - 2, Height - 2));

            using FontFamily family = new FontFamily("Microsoft Sans Serif");
            using Font font = new Font(family, 8);
            Brush brush = Brushes.Black;
            e.Graphics.DrawString("Выход №" + CurrentRele.NumberToModule + " : " + CurrentRele.DisplayType(), font, brush, new Point(10, 3));
            // The edit panel covers y 16–68, so the delay line is drawn only when the panel is
            // hidden.
            if (!panelEdit.Visible)
            {
                e.Graphics.DrawString("Задержка : " + CurrentRele.DisplayDelay() + "    Время работы : " + CurrentRele.DisplayTimeWork(), font, brush, new Point(10, 18));
            }
            // In edit mode the zones line moves below the panel (16 + 52 + 2 = 70) and shows the
            // unsaved temp mask; otherwise it is drawn at y 48 from the saved mask.
            e.Graphics.DrawString("Зоны : " + CurrentRele.DisplayMaskZone(panelEdit.Visible ? MaskZoneTemp : CurrentRele.MaskZone), font, brush, new Point(10, panelEdit.Visible ? panelEdit.Bottom + 2 : 48));
        }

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
            this.panelEdit = new System.Windows.Forms.Panel();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.labType = new System.Windows.Forms.Label();
            this.cbDelay = new System.Windows.Forms.ComboBox();
            this.labDelay = new System.Windows.Forms.Label();
            this.cbTimeWork = new System.Windows.Forms.ComboBox();
            this.labTimeWork = new System.Windows.Forms.Label();
            this.panelEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEdit
            // 
            this.panelEdit.BackColor = System.Drawing.Color.Transparent;
            this.panelEdit.Controls.Add(this.cbTimeWork);
            this.panelEdit.Controls.Add(this.labTimeWork);
            this.panelEdit.Controls.Add(this.cbDelay);
            this.panelEdit.Controls.Add(this.labDelay);
            this.panelEdit.Controls.Add(this.cbType);
            this.panelEdit.Controls.Add(this.labType);
            this.panelEdit.Location = new System.Drawing.Point(3, 16);
            this.panelEdit.Name = "panelEdit";
            this.panelEdit.Size = new System.Drawing.Size(600, 52);
            this.panelEdit.TabIndex = 0;
            this.panelEdit.Click += new System.EventHandler(this.UsItemReleList_Click);
            // 
            // labType
            // 
            this.labType.AutoSize = true;
            this.labType.Location = new System.Drawing.Point(4, 8);
            this.labType.Name = "labType";
            this.labType.Size = new System.Drawing.Size(26, 13);
            this.labType.TabIndex = 0;
            this.labType.Text = "Тип";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(36, 4);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(300, 21);
            this.cbType.TabIndex = 1;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            this.cbType.Click += new System.EventHandler(this.UsItemReleList_Click);
            // 
            // labDelay
            // 
            this.labDelay.AutoSize = true;
            this.labDelay.Location = new System.Drawing.Point(4, 33);
            this.labDelay.Name = "labDelay";
            this.labDelay.Size = new System.Drawing.Size(56, 13);
            this.labDelay.TabIndex = 2;
            this.labDelay.Text = "Задержка";
            // 
            // cbDelay
            // 
            this.cbDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDelay.FormattingEnabled = true;
            this.cbDelay.Location = new System.Drawing.Point(64, 29);
            this.cbDelay.Name = "cbDelay";
            this.cbDelay.Size = new System.Drawing.Size(50, 21);
            this.cbDelay.TabIndex = 3;
            this.cbDelay.Click += new System.EventHandler(this.UsItemReleList_Click);
            // 
            // labTimeWork
            // 
            this.labTimeWork.AutoSize = true;
            this.labTimeWork.Location = new System.Drawing.Point(125, 33);
            this.labTimeWork.Name = "labTimeWork";
            this.labTimeWork.Size = new System.Drawing.Size(78, 13);
            this.labTimeWork.TabIndex = 4;
            this.labTimeWork.Text = "Время работы";
            // 
            // cbTimeWork
            // 
            this.cbTimeWork.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTimeWork.FormattingEnabled = true;
            this.cbTimeWork.Location = new System.Drawing.Point(209, 29);
            this.cbTimeWork.Name = "cbTimeWork";
            this.cbTimeWork.Size = new System.Drawing.Size(50, 21);
            this.cbTimeWork.TabIndex = 5;
            this.cbTimeWork.Click += new System.EventHandler(this.UsItemReleList_Click);
            // 
            // UsItemReleList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelEdit);
            this.Name = "UsItemReleList";
            this.Size = new System.Drawing.Size(606, 88);
            this.Click += new System.EventHandler(this.UsItemReleList_Click);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UsItemReleList_Paint);
            this.panelEdit.ResumeLayout(false);
            this.panelEdit.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
