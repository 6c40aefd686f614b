using DrataDex400.DialogForm;
using LibrarySYRETIA.Classes;
using UsbObjectHid;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using System.Windows.Forms;
using Vektor201.MyControls.State;

namespace Vektor201.FormIntegrated
{
  public partial class FStatePusk : Form
  {
    List<UsItemPusk> listItems = null;
    public FStatePusk()
    {
      InitializeComponent();
      StaticData.usbObject.SetSleepCounterError(1000);
      DrawForm();
    }

    private void btStart_Click(object sender, EventArgs e)
    {
      // Whether a run is going is read only from the button caption, so both branches must keep
      // that text in step.
      if (getStateBtStart() == false)
      {
        // Clears the results of the previous run's items before DrawForm throws those rows away
        // and makes new ones.
        SetDefaultValue();
        DrawForm();
        labInfo.Text = "Ждите. Идет измерение.";
        btStart.Text = "Остановить";
        StartReadData();
      }
      else
      {
        labInfo.Text = "Измерения закончены.";
        btStart.Text = "Запустить";
        // Stopping only clears the queue; replies that are already on their way can still update
        // rows.
        StaticData.usbObject.ClearQueue();
      }
    }
    private void btClose_Click(object sender, EventArgs e)
    {
      // Resets the caption so that the form is left in the stopped state before closing.
      btStart.Text = "Запустить";
      StaticData.usbObject.ClearQueue();
      Close();
    }
    private bool getStateBtStart()
    {
      if (btStart.Text == "Остановить")
      {
        return true;
      }
      return false;
    }

    private void LastPacket(int address, int line)
    {
      List<UsItemPusk> list = panelItems.Controls.OfType<UsItemPusk>().ToList();
      if (list.Count != 0)
      {
        if (list[0].CurrentDevice.NumberDevice == address && line == 2)
        {
          btStart_Click(btStart, null);
        }
      }
    }
    public void DrawForm()
    {
      // The controls are copied to a list first, because disposing a control takes it out of the
      // collection during the loop.
      foreach (Control control in panelItems.Controls.Cast<Control>().ToList()) control.Dispose();
      List<Device> listD = StaticData.Pribor.GetDeviceNoDelete();
      // Rows are added from last to first and docked Top, so on screen they appear in the order
      // GetDeviceNoDelete returned. The caption is added last and sits above all of them.
      for (int i = listD.Count - 1; i >= 0; i--)
      {
        UsItemPusk usItem = new UsItemPusk(listD[i]);
        usItem.Dock = DockStyle.Top;
        panelItems.Controls.Add(usItem);
      }

      UsCaptionItemPusk uscap = new UsCaptionItemPusk();
      uscap.Dock = DockStyle.Top;
      panelItems.Controls.Add(uscap);
      panelItems.Location = new System.Drawing.Point(0, 0);

    }

    private void SetDefaultValue()
    {
      if (listItems == null)
      {
        return;
      }
      foreach (var item in listItems)
      {
        item.DeviceState.SetDefault();
      }
    }
    public void StartReadData()
    {
      // Order matters: the read flags are cleared, the rows are gathered, and the old queue is
      // emptied before new packets go in.
      IsReadFalseAll();
      listItems = GetListReadDevice();
      StaticData.usbObject.ClearQueue();
      CreateListQueue();

    }


    public List<UsItemPusk> GetListReadDevice()
    {
      List<UsItemPusk> list = panelItems.Controls.OfType<UsItemPusk>().ToList();
      // Reversing Controls puts the rows back in device order, which is the order the packets are
      // queued in.
      list.Reverse();
      return list;
    }
    public void IsReadFalseAll()
    {
      foreach (UsItemPusk item in panelItems.Controls.OfType<UsItemPusk>())
      {
        item.IsRead = false;
      }
    }
    private void CreateListQueue()
    {
      // Every device gets its line-1 measurement before any device gets its line-2 measurement.
      foreach (var item in listItems)
      {
        StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_MSR, new byte[] { (byte)item.CurrentDevice.NumberDevice, 1 });
      }

      foreach (var item in listItems)
      {
        StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_MSR, new byte[] { (byte)item.CurrentDevice.NumberDevice, 2 });
      }
   }


    public void UpdateItemFromListDeviceMSG(int address, byte[] dataItem, int line, bool error)
    {
      // Error replies skip both the stop check and the highlight, and UpdateItem ignores them as
      // well.
      if (error == false)
      {
        LastPacket(address, line);
        SetMarkerItem(address);
      }
      UpdateItem(address, dataItem, line, error);
    }

    public void UpdateItem(int address, byte[] dataItem, int line, bool error)
    {
      List<UsItemPusk> list = panelItems.Controls.OfType<UsItemPusk>().ToList();
      if (error == false)
      {
        UsItemPusk item = list.FirstOrDefault(x => x.CurrentDevice.NumberDevice == address);
        if (item != null)
        {
          item.UpdateItemMSR(dataItem, line, error);
        }
      }
    }

    private UsItemPusk SetMarkerItem(int address)
    {
      // Returns null for an address outside the current run, leaving the highlight as it is.
      UsItemPusk retItem = listItems.FirstOrDefault(x => x.CurrentDevice.NumberDevice == address);
      if (retItem == null)
      {
        return null;
      }
      foreach (var item in listItems)
      {
        item.DeActivationItem();
      }
      retItem.ActivationItem();
      return retItem;
    }

    public List<UsItemPusk> GetListItemsPusk()
    {
      // These rows are in Controls order, which is the reverse of the screen order; both save
      // methods walk the list backwards for that reason.
      return panelItems.Controls.OfType<UsItemPusk>().ToList();
    }

    private void btSaveToFile_Click(object sender, EventArgs e)
    {
      using SelectTypeFile selectSave = new SelectTypeFile();
      if (selectSave.ShowDialog() == DialogResult.OK)
      {
        switch (selectSave.TypeFile)
        {
          case EnTypeFile.None:
            break;

          case EnTypeFile.CSV:
            SaveCSV(selectSave.Path, selectSave.NameFile);
            break;
          case EnTypeFile.TXT:
            SaveTxt(selectSave.Path, selectSave.NameFile);
            break;

          default:
            break;
        }
      }
    }

    private void SaveCSV(string path, string name)
    {
      try
      {

        DataTable table = new DataTable("Journal");
        DataColumn column = new DataColumn("Number", System.Type.GetType("System.String"));
        table.Columns.Add(column);
        column = new DataColumn("Line1", System.Type.GetType("System.String"));
        table.Columns.Add(column);
        column = new DataColumn("Line2", System.Type.GetType("System.String"));
        table.Columns.Add(column);

        List<UsItemPusk> listItem = GetListItemsPusk();

        // Walking backwards writes the rows in screen order.
        for (int i = listItem.Count - 1; i >= 0; i--)
        {
          DataRow row = table.NewRow();
          row["Number"] = listItem[i].TextNumber;
          row["Line1"] = listItem[i].TextLine1;
          row["Line2"] = listItem[i].TextLine2;
          table.Rows.Add(row);
        }
        ExcelWork.ExportToCSV(Path.Combine(path, name + ".csv"), table);
        MessageBox.Show("Журнал успешно сохранен.", StaticData.NameProgramm);
      }
      catch (Exception ex)
      {
        WriteLog.ConsoleWriteLine(ex.Message, true);
        MessageBox.Show("При сохранении журнала произошла ошибка.", StaticData.NameProgramm);
      }
    }
    private void SaveTxt(string path, string name)
    {
      try
      {
        int nLines = 1;
        List<UsItemPusk> listItem = GetListItemsPusk();
        // One line for the header plus one line for each row.
        string[] lines = new string[listItem.Count + 1];


        string txt1 = "Наименование";
        string txt2 = "Линия №1";
        string txt3 = "Линия №2";

        // Pads each column with spaces, the name to 50 characters and each line to 20, then adds a
        // tab. "Линия №1" has 8 characters, so it gets 12 spaces. Longer text is not cut.
        for (int i = txt1.Length; i < 50; i++)
        {
          txt1 = txt1 + " ";
        }
        txt1 = txt1 + "\t";

        for (int i = txt2.Length; i < 20; i++)
        {
          txt2 = txt2 + " ";
        }
        txt2 = txt2 + "\t";

        for (int i = txt3.Length; i < 20; i++)
        {
          txt3 = txt3 + " ";
        }
        txt3 = txt3 + "\t";


        lines[0] = txt1 + txt2 + txt3;
        // Index i - 1 goes from the last control down to the first, which writes the rows in
        // screen order.
        for (int i = listItem.Count; i >= 1; i--)
        {
          txt1 = listItem[i - 1].TextNumber;
          txt2 = listItem[i - 1].TextLine1;
          txt3 = listItem[i - 1].TextLine2;

          for (int q = txt1.Length; q < 50; q++)
          {
            txt1 = txt1 + " ";
          }
          txt1 = txt1 + "\t";

          for (int q = txt2.Length; q < 20; q++)
          {
            txt2 = txt2 + " ";
          }
          txt2 = txt2 + "\t";

          for (int q = txt3.Length; q < 20; q++)
          {
            txt3 = txt3 + " ";
          }
          txt3 = txt3 + "\t";
          lines[nLines] = txt1 + txt2 + txt3;
          nLines = nLines + 1;
        }

        File.WriteAllLines(Path.Combine(path, name + ".txt"), lines);
        MessageBox.Show("Журнал успешно сохранен.", StaticData.NameProgramm);
      }
      catch (Exception ex)
      {
        WriteLog.ConsoleWriteLine(ex.Message, true);
        MessageBox.Show("При сохранении журнала произошла ошибка.", StaticData.NameProgramm);
      }
    }
  }
}
