/*
 * Shows the state of each addressed device through the UsListState control and fills the shared
 * USB queue with parameter-read requests. A click on the list's auto check clears the queue and
 * rebuilds it from the devices that the control returns, with one CMD_AKP_READB packet for each
 * device and parameter pair. Replies come back through UpdateItemFromListDeviceReadB. That method
 * passes them to the control, highlights the device that answered, and marks the device as read
 * once parameter 3 arrives. StartReadData must run before any reply is handled, because reply
 * handling searches listItems.
 */
using LibrarySYRETIA.Classes;
using UsbObjectHid;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Vektor201.FormIntegrated;
using Vektor201.MyControls.State;

namespace Vektor201.FormIntegrated
{
  public partial class FState : Form
  {
    Thread thState = null;
    List<UsItemState> listItems = null;
    bool visibleInfoForm = false;
    /// <summary>
    /// Device number and parameter number of the last packet queued by CreateListQueue.
    /// </summary>
    int lastAddress = 0;
    int lastNumberParamm = 0;
    /// <summary>
    /// Address of the device that is highlighted now; SetMarkerItem compares against it so that
    /// repeated replies from one device skip the repaint.
    /// </summary>
    int lastAddressDraw = 0;

    public FState()
    {
      InitializeComponent();
      // Sets the USB object's error sleep counter to 1000 while this form is open;
      // FState_FormClosing puts back the default.
      StaticData.usbObject.SetSleepCounterError(1000);
      usListState1.DrawForm();
    }

    private void UsListState1_DopInfoCheck(UsCaptionListState item)
    {
      StartListLoad();
    }
    private void UsListState1_OmCheck(UsCaptionListState item)
    {
      StartListLoad();
    }

    private void FState_FormClosing(object sender, FormClosingEventArgs e)
    {
      StaticData.usbObject.SetSleepCounterErrorDefault();
      // Clears the shared queue so that read requests from this form are not sent after it closes.
      StaticData.usbObject.ClearQueue();
      StaticData.usbObject.ClearQueue();
      StaticData.usbObject.ClearQueue();
    }
    void usListState1_AutoCheckClick(bool check)
    {
      StartListLoad();
    }

    public List<UsItemState> GetListReadDevice()
    {
      // Resets every item's read flag before the list is taken.
      usListState1.IsReadFalseAll();
      return usListState1.GetListReadDevice();
    }

    public void StartReadData()
    {
      listItems = GetListReadDevice();

      // With no devices, nothing is queued and the queue keeps what StartListLoad left in it,
      // which is empty.
      if (listItems.Count != 0)
      {
        StaticData.usbObject.ClearQueue();
        CreateListQueue();

      }
    }

    private void CreateListQueue()
    {
      foreach (var item in listItems)
      {
        foreach (var paramm in item.DeviceState.ListParamm)
        {
          // The payload holds the device number and the parameter number, each cut to its low
          // byte; device 300 would go out as 44.
          StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_READB, new byte[] { (byte)item.CurrentDevice.NumberDevice, (byte)paramm.NumberParamm});
          lastAddress = item.CurrentDevice.NumberDevice;
          lastNumberParamm = paramm.NumberParamm;
        }
      }
    }

    public void UpdateItemFromListDeviceReadB(int address, int numberParamm, int valueParamm, byte[] lastData, bool error)
    {
      if (error == true)
      {
        // For an error reply, the device is taken from the first byte of lastData instead of the
        // address argument.
        address = lastData[0];
      }

      UsItemState si = SetMarkerItem(address);

      switch (numberParamm)
      {
        case 1:
          usListState1.UpdateItemReadB(address, numberParamm, valueParamm, lastData, error);
          break;

        // Parameter 3 also sets IsRead, whether or not the reply was an error.
        case 3:
          usListState1.UpdateItemReadB(address, numberParamm, valueParamm, lastData, error);
          if (si != null)
          {
            si.IsRead = true;
          }
          break;

        default:
          usListState1.UpdateItemReadB(address, numberParamm, valueParamm, lastData, error);
          break;
      }
    }

    /// <summary>
    /// Finds the queued item for an address, or returns null. When the address changes, it
    /// deactivates all items and activates only that one.
    /// </summary>
    private UsItemState SetMarkerItem(int address)
    {
      UsItemState retItem = listItems.FirstOrDefault(x => x.CurrentDevice.NumberDevice == address);
      if (retItem == null)
      {
        return null;
      }
      if(lastAddressDraw != address)
      {
        lastAddressDraw = address;
        foreach (var item in listItems)
        {
          item.DeActivationItem();
        }
        retItem.ActivationItem();
      }
      return retItem;
    }

    public void StartListLoad()
    {
      StaticData.usbObject.ClearQueue();
      StartReadData();
    }
  }
}
