/*
 * Shows one key as a selectable card that paints its own number, zone mask and description, and
 * can switch to an in-place text box for editing the description. A host highlights the card with
 * ActivateItem and clears it with DeActivateItem. It starts editing with EditControl, copies the
 * edited text into the key with SaveData, and ends editing with NoEditControl. Clicks on the card,
 * the edit panel or its label raise ClickItem, except while editing is on.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Vektor201.MyControls.KeyList
{
    public partial class UsItemKeyList : UserControl
    {
        /// <summary>
        /// Set to true at the end of every paint pass, whether the card is drawn or hidden; when it
        /// is null, nothing is set.
        /// </summary>
        public MyBool flagLoad { get; set; }

        public Key CurrentKey { get; set; }

        public bool Select { get; set; }
        /// <summary>
        /// When true, the next paint hides the control instead of drawing it.
        /// </summary>
        public bool VisibleHide { get; set; }

        public delegate void ClickItemD(UsItemKeyList sender);
        public event ClickItemD ClickItem;

        /// <summary>
        /// Vertical pixel offsets of the number line (shiftZone) and the description line
        /// (shiftDescription) in the painted text.
        /// </summary>
        int shiftZone = 10;
        int shiftDescription = 30;

        public UsItemKeyList(Key key)
        {
            InitializeComponent();
            CurrentKey = key;
            tbDescription.Text = CurrentKey.Description;

            panelEditDescription.Visible = false;
        }

        public void ActivateItem()
        {
            Select = true;

            // Reloads the text box from the key, so any text that was not saved is dropped.
            tbDescription.Text = CurrentKey.Description;

            this.Invalidate();
        }

        public void DeActivateItem()
        {
            Select = false;
            this.Invalidate();
        }

        private void UsItemKeyList_Click(object sender, EventArgs e)
        {
            // While editing is on, clicks do not raise ClickItem.
            if (IgnoreClick)
                return;

            ClickItem?.Invoke(this);
        }

        bool IgnoreClick = false;

        private Color GetColorFon()
        {
            if (Select)
            { return StaticData.ColorsProgramm.SelectItemToList; }
            else
            { return Color.Transparent; }
        }

        /// <summary>
        /// Returns a new Pen on every call, so the caller must dispose it, as the paint handler
        /// does with using.
        /// </summary>
        private Pen GetColorBorder()
        {
            if (Select)
            { return new Pen(Color.Black, 2); }
            else
            { return new Pen(Color.Gray, 1); }
        }

        public void EditControl()
        {
            tbDescription.Text = CurrentKey.Description;
            panelEditDescription.Visible = true;
            IgnoreClick = true;
        }

        public void NoEditControl()
        {
            panelEditDescription.Visible = false;
            IgnoreClick = false;
        }

        /// <summary>
        /// Paints at once onto a Graphics from CreateGraphics, using the same handler as the Paint
        /// event, instead of waiting for a queued repaint.
        /// </summary>
        public void ReDrawItem()
        {
            using Graphics graphics = CreateGraphics();
            PaintEventArgs e = new PaintEventArgs(graphics, new Rectangle());
            UsItemKeyList_Paint(this, e);
        }

        private void UsItemKeyList_Paint(object sender, PaintEventArgs e)
        {
            // Hidden and deleted keys still set the load flag before hiding, so the flag is set on
            // every pass.
            if (VisibleHide)           
            {
                FlagLoadTrue();
                Hide();
                return;
            }

            if (CurrentKey.IsDelete())
            {
                FlagLoadTrue();
                Hide();
                return;
            }

            // Makes the card visible again if an earlier pass hid it.
            Show();

            string strNumber = CurrentKey.Number.ToString();
            // For key number 5 this gives "5", three spaces, the zone label, then the text from
            // GetMaskZoneToDisplay.
            strNumber = strNumber + "   " + "ТМ Зоны: " + CurrentKey.GetMaskZoneToDisplay();
          
            using Font DrawFont = new Font(this.Font.FontFamily, 10);
            using Brush fon = new SolidBrush(GetColorFon());
            using Pen border = GetColorBorder();

            e.Graphics.FillRectangle(fon,
                         new Rectangle(0, 0, Width, Height));//фон ячейки
            // The border is inset by 1 pixel. It is 2 pixels wide when selected and 1 pixel when
            // not.
            e.Graphics.DrawRectangle(border,
                         new Rectangle(1, 1, Width - 2, Height - 2));//окруженная обводка
            // The edit panel gets the same background so it matches the card.
            panelEditDescription.BackColor = GetColorFon();

            e.Graphics.DrawString(strNumber, DrawFont, Brushes.Black, new Point(10, shiftZone));

            // While the editor is open, the text box shows the description, so it is not drawn a
            // second time.
            if (!panelEditDescription.Visible)
            {
                e.Graphics.DrawString("Владелец: " + CurrentKey.Description, DrawFont, Brushes.Black, new Point(10, shiftDescription));
            }

            FlagLoadTrue();
        }

        private void FlagLoadTrue()
        {
            if (flagLoad != null)
            { flagLoad.flag = true; }
        }

        //сохранение описания в объекте ключа
        public void SaveData()
        {
            // The text box limits input to 10 characters through MaxLength.
            CurrentKey.Description = tbDescription.Text;
        }

        private void TbDescription_TextChanged(object sender, EventArgs e)
        { }

        private void UsItemKeyList_Resize(object sender, EventArgs e)
        {
            // Repaints so the background and border are redrawn at the new size.
            Invalidate();
        }
    }
}
