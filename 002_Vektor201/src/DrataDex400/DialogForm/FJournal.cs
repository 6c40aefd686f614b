/*
 * Loads event records from a device over USB and shows them in a filtered journal view.
 * GetCountEvents asks for record 0, and InvokePacket handles every reply. The record-0 reply leads
 * to a probe for record 2000, and CreateQueueLastEvent then queues a descending run of record
 * numbers. Each arriving record is appended to listItems and adds its zones and device to the
 * filter masks. The reply numbered lastNumberEvent triggers DrawListItems, which rebuilds the
 * zone, device and date controls from those masks and hands the list to journalBlock1. Later edits
 * to the filter controls only rebuild the filter through UpdateForm, and visible items can be
 * saved as CSV or tab-separated text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DrataDex400.UserControls;
using JournalBlock = DrataDex400.UserControls.Journal.JournalBlock;
using DrataDex400.UserControls.Journal;

using LibrarySYRETIA.Classes;

using UsbLibrary;

using Vektor201;


namespace DrataDex400.DialogForm
{
  public class FJournal : Form
  {
    public delegate void delegateClose();
    /// <summary>
    /// Raised by btClose_Click only when a handler is subscribed.
    /// </summary>
    public event delegateClose CloseForm;

    private delegate void delegateFindBorder(JournalItem ji);
    /// <summary>
    /// Calls QueryTime every 5 seconds while isGetTime is false; it is disposed in
    /// FJournal_FormClosing.
    /// </summary>
    private Timer timerGetTime = new Timer();

    private List<JournalItem> listItems;
    
    /// <summary>
    /// Number of the record whose arrival ends the current load; CreateQueueLastEvent sets it to
    /// the number it queues last.
    /// </summary>
    private int lastNumberEvent;
    /// <summary>
    /// Nonzero only after the probe for record 2000 got a reply, which lets loads continue downward
    /// from 2000 after reaching record 1.
    /// </summary>
    private int lastNumberEvent2000;

    /// <summary>
    /// Batch size chosen by the last "last N" button, reused by the "more" button.
    /// </summary>
    private int CountEventBtClick = 0;
    private bool isGetTimeClickButton = false;
    private bool isGetTime = false;
    /// <summary>
    /// True while the record-2000 probe is outstanding, so only that reply or failure is treated as
    /// the probe result.
    /// </summary>
    private bool isSend2000 = false;
    /// <summary>
    /// Replies counted in the current batch; DrawProgress divides it by
    /// StaticData.CountCMDforPercent.
    /// </summary>
    private int countGetEvent = 0;

    /// <summary>
    /// While false, UpdateForm returns at once, so controls changed in code raise no refilter per
    /// item.
    /// </summary>
    private bool isUpdateFilter = true;
    
    /// <summary>
    /// Union of zone bits over loaded records: 8 bytes give 64 bits, of which CreateControls lists
    /// the first 50.
    /// </summary>
    private byte[] MaskFilterZone = new byte[8];
    /// <summary>
    /// Union of device bits over loaded records: 32 bytes give 256 bits, one per device number
    /// minus one.
    /// </summary>
    private byte[] MaskFilterDevice = new byte[32];

    private delegateFindBorder functionFindBorder;

    private DateTime timeGet;
    private DateTime timeLoad;

    private System.ComponentModel.IContainer components;
    private Panel panelContent;
    private JournalBlock journalBlock1;
    private Panel panel1;
    private Button btMoreDownload;
    private Panel panelFilter;
    private Panel panel2;
    private GroupBox gbListDevice;
    private CheckBox cbGroupDevice;
    private LinkLabel llExpandedDevice;
    private LinkLabel llCollapsedDevice;
    private ListView lvDevices;
    private ColumnHeader col;
    private GroupBox gbListZone;
    private LinkLabel llExpandedZone;
    private LinkLabel llCollapsedZone;
    private CheckBox cbGroupZone;
    private ListView lvZone;
    private ColumnHeader col1;
    private GroupBox groupBox3;
    private CheckBox chbOther;
    private CheckBox chbAlarm;
    private CheckBox chbFault;
    private CheckBox chbPostSnat;
    private GroupBox groupBox2;
    private DateTimePicker dtpRight;
    private DateTimePicker dtpLeft;
    private Label label2;
    private Label label3;
    private GroupBox groupBox1;
    private Button btLast50;
    private Button btLast100;
    private Button btLast200;
    private Label label4;
    private Panel panelHeader;
    private Button btSaveToFile;
    private namePage namePage1;
    private Button btClearJournal;
    private Timer timer1;
    private Label label1;
    private Button btLast500;
    private Button btLast1000;
    private Button btLastAll;
    private ProgressBar progressBar1;
    private CheckBox chbFire;

    public FJournal()
    {
      InitializeComponent();
    }

    private void FJournal_Load(object sender, EventArgs e)
    {
      // listItems is still null here, so the date branches are skipped and the lists are built
      // from all-zero masks, leaving them empty.
      CreateControls();

      timerGetTime.Interval = 5000;
      timerGetTime.Tick += TimerGetTime_Tick;

      QueryTime();

      GetCountEvents(50);
      timerGetTime.Start();
    }

    /// <summary>
    /// False while a redraw is pending or running; timer1_Tick calls DrawListItems again whenever
    /// it is false.
    /// </summary>
    private bool DrawListItemsField = false;

    private void FJournal_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stops the polling timer and drops queued USB requests so no further journal replies are
      // requested after close.
      timerGetTime.Dispose();
      StaticData.usbObject.ClearQueue();
    }

    private void TimerGetTime_Tick(object sender, EventArgs e)
    {
      if (!isGetTime)
      {
        QueryTime();
      }
    }

    private void QueryTime()
    {
    }

    #region Работа с контролами
    /// <summary>
    /// Rebuilds the filter controls from the current data with refiltering suppressed; any
    /// exception is swallowed and the flag is restored in finally.
    /// </summary>
    private void CreateControls()
    {
      try
      {
        isUpdateFilter = false;

        if (listItems?.Count > 1)
        {
          // MinDate is first widened so the new Value is not rejected by an older, tighter
          // MinDate, then narrowed to the last list item's time.
          dtpLeft.MinDate = new DateTime(2000, 1, 1);
          dtpLeft.Value = listItems[listItems.Count - 1].Time;
          dtpLeft.MinDate = listItems[listItems.Count - 1].Time;

          // MaxDate is widened first for the same reason, then capped at the first list item's
          // time.
          dtpRight.MaxDate = DateTimePicker.MaximumDateTime;
          dtpRight.Value = listItems[0].Time;
          dtpRight.MaxDate = listItems[0].Time;
        }
        else if (listItems?.Count == 1)
        {
          dtpLeft.MinDate = new DateTime(2000, 1, 1);
          dtpLeft.Value = listItems[0].Time;
          dtpLeft.MinDate = listItems[0].Time;

          dtpRight.MaxDate = DateTimePicker.MaximumDateTime;
          dtpRight.Value = listItems[0].Time;
          dtpRight.MaxDate = listItems[0].Time;
        }

        lvZone.Items.Clear();
        // Lists zone i only if its bit is set in MaskFilterZone; the Tag keeps the zero-based
        // index that CreateFilter turns back into a bit, and index 49 gets its own label.
        for (int i = 0; i < 50; i++)
        {
          if (BitOperation.GetValueFromByte(MaskFilterZone[i / 8], i % 8, 1) == 1)
          {
            string s = (i + 1 == 50) ? "Зона оповещения" : "№" + (i + 1).ToString();

            ListViewItem lvi = new MyItem();
            lvi.Text = s;
            lvi.Tag = i;
            lvi.Checked = true;

            lvZone.Items.Add(lvi);
          }
        }

        lvDevices.Items.Clear();
        // Device entries follow the same rule for StaticData.CountDevice entries, e.g. bit 2 of
        // byte 1 lists device "№11" with Tag 10.
        for (int i = 0; i < StaticData.CountDevice; i++)
        {
          if (BitOperation.GetValueFromByte(MaskFilterDevice[i / 8], i % 8, 1) == 1)
          {
            ListViewItem lvi = new MyItem();
            lvi.Text = "№" + (i + 1).ToString();
            lvi.Tag = i;
            lvi.Checked = true;
            lvDevices.Items.Add(lvi);
          }
        }

      }
      catch (Exception ex)
      {
      }
      finally
      {
        isUpdateFilter = true;
      }
    }

    private void cbGroup_CheckedChanged(object sender, EventArgs e)
    {
      string s = ((CheckBox)sender).Name;

      if (s == "cbGroupZone")
      {

      }

      if (s == "cbGroupDevice")
      {

      }
    }

    /// <summary>
    /// Checks or clears one whole list, then refilters once, since ColExListView suppresses the
    /// per-item events.
    /// </summary>
    private void linkLabel_Click(object sender, EventArgs e)
    {
      string s = ((LinkLabel)sender).Name;

      switch (s)
      {
        case "llCollapsedZone":
          ColExListView(lvZone, false);
          break;

        case "llExpandedZone":
          ColExListView(lvZone, true);
          break;

        case "llCollapsedDevice":
          ColExListView(lvDevices, false);
          break;

        case "llExpandedDevice":
          ColExListView(lvDevices, true);
          break;

      }
      UpdateForm();
    }

    private void ColExListView(ListView lv, bool check)
    {
      isUpdateFilter = false;
      foreach (ListViewItem lvi in lv.Items)
      {
        lvi.Checked = check;
      }
      isUpdateFilter = true;
    }


    private void lvZone_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      UpdateForm();
    }

    private void lvDevices_ItemChecked(object sender, ItemCheckedEventArgs e)
    {
      UpdateForm();
    }
    
    private void dtp_ValueChanged(object sender, EventArgs e)
    {
      UpdateForm();
    }

    private void btClose_Click(object sender, EventArgs e)
    {
      if (CloseForm != null)
        CloseForm();
    }

    #region Работа с временем
    private void btSetTimeToPribor_Click(object sender, EventArgs e)
    {
    }

    private void btGetTimeInPribor_Click(object sender, EventArgs e)
    {
    }
    #endregion

    #endregion

    private void btClearJournal_Click(object sender, EventArgs e)
    {
    }
    
    public void SetTime(DateTime time, bool isError)
    {
      try
      {
        InvokeSetTime(time, isError);
      }
      catch (Exception e) { }
    }

    private void InvokeSetTime(DateTime time, bool isError)
    {
    }

    public void DrawTime(DateTime time, bool isError)
    {
    }

    /// <summary>
    /// Rebuilds the controls, redraws the list through the current filter and decides whether the
    /// "more" button stays enabled.
    /// </summary>
    private void DrawListItems()
    {
      DrawListItemsField = false;
      CreateControls();

      if (listItems != null)
      {
        JournalItem.TransportFilter tf = CreateFilter();
        journalBlock1.DrawForm(listItems, tf);
      }

      // When record 2000 exists, more is allowed until 2000 records are held; otherwise it is
      // allowed until the oldest loaded record is number 1.
      if (lastNumberEvent2000 != 0)
      {
        if (listItems.Count >= 2000)
          btMoreDownload.Enabled = false;
        else
          btMoreDownload.Enabled = true;
      }
      else
      {
        if (listItems[listItems.Count - 1].Number != 1)
          btMoreDownload.Enabled = true;
        else
          btMoreDownload.Enabled = false;
      }

      DrawListItemsField = true;
    }

    /// <summary>
    /// Renumbers items at and before record 1 so they continue after the item that follows it:
    /// numbers [3,2,1,2000,1999] become [2003,2002,2001,2000,1999].
    /// </summary>
    private void reNumberEvents()
    {
      int findIndex = listItems.FindIndex(x => x.Number == 1);
      if (findIndex != listItems.Count - 1)
      {
        int prevNumber = listItems[findIndex + 1].Number;
        for (int i = findIndex; i >= 0; i--)
        {
          prevNumber++;
          listItems[i].Number = prevNumber;
        }
      }
    }

    #region Работа с фильтром
    private void UpdateForm()
    {
      if (!isUpdateFilter)
        return;

      // ItemChecked and ValueChanged events can fire during construction, before the handle
      // exists.
      if (!IsHandleCreated || IsDisposed)
        return;

      JournalItem.TransportFilter tf = CreateFilter();
      journalBlock1.UpdateForm(tf);
    }

    private void UpdateTextBtMore()
    {
      if (CountEventBtClick > 0)
      {
        btMoreDownload.Text = "<< Еще " + CountEventBtClick + " >>";
        btMoreDownload.Enabled = true;
      }
      else
      {
        btMoreDownload.Text = "";
        btMoreDownload.Enabled = false;
      }
    }

    /// <summary>
    /// Packs the checked state of each listed zone and device back into bit masks, e.g. Tag 13 sets
    /// bit 5 of byte 1; bits of unlisted entries stay 0.
    /// </summary>
    private JournalItem.TransportFilter CreateFilter()
    {
      byte[] maskZoneByte = new byte[8];
      foreach (ListViewItem lvi in lvZone.Items)
      {
        int zoneNumber = (int)lvi.Tag;
        int isChecked = System.Convert.ToInt32(lvi.Checked);

        maskZoneByte[zoneNumber / 8] =
            BitOperation.SetValueToByte(maskZoneByte[zoneNumber / 8], isChecked, zoneNumber - ((zoneNumber / 8) * 8));
      }

      byte[] maskDeviceByte = new byte[32];
      foreach (ListViewItem lvi in lvDevices.Items)
      {
        int deviceNumber = (int)lvi.Tag;
        int isChecked = System.Convert.ToInt32(lvi.Checked);

        maskDeviceByte[deviceNumber / 8] =
            BitOperation.SetValueToByte(maskDeviceByte[deviceNumber / 8], isChecked, deviceNumber - ((deviceNumber / 8) * 8));
      }

      JournalItem.TransportFilter tf = new JournalItem.TransportFilter()
      {
        PostSnat = chbPostSnat.Checked,
        Fault = chbFault.Checked,
        Alarm = chbAlarm.Checked,
        Fire = chbFire.Checked,
        Other = chbOther.Checked,

        MaskZone = maskZoneByte,
        MaskDevice = maskDeviceByte,

        dateLeft = dtpLeft.Value,
        dateRight = dtpRight.Value
      };

      return tf;
    }
    #endregion

    public void BlockForm()
    {
    }

    #region Получение событий
    private void btLastEvent_Click(object sender, EventArgs e)
    {
      countGetEvent = 0;
      Button button = (Button)sender;

      // The batch size comes from the button's Tag string, e.g. "Все" carries 2000.
      GetCountEvents(Convert.ToInt32(button.Tag));
    }

    /// <summary>
    /// Starts a fresh load: the masks and list are reset before record 0 is requested, and the
    /// reply to that request continues in InvokePacket.
    /// </summary>
    public void GetCountEvents(int count)
    {
      progressBar1.Visible = true;
      ArrayOperation.FillByteArrayValue(MaskFilterZone, 0);
      ArrayOperation.FillByteArrayValue(MaskFilterDevice, 0);

      listItems = new List<JournalItem>();

      CountEventBtClick = count;
      UpdateTextBtMore();
      
      StaticData.usbObject.AddPacket(UsbObjectHid.UsbPacket.EnTypePacket.LogGet, new byte[] { 0x00, 0x00 }, false);
      BlockForm();
    }

    private void btMoreDownload_Click(object sender, EventArgs e)
    {
      if (listItems.Count == 0)
        return;

      if (listItems.Count < 2000 && listItems != null)
      {
        countGetEvent = 0;
        progressBar1.Visible = true;

        // Continues below the oldest loaded record with the same batch size; in the 2000 case,
        // from 1981 it queues 1980 down to 1931.
        CreateQueueLastEvent(listItems[listItems.Count - 1].Number - 1, isMore: true);
      }
    }

    /// <summary>
    /// Stores the number of the record-0 reply and probes record 2000, sent as its two low bytes
    /// like every other request.
    /// </summary>
    public void InvokeLastPacket(byte[] data)
    {
      JournalItem jItem = new JournalItem(data);
      lastNumberEvent = jItem.Number;
      isSend2000 = true;

      StaticData.usbObject.AddPacket(UsbObjectHid.UsbPacket.EnTypePacket.LogGet, new byte[] { 0xd0, 7 }, false);
    }

    public void InvokePacket(byte[] data, bool success)
    {
      try
      {
        if (success)
        {
          JournalItem jItem = new JournalItem(data);
          
          // A record numbered 0 answers the initial request and starts the probe step.
          if (jItem.Number == 0)
          {
            InvokeLastPacket(data);
            return;
          }

          // A record-2000 reply ends the probe; the real batch is then queued from
          // lastNumberEvent.
          if (jItem.Number == 2000 && isSend2000)
          {
            isSend2000 = false;
            lastNumberEvent2000 = jItem.Number;

            CreateQueueLastEvent(lastNumberEvent);
            return;
          }

          // Masks are updated before the record is stored so CreateControls can list every zone
          // and device seen.
          AddMaskToFilterMask(jItem);

          countGetEvent++;

          listItems.Add(jItem);
          this.BeginInvoke(new Action(() =>
          {
            DrawProgress();
          }));

          // CreateQueueLastEvent queues the run from high to low, so the reply matching
          // lastNumberEvent is the last of the batch.
          if (lastNumberEvent == jItem.Number)
          {
            try
            {
              countGetEvent = 0;
              progressBar1.Visible = false;
              
              DrawListItems();

            }
            catch (Exception ex)
            {
              WriteLog.WriteText(ex.Message);
            }
          }
        }
        else
        {
          // A failed reply to the probe means record 2000 is absent, so the batch is queued
          // without the upper range.
          if (isSend2000)
          {
            lastNumberEvent2000 = 0;
            CreateQueueLastEvent(lastNumberEvent);
          }
        }
      }
      catch (Exception ex)
      {
        WriteLog.WriteText(ex.Message);
        progressBar1.Visible = false;
      }
    }

    private void AddMaskToFilterMask(JournalItem ji)
    {
      for (int i = 0; i < MaskFilterZone.Length; i++)
      {
        // Assumes ji.MaskZone has at least MaskFilterZone.Length bytes.
        MaskFilterZone[i] = (byte)(MaskFilterZone[i] | ji.MaskZone[i]);
      }

      if (ji.SourceCodeType == SectionField.enTypeEllement.RR)
      {
        // Device numbers are 1-based: SourceCodeValue 10 sets bit 1 of byte 1.
        int deviceNumber = ji.SourceCodeValue - 1;
        MaskFilterDevice[deviceNumber / 8] = BitOperation.SetValueToByte(MaskFilterDevice[deviceNumber / 8], 1, deviceNumber % 8);
      }
    }

    /// <summary>
    /// Queues up to CountEventBtClick record requests ending at lastEvent, pausing sending while
    /// the queue is filled and restarting it after; isMore is not read.
    /// </summary>
    private void CreateQueueLastEvent(int lastEvent, bool isMore = false)
    {
      try
      {
        int countBackup = CountEventBtClick;
        StaticData.usbObject.SendStop();

        int start = 1;
        int finish = 1;

        // Enough records below lastEvent: lastEvent 120 with 50 gives 71..120, 50 requests.
        if ((lastEvent - CountEventBtClick) >= 0)
        {
          start = lastEvent - CountEventBtClick + 1;
          finish = lastEvent;

          countBackup = finish - start + 1;
          ForGeneratedPacketInterval(start, finish);
        }
        else
        {
          // Without record 2000 only 1..lastEvent is queued, so a batch can be shorter than
          // CountEventBtClick.
          if (lastNumberEvent2000 == 0)
          {
            // если последнего сообщения 2000 нету, то считаем что меньше чем count1000
            StaticData.CountCMDforPercent = lastEvent;

            start = 1;
            finish = lastEvent;
            countBackup = finish - start + 1;

            ForGeneratedPacketInterval(start, finish);
          }
          else
          {
            start = 1;
            finish = lastEvent;
            countBackup = finish - start + 1;
            ForGeneratedPacketInterval(start, finish);


            // The remainder comes from the top: lastEvent 30 with 50 gives 1..30, then 1981..2000,
            // 50 requests in all.
            start = 2000 - (CountEventBtClick - lastEvent - 1);
            finish = 2000;

            countBackup += (finish - start + 1);
            ForGeneratedPacketInterval(start, finish);
          }
        }

        StaticData.CountCMDforPercent = countBackup;
        // start is the number queued last in both branches, so its reply marks the batch end.
        lastNumberEvent = start;

        StaticData.usbObject.SendStart();
      }
      catch (Exception ex)
      {
        StaticData.CountCMDforPercent = 0;
        WriteLog.ConsoleWriteLine(ex.Message, true);
      }
      finally
      {
        StaticData.usbObject.SendStart();
      }

      return;
    }

    /// <summary>
    /// Queues numbers from finish down to start, each as the two low-order bytes of
    /// BitConverter.GetBytes(i).
    /// </summary>
    private void ForGeneratedPacketInterval(int start, int finish)
    {
      StaticData.usbObject.SendStop();
      for (int i = finish; i >= start; i--)
      {
        WriteLog.WriteText(i + ": добавлен в очередь");
        byte[] ba = BitConverter.GetBytes(i);

        StaticData.usbObject.AddPacket(UsbObjectHid.UsbPacket.EnTypePacket.LogGet, new byte[] { ba[0], ba[1] }, false);
      }
    }

    public bool IsEventNumberToList(int number)
    {
      return listItems.Exists(x => x.Number == number);
    }

    /// <summary>
    /// Clears all pending requests and queues a single record request.
    /// </summary>
    private void SetPacketNumberRow(int number)
    {
      StaticData.usbObject.ClearQueue();

      byte[] ba = BitConverter.GetBytes(number);

      StaticData.usbObject.
          AddPacket(UsbObjectHid.UsbPacket.EnTypePacket.LogGet, new byte[] { ba[0], ba[1] }, false);
    }

    private int CompareDT(DateTime d1, DateTime d2)
    {
      // Times in the same minute compare equal even when their seconds differ; otherwise a full
      // comparison is used.
      if (d1.Minute == d2.Minute && d1.Hour == d2.Hour && d1.Date == d2.Date && d1.Month == d2.Month && d1.Year == d2.Year)
        return 0;

      return d1.CompareTo(d2);
    }
    #endregion

    private void chbTypeEvent_CheckedChanged(object sender, EventArgs e)
    {
      UpdateForm();
    }

    private void btSaveToFile_Click(object sender, EventArgs e)
    {
      using SelectTypeFile dialog = new SelectTypeFile();

      if (dialog.ShowDialog() == DialogResult.OK)
      {
        switch (dialog.TypeFile)
        {
          case EnTypeFile.None:
            break;

          case EnTypeFile.CSV:
            SaveCSV(dialog.Path, dialog.NameFile);
            break;

          case EnTypeFile.TXT:
            SaveTxt(dialog.Path, dialog.NameFile);
            break;
        }
      }
    }

    private void SaveCSV(string path, string name)
    {
      try
      {
        DataTable table = new DataTable("Journal");
        DataColumn column = new DataColumn("Time", typeof(string));
        table.Columns.Add(column);
        column = new DataColumn("Event", typeof(string));
        table.Columns.Add(column);

        // Only items journalBlock1 reports as visible are written, so the export follows the
        // current filter.
        List<JournalItem> list = journalBlock1.GetListVisibleItems();
        for (int i = 0; i < list.Count; i++)
        {
          DataRow row = table.NewRow();
          row["Time"] = list[i].GetDisplayTime();
          row["Event"] = list[i].GetDisplayEvent();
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
        List<JournalItem> list = journalBlock1.GetListVisibleItems();
        string[] arrayString = new string[list.Count];
        for (int i = 0; i < list.Count; i++)
        {
          // One line per item: display time, tab, display event.
          arrayString[i] = list[i].GetDisplayTime() + "\t" + list[i].GetDisplayEvent();
        }

        File.WriteAllLines(Path.Combine(path, name + ".txt"), arrayString);

        MessageBox.Show("Журнал успешно сохранен.", StaticData.NameProgramm);
      }
      catch (Exception ex)
      {
        WriteLog.ConsoleWriteLine(ex.Message, true);
        MessageBox.Show("При сохранении журнала произошла ошибка.", StaticData.NameProgramm);
      }
    }
    
    private void treeView1_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
    {
      TreeNode tn = e.Node;
      // Nodes whose Tag contains "Z" copy their checked state to direct children; Tags containing
      // "D" refilter.
      if (tn.Tag.ToString().IndexOf("Z") != -1)
      {
        foreach (TreeNode t in tn.Nodes)
        {
          t.Checked = tn.Checked;
        }
      }

      if (tn.Tag.ToString().IndexOf("D") != -1)
      {
        UpdateForm();
      }
    }

    private void timer1_Tick(object sender, EventArgs e)
    {
      // Advances the shown time by one second per tick to match the timer's 1000 ms interval.
      timeLoad = timeLoad.AddMilliseconds(1000);
      DrawTime(timeLoad, false);

      if (!DrawListItemsField)
      {
        DrawListItems();
      }
    }

    private void journalBlock1_Click(object sender, EventArgs e)
    {

    }

    private void DrawProgress()
    {
      if (StaticData.CountCMDforPercent <= 0)
        return;

      // The decimal cast avoids integer division: 25 of 50 gives 50, whereas int math would give
      // 0.
      int progress = (int)(((decimal)countGetEvent / StaticData.CountCMDforPercent) * 100);
      
      // Values outside 0..100, e.g. more replies than requests counted, leave the bar unchanged.
      if (progress >= 0 && progress <= 100)
      {
        this.BeginInvoke(new Action(() =>
        {
          progressBar1.Value = progress;
        }));
      }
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
    /// Button Tag strings hold the batch counts read by btLastEvent_Click, and the type checkboxes
    /// refilter on Click.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.panelContent = new Panel();
      this.journalBlock1 = new JournalBlock();
      this.panel1 = new Panel();
      this.btMoreDownload = new Button();
      this.panelFilter = new Panel();
      this.panel2 = new Panel();
      this.gbListDevice = new GroupBox();
      this.cbGroupDevice = new CheckBox();
      this.llExpandedDevice = new LinkLabel();
      this.llCollapsedDevice = new LinkLabel();
      this.lvDevices = new ListView();
      this.col = new ColumnHeader();
      this.gbListZone = new GroupBox();
      this.llExpandedZone = new LinkLabel();
      this.llCollapsedZone = new LinkLabel();
      this.cbGroupZone = new CheckBox();
      this.lvZone = new ListView();
      this.col1 = new ColumnHeader();
      this.groupBox3 = new GroupBox();
      this.chbFire = new CheckBox();
      this.chbOther = new CheckBox();
      this.chbAlarm = new CheckBox();
      this.chbFault = new CheckBox();
      this.chbPostSnat = new CheckBox();
      this.groupBox2 = new GroupBox();
      this.dtpRight = new DateTimePicker();
      this.dtpLeft = new DateTimePicker();
      this.label2 = new Label();
      this.label3 = new Label();
      this.label1 = new Label();
      this.groupBox1 = new GroupBox();
      this.btLast500 = new Button();
      this.btLast50 = new Button();
      this.btLast1000 = new Button();
      this.btLastAll = new Button();
      this.btLast100 = new Button();
      this.btLast200 = new Button();
      this.label4 = new Label();
      this.panelHeader = new Panel();
      this.btSaveToFile = new Button();
      this.namePage1 = new namePage();
      this.btClearJournal = new Button();
      this.timer1 = new Timer(this.components);
      this.progressBar1 = new ProgressBar();
      this.panelContent.SuspendLayout();
      this.panel1.SuspendLayout();
      this.panelFilter.SuspendLayout();
      this.panel2.SuspendLayout();
      this.gbListDevice.SuspendLayout();
      this.gbListZone.SuspendLayout();
      this.groupBox3.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.panelHeader.SuspendLayout();
      this.SuspendLayout();
      // 
      // panelContent
      // 
      this.panelContent.Controls.Add(this.journalBlock1);
      this.panelContent.Controls.Add(this.panel1);
      this.panelContent.Controls.Add(this.panelFilter);
      this.panelContent.Dock = DockStyle.Fill;
      this.panelContent.Location = new Point(0, 69);
      this.panelContent.Name = "panelContent";
      this.panelContent.Size = new Size(1256, 740);
      this.panelContent.TabIndex = 10;
      // 
      // journalBlock1
      // 
      this.journalBlock1.AutoScroll = true;
      this.journalBlock1.AutoSize = true;
      this.journalBlock1.Dock = DockStyle.Fill;
      this.journalBlock1.Location = new Point(0, 0);
      this.journalBlock1.Name = "journalBlock1";
      this.journalBlock1.Size = new Size(1050, 707);
      this.journalBlock1.TabIndex = 6;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.btMoreDownload);
      this.panel1.Dock = DockStyle.Bottom;
      this.panel1.Location = new Point(0, 707);
      this.panel1.Name = "panel1";
      this.panel1.Size = new Size(1050, 33);
      this.panel1.TabIndex = 8;
      // 
      // btMoreDownload
      // 
      this.btMoreDownload.Dock = DockStyle.Fill;
      this.btMoreDownload.Location = new Point(0, 0);
      this.btMoreDownload.Name = "btMoreDownload";
      this.btMoreDownload.Size = new Size(1050, 33);
      this.btMoreDownload.TabIndex = 7;
      this.btMoreDownload.Text = "button1";
      this.btMoreDownload.UseVisualStyleBackColor = true;
      this.btMoreDownload.Click += new EventHandler(this.btMoreDownload_Click);
      // 
      // panelFilter
      // 
      this.panelFilter.Controls.Add(this.panel2);
      this.panelFilter.Dock = DockStyle.Right;
      this.panelFilter.Location = new Point(1050, 0);
      this.panelFilter.Name = "panelFilter";
      this.panelFilter.Size = new Size(206, 740);
      this.panelFilter.TabIndex = 4;
      // 
      // panel2
      // 
      this.panel2.AutoScroll = true;
      this.panel2.Controls.Add(this.gbListDevice);
      this.panel2.Controls.Add(this.gbListZone);
      this.panel2.Controls.Add(this.groupBox3);
      this.panel2.Controls.Add(this.groupBox2);
      this.panel2.Controls.Add(this.label1);
      this.panel2.Controls.Add(this.groupBox1);
      this.panel2.Controls.Add(this.label4);
      this.panel2.Dock = DockStyle.Fill;
      this.panel2.Location = new Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new Size(206, 740);
      this.panel2.TabIndex = 23;
      // 
      // gbListDevice
      // 
      this.gbListDevice.Controls.Add(this.cbGroupDevice);
      this.gbListDevice.Controls.Add(this.llExpandedDevice);
      this.gbListDevice.Controls.Add(this.llCollapsedDevice);
      this.gbListDevice.Controls.Add(this.lvDevices);
      this.gbListDevice.Dock = DockStyle.Top;
      this.gbListDevice.Location = new Point(0, 555);
      this.gbListDevice.Name = "gbListDevice";
      this.gbListDevice.Size = new Size(189, 190);
      this.gbListDevice.TabIndex = 20;
      this.gbListDevice.TabStop = false;
      this.gbListDevice.Text = "По номеру адресного устройства";
      // 
      // cbGroupDevice
      // 
      this.cbGroupDevice.AutoSize = true;
      this.cbGroupDevice.Location = new Point(6, 0);
      this.cbGroupDevice.Name = "cbGroupDevice";
      this.cbGroupDevice.Size = new Size(196, 17);
      this.cbGroupDevice.TabIndex = 25;
      this.cbGroupDevice.Text = "По номеру адресного устройства";
      this.cbGroupDevice.UseVisualStyleBackColor = true;
      this.cbGroupDevice.Visible = false;
      this.cbGroupDevice.Click += new EventHandler(this.cbGroup_CheckedChanged);
      // 
      // llExpandedDevice
      // 
      this.llExpandedDevice.AutoSize = true;
      this.llExpandedDevice.Location = new Point(111, 16);
      this.llExpandedDevice.Name = "llExpandedDevice";
      this.llExpandedDevice.Size = new Size(72, 13);
      this.llExpandedDevice.TabIndex = 24;
      this.llExpandedDevice.TabStop = true;
      this.llExpandedDevice.Text = "Выбрать все";
      this.llExpandedDevice.Click += new EventHandler(this.linkLabel_Click);
      // 
      // llCollapsedDevice
      // 
      this.llCollapsedDevice.AutoSize = true;
      this.llCollapsedDevice.Location = new Point(9, 16);
      this.llCollapsedDevice.Name = "llCollapsedDevice";
      this.llCollapsedDevice.Size = new Size(75, 13);
      this.llCollapsedDevice.TabIndex = 23;
      this.llCollapsedDevice.TabStop = true;
      this.llCollapsedDevice.Text = "Очистить все";
      this.llCollapsedDevice.Click += new EventHandler(this.linkLabel_Click);
      // 
      // lvDevices
      // 
      this.lvDevices.Activation = ItemActivation.OneClick;
      this.lvDevices.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.lvDevices.CheckBoxes = true;
      this.lvDevices.Columns.AddRange(new ColumnHeader[] { this.col });
      this.lvDevices.HeaderStyle = ColumnHeaderStyle.None;
      this.lvDevices.HoverSelection = true;
      this.lvDevices.Location = new Point(6, 32);
      this.lvDevices.MultiSelect = false;
      this.lvDevices.Name = "lvDevices";
      this.lvDevices.Size = new Size(177, 152);
      this.lvDevices.TabIndex = 19;
      this.lvDevices.UseCompatibleStateImageBehavior = false;
      this.lvDevices.View = View.Details;
      this.lvDevices.ItemChecked += new ItemCheckedEventHandler(this.lvDevices_ItemChecked);
      // 
      // col
      // 
      this.col.Text = "№";
      this.col.Width = 160;
      // 
      // gbListZone
      // 
      this.gbListZone.Controls.Add(this.llExpandedZone);
      this.gbListZone.Controls.Add(this.llCollapsedZone);
      this.gbListZone.Controls.Add(this.cbGroupZone);
      this.gbListZone.Controls.Add(this.lvZone);
      this.gbListZone.Dock = DockStyle.Top;
      this.gbListZone.Location = new Point(0, 365);
      this.gbListZone.Name = "gbListZone";
      this.gbListZone.Size = new Size(189, 190);
      this.gbListZone.TabIndex = 17;
      this.gbListZone.TabStop = false;
      this.gbListZone.Text = "По номеру зоны";
      // 
      // llExpandedZone
      // 
      this.llExpandedZone.AutoSize = true;
      this.llExpandedZone.Location = new Point(111, 16);
      this.llExpandedZone.Name = "llExpandedZone";
      this.llExpandedZone.Size = new Size(72, 13);
      this.llExpandedZone.TabIndex = 22;
      this.llExpandedZone.TabStop = true;
      this.llExpandedZone.Text = "Выбрать все";
      this.llExpandedZone.Click += new EventHandler(this.linkLabel_Click);
      // 
      // llCollapsedZone
      // 
      this.llCollapsedZone.AutoSize = true;
      this.llCollapsedZone.Location = new Point(9, 16);
      this.llCollapsedZone.Name = "llCollapsedZone";
      this.llCollapsedZone.Size = new Size(75, 13);
      this.llCollapsedZone.TabIndex = 21;
      this.llCollapsedZone.TabStop = true;
      this.llCollapsedZone.Text = "Очистить все";
      this.llCollapsedZone.Click += new EventHandler(this.linkLabel_Click);
      // 
      // cbGroupZone
      // 
      this.cbGroupZone.AutoSize = true;
      this.cbGroupZone.Location = new Point(9, 0);
      this.cbGroupZone.Name = "cbGroupZone";
      this.cbGroupZone.Size = new Size(109, 17);
      this.cbGroupZone.TabIndex = 23;
      this.cbGroupZone.Text = "По номеру зоны";
      this.cbGroupZone.UseVisualStyleBackColor = true;
      this.cbGroupZone.Visible = false;
      this.cbGroupZone.Click += new EventHandler(this.cbGroup_CheckedChanged);
      // 
      // lvZone
      // 
      this.lvZone.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.lvZone.CheckBoxes = true;
      this.lvZone.Columns.AddRange(new ColumnHeader[] { this.col1 });
      this.lvZone.HeaderStyle = ColumnHeaderStyle.None;
      this.lvZone.Location = new Point(6, 32);
      this.lvZone.MultiSelect = false;
      this.lvZone.Name = "lvZone";
      this.lvZone.Size = new Size(177, 152);
      this.lvZone.TabIndex = 20;
      this.lvZone.UseCompatibleStateImageBehavior = false;
      this.lvZone.View = View.Details;
      this.lvZone.ItemChecked += new ItemCheckedEventHandler(this.lvZone_ItemChecked);
      // 
      // col1
      // 
      this.col1.Text = "№";
      this.col1.Width = 160;
      // 
      // groupBox3
      // 
      this.groupBox3.Controls.Add(this.chbFire);
      this.groupBox3.Controls.Add(this.chbOther);
      this.groupBox3.Controls.Add(this.chbAlarm);
      this.groupBox3.Controls.Add(this.chbFault);
      this.groupBox3.Controls.Add(this.chbPostSnat);
      this.groupBox3.Dock = DockStyle.Top;
      this.groupBox3.Location = new Point(0, 241);
      this.groupBox3.Name = "groupBox3";
      this.groupBox3.Size = new Size(189, 124);
      this.groupBox3.TabIndex = 16;
      this.groupBox3.TabStop = false;
      this.groupBox3.Text = "По типу события";
      // 
      // chbFire
      // 
      this.chbFire.AutoSize = true;
      this.chbFire.Checked = true;
      this.chbFire.CheckState = CheckState.Checked;
      this.chbFire.Location = new Point(12, 78);
      this.chbFire.Name = "chbFire";
      this.chbFire.Size = new Size(123, 17);
      this.chbFire.TabIndex = 4;
      this.chbFire.Text = "Пожарные тревоги";
      this.chbFire.UseVisualStyleBackColor = true;
      this.chbFire.Click += new EventHandler(this.chbTypeEvent_CheckedChanged);
      // 
      // chbOther
      // 
      this.chbOther.AutoSize = true;
      this.chbOther.Checked = true;
      this.chbOther.CheckState = CheckState.Checked;
      this.chbOther.Location = new Point(12, 96);
      this.chbOther.Name = "chbOther";
      this.chbOther.Size = new Size(63, 17);
      this.chbOther.TabIndex = 4;
      this.chbOther.Text = "Прочие";
      this.chbOther.UseVisualStyleBackColor = true;
      this.chbOther.Click += new EventHandler(this.chbTypeEvent_CheckedChanged);
      // 
      // chbAlarm
      // 
      this.chbAlarm.AutoSize = true;
      this.chbAlarm.Checked = true;
      this.chbAlarm.CheckState = CheckState.Checked;
      this.chbAlarm.Location = new Point(12, 60);
      this.chbAlarm.Name = "chbAlarm";
      this.chbAlarm.Size = new Size(120, 17);
      this.chbAlarm.TabIndex = 3;
      this.chbAlarm.Text = "Охранные тревоги";
      this.chbAlarm.UseVisualStyleBackColor = true;
      this.chbAlarm.Click += new EventHandler(this.chbTypeEvent_CheckedChanged);
      // 
      // chbFault
      // 
      this.chbFault.AutoSize = true;
      this.chbFault.Checked = true;
      this.chbFault.CheckState = CheckState.Checked;
      this.chbFault.Location = new Point(12, 40);
      this.chbFault.Name = "chbFault";
      this.chbFault.Size = new Size(105, 17);
      this.chbFault.TabIndex = 2;
      this.chbFault.Text = "Неисправности";
      this.chbFault.UseVisualStyleBackColor = true;
      this.chbFault.Click += new EventHandler(this.chbTypeEvent_CheckedChanged);
      // 
      // chbPostSnat
      // 
      this.chbPostSnat.AutoSize = true;
      this.chbPostSnat.Checked = true;
      this.chbPostSnat.CheckState = CheckState.Checked;
      this.chbPostSnat.Location = new Point(12, 20);
      this.chbPostSnat.Name = "chbPostSnat";
      this.chbPostSnat.Size = new Size(128, 17);
      this.chbPostSnat.TabIndex = 0;
      this.chbPostSnat.Text = "Постановки/Снятия";
      this.chbPostSnat.UseVisualStyleBackColor = true;
      this.chbPostSnat.Click += new EventHandler(this.chbTypeEvent_CheckedChanged);
      // 
      // groupBox2
      // 
      this.groupBox2.Controls.Add(this.dtpRight);
      this.groupBox2.Controls.Add(this.dtpLeft);
      this.groupBox2.Controls.Add(this.label2);
      this.groupBox2.Controls.Add(this.label3);
      this.groupBox2.Dock = DockStyle.Top;
      this.groupBox2.Location = new Point(0, 150);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new Size(189, 91);
      this.groupBox2.TabIndex = 15;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Интервал";
      // 
      // dtpRight
      // 
      this.dtpRight.Location = new Point(25, 60);
      this.dtpRight.Name = "dtpRight";
      this.dtpRight.Size = new Size(146, 20);
      this.dtpRight.TabIndex = 10;
      this.dtpRight.ValueChanged += new EventHandler(this.dtp_ValueChanged);
      // 
      // dtpLeft
      // 
      this.dtpLeft.Location = new Point(25, 28);
      this.dtpLeft.Name = "dtpLeft";
      this.dtpLeft.Size = new Size(146, 20);
      this.dtpLeft.TabIndex = 7;
      this.dtpLeft.ValueChanged += new EventHandler(this.dtp_ValueChanged);
      // 
      // label2
      // 
      this.label2.AutoSize = true;
      this.label2.Location = new Point(4, 28);
      this.label2.Name = "label2";
      this.label2.Size = new Size(13, 13);
      this.label2.TabIndex = 9;
      this.label2.Text = "с";
      // 
      // label3
      // 
      this.label3.AutoSize = true;
      this.label3.Location = new Point(4, 62);
      this.label3.Name = "label3";
      this.label3.Size = new Size(19, 13);
      this.label3.TabIndex = 11;
      this.label3.Text = "по";
      // 
      // label1
      // 
      this.label1.Dock = DockStyle.Top;
      this.label1.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
      this.label1.Location = new Point(0, 101);
      this.label1.Name = "label1";
      this.label1.Size = new Size(189, 49);
      this.label1.TabIndex = 21;
      this.label1.Text = "Фильтр полученных событий";
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.btLast500);
      this.groupBox1.Controls.Add(this.btLast50);
      this.groupBox1.Controls.Add(this.btLast1000);
      this.groupBox1.Controls.Add(this.btLastAll);
      this.groupBox1.Controls.Add(this.btLast100);
      this.groupBox1.Controls.Add(this.btLast200);
      this.groupBox1.Dock = DockStyle.Top;
      this.groupBox1.Location = new Point(0, 20);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new Size(189, 81);
      this.groupBox1.TabIndex = 14;
      this.groupBox1.TabStop = false;
      // 
      // btLast500
      // 
      this.btLast500.Location = new Point(19, 48);
      this.btLast500.Name = "btLast500";
      this.btLast500.Size = new Size(41, 23);
      this.btLast500.TabIndex = 0;
      this.btLast500.Tag = "500";
      this.btLast500.Text = "500";
      this.btLast500.UseVisualStyleBackColor = true;
      this.btLast500.Click += new EventHandler(this.btLastEvent_Click);
      // 
      // btLast50
      // 
      this.btLast50.Location = new Point(19, 19);
      this.btLast50.Name = "btLast50";
      this.btLast50.Size = new Size(41, 23);
      this.btLast50.TabIndex = 0;
      this.btLast50.Tag = "50";
      this.btLast50.Text = "50";
      this.btLast50.UseVisualStyleBackColor = true;
      this.btLast50.Click += new EventHandler(this.btLastEvent_Click);
      // 
      // btLast1000
      // 
      this.btLast1000.Location = new Point(71, 48);
      this.btLast1000.Name = "btLast1000";
      this.btLast1000.Size = new Size(41, 23);
      this.btLast1000.TabIndex = 1;
      this.btLast1000.Tag = "1000";
      this.btLast1000.Text = "1000";
      this.btLast1000.UseVisualStyleBackColor = true;
      this.btLast1000.Click += new EventHandler(this.btLastEvent_Click);
      // 
      // btLastAll
      // 
      this.btLastAll.Location = new Point(120, 48);
      this.btLastAll.Name = "btLastAll";
      this.btLastAll.Size = new Size(41, 23);
      this.btLastAll.TabIndex = 2;
      this.btLastAll.Tag = "2000";
      this.btLastAll.Text = "Все";
      this.btLastAll.UseVisualStyleBackColor = true;
      this.btLastAll.Click += new EventHandler(this.btLastEvent_Click);
      // 
      // btLast100
      // 
      this.btLast100.Location = new Point(71, 19);
      this.btLast100.Name = "btLast100";
      this.btLast100.Size = new Size(41, 23);
      this.btLast100.TabIndex = 1;
      this.btLast100.Tag = "100";
      this.btLast100.Text = "100";
      this.btLast100.UseVisualStyleBackColor = true;
      this.btLast100.Click += new EventHandler(this.btLastEvent_Click);
      // 
      // btLast200
      // 
      this.btLast200.Location = new Point(120, 19);
      this.btLast200.Name = "btLast200";
      this.btLast200.Size = new Size(41, 23);
      this.btLast200.TabIndex = 2;
      this.btLast200.Tag = "250";
      this.btLast200.Text = "250";
      this.btLast200.UseVisualStyleBackColor = true;
      this.btLast200.Click += new EventHandler(this.btLastEvent_Click);
      // 
      // label4
      // 
      this.label4.AutoSize = true;
      this.label4.Dock = DockStyle.Top;
      this.label4.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(204)));
      this.label4.Location = new Point(0, 0);
      this.label4.Name = "label4";
      this.label4.Size = new Size(167, 20);
      this.label4.TabIndex = 13;
      this.label4.Text = "Получить события";
      // 
      // panelHeader
      // 
      this.panelHeader.Controls.Add(this.btSaveToFile);
      this.panelHeader.Controls.Add(this.namePage1);
      this.panelHeader.Controls.Add(this.btClearJournal);
      this.panelHeader.Dock = DockStyle.Top;
      this.panelHeader.Location = new Point(0, 0);
      this.panelHeader.Name = "panelHeader";
      this.panelHeader.Size = new Size(1256, 58);
      this.panelHeader.TabIndex = 9;
      // 
      // btSaveToFile
      // 
      this.btSaveToFile.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btSaveToFile.Location = new Point(373, 22);
      this.btSaveToFile.Name = "btSaveToFile";
      this.btSaveToFile.Size = new Size(113, 23);
      this.btSaveToFile.TabIndex = 6;
      this.btSaveToFile.Text = "Сохранить в файл";
      this.btSaveToFile.UseVisualStyleBackColor = true;
      this.btSaveToFile.Click += new EventHandler(this.btSaveToFile_Click);
      // 
      // namePage1
      // 
      this.namePage1._name = "ПРОСМОТР СОБЫТИЙ";
      this.namePage1.Location = new Point(6, 3);
      this.namePage1.Name = "namePage1";
      this.namePage1.Size = new Size(361, 42);
      this.namePage1.TabIndex = 0;
      // 
      // btClearJournal
      // 
      this.btClearJournal.Anchor = AnchorStyles.Top | AnchorStyles.Right;
      this.btClearJournal.Location = new Point(1127, 12);
      this.btClearJournal.Name = "btClearJournal";
      this.btClearJournal.Size = new Size(113, 23);
      this.btClearJournal.TabIndex = 2;
      this.btClearJournal.Text = "Очистить журнал";
      this.btClearJournal.UseVisualStyleBackColor = true;
      this.btClearJournal.Visible = false;
      this.btClearJournal.Click += new EventHandler(this.btClearJournal_Click);
      // 
      // timer1
      // 
      this.timer1.Interval = 1000;
      this.timer1.Tick += new EventHandler(this.timer1_Tick);
      // 
      // progressBar1
      // 
      this.progressBar1.Dock = DockStyle.Top;
      this.progressBar1.Location = new Point(0, 58);
      this.progressBar1.Name = "progressBar1";
      this.progressBar1.Size = new Size(1256, 11);
      this.progressBar1.TabIndex = 11;
      this.progressBar1.Visible = false;
      // 
      // FJournal
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(1256, 809);
      this.Controls.Add(this.panelContent);
      this.Controls.Add(this.progressBar1);
      this.Controls.Add(this.panelHeader);
      this.Name = "FJournal";
      this.Text = "Журнал событий";
      this.FormClosing += new FormClosingEventHandler(this.FJournal_FormClosing);
      this.Load += new EventHandler(this.FJournal_Load);
      this.panelContent.ResumeLayout(false);
      this.panelContent.PerformLayout();
      this.panel1.ResumeLayout(false);
      this.panelFilter.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.gbListDevice.ResumeLayout(false);
      this.gbListDevice.PerformLayout();
      this.gbListZone.ResumeLayout(false);
      this.gbListZone.PerformLayout();
      this.groupBox3.ResumeLayout(false);
      this.groupBox3.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.groupBox1.ResumeLayout(false);
      this.panelHeader.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
