/*
 * Draws one device entry in a list: number, type, zone, and description on a background whose
 * color shows selection. ActivateItem and DeActivateItem switch the selection colors, and each
 * triggers a repaint. EditControl shows a description text box and holds back ClickItem until
 * NoEditControl; SaveData copies the box into the device. Every paint, including one that hides a
 * deleted or hidden entry, sets flagLoad.flag when flagLoad is assigned.
 */
using Vektor201.FormIntegrated;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vektor201.MyControls.DeviceList
{
  public partial class UsItemDeviceList : UserControl
  {
    public delegate void ClickItemD(UsItemDeviceList sender);
    /// <summary>
    /// Raised on a click on the entry, its label or its edit panel, except while editing.
    /// </summary>
    public event ClickItemD ClickItem;
    public MyBool flagLoad { get; set; }
    public Device CurrentDevice { get; set; }
    public bool Select { get; set; }
    public bool VisibleHide { get; set; }

    private bool isLoad = false;
    private bool IgnoreClick;

    /// <summary>
    /// Vertical offsets in pixels of the name line and the description line.
    /// </summary>
    private int shiftZone = 10;
    private int shiftDescription = 30;
    private int HeightLoad = 30;
    public UsItemDeviceList(Device device)
    {
      isLoad = true;

      InitializeComponent();
      HeightLoad = Height;
      CurrentDevice = device;
      tbDescription.Text = CurrentDevice.Description;
      panelEditDescription.Visible = false;
      isLoad = false;
    }

    public void ActivateItem()
    {
      Select = true;
      tbDescription.Text = CurrentDevice.Description;
      Invalidate();
    }

    public void DeActivateItem()
    {
      Select = false;
      Invalidate();
    }

    private void UsItemDeviceList_Click(object sender, EventArgs e)
    {
      if (IgnoreClick)
      {
        return;
      }
      ClickItem?.Invoke(this);
    }

    private Color GetColorFon()
    {
      if (Select)
      {
        return Color.FromArgb(244, 204, 204);
      }
      return Color.Transparent;
    }

    private Pen GetColorBorder()
    {
      if (Select)
      {
        // A new pen is made for each call; the paint handler disposes it.
        return new Pen(Color.Black, 2);
      }
      return new Pen(Color.Gray, 1);
    }

    public void EditControl()
    {
      panelEditDescription.Visible = true;
      tbDescription.Text = CurrentDevice.Description;
      // Clicks are ignored while editing, so a click inside the panel does not re-select the
      // entry.
      IgnoreClick = true;
    }

    public void NoEditControl()
    {
      panelEditDescription.Visible = false;
      IgnoreClick = false;
    }

    public void ReDrawItem()
    {
      using Graphics graphics = CreateGraphics();
      // Paints at once through CreateGraphics. The empty clip rectangle does no harm, because the
      // handler never reads it.
      PaintEventArgs e = new PaintEventArgs(graphics, new Rectangle());
      UsItemDeviceList_Paint(this, e);
    }

    private void UsItemDeviceList_Paint(object sender, PaintEventArgs e)
    {

      // Hidden and deleted entries still mark flagLoad before they return, so anything waiting for
      // the flag is not held up.
      if (VisibleHide)
      {
        FlagLoadTrue();
        Hide();
        return;
      }

      if (CurrentDevice.IsDelete() == true)
      {
        FlagLoadTrue();
        Hide();
        return;
      }
      else
      {
        Show();
      }

      string nameDevice = $"{CurrentDevice.NumberDevice}.  {Device.StaticDevice.ConvertTypeToName(CurrentDevice.Type)}";

      // Zone 50 is shown by the word "Оповещения" instead of its number.
      nameDevice = nameDevice + $"   Зона: {(CurrentDevice.NumberZone == 50 ? "Оповещения" : CurrentDevice.NumberZone.ToString())}";
      using Font drawFont = new Font(Font.FontFamily, 10);
      using Brush fon = new SolidBrush(GetColorFon());
      using Pen border = GetColorBorder();


      int yLocationText = (Height / 2);
      int heigthLabelText = (int)e.Graphics.MeasureString(nameDevice, drawFont).Height / 2;

      e.Graphics.FillRectangle(fon, new Rectangle(0, 0, Width, Height));
      // Gives the edit panel the same color as the filled background so that it blends into the
      // entry.
      panelEditDescription.BackColor = GetColorFon();
      e.Graphics.DrawRectangle(border, new Rectangle(1, 1, Width - 2, Height - 2));
      e.Graphics.DrawString(nameDevice, drawFont, Brushes.Black, new Point(10, shiftZone));

      // The description is drawn as text only when the edit box is hidden, so the two never
      // overlap.
      if (!panelEditDescription.Visible)
      {
        e.Graphics.DrawString("Описание: " + CurrentDevice.Description, drawFont, Brushes.Black, new Point(10, shiftDescription));
      }

      FlagLoadTrue();
    }

    private void FlagLoadTrue()
    {
      if (flagLoad != null)
      {
        flagLoad.flag = true;
      }
    }

    public void SaveData()
    {
      CurrentDevice.Description = tbDescription.Text;
    }

    private void TbDescription_TextChanged(object sender, EventArgs e)
    {
    }

    private void UsItemDeviceList_Resize(object sender, EventArgs e)
    {
      // Repaints after a resize so that the background and border fit the new size.
      Invalidate();
    }
  }
}
