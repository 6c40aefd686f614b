/*
 * Draws one zone tile and holds its selection state. ActivationItem and DeActivationItem change
 * Select and repaint only when the value actually flips; ChangeStatus always flips and repaints.
 * Paint fills the tile with the zone's color for the current selection and draws a 4 px border. It
 * then centers either the zone number or, for zone 50 in a 50-zone layout or zone 20 in a 20-zone
 * layout, a fixed label.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Vektor201.MyControls.PanelZone
{
    public partial class UsPanelZoneItem : UserControl
    {
        /// <summary>
        /// Raised from Click unless BlockedClick is set.
        /// </summary>
        public delegate void ClickItemD(object sender);
        public event ClickItemD ClickItem;

        public Zone CurrentZone { get; set; }
        public bool IsNotification { get; set; }

        public bool Select { get; set; }
        public bool BlockedClick { get; set; }

        private void PanelZoneItem_Click(object sender, EventArgs e)
        {
            if (BlockedClick)
            {
                return;
            }

            ClickItem?.Invoke(this);
        }

        /// <summary>
        /// Paint reads CurrentZone with no null check, so each tile is built around a zone.
        /// </summary>
        public UsPanelZoneItem(Zone zone)
        {
            CurrentZone = zone;

            InitializeComponent();
        }

        public void ActivationItem()
        {
            if (!Select)
            {
                Select = true;
                Invalidate();
            }
        }

        public void DeActivationItem()
        {
            if (Select)
            {
                Select = false;
                Invalidate();
            }
        }

        public void ChangeStatus()
        {
            Select = !Select;
            Invalidate();
        }

        private void PanelZoneItem_Paint(object sender, PaintEventArgs e)
        {
            string text = CurrentZone.Number.ToString();

            if (StaticData.CountZone == 50)
            {
                // Zone 50 in a 50-zone layout and zone 20 in a 20-zone layout show the fixed label
                // instead of a number.
                text = (CurrentZone.Number == 50) ? "Оповещения" : CurrentZone.Number.ToString();
            }

            if (StaticData.CountZone == 20)
            {
                text = (CurrentZone.Number == 20) ? "Оповещения" : CurrentZone.Number.ToString();
            }

            using Font f = new Font(Font.FontFamily, 15);

            // Centers the text: half the tile size minus half the measured text size, truncated to
            // whole pixels.
            int x = Width / 2 - (int)e.Graphics.MeasureString(text, f).Width / 2;
            int y = Height / 2 - (int)e.Graphics.MeasureString(text, f).Height / 2;

            List<Device> list = StaticData.Pribor.Devices.FindAll(d => d.GetNumberZone() == CurrentZone.Number).ToList();

            // The background fill uses the color GetColorFont returns for the selection state; the
            // text is always black.
            Color colorFont = CurrentZone.GetColorFont(Select);

            using Brush fon = new SolidBrush(colorFont);
            using Pen border = new Pen(CurrentZone.GetColorBorder(Select), 4);
            e.Graphics.FillRectangle(fon, new Rectangle(0, 0, Width, Height));
            e.Graphics.DrawRectangle(border, new Rectangle(0, 0, Width, Height));
            e.Graphics.DrawString(text, f, Brushes.Black, new Point(x, y));
        }

    }
}
