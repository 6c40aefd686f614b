/*
 * Runs the main window of a configurator that talks to a device over a USB HID link. A background
 * loop finds the device, sends queued packets and polls it, while packet handlers turn its replies
 * into changes of the shared StaticData.Pribor model and redraws of the device, key, zone, tactic
 * and extension-block panels. A button or menu click usually clears the shared
 * StaticData.usbObject queue and queues request packets, ThreadUsb sends them, and
 * UsbObject_DataRecieved decodes each reply and lets MakeAction choose the next step by comparing
 * it with LastSendPacket. ClickButtonAction, isAddDevice, isAddKey, isWriteButton and
 * LastPackedForUpdateInterfice carry state between a user action and the replies that finish it,
 * and reply handlers reach the controls through Invoke or BeginInvoke. The constructor must build
 * the menu list before any SetImage method runs, and Load starts the loop and then subscribes the
 * link events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using UsbObjectHid;
using System.Threading;
using System.IO;
using Vektor201.MyControls.KeyList;
using Vektor201.MyControls.DeviceList;
using Vektor201.MyControls.ReleList;
using Vektor201.MyControls.TakticaPanel;
using Vektor201.MyControls;
using Vektor201.MyControls.PanelZone;
using DrataDex400.DialogForm;
using LibrarySYRETIA.Classes;
using Vektor201.MyControls.Menu;

namespace Vektor201
{
    /// <summary>
    /// Configuration data is read from and written to StaticData.Pribor, and packets go through
    /// StaticData.usbObject; the form's own fields hold only the UI mode and the state of the
    /// operation in progress.
    /// </summary>
    public class Form1: Form 
    {
        #region Формы
        /// <summary>
        /// Firmware-writing dialog. ThreadUsb checks it for null and Visible to lengthen the
        /// disconnect timeout and change idle polling, and MakeAction routes FlashEraseResp and
        /// FlashResp replies to it and uses it in the erase-retry branch of the Error case.
        /// </summary>
        DrataDex400.DialogForm.WriteSoft ws;
        int lastPacketNumberFirmWare;
        #endregion
        #region Создание и загрузка
        /// <summary>
        /// Таймер для закрытия заставки
        /// </summary>
        System.Windows.Forms.Timer timerSplash;
        /// <summary>
        /// ListVid Объекты
        /// </summary>
        private List<ItemVidPid> listVidPid = new List<ItemVidPid>();
        /// <summary>
        /// Конструктор формы
        /// </summary>
        public Form1()
        {
            // InitializeComponent must run first, because every control touched below, including
            // the menu, the status labels and the splash panel, is created there.
            InitializeComponent();            
            // Two entries for FindCurrentPribor to cycle through; ThreadUsb tries one entry per
            // pass while no device is open, so with these two entries the connection attempts
            // alternate between them.
            listVidPid.Add(new ItemVidPid(1155, 0x0250, false));
            listVidPid.Add(new ItemVidPid(1155, 0x0220, false));
            // Clears the designer texts so the status bar stays empty until UpdateInfoPribor and
            // DrawDateTimeToDisplay fill the labels with real values.
            labInfoIdentificator.Text = "";
            labInfoSoftWare.Text = "";
            labInfoFirmWare.Text = "";
            labTime.Text = "";
            //Заставка
            panelSplash.Visible = true;
            // The splash panel is docked Fill over the whole client area and stays in front until
            // timerSplash_Tick finds no pending load flag.
            panelSplash.BringToFront();
            // DoEvents lets the splash paint now, before the rest of the constructor runs on the
            // UI thread.
            Application.DoEvents();
            //Меню
            this.Text = StaticData.NameProgramm;
            // The menu list has to exist before the SetImage calls below: each SetImage method
            // looks up its entry in listItemsMenu with FirstOrDefault and then sets ImageItem and
            // Enabled on it.
            usMenu1.DrawForm(GetListItemsForMenu());
            //Блокируем интерфейс устройства
            SetBlockInterfice(true);
            // Everything that needs a device starts locked; only loading from a file and saving to
            // a file start enabled. ConnectionEvent and UpdateInterficeUnblockedButtons open the
            // rest once a device answers and its configuration has been read.
            SetImageReadData(true);
            SetImageWriteData(true);
            SetImageSaveData(false);
            SetImageLoadData(false);
            SetImageSetTime(true);
            SetImageJournal(true);
            SetImageState(true);
            SetImageWriteSoft(false);
            SetImageRS485(true);
            SetImageResetConfig(true);
            //Создаем Прибор
            CreatePribor();
            //Стартуем Программу
            StartProgramm();
            // The designer leaves timerSplash disabled, so its ticks begin here; Form1_Load, which
            // starts the USB thread, runs later when the form is first shown.
            timerSplash.Start();
        }

        private void Form1_Load(object sender, EventArgs e)
        {            
            // Starting the loop in Load means the window handle already exists when the link
            // handlers call BeginInvoke, which needs a created handle to post to.
            StartThread();
        }

        #region Запуск или остановка потока
        /// <summary>
        /// Стоп потока
        /// </summary>
        private bool stopThread = true;
        /// <summary>
        /// Поток поиска устройства
        /// </summary>
        Thread threadFind;
        /// <summary>
        /// Старт потока
        /// </summary>
        void StartThread()
        {
           // ThreadUsb is an endless loop; in the shown code only StopThreadExit ends it.
           // IsBackground is not set, so it is a foreground thread and keeps the process alive
           // until it is stopped.
           threadFind = new Thread(ThreadUsb);
           threadFind.Start();
           // The four link handlers are attached just after Start, so the first pass of ThreadUsb
           // may already be running while they are added.
           StaticData.usbObject.DataSend += new UsbObject.DelegateDataSend(UsbObject_DataSend);
           StaticData.usbObject.DataRecieved += new UsbObject.DelegateDataReceived(UsbObject_DataRecieved);
           StaticData.usbObject.Connection += new UsbObject.DelegateConnection(UsbObject_Connection);
           StaticData.usbObject.DisConnection += new UsbObject.DelegateDisConnection(UsbObject_DisConnection);            
        }
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // exitForm returns the value for e.Cancel: true keeps the window open after the user
            // declines, false means the loop thread has already been stopped.
            e.Cancel = exitForm(true);
            // With the loop thread stopped, the form queues the AKP command itself and calls
            // SendPacket once directly from the UI thread, since nothing else will send it.
            if (!e.Cancel) { ChangeModeNoProgramming(); StaticData.usbObject.SendPacket(); }
        }

        private void Form1_Resize(object sender, EventArgs e)
        {
            // Centres the splash label in its panel: with the designer sizes 1392×988 for the
            // panel and 239×25 for the label, integer division puts it at (577, 482).
            labelLoadProgramms.Location = new Point(panelSplash.Width / 2 - labelLoadProgramms.Width / 2,
                                                     panelSplash.Height / 2 - labelLoadProgramms.Height / 2);
            // Column widths dragged with the splitters are reset to equal thirds on every resize.
            ResizePanelContent();
        }
        #endregion
        #endregion
        #region Объекты Программы
        /// <summary>
        /// Создаем Прибор
        /// </summary>
        void CreatePribor()
        {
            // One PriborObj is shared through StaticData; the panels, packet handlers and file
            // operations in this form all read and write this instance.
            StaticData.Pribor = new PriborObj();
        }
        #endregion
        #region Запуск Программы
        /// <summary>
        /// Message key for InvokeAddDeviceMessage: set just before BeginInvoke posts that method
        /// and cleared there after the box is shown. The handler maps each known key to a fixed
        /// text, and a key it does not know shows nothing.
        /// </summary>
        string addMessage = "";  

        #region Menu

        /// <summary>
        /// Получаем список Элементов меню.
        /// </summary>
        /// <returns></returns>
        public List<ItemForMenu> GetListItemsForMenu()
        {
            // Rebuilds listItemsMenu in place, so the ItemForMenu objects returned to the menu are
            // the same objects the SetImage methods later change; every call restores the normal,
            // non-blocked images.
            listItemsMenu.Clear();
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.ReadConfig), ValueItem = EnTypeItemsMenu.ReadConfig, ImageItem = Properties.Resources.ReadData_48 });
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.WriteConfig), ValueItem = EnTypeItemsMenu.WriteConfig, ImageItem = Properties.Resources.WriteData_48 });
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.LoadConfig), ValueItem = EnTypeItemsMenu.LoadConfig, ImageItem = Properties.Resources.Read_File_48 });
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.SaveConfig), ValueItem = EnTypeItemsMenu.SaveConfig, ImageItem = Properties.Resources.Write_file_48 });
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.SetDateTime), ValueItem = EnTypeItemsMenu.SetDateTime, ImageItem = Properties.Resources.SetTime_48 });
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.Journal), ValueItem = EnTypeItemsMenu.Journal, ImageItem = Properties.Resources.Event_48 });
            listItemsMenu.Add(new ItemForMenu { NameItem = Extended.GetDescription(EnTypeItemsMenu.State), ValueItem = EnTypeItemsMenu.State, ImageItem = Properties.Resources.State_48 });
            return listItemsMenu;
        }
        /// <summary>
        /// Declared below its first use but set by a field initialiser, which runs before the
        /// constructor body, so the list exists when GetListItemsForMenu is called.
        /// </summary>
        List<ItemForMenu> listItemsMenu = new List<ItemForMenu>();
        #endregion
        /// <summary>
        /// Запуск программы
        /// </summary>
        void StartProgramm()
        {
            //Создаем объекты
            CreateControls();
        }

        #region Создание объектов управления
        /// <summary>
        /// Создаем объекты
        /// </summary>
        void CreateControls()
        {
            // Fills the fire-algorithm combo from StaticData.Pribor, which CreatePribor has just
            // replaced.
            FillControlAlgoritm();
           
            // Hooks the activation and deactivation events of all five content blocks before any
            // of them is activated below.
            SubscribeEvent(); //Подписываемся на события
            ResizePanelContent(); //Расчитываем размер панелей
            contentBlockDevice.SetVisiblePanelButton(true);
            contentBlockKey.SetVisiblePanelButton(true);
            contentBlockZone.ActivateControl();                        
            #region Создание и заполнение объектов
            // FSelectState is created once and reused: btState_Click shows the same instance each
            // time, and its two events open the start-state or fault-state form.
            FSState = new DialogForm.FSelectState();
            FSState.StateStartSistem += new DialogForm.FSelectState.StateStartSistemD(FSState_StateStartSistem);
            FSState.StateFindFault += new DialogForm.FSelectState.StateFindFaultD(FSState_StateFindFault);
            UsTakticaPanel1.ClickBlock += new MyControls.TakticaPanel.UsTakticaPanel.ClickBlockD(UsTakticaPanel1_ClickBlock);

            UsPanelZone1.ClickFon += new UsPanelZone.ClickFonD(PanelZone1_ClickFon);
            UsPanelZone1.ClickItem += new UsPanelZone.ClickItemD(PanelZone1_ClickItem);

            usDeviceList1.ClickFon += new UsDeviceList.ClickFonD(UsDeviceList1_ClickFon);
            usDeviceList1.ClickItem += new UsDeviceList.ClickItemD(UsDeviceList1_ClickItem);
            // The lists are drawn once here from the fresh PriborObj and redrawn by
            // UpdateInterficeSettings after each read, file load or reset.
            usDeviceList1.DrawForm(StaticData.Pribor.Devices);

            usKeyList1.ClickFon += new UsKeyList.ClickFonD(UsKeyList1_ClickFon);
            usKeyList1.ClickItem += new UsKeyList.ClickItemD(UsKeyList1_ClickItem);
            usKeyList1.DrawForm(StaticData.Pribor.Keys);

            usReleList1.ClickItem += new UsReleList.ClickItemD(UsReleList1_ClickItem);
            usReleList1.ClickItemDop += new UsReleList.ClickItemDopD(UsReleList1_ClickItemDop);
            usReleList1.ClickBlock += new UsReleList.ClickBlockD(UsReleList1_ClickBlock);
            usReleList1.ClickListFon += new UsReleList.ClickListFonD(UsReleList1_ClickListFon);
            usReleList1.BlockedPanelZone += new UsReleList.BlockedPanelZoneD(UsReleList1_BlockedPanelZone);
            #endregion
        }
        #endregion
        void FillControlAlgoritm()
        {
            // Clearing first keeps repeated calls from piling up duplicate entries; each item is
            // an NV wrapper holding the enum value's description as text and the value itself.
            cbAlgoritmFire.Items.Clear();
            foreach (PriborObj.enAlgoritmFire item in Enum.GetValues(typeof(PriborObj.enAlgoritmFire)).OfType<PriborObj.enAlgoritmFire>().ToList())
            {
                int ind = cbAlgoritmFire.Items.Add(new NV<PriborObj.enAlgoritmFire>(Extended.GetDescription(item), item, 0));
                // Setting SelectedIndex raises cbAlgoritmFire_SelectedIndexChanged, which writes
                // the same value back into the model.
                if (item == StaticData.Pribor.AlgoritmFire)
                {
                    cbAlgoritmFire.SelectedIndex = ind;
                }
            }        
        }
        private void cbAlgoritmFire_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Copies the chosen enum value straight into StaticData.Pribor.AlgoritmFire; no packet
            // is sent here.
            StaticData.Pribor.AlgoritmFire = ((NV<PriborObj.enAlgoritmFire>)cbAlgoritmFire.Items[cbAlgoritmFire.SelectedIndex]).Value;
        }


        #region Кнопки обработки данных интерфейса     
        /// <summary>
        /// Чтение данных из прибора
        /// </summary>
        private void btRead_Click(object sender, EventArgs e)
        {
            ReadData();            
        }
        void ReadData()
        {            
            try
            {
                // Locks the whole editing area and every action button for the duration of the
                // read; UpdateInterficeSettings unlocks them once the last reply has been parsed.
                SetBlockInterfice(true);
                SetImageReadData(true);
                SetImageWriteData(true);
                SetImageSaveData(true);
                SetImageLoadData(true);
                SetImageSetTime(true);
                SetImageJournal(true);
                SetImageState(true);
                SetImageWriteSoft(true);
                SetImageRS485(true);
                SetImageResetConfig(true);

                // Drops anything still queued, such as the idle requests ThreadUsb adds when the
                // queue runs empty, so the read packets follow each other without interruption.
                StaticData.usbObject.ClearQueue();                
                // Clears the deletion flag on every device before the model is rebuilt from the
                // replies.
                foreach (var item in StaticData.Pribor.Devices) { item.isDelete = false; }
                // One ParamGet per address of each settings block, including blocks of type None.
                // The address travels as the two low-order bytes from BitConverter, low byte first
                // on a little-endian machine: address 300 (0x012C) is sent as 2C 01.
                foreach (var blockSett in StaticData.Pribor.ListBlocksSetting)
                {
                    for (int i = blockSett.AddressLeft; i <= blockSett.AddressRight; i++)
                    {
                        byte[] addrBytes = BitConverter.GetBytes(i);
                        // Each AddPacket result overwrites LastPackedForUpdateInterfice, so after
                        // the loops it holds the final ParamGet; MakeAction treats the ParamResp
                        // with that address as the end of the read and calls
                        // InvokeLastPacketConfiguration.
                        LastPackedForUpdateInterfice = StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.ParamGet, new byte[] { addrBytes[0], addrBytes[1] });
                        Console.WriteLine(i);
                    }
                }
                // Total packet count for the progress bar; PercentChange compares the shrinking
                // queue count against it.
                StaticData.CountCMDforPercent = StaticData.usbObject.CountPacketToList();
            }
            catch
            {                
                // Any exception while queuing re-enables the buttons, so the form is not left
                // locked with nothing pending.
                UpdateInterficeUnblockedButtons();
            }
        }
        /// <summary>
        /// Записи данных в прибор  
        /// </summary>
        private void btWrite_Click(object sender, EventArgs e)
        {
            WriteData();
        }
        void WriteData()
        {
            try
            {
                // Before serialising, each zone gets defaults for every category (fire or secure)
                // that has no device in it; see SetZoneParammDefaultNoDevice.
                SetZoneParammDefaultNoDevice();
                // ListNoApplyDevice collects the device numbers whose APPLY receives an Error
                // reply during this write; InvokePacketFlashRestart reports them when the write
                // ends.
                StaticData.Pribor.ListNoApplyDevice.Clear();
                SetBlockInterfice(true);
                SetImageReadData(true);
                SetImageWriteData(true);
                SetImageSaveData(true);
                SetImageLoadData(true);
                SetImageSetTime(true);
                SetImageJournal(true);
                SetImageState(true);
                SetImageWriteSoft(true);
                SetImageRS485(true);
                SetImageResetConfig(true);

                StaticData.usbObject.ClearQueue();
                StaticData.usbObject.ClearQueue();
                StaticData.usbObject.ClearQueue();
                // Write order: this AKP FUNC packet first, then ParamSet for every address of
                // every typed block, then CMD_AKP_APPLY for changed and for deleted devices, then
                // FlashRestart, whose Ok reply closes the operation.
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_FUNC, new byte[] { 10 });
                // Serialises the model before the per-block byte arrays are taken in the loop
                // below.
                StaticData.Pribor.GetBytes(null);
                foreach (BlockSetting blockSett in StaticData.Pribor.ListBlocksSetting)
                {
                    // Blocks of type None are read by ReadData but skipped when writing.
                    if (blockSett.TypeBlock != BlockSetting.EnTypeBlock.None)
                    {
                        byte[] tempData = StaticData.Pribor.GetArrayByteBlock(blockSett.TypeBlock);
                        for (int i = blockSett.AddressLeft; i <= blockSett.AddressRight; i++)
                        {
                            byte[] addrBytes = BitConverter.GetBytes(i);
                            // Each ParamSet payload is two address bytes followed by one
                            // block-sized slice of the block's array: with AddressLeft 10 and
                            // address 12 the slice starts at 2 × SizeBlockDataNoAddress in
                            // tempData.
                            byte[] packetData = new byte[StaticData.usbObject.SizeBlockDataNoAddress + 2];
                            Array.Copy(addrBytes, 0, packetData, 0, 2);
                            Array.Copy(tempData, ((i - blockSett.AddressLeft) * StaticData.usbObject.SizeBlockDataNoAddress), packetData, 2, StaticData.usbObject.SizeBlockDataNoAddress);
                            // As in ReadData, the last queued packet is remembered. If any APPLY
                            // packet follows, the batch ends on the APPLY reply path in MakeAction
                            // instead of the ParamResp path.
                            LastPackedForUpdateInterfice = StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.ParamSet, packetData);
                            Console.WriteLine(i);
                        }
                    }
                }
                // A configuration loaded from a file is sent whole: every device is marked
                // changed, so each device that is not deleted gets an APPLY below.
                if (StaticData.Pribor.sourceConfig == enSourceConfig.File)
                {
                    foreach (Device item in StaticData.Pribor.Devices) { item.isChange = true;}
                } 
                foreach (var item in StaticData.Pribor.Devices)
                {
                    // Changed devices that still exist get an APPLY carrying their number; the
                    // byte cast keeps only the low byte of NumberDevice.
                    if (item.isChange && !item.IsDelete())
                    {
                        LastPackedForUpdateInterfice = StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_APPLY, new byte[] { (byte)item.NumberDevice });
                    }
                }
                foreach (var item in StaticData.Pribor.Devices)
                {
                    // Devices with isDelete set get the same APPLY command as the changed ones.
                    if (item.isDelete)
                    {
                        LastPackedForUpdateInterfice = StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_APPLY, new byte[] { (byte)item.NumberDevice });
                    }
                }
                // FlashRestart is queued last and not stored in LastPackedForUpdateInterfice; its
                // Ok reply runs InvokePacketFlashRestart, which hides the progress bar, unlocks
                // the buttons and reports devices that did not answer.
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.FlashRestart);
                StaticData.CountCMDforPercent = StaticData.usbObject.CountPacketToList();
                // isWriteButton marks a write in progress: InvokeLastPacketConfiguration shows the
                // success message only while it is set, and UsbObject_DisConnection reports a
                // failure if the link drops first.
                isWriteButton = true;
            }
            catch
            {                                
                UpdateInterficeUnblockedButtons();
            }
        }
        /// <summary>
        /// Загрузка кофигурации из файла
        /// </summary>
        private void btReadFromFile_Click(object sender, EventArgs e)
        {
            try
            {                
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The whole file is read into one buffer and handed to LoadDataForFile;
                    // nothing is sent to the device until the user writes.
                    FileStream fstr = new FileStream(openFileDialog1.FileName, FileMode.OpenOrCreate, FileAccess.Read);
                    byte[] dataFile = new byte[fstr.Length];
                    fstr.Read(dataFile, 0, (int)fstr.Length);
                    fstr.Close();
                    StaticData.Pribor.LoadDataForFile(dataFile);
                    // With sourceConfig set to File, the next WriteData marks every device
                    // changed; InvokeLastPacketConfiguration sets it back to Pribor after a device
                    // read or write finishes.
                    StaticData.Pribor.sourceConfig = enSourceConfig.File;
                    // Rebuilds the lists and panels, sets isReadConfig and unlocks the buttons, so
                    // the loaded configuration can be edited even with no device attached.
                    UpdateInterficeSettings();
                    // Devices are flagged changed after the rebuild, on the objects
                    // UpdateInterficeSettings has just created, skipping those that count as
                    // deleted.
                    foreach (var item in StaticData.Pribor.Devices)
                    {
                        if (!item.IsDelete())
                        {
                            item.isChange = true;
                        }
                    }
                    MessageBox.Show("Конфигурация успешно загружена.", StaticData.NameProgramm);
                }
            }
            catch (Exception Err)
            {
                // An exception from the dialog, the read or the parse lands here; the user sees
                // one generic message and the details go to the log.
                MessageBox.Show("Ошибка. Не удалось открыть файл.", StaticData.NameProgramm);
                WriteLog.ConsoleWriteLine(Err.ToString(), true);
            }
        }        
        /// <summary>
        /// Сохранение конфигурации в файл
        /// </summary>
        private void btWriteFromFile_Click(object sender, EventArgs e)
        {
            // Default file name from the zone count and the identifier: 50 zones and identifier
            // bytes 01 02 03 04 give AP-50_01-02-03-04.saap.
            saveFileDialog1.FileName = "AP-" + StaticData.CountZone + "_" + BitConverter.ToString(StaticData.Pribor.Identificator) + ".saap";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK )
            {
                byte[] dataWriteFile = StaticData.Pribor.GetBytesForFile();
                // writeFileDataDir reports failure as false instead of throwing, and that result
                // picks which message is shown.
                if (writeFileDataDir(saveFileDialog1.FileName, dataWriteFile))
                {
                    MessageBox.Show("Запись конфигурации в файл успешно завершена. \nРасположение файла '" + saveFileDialog1.FileName, StaticData.NameProgramm);
                }
                else
                    MessageBox.Show("Во время запись конфигурации в файл произошла ошибка. Запись отменена.", StaticData.NameProgramm);
            }
        }
        /// <summary>
        /// Установка времени
        /// </summary>
        private void btSetTime_Click(object sender, EventArgs e)
        {
            SetTimePribor();            
        }

        #region Кнопки плавающей панели Menu
        private void usMenu1_ClickItem(ItemForMenu item)
        {
            // Closes the floating menu first, then calls the matching top-bar button handler, so
            // the menu and the buttons share one code path.
            usMenu1.ClickButtonMenu();
            switch (item.ValueItem)
            {
                case EnTypeItemsMenu.ReadConfig:
                    btRead_Click(btRead, new EventArgs());
                    break;
                case EnTypeItemsMenu.WriteConfig:
                    btWrite_Click(btWrite, new EventArgs());
                    break;
                case EnTypeItemsMenu.LoadConfig:
                    btReadFromFile_Click(btReadFromFile, new EventArgs());
                    break;
                case EnTypeItemsMenu.SaveConfig:
                    btWriteFromFile_Click(btWriteFromFile, new EventArgs());
                    break;
                case EnTypeItemsMenu.SetDateTime:
                    btSetTime_Click(btSetTime, new EventArgs());
                    break;
                case EnTypeItemsMenu.Journal:
                    btJournal_Click(btJournal, new EventArgs());
                    break;
                case EnTypeItemsMenu.State:
                    btState_Click(btState, new EventArgs());
                    break;
                case EnTypeItemsMenu.WriteSoft:
                    btWriteSoft_Click(btWriteSoft, new EventArgs());
                    break;
                default:
                    break;
            }
        }
        private void usMenu1_Leave(object sender, EventArgs e)
        {
            // Hides the floating menu when it loses focus.
            usMenu1.HideMenuPanel();
        }
        #endregion

        #endregion
        #endregion
        #region Обработка потери фокуса ввода контролом
        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion
        #region Таймер для вывода времени        
        /// <summary>
        /// Обработка тика часов
        /// </summary>
        private void timerTime_Tick(object sender, EventArgs e)
        {
            // Advances the shown device clock by one second per tick (the designer interval is
            // 1000 ms), so it keeps running between reads without any packet traffic.
            StaticData.Pribor.DTime = StaticData.Pribor.DTime.AddSeconds(1);
            DrawDateTimeToDisplay();
        }
        #endregion
        #region Таймер для закрытия заставки
        /// <summary>
        /// Обработка тика часоа заставки
        /// </summary>
        private void timerSplash_Tick(object sender, EventArgs e)
        {
            // Waits until no entry in StaticData.ListLoadBool has flag false. The list is set to
            // null in the same branch, so the timer must also stop here, or the next tick would
            // run Where on null.
            if (StaticData.ListLoadBool.Where(x => x.flag == false).ToList().Count == 0)
            {
                panelSplash.SendToBack();
                panelSplash.Visible = false;
                Application.DoEvents();
                StaticData.LoadSucces = true;
                StaticData.ListLoadBool = null;
                timerSplash.Stop();
            }
        }
        #endregion
        #region Перехват событий из дочерних форм        
        private void btJournal_Click(object sender, EventArgs e)
        {
            // A new journal form per click; journalForm keeps the latest one so LogResp and LogGet
            // error replies reach it through InvokePacketJournal and InvokeLastPacketJournal,
            // which do nothing while it is null.
            journalForm = new DrataDex400.DialogForm.FJournal();
            journalForm.ShowDialog();
        }

        private void btState_Click(object sender, EventArgs e)
        {
            FSState.ShowDialog();
        }
        #endregion
        #region Формы, объекты и переменные        
        /// <summary>
        /// Reply routing targets: the packet handlers pass journal, start-state and fault-state
        /// replies to these forms, and ThreadUsb checks stateForm and stateFormPusk for Visible to
        /// change polling and the disconnect timeout.
        /// </summary>
        DrataDex400.DialogForm.FJournal journalForm;
        DialogForm.FSelectState FSState;
        Vektor201.FormIntegrated.FState stateForm;
        Vektor201.FormIntegrated.FStatePusk stateFormPusk;
        /// <summary>
        /// Last packet queued by a read, write or reset. MakeAction compares its Address (ParamGet,
        /// ParamSet) or its Data[0] (APPLY) with replies to find the end of the batch.
        /// </summary>
        UsbPacket LastPackedForUpdateInterfice;
        /// <summary>
        /// Set by the Add buttons and cleared by Move, Delete, Ok and Cancel; AddDevice and AddKey
        /// discard a CodeSet reply while their flag is clear.
        /// </summary>
        bool isAddDevice;
        bool isAddKey;
        /// <summary>
        /// True only while ContentBlock_ActivationControlEvent runs.
        /// </summary>
        bool flagActivation;
        bool flagCountPercentTemp;
        /// <summary>
        /// Current edit mode: 11, 12 and 13 are add, move and delete for devices; 21, 22 and 23 the
        /// same for keys; 31, 32 and 33 for extension blocks; 42 tactic editing; 0 none. The Ok and
        /// Cancel handlers switch on it and reset it to 0.
        /// </summary>
        int ClickButtonAction;
        #endregion
        #region Перехват событий формы        
        void FSState_StateStartSistem()
        {
            // A new start-state form each time; stateFormPusk keeps the reference,
            // InvokePacketAKP_MSG writes replies into it, and ThreadUsb uses its Visible to pick
            // the longer disconnect timeout.
            stateFormPusk = new Vektor201.FormIntegrated.FStatePusk();
            stateFormPusk.ShowDialog();
        }

        void FSState_StateFindFault()
        {
            stateForm = new FormIntegrated.FState();
            // StartReadData is called before the modal ShowDialog blocks this handler; while the
            // form is visible ThreadUsb calls StartListLoad each time the queue empties, and
            // replies reach it through InvokePacketAKP_ReadB.
            stateForm.StartReadData();
            stateForm.ShowDialog();
        }
        #endregion
        #region Перехват событий панели зон
        private void UsPanelZone1_DragDropOk(byte[] mask)
        {
            // A drop onto the zone panel lights the dropped mask and then confirms whichever of
            // the device or key blocks has its edit panel showing.
            UsPanelZone1.ActivationItemMask(mask);
            if (contentBlockDevice.VisiblePanelButtonEdit)
                contentBlockDevice.ClickButtonOk(true);
            if (contentBlockKey.VisiblePanelButtonEdit)
                contentBlockKey.ClickButtonOk(true);            
        }

        void ChangeTextCaptionContentBlock(int numberZone)
        {
            // Resets all four captions to their base texts, dropping the mode suffix the Add, Move
            // and Delete handlers append.
            contentBlockTaktic.TextCaption = StaticText.NameCaptionTaktics;
            contentBlockDevice.TextCaption = StaticText.NameCaptionDevices;
            contentBlockKey.TextCaption = StaticText.NameCaptionKeys;
            contentBlockRele.TextCaption = StaticText.NameCaptionDopBlocks;
        }


        private void UsPanelZone1_ChangeCountItems()
        {
            // A change in the number of zone items redraws the tactic panel from the first
            // selected zone.
            TakticDrawSettings();
        }
        private void PanelZone1_ClickItem(UsPanelZoneItem item)
        {
            // While any list is in edit mode, a zone click edits the pending assignment instead of
            // the filter: a device takes exactly one zone, while keys and extension blocks toggle
            // zones in a mask.
            if (contentBlockDevice.IsEditControl() || contentBlockKey.IsEditControl() || contentBlockRele.IsEditControl())
            {
                switch (GetActiveBlock())
                {
                    case MyControls.ContentBlock.TypeBlocksInterfice.None:
                        break;
                    case MyControls.ContentBlock.TypeBlocksInterfice.Device:
                        UsPanelZone1.DeActivationAll();
                        item.ActivationItem();
                        break;
                    case MyControls.ContentBlock.TypeBlocksInterfice.Key:
                        item.ChangeStatus();
                        break;
                    case MyControls.ContentBlock.TypeBlocksInterfice.Rele:
                        item.ChangeStatus();
                        // The new panel mask is pushed into the block list's temporary mask at
                        // once, so the items show it before Ok writes it with ChangeZoneToRele.
                        usReleList1.SetMaskZoneTempToSelect(UsPanelZone1.GetSelectMaskZone());
                        break;
                    case MyControls.ContentBlock.TypeBlocksInterfice.Tactiks:
                        break;
                    case MyControls.ContentBlock.TypeBlocksInterfice.Zone:
                        break;
                    default:
                        break;
                }
                return;
            }
            // Outside edit mode the click selects this single zone, clears the selections of all
            // three lists and re-filters them and the tactic panel to it.
            if (item != null) ChangeTextCaptionContentBlock(item.CurrentZone.Number);
            else ChangeTextCaptionContentBlock(0);
            UsPanelZone1.DeActivationAll();
            item.ActivationItem();
            usDeviceList1.DeSelectAll();
            usKeyList1.DeSelectAll();
            usReleList1.DeSelectAll();
            FilterOtherBlocksToZone();
            TakticDrawSettings();                                                           
        }

        private void llClearZone_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Selects zone 1 and replays a click on it, which re-runs the filtering.
            UsPanelZone1.SetSelectZone(1);
            PanelZone1_ClickItem(UsPanelZone1.GetSelectZone());
        }

        private void PanelZone1_ClickFon()
        {
        }
        #endregion
        #region Функции управления интерфейсом
        void ActivationBlockZone()
        {            
            contentBlockZone.ActivateControl();
        }
        #endregion
        #region Перехват событий PanelZone
        /// <summary>
        /// Метод назначения зоны устройствам
        /// </summary>
        public void ChangeZoneToDevice(UsPanelZoneItem item)
        {
            if (item != null)
            {
                // In Move mode the visible items are the selected devices (VisibliOnlySelect); in
                // add mode they are the devices found in the current session.
                List<UsItemDeviceList> listItem = usDeviceList1.GetVisibleItems();
                if (contentBlockDevice.typeClickButton == MyControls.ContentBlock.enTypeAction.Move)
                {
                    // Before a move every device has to suit the target: a device with a type from
                    // O_SZ to 129 may only go into zone ZoneNotificationNumber, and any other type
                    // may not go there. Either mismatch cancels the whole move with a message.
                    if (listItem.Any(x => x.CurrentDevice.Type >= Device.EnTypeDevice.O_SZ && x.CurrentDevice.Type <= (Device.EnTypeDevice)129) && item.CurrentZone.Number != StaticData.ZoneNotificationNumber)
                    {
                        addMessage = "NotifNeedNotif2";
                        // BeginInvoke posts the message box so this handler finishes first;
                        // addMessage tells InvokeAddDeviceMessage which text to show.
                        this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                        return;
                    }
                    if (listItem.Any(x => x.CurrentDevice.Type < Device.EnTypeDevice.O_SZ || x.CurrentDevice.Type > (Device.EnTypeDevice)129) && item.CurrentZone.Number == StaticData.ZoneNotificationNumber)
                    {                        
                        addMessage = "NotifNeedNotif";
                        this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                        return;
                    }
                }
                foreach (var itemList in listItem)
                {
                    // Only Move rewrites NumberZone; in other modes the items are just saved and
                    // redrawn, and in an add session AddDevice has already set the zone.
                    if (contentBlockDevice.typeClickButton == MyControls.ContentBlock.enTypeAction.Move)
                        itemList.CurrentDevice.NumberZone = item.CurrentZone.Number;
                    itemList.SaveData();
                    itemList.ReDrawItem();
                }
            }
            return;
        }
        /// <summary>
        /// Метод назначения зоны ключам
        /// </summary>
        void ChangeZoneToKey(byte[] mask)
        {
            List<UsItemKeyList> listItem = usKeyList1.GetVisibleItems();
            if (contentBlockKey.typeClickButton == MyControls.ContentBlock.enTypeAction.Move)
            {
                // Locates the notification zone's bit in the mask, zones counted from 1: zone 50
                // gives byte 49 / 8 = 6 and bit 49 − 48 = 1; zone 20 gives byte 2 and bit 3.
                int indexByte = (StaticData.ZoneNotificationNumber - 1) / 8;
                int indexBit = (StaticData.ZoneNotificationNumber - 1) - (indexByte * 8);
                // In Move mode a mask that includes the notification zone is refused and no key is
                // changed.
                if (BitOperation.GetValueFromByte(mask[indexByte], indexBit) == 1)
                {
                    addMessage = "NotifNeedKey";
                    this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                    return;
                }
            }            
            foreach (var item in listItem)
            {
                if (contentBlockKey.typeClickButton == MyControls.ContentBlock.enTypeAction.Move)
                    Array.Copy(mask, 0, item.CurrentKey.MaskZone, 0, item.CurrentKey.MaskZone.Length);
                item.SaveData();
                item.ReDrawItem();
            }
            return;
        }
        /// <summary>
        /// Метод назначения зоны доп. блокам
        /// </summary>
        void ChangeZoneToRele(UsPanelZoneItem itemZone)
        {
            if (itemZone != null)
            {
                foreach (UsItemReleList itemRele in usReleList1.GetSelectItemAll())
                {                                        
                    // Passes the clicked zone's number and its selection state to SetZoneToRele
                    // for every selected block, then repaints the block.
                    itemRele.CurrentRele.SetZoneToRele(itemZone.CurrentZone.Number, itemZone.Select);
                    itemRele.Invalidate();
                }                            
            }
            return;
        }
        /// <summary>
        /// Метод назначения зоны доп. блокам
        /// </summary>
        void ChangeZoneToRele(byte[] mask)
        {
            foreach (UsItemReleList itemRele in usReleList1.GetItemAllSelectBlock())
            {
                // Mask overload used by Ok and apply: copies the panel mask into each block of the
                // selected group, then saves and repaints every visible extra item.
                Array.Copy(mask, 0, itemRele.CurrentRele.MaskZone, 0, itemRele.CurrentRele.MaskZone.Length);
                itemRele.SaveData();
                itemRele.Invalidate();
            }
            foreach (UsItemReleDop item in usReleList1.GetVisibleItemDopAll())
            {
                item.SaveData();
                item.Invalidate();
            }
        }
        /// <summary>
        /// Метод назначения зоны тактикам
        /// </summary>        
        void ChangeZoneToTaktics(UsPanelZoneItem item)
        {
            // Invoke marshals the redraw to the UI thread; when already on the UI thread it runs
            // the delegate directly.
            this.Invoke(new Action(() => UsTakticaPanel1.DrawForm(item.CurrentZone)));
        }
        #endregion
        #region Фильтры блоков для элементов управления
        void FilterOtherBlocksToZone()
        {
            // Applies the current zone selection to the device, key and extension-block lists.
            FilterDeviceBlock();
            FilterKeyBlock();
            FilterReleBlock();
        }
        #endregion
        #region Блок управления устройствами
        #region События управления
        #region Активация
        void ActivationContentBlockDevice()
        {            
            // Makes the device block the only active one: the other lists lose their selection and
            // the other content blocks are deactivated.
            contentBlockDevice.ActivateControl();            
            usKeyList1.DeSelectAll();
            usReleList1.DeSelectAll();
            contentBlockKey.DeActivateControl();
            contentBlockTaktic.DeActivateControl();
            contentBlockRele.DeActivateControl();
            usDeviceList1.Activate();
        }
        #endregion
        #region События списка
        private void UsDeviceList1_ClickFon(object sender)
        {
            
        }
        private void UsDeviceList1_ClickItem(UsItemDeviceList sender)
        {
            // A device click moves focus to the device list: key and block selections are dropped
            // and the tactic editor is locked.
            usKeyList1.DeSelectAll();
            usReleList1.DeSelectAll();
            contentBlockKey.DeActivateControl();
            contentBlockTaktic.DeActivateControl();
            contentBlockRele.DeActivateControl();
            usDeviceList1.Enabled = true;
            UsTakticaPanel1.BlockedControls(true);
            switch (GetActiveBlock())
            {
                case MyControls.ContentBlock.TypeBlocksInterfice.None:
                    break;
                case MyControls.ContentBlock.TypeBlocksInterfice.Device:
                    UsPanelZone1.DeActivationAll();
                    // With several devices selected no single zone applies, so the zone panel
                    // stays cleared; with one, its zone is lit. The Device and Zone cases behave
                    // the same.
                    if (usDeviceList1.GetSelectItemAll().Count > 1)
                    {
                        UsPanelZone1.DeActivationAll();
                    }
                    else
                    {
                        UsPanelZone1.ActivationItemNumber(sender.CurrentDevice.NumberZone);
                    }
                    break;
                case MyControls.ContentBlock.TypeBlocksInterfice.Zone:
                    UsPanelZone1.DeActivationAll();
                    if (usDeviceList1.GetSelectItemAll().Count > 1)
                    {
                        UsPanelZone1.DeActivationAll();
                    }
                    else
                    {
                        UsPanelZone1.ActivationItemNumber(sender.CurrentDevice.NumberZone);
                    }
                    break;
                case MyControls.ContentBlock.TypeBlocksInterfice.Key:
                    break;
                case MyControls.ContentBlock.TypeBlocksInterfice.Rele:
                    break;
                case MyControls.ContentBlock.TypeBlocksInterfice.Tactiks:
                    break;
                default:
                    break;
            }
            // Remembered so the Ok and apply handlers can tell whether anything had been clicked;
            // when it is null they select the first item themselves.
            StaticData.OldClickDevice = usDeviceList1.GetSelectItemFirst();
        }
        #endregion

        #region События блока кнопок
        private void contentBlockDevice_ClickAddEvent(object sender)
        {
            // BeginInvoke queues the device-count refresh on the message loop, so it runs after
            // this handler returns.
            this.BeginInvoke(new Action(() => InvokeUpdateCountDeviceNudControl()));
            ActivationContentBlockDevice();
            // Add mode: the list hides every item, so only devices found in this session appear as
            // they arrive.
            ClickButtonAction = 11;                                               
            contentBlockDevice.ActivateControl();
            contentBlockDevice.TextCaption = StaticText.NameCaptionDevices + " " + StaticText.ModeAdd;
            contentBlockDevice.TextInfo = StaticText.PanelAddDevice;
            DeactivateAddKey();            
            usKeyList1.DeSelectAll();
            contentBlockKey.DeActivateControl();
            usKeyList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            contentBlockDevice.EditControl();            
            contentBlockDevice.ActivationYesNo();
            contentBlockDevice.ActivatePanelSetZone();
            contentBlockDevice.ActivatePanelInfo();
            usDeviceList1.HideAll();
            UsPanelZone1.ActivationFirstSelect();
            // AddDevice needs a selected zone; zone 1 is chosen when none is selected.
            if (UsPanelZone1.GetSelectZone() == null) { UsPanelZone1.SetSelectZone(1); }
            // The add session starts with CodeClear. Its Ok reply queues CodeGet, a CodeSet reply
            // whose first byte is 2 reaches AddDevice, and each Ok to CMD_AKP_ADD queues CodeGet
            // again, so devices can be added one after another until Ok or Cancel.
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.CodeClear);
            // Set last: AddDevice ignores CodeSet replies until this is true.
            isAddDevice = true;
        }
        private void contentBlockDevice_ClickMoveEvent(object sender)
        {
            isAddDevice = false;
            ActivationContentBlockDevice();
            usDeviceList1.IsEdit = true;
            // Move needs at least one selected device; without one the block's link state is reset
            // and no edit mode is entered.
            if (usDeviceList1.GetSelectItemAll().Count == 0)
            {
                MessageBox.Show("Необходимо выбрать хотя бы одно адресное устройство.", StaticData.NameProgramm);
                contentBlockDevice.ResetStateLinkView(true);
                return;
            }            
            // Move mode: only the selected devices stay visible and editable, and Ok gives them
            // the selected zone through ChangeZoneToDevice.
            ClickButtonAction = 12;                                               
            contentBlockDevice.ActivateControl();
            contentBlockDevice.TextCaption = StaticText.NameCaptionDevices + " " + StaticText.ModeEdit;
            contentBlockDevice.TextInfo = StaticText.PanelMoveDevice;
            DeactivateAddKey();
            usKeyList1.DeSelectAll();
            contentBlockKey.DeActivateControl();
            usKeyList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            contentBlockDevice.EditControl();            
            usDeviceList1.VisibliOnlySelect();
            usDeviceList1.EditToSelect();
        }
        private void contentBlockDevice_ClickDelEvent(object sender)
        {
            isAddDevice = false;
            ActivationContentBlockDevice();
            if (usDeviceList1.GetSelectItemAll().Count == 0)
            {
                MessageBox.Show("Необходимо выбрать хотя бы одно адресное устройство.", StaticData.NameProgramm);
                contentBlockDevice.ResetStateLinkView(true);
                return;
            }            
            // Delete mode shows only the selected devices and disables the list, so the selection
            // cannot change before Ok calls DelDevice.
            ClickButtonAction = 13;            
            contentBlockDevice.ActivateControl();
            contentBlockDevice.TextCaption = StaticText.NameCaptionDevices + " " + StaticText.ModeDelete;
            contentBlockDevice.TextInfo = StaticText.PanelDelDevice;
            DeactivateAddKey();
            usKeyList1.DeSelectAll();
            contentBlockKey.DeActivateControl();
            usKeyList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            contentBlockDevice.EditControl();            
            usDeviceList1.VisibliOnlySelect();
            usDeviceList1.Enabled = false;
        }
        private void contentBlockDevice_ClickCancelEvent(object sender)
        {
            // Cancel leaves add mode at once; the finally block restores the lists, captions and
            // the block state even if a step in the try throws.
            isAddDevice = false;
            usDeviceList1.IsEdit = false;
            try
            {
                // Acknowledges and removes the current packet and empties the queue, ending the
                // CodeGet exchange of an add session.
                PacketOkDelete();
                StaticData.usbObject.ClearQueue();
                StaticData.usbObject.ClearQueue();
                contentBlockDevice.TextCaption = StaticText.NameCaptionDevices;
                usDeviceList1.Enabled = true;
                usDeviceList1.NoEditToSelect();
                switch (ClickButtonAction)
                {
                    case 11:
                        // Cancelling an add removes the devices this session added (isNew) from
                        // the model.
                        foreach (var item in StaticData.Pribor.Devices.FindAll(x => x.isNew == true))
                        {
                            item.DeleteDevice(false);
                        } 
                        ClickButtonAction = 0;
                        // Clears isNew and isChange on the visible items, so a cancelled session
                        // leaves nothing marked for the next WriteData.
                        CanseledDevice();
                        contentBlockDevice.DeActivatePanelSetZone();
                        contentBlockDevice.DeEditControl();
                        FilterDeviceBlock();
                        break;
                    case 12:
                        ClickButtonAction = 0;
                        CanseledDevice();
                        contentBlockDevice.DeActivatePanelSetZone();
                        contentBlockDevice.DeEditControl();
                        FilterDeviceBlock();
                        break;
                    case 13:
                        ClickButtonAction = 0;
                        CanseledDevice();
                        contentBlockDevice.DeActivatePanelSetZone();
                        contentBlockDevice.DeEditControl(); 
                        FilterDeviceBlock();
                        break;
                    default:
                        ClickButtonAction = 0;
                        CanseledDevice();
                        contentBlockDevice.DeActivatePanelSetZone();
                        contentBlockDevice.DeEditControl();
                        FilterDeviceBlock();
                        break;
                }
            }
            finally
            {
                usKeyList1.Enabled = true;
                usDeviceList1.NoEditToSelect();
                StaticData.usbObject.ClearQueue();
                UsPanelZoneItem up = UsPanelZone1.GetSelectZone();
                if (up != null) ChangeTextCaptionContentBlock(up.CurrentZone.Number);
                else ChangeTextCaptionContentBlock(0);
                contentBlockDevice.DeActivateControl();
                usDeviceList1.DeActivate();
            }            
        }
        private void contentBlockDevice_ClickOkEvent(object sender)
        {
            isAddDevice = false;
            usDeviceList1.IsEdit = false;
            // Ends the packet exchange of the session, as Cancel does.
            PacketOkDelete();
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.ClearQueue();
            // New-device flags are cleared and the selected items are marked changed before the
            // mode-specific step runs.
            usDeviceList1.UpdateFlagNewAllItems(false);
            usDeviceList1.SetSelectItemIsChange();
            StaticData.usbObject.ClearQueue();
            contentBlockDevice.TextCaption = StaticText.NameCaptionDevices;
            usDeviceList1.Enabled = true;
            usDeviceList1.NoEditToSelect();
            switch (ClickButtonAction)
            {
                case 11:
                    // Adding and moving both finish in ChangeZoneToDevice, which saves and redraws
                    // the visible items and, only in Move mode, changes their zone.
                    ChangeZoneToDevice(UsPanelZone1.GetSelectZone());
                    break;
                case 12:
                    ChangeZoneToDevice(UsPanelZone1.GetSelectZone());
                    break;
                case 13:
                    // Deletion flags each selected device in the model; the device-count refresh
                    // is posted to run afterwards.
                    DelDevice();
                    this.BeginInvoke(new Action(() => InvokeUpdateCountDeviceNudControl()));
                    break;
                default:
                    break;
            }
            ClickButtonAction = 0;
            contentBlockDevice.DeActivatePanelSetZone();
            contentBlockDevice.DeEditControl();
            try
            {
                // If nothing had been clicked before, the first item and the first zone are
                // selected so the panels show content; any failure there only hides the info
                // panel.
                if (StaticData.OldClickDevice == null)
                {
                    usDeviceList1.ActivationItemsFirst();
                    UsPanelZone1.ActivationFirstSelect();
                }
            }
            catch 
            {
                contentBlockDevice.DeActivatePanelInfo();
            }
            // Re-filters all three lists against the current zone selection.
            FilterDeviceBlock();
            FilterKeyBlock();
            FilterReleBlock();
            StaticData.OldClickDevice = usDeviceList1.GetSelectItemFirst();
            UsPanelZoneItem up = UsPanelZone1.GetSelectZone();
            if (up != null) ChangeTextCaptionContentBlock(up.CurrentZone.Number);
            else ChangeTextCaptionContentBlock(0);
            contentBlockDevice.DeActivateControl();
            usDeviceList1.DeActivate();
            PacketOkDelete();
            StaticData.usbObject.ClearQueue();
        }
        #endregion
        #region Кнопки скрытой панели параметров
        private void btApplyAddDevice_Click(object sender, EventArgs e)
        {            
            // Apply button of the hidden parameter panel: handles Move and Delete like Ok, without
            // clearing the new-device flags; mode 11 does nothing here.
            StaticData.usbObject.ClearQueue();
            contentBlockDevice.TextCaption = StaticText.NameCaptionDevices;
            usDeviceList1.Enabled = true;
            usDeviceList1.NoEditToSelect();
            switch (ClickButtonAction)
            {
                case 12:
                    ChangeZoneToDevice(UsPanelZone1.GetSelectZone());
                    break;
                case 13:
                    DelDevice();
                    break;
                case 11:
                    break;
                default:
                    break;
            }
            ClickButtonAction = 0;                       
            contentBlockDevice.DeActivatePanelInfo();
            try
            {
                // With nothing clicked earlier, the first item is selected and, if that succeeds,
                // zone 1 is lit.
                if (StaticData.OldClickDevice == null)
                {
                    usDeviceList1.ActivationItemsFirst();
                    if (usDeviceList1.GetSelectItemFirst() != null)
                        UsPanelZone1.ActivationItemNumber(1);
                }
            }
            catch 
            {
                contentBlockDevice.DeActivatePanelInfo();
            }
            FilterDeviceBlock();
        }
        private void btCancelDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves the mode without undoing changes; the finally block re-enables the key
                // list and empties the queue even if a step fails.
                StaticData.usbObject.ClearQueue();
                contentBlockDevice.TextCaption = StaticText.NameCaptionDevices;
                usDeviceList1.Enabled = true;
                usDeviceList1.NoEditToSelect();
                ClickButtonAction = 0;
                contentBlockDevice.DeActivatePanelInfo();
                FilterDeviceBlock();
            }
            finally
            {
                usKeyList1.Enabled = true;
                usDeviceList1.NoEditToSelect();
                StaticData.usbObject.ClearQueue();
            }            
        }

        private void panelAddDevice_VisibleChanged(object sender, EventArgs e)
        {
            // When the add panel changes visibility outside edit mode, the whole list is shown
            // again and the mode is reset.
            if (!contentBlockDevice.IsEditControl())
            {
                usDeviceList1.Enabled = true;
                usDeviceList1.VisibliAll();
                ClickButtonAction = 0;
            }
        }
        #endregion        
        #endregion
        #region События блока фильтра
        private void contentBlockDevice_ClickVisibleAll(object sender, MyControls.ContentBlock.TypeSwitchViewList switchView)
        {
            // The filter switch (All or Zone) changes only how FilterDeviceBlock shows the list.
            FilterDeviceBlock();
        }
        #endregion
        private void chbAutoZoneNumber_CheckedChanged(object sender, EventArgs e)
        {
        }
        
        void CanseledDevice()
        {
            // Only visible items are reset and repainted; hidden items keep their flags.
            foreach (UsItemDeviceList item in usDeviceList1.GetVisibleItems())
            {
                item.CurrentDevice.isNew = false;
                item.CurrentDevice.isChange = false;
                item.Invalidate();
            }
        }

        void InvokeUpdateCountDeviceNudControl()
        {            
            // Posted with BeginInvoke from both UI handlers and AddDevice, so the refresh always
            // runs later on the UI thread.
            if (contentBlockDevice != null) contentBlockDevice.UpdateCountDeviceNudControl();            
        }

        private void nudZoneNumber_ValueChanged(object sender, EventArgs e)
        {
        }
        #region События выделения в списке
        private void usDeviceList1_ChangeSelectItem()
        {
            // Edit and Delete need at least one item that is both selected and visible; items that
            // are selected but filtered out do not count.
            contentBlockDevice.EnableButtonEdit = (usDeviceList1.GetSelectAndVisibleItemAll().Count == 0) ? false : true;
            contentBlockDevice.EnableButtonDel = (usDeviceList1.GetSelectAndVisibleItemAll().Count == 0) ? false : true;
        }
        #endregion        
        #endregion
        #region Блок управления ключами
        void ActivationContentBlockKey()
        {
            // Key counterpart of ActivationContentBlockDevice: the key block becomes the only
            // active one.
            usDeviceList1.DeSelectAll();
            usReleList1.DeSelectAll();
            contentBlockDevice.DeActivateControl();
            contentBlockTaktic.DeActivateControl();
            contentBlockRele.DeActivateControl();
            contentBlockKey.ActivateControl();
            usKeyList1.Activate();
        }
        private void UsKeyList1_ClickFon(UsKeyList sender)
        {
        }
        private void UsKeyList1_ClickItem(UsItemKeyList sender)
        {
            // A key click moves focus to the key list and locks the tactic editor.
            usKeyList1.Enabled = true;
            UsTakticaPanel1.BlockedControls(true);
            switch (GetActiveBlock())
            {
                case MyControls.ContentBlock.TypeBlocksInterfice.Key:
                case MyControls.ContentBlock.TypeBlocksInterfice.Zone:
                    UsPanelZone1.DeActivationAll();
                    // A single selected key lights every zone in its mask; several selected keys
                    // clear the zone panel.
                    if (usKeyList1.GetSelectItemAll().Count > 1)
                    {
                        UsPanelZone1.DeActivationAll();
                    }
                    else
                    {
                        UsPanelZone1.ActivationItemMask(sender.CurrentKey.MaskZone);
                    }
                    break;
                default:
                    break;
            }
            // StaticData.OldClickKey plays for keys the role OldClickDevice plays for devices.
            StaticData.OldClickKey = usKeyList1.GetSelectItem();
        }
        private void contentBlockKey_ClickAddEvent(object sender)
        {
            ActivationContentBlockKey();
            // Key add mode: the zone panel keeps its multi-select state, and AddKey stores the
            // mask selected there in each key it finds.
            ClickButtonAction = 21;
            contentBlockKey.ActivateControl();
            contentBlockKey.TextCaption = StaticText.NameCaptionKeys + " " + StaticText.ModeAdd;
            contentBlockKey.TextInfo = StaticText.PanelAddKey;
            DeactivateAddDevice();
            usKeyList1.DeSelectAll();
            contentBlockDevice.DeActivateControl();
            usDeviceList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            contentBlockKey.EditControl();
            contentBlockKey.ActivationYesNo();
            contentBlockKey.DeActivatePanelSetZone();
            contentBlockKey.ActivatePanelInfo();
            usKeyList1.HideAll();
            if (UsPanelZone1.GetSelectZone() == null) { UsPanelZone1.SetSelectZone(1); }
            StaticData.usbObject.ClearQueue();
            // Same CodeClear and CodeGet exchange as a device add; CodeSet replies whose first
            // byte is 1 go to AddKey.
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.CodeClear);
            isAddKey = true;
        }
        private void contentBlockKey_ClickMoveEvent(object sender)
        {
            isAddKey = false;
            ActivationContentBlockKey();
            if (usKeyList1.GetSelectItemAll().Count == 0)
            {
                MessageBox.Show("Необходимо выбрать хотя бы один ключ.", StaticData.NameProgramm);
                contentBlockKey.ResetStateLinkView(true);
                return;
            }
            // Move mode: Ok copies the zone mask into every visible selected key through
            // ChangeZoneToKey.
            ClickButtonAction = 22;
            contentBlockKey.ActivateControl();
            contentBlockKey.TextCaption = StaticText.NameCaptionKeys + " " + StaticText.ModeEdit;
            contentBlockKey.TextInfo = StaticText.PanelMoveKey;
            DeactivateAddDevice();
            usDeviceList1.DeSelectAll();
            contentBlockDevice.DeActivateControl();
            usDeviceList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            contentBlockKey.EditControl();
            usKeyList1.VisibliOnlySelect();
            usKeyList1.EditToSelect();
        }
        private void contentBlockKey_ClickDelEvent(object sender)
        {
            isAddKey = false;
            ActivationContentBlockKey();
            if (usKeyList1.GetSelectItemAll().Count == 0)
            {
                MessageBox.Show("Необходимо выбрать хотя бы один ключ.", StaticData.NameProgramm);
                contentBlockKey.ResetStateLinkView(true);
                return;
            }
            // Delete mode: the list is disabled so the selection stays fixed until Ok calls
            // DelKey.
            ClickButtonAction = 23;
            contentBlockKey.ActivateControl();
            contentBlockKey.TextCaption = StaticText.NameCaptionKeys + " " + StaticText.ModeDelete;
            contentBlockKey.TextInfo = StaticText.PanelDelKey;
            DeactivateAddDevice();
            usDeviceList1.DeSelectAll();
            contentBlockDevice.DeActivateControl();
            usDeviceList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            contentBlockKey.EditControl();
            usKeyList1.VisibliOnlySelect();
            usKeyList1.Enabled = false;
        }
        private void contentBlockKey_ClickCancelEvent(object sender)
        {
            isAddKey = false;
            try
            {
                StaticData.usbObject.ClearQueue();
                contentBlockKey.TextCaption = StaticText.NameCaptionKeys;
                usKeyList1.Enabled = true;
                usKeyList1.NoEditToSelect();
                // Only an add session removes the keys it created (isNew).
                if (ClickButtonAction == 21)
                {
                    foreach (Key key in StaticData.Pribor.Keys.FindAll(x => x.isNew))
                    {
                        key.DeleteKey();
                    }
                }
                ClickButtonAction = 0;
                contentBlockKey.DeEditControl();
                FilterKeyBlock();
            }
            finally
            {
                contentBlockDevice.DeEditControl();
                usKeyList1.Enabled = true;
                usKeyList1.NoEditToSelect();
                StaticData.usbObject.ClearQueue();
                UsPanelZoneItem up = UsPanelZone1.GetSelectZone();
                if (up != null) ChangeTextCaptionContentBlock(up.CurrentZone.Number);
                else ChangeTextCaptionContentBlock(0);
                contentBlockKey.DeActivateControl();
                usKeyList1.DeActivate();
            }
        }
        private void contentBlockKey_ClickOkEvent(object sender)
        {
            isAddKey = false;
            StaticData.usbObject.ClearQueue();
            contentBlockKey.TextCaption = StaticText.NameCaptionKeys;
            // Clears isNew on every key first, so keys added in this session are kept; in this
            // form only Cancel deletes keys by that flag.
            foreach (Key key in StaticData.Pribor.Keys) { key.isNew = false; }
            switch (ClickButtonAction)
            {
                // Add and Move both go through ChangeZoneToKey; there the mask copy and the
                // notification-zone check apply only in Move mode, so after an add the visible
                // keys are just saved and redrawn.
                case 21:
                case 22:
                    ChangeZoneToKey(UsPanelZone1.GetSelectMaskZone());
                    break;
                case 23:
                    DelKey();
                    break;
                default:
                    break;
            }
            ClickButtonAction = 0;
            usKeyList1.Enabled = true;
            usKeyList1.NoEditToSelect();
            contentBlockKey.DeEditControl();
            try
            {
                if (StaticData.OldClickKey == null)
                {
                    usKeyList1.ActivationItemsFirst();
                    UsPanelZone1.ActivationFirstSelect();
                }
            }
            catch
            {
                contentBlockKey.DeEditControl();
            }
            FilterDeviceBlock();
            // deSelect true makes the Zone view clear the key selection and re-light matching
            // items before filtering.
            FilterKeyBlock(true);
            FilterReleBlock();
            contentBlockDevice.DeEditControl();
            UsPanelZoneItem up = UsPanelZone1.GetSelectZone();
            if (up != null) ChangeTextCaptionContentBlock(up.CurrentZone.Number);
            else ChangeTextCaptionContentBlock(0);
            contentBlockKey.DeActivateControl();
            usKeyList1.DeActivate();
        }
        private void btApplyAddKey_Click(object sender, EventArgs e)
        {
            // Apply button of the hidden key panel: Move and Delete run as on Ok, without clearing
            // isNew.
            StaticData.usbObject.ClearQueue();
            contentBlockKey.TextCaption = StaticText.NameCaptionKeys;
            usKeyList1.Enabled = true;
            usKeyList1.NoEditToSelect();
            switch (ClickButtonAction)
            {
                case 22:
                    ChangeZoneToKey(UsPanelZone1.GetSelectMaskZone());
                    break;
                case 23:
                    DelKey();
                    break;
                default:
                    break;
            }
            ClickButtonAction = 0;
            contentBlockKey.DeEditControl();
            try
            {
                if (StaticData.OldClickKey == null)
                {
                    usKeyList1.ActivationItemsFirst();
                    if (usKeyList1.GetSelectItemFirst() != null)
                        UsPanelZone1.ActivationItemNumber(1);
                }
            }
            catch
            {
                contentBlockKey.DeEditControl();
            }
            FilterKeyBlock();
        }
        private void btCancelKey_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves the key mode without undoing changes; the finally block re-enables the
                // list and empties the queue.
                StaticData.usbObject.ClearQueue();
                contentBlockKey.TextCaption = StaticText.NameCaptionKeys;
                usKeyList1.Enabled = true;
                usKeyList1.NoEditToSelect();
                ClickButtonAction = 0;
                contentBlockKey.DeEditControl();
                FilterKeyBlock();
            }
            finally
            {
                usKeyList1.Enabled = true;
                usKeyList1.NoEditToSelect();
                StaticData.usbObject.ClearQueue();
            }
        }
        private void panelAddKey_VisibleChanged(object sender, EventArgs e)
        {
        }
        private void contentBlockKey_ClickVisibleAll(object sender, MyControls.ContentBlock.TypeSwitchViewList switchView)
        {
            FilterKeyBlock();
        }
        private void usKeyList1_ChangeSelectItem()
        {
            // Edit and Delete need at least one key that is both selected and visible.
            contentBlockKey.EnableButtonEdit = usKeyList1.GetSelectAndVisibleItemAll().Count != 0;
            contentBlockKey.EnableButtonDel = usKeyList1.GetSelectAndVisibleItemAll().Count != 0;
        }
        #endregion
        #region Блок управления тактиками
        private void TakticBlockControls_Click(object sender, EventArgs e)
        {
        }
        private void UsTakticaPanel1_ClickBlock(UsTakticaPanel sender)
        {
        }
        private void UsTakticaPanel1_ChangeZone(UsTakticaPanel sender)
        {
            // Editing is available only while the tactic panel shows a zone.
            if (sender == null || sender.CurrentZone == null)
                contentBlockTaktic.EnableButtonEdit = false;
            else
                contentBlockTaktic.EnableButtonEdit = true;
        }
        void ActivationBlockTaktic()
        {
            contentBlockRele.DeActivateControl();
            contentBlockKey.DeActivateControl();
            contentBlockTaktic.ActivateControl();
        }
        private void contentBlockTaktic_ClickMoveEvent(object sender)
        {
            ActivationBlockTaktic();
            // Tactic editing needs a selected zone; the panel shows the first selected zone (see
            // TakticDrawSettings).
            if (UsPanelZone1.GetSelectListZone().Count == 0)
            {
                MessageBox.Show("Необходимо выбрать зону для редактирования.", StaticData.NameProgramm);
                return;
            }
            ClickButtonAction = 42;
            contentBlockTaktic.ActivateControl();
            contentBlockTaktic.TextCaption = StaticText.NameCaptionTaktics + " " + StaticText.ModeEdit;
            contentBlockTaktic.TextInfo = StaticText.PanelMoveTaktics;
            DeactivateAddDevice();
            DeactivateAddKey();
            usDeviceList1.NoEditToSelect();
            usKeyList1.NoEditToSelect();
            usReleList1.NoEditToSelect();
            // Unlocks the tactic controls; the Ok and Cancel handlers, and any click in a list,
            // lock them again with BlockedControls(true).
            UsTakticaPanel1.BlockedControls(false);
            contentBlockTaktic.EditControl();
            contentBlockTaktic.DeActivatePanelInfo();
        }
        private void contentBlockTaktic_ClickOkEvent(object sender)
        {
            // Every device in the selected zones is marked changed, so the next WriteData sends an
            // APPLY for each of them; with no zone selected the loop does nothing and the check
            // below stops the handler.
            List<Zone> listZone = UsPanelZone1.GetSelectListZone();
            foreach (Zone zone in listZone)
            {
                foreach (Device device in StaticData.Pribor.Devices.FindAll(x => x.NumberZone == zone.Number))
                {
                    device.isChange = true;
                }
            }
            if (listZone.Count == 0)
            {
                MessageBox.Show("Необходимо выбрать хотя бы одну зону.");
                return;
            }
            // Stores the panel's edits, then the panel is locked again and the block leaves edit
            // mode.
            UsTakticaPanel1.SaveData();
            ClickButtonAction = 0;
            contentBlockTaktic.TextCaption = StaticText.NameCaptionTaktics;
            DeactivateTacktics();
            UsTakticaPanel1.BlockedControls(true);
            contentBlockTaktic.DeEditControl();
            ChangeTextCaptionContentBlock(UsPanelZone1.GetSelectZone().CurrentZone.Number);
            contentBlockTaktic.DeActivateControl();
        }
        private void contentBlockTaktic_ClickCancelEvent(object sender)
        {
            // Cancel drops the edits by redrawing the panel from the stored zone, when one is
            // selected.
            Zone zone = UsPanelZone1.GetSelectZone()?.CurrentZone;
            if (zone != null)
                UsTakticaPanel1.DrawForm(zone);
            UsTakticaPanel1.BlockedControls(true);
            ClickButtonAction = 0;
            DeactivateTacktics();
            contentBlockTaktic.DeEditControl();
            ChangeTextCaptionContentBlock(zone != null ? zone.Number : 0);
            contentBlockTaktic.DeActivateControl();
        }
        #endregion
        #region Блок управления доп. блоками
        private void UsReleList1_BlockedPanelZone(UsItemReleList sender, bool res)
        {
            // The block list can lock the zone panel against clicks; when it does, all zones are
            // also cleared.
            UsPanelZone1.BlockedClick = res;
            if (res)
                UsPanelZone1.DeActivationAll();
        }
        private void UsReleList1_ClickListFon(UsReleList sender)
        {
        }
        private void UsReleList1_ClickBlock(UsBlockItemRele sender)
        {
        }
        private void UsReleList1_ClickItem(UsItemReleList sender)
        {
            usReleList1.Enabled = true;
            UsTakticaPanel1.BlockedControls(true);
            // In Rele mode the item's temporary mask, which holds pending edits, is shown; in Zone
            // mode its stored MaskZone. Several selected blocks clear the zone panel.
            switch (GetActiveBlock())
            {
                case MyControls.ContentBlock.TypeBlocksInterfice.Rele:
                    UsPanelZone1.DeActivationAll();
                    if (usReleList1.GetSelectItemAll().Count > 1)
                        UsPanelZone1.DeActivationAll();
                    else
                        UsPanelZone1.ActivationItemMask(sender.MaskZoneTemp);
                    break;
                case MyControls.ContentBlock.TypeBlocksInterfice.Zone:
                    UsPanelZone1.DeActivationAll();
                    if (usReleList1.GetSelectItemAll().Count > 1)
                        UsPanelZone1.DeActivationAll();
                    else
                        UsPanelZone1.ActivationItemMask(sender.CurrentRele.MaskZone);
                    break;
                default:
                    break;
            }
            StaticData.OldClickDevice = usDeviceList1.GetSelectItemFirst();
        }
        private void UsReleList1_ClickItemDop(UsItemReleDop sender)
        {
            usReleList1.Enabled = true;
            // With several extra items selected the zone panel stays cleared; a single one lights
            // a fresh six-byte mask.
            switch (GetActiveBlock())
            {
                case MyControls.ContentBlock.TypeBlocksInterfice.Rele:
                    UsPanelZone1.DeActivationAll();
                    if (usReleList1.GetSelectItemDopAll().Count > 1)
                        UsPanelZone1.DeActivationAll();
                    else
                        UsPanelZone1.ActivationItemMask(new byte[6]);
                    break;
                default:
                    break;
            }
            StaticData.OldClickDevice = usDeviceList1.GetSelectItemFirst();
        }
        private void contentBlockRele_ClickAddEvent(object sender)
        {
            ActivationBlockRele();
            // Block add mode: only the Yes button is offered, and AddBlock sends CMD_AKP_ADD_DEV
            // for each found block as soon as it arrives.
            ClickButtonAction = 31;
            contentBlockRele.ActivateControl();
            contentBlockRele.TextCaption = StaticText.NameCaptionDopBlocks + " " + StaticText.ModeAdd;
            contentBlockRele.TextInfo = StaticText.PanelAddRele;
            DeactivateAddDevice();
            DeactivateAddKey();
            usDeviceList1.DeSelectAll();
            usKeyList1.DeSelectAll();
            contentBlockDevice.DeActivateControl();
            contentBlockKey.DeActivateControl();
            usDeviceList1.NoEditToSelect();
            usKeyList1.NoEditToSelect();
            contentBlockRele.EditControl();
            contentBlockRele.ActivationOnlyYes();
            contentBlockRele.DeActivatePanelSetZone();
            contentBlockRele.ActivatePanelInfo();
            usReleList1.Enabled = false;
            StaticData.usbObject.ClearQueue();
            // CodeSet replies whose first byte is 3 go to AddBlock.
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.CodeClear);
        }
        private void contentBlockRele_ClickMoveEvent(object sender)
        {
            ActivationBlockRele();
            // Editing needs at least one block in the list.
            if (usReleList1.ListBlocks == null || usReleList1.ListBlocks.Count == 0)
            {
                MessageBox.Show("Нет блоков для редактирования.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Information);
                contentBlockRele.ResetStateLinkView(true);
                return;
            }
            ClickButtonAction = 32;
            contentBlockRele.ActivateControl();
            contentBlockRele.TextCaption = StaticText.NameCaptionDopBlocks + " " + StaticText.ModeEdit;
            contentBlockRele.TextInfo = StaticText.PanelMoveRele;
            DeactivateAddKey();
            DeactivateAddDevice();
            usKeyList1.DeSelectAll();
            usDeviceList1.DeSelectAll();
            contentBlockKey.DeActivateControl();
            contentBlockDevice.DeActivateControl();
            contentBlockRele.EditControl();
            contentBlockKey.DeEditControl();
            contentBlockDevice.DeEditControl();
            usDeviceList1.NoEditToSelect();
            usKeyList1.NoEditToSelect();
            // Block edit mode: zone clicks now toggle the panel and feed the items' temporary
            // masks (see PanelZone1_ClickItem).
            usReleList1.EditToSelect();
        }
        private void contentBlockRele_ClickDelEvent(object sender)
        {
            ActivationBlockRele();
            // Delete mode starts without a selection check; Ok calls DeleteSelectBlocks on
            // whatever is selected then.
            ClickButtonAction = 33;
            contentBlockRele.ActivateControl();
            contentBlockRele.TextCaption = StaticText.NameCaptionDopBlocks + " " + StaticText.ModeDelete;
            contentBlockRele.TextInfo = StaticText.PanelDelRele;
            DeactivateAddDevice();
            DeactivateAddKey();
            usDeviceList1.NoEditToSelect();
            usKeyList1.NoEditToSelect();
            contentBlockDevice.DeActivateControl();
            contentBlockKey.DeActivateControl();
            contentBlockRele.EditControl();
            usReleList1.Enabled = false;
        }
        private void contentBlockRele_ClickCancelEvent(object sender)
        {
            // BlockedPanelZone may have locked the zone panel; both Ok and Cancel unlock it first.
            UsPanelZone1.BlockedClick = false;
            contentBlockRele.DeActivateControl();
            try
            {
                StaticData.usbObject.ClearQueue();
                contentBlockKey.TextCaption = StaticText.NameCaptionDopBlocks;
                usReleList1.Enabled = true;
                usReleList1.NoEditToSelect();
                switch (ClickButtonAction)
                {
                    case 31:
                        // Cancelling an add deletes the blocks created in this session; cancelling
                        // an edit asks the list to drop its pending changes with CancelAll.
                        foreach (BlockExtension block in StaticData.Pribor.Blocks.FindAll(x => x.isNew))
                        {
                            block.Delete();
                        }
                        break;
                    case 32:
                        usReleList1.CancelAll();
                        break;
                    default:
                        break;
                }
                ClickButtonAction = 0;
                contentBlockRele.DeEditControl();
                FilterReleBlock();
            }
            finally
            {
                usReleList1.Enabled = true;
                usReleList1.NoEditToSelect();
                StaticData.usbObject.ClearQueue();
                UsPanelZoneItem up = UsPanelZone1.GetSelectZone();
                if (up != null) ChangeTextCaptionContentBlock(up.CurrentZone.Number);
                else ChangeTextCaptionContentBlock(0);
            }
        }
        private void contentBlockRele_ClickOkEvent(object sender)
        {
            UsPanelZone1.BlockedClick = false;
            contentBlockRele.DeActivateControl();
            StaticData.usbObject.ClearQueue();
            usReleList1.Enabled = true;
            usReleList1.NoEditToSelect();
            switch (ClickButtonAction)
            {
                // Edit copies the panel mask into the selected blocks; Add needs no step here
                // because each block was sent when it arrived.
                case 32:
                    ChangeZoneToRele(UsPanelZone1.GetSelectMaskZone());
                    break;
                case 33:
                    usReleList1.DeleteSelectBlocks();
                    break;
                default:
                    break;
            }
            ClickButtonAction = 0;
            contentBlockRele.DeEditControl();
            FilterDeviceBlock();
            FilterKeyBlock();
            FilterReleBlock();
            UsPanelZoneItem up = UsPanelZone1.GetSelectZone();
            if (up != null) ChangeTextCaptionContentBlock(up.CurrentZone.Number);
            else ChangeTextCaptionContentBlock(0);
        }
        private void btApplyAddRele_Click(object sender, EventArgs e)
        {
            // Apply button of the hidden block panel: mode 32 applies the zone mask like Ok.
            StaticData.usbObject.ClearQueue();
            contentBlockRele.TextCaption = StaticText.NameCaptionDopBlocks;
            usReleList1.Enabled = true;
            usReleList1.NoEditToSelect();
            switch (ClickButtonAction)
            {
                case 32:
                    ChangeZoneToRele(UsPanelZone1.GetSelectMaskZone());
                    break;
                case 33:
                    DelKey();
                    break;
                default:
                    break;
            }
            ClickButtonAction = 0;
            FilterReleBlock();
        }
        private void btCancelAddRele_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves the block mode without undoing changes; the finally block re-enables the
                // list and empties the queue.
                StaticData.usbObject.ClearQueue();
                contentBlockKey.TextCaption = StaticText.NameCaptionDopBlocks;
                usReleList1.Enabled = true;
                usReleList1.NoEditToSelect();
                ClickButtonAction = 0;
                FilterReleBlock();
            }
            finally
            {
                usReleList1.Enabled = true;
                usReleList1.NoEditToSelect();
                StaticData.usbObject.ClearQueue();
            }
        }
        void ActivationBlockRele()
        {
            contentBlockKey.DeActivateControl();
            contentBlockTaktic.DeActivateControl();
            contentBlockDevice.DeActivateControl();
            contentBlockRele.ActivateControl();
        }
        private void usReleList1_ChangeCountItems(int countItems)
        {
            // All three buttons start disabled. Any count up to 8 ends with all three enabled
            // through the else branch; 9 or more enables Edit and Delete while Add stays off,
            // because the first check only covers 0 and 1.
            contentBlockRele.EnableButtonAdd = false;
            contentBlockRele.EnableButtonEdit = false;
            contentBlockRele.EnableButtonDel = false;
            if (countItems == 1 || countItems == 0)
                contentBlockRele.EnableButtonAdd = true;
            if (countItems >= 9)
            {
                contentBlockRele.EnableButtonEdit = true;
                contentBlockRele.EnableButtonDel = true;
            }
            else
            {
                contentBlockRele.EnableButtonAdd = true;
                contentBlockRele.EnableButtonEdit = true;
                contentBlockRele.EnableButtonDel = true;
            }
        }
        #endregion
        #region Активация блоков интерфейса
        void SubscribeEvent()
        {
            // One handler pair serves all five content blocks; the handlers tell them apart by
            // control Name.
            contentBlockDevice.ActivationControlEvent += new MyControls.ContentBlock.ActivationControlE(ContentBlock_ActivationControlEvent);
            contentBlockDevice.DeActivationControlEvent += new MyControls.ContentBlock.DeActivationControlE(ContentBlock_DeActivationControlEvent);
            contentBlockKey.ActivationControlEvent += new MyControls.ContentBlock.ActivationControlE(ContentBlock_ActivationControlEvent);
            contentBlockKey.DeActivationControlEvent += new MyControls.ContentBlock.DeActivationControlE(ContentBlock_DeActivationControlEvent);
            contentBlockTaktic.ActivationControlEvent += new MyControls.ContentBlock.ActivationControlE(ContentBlock_ActivationControlEvent);
            contentBlockTaktic.DeActivationControlEvent += new MyControls.ContentBlock.DeActivationControlE(ContentBlock_DeActivationControlEvent);
            contentBlockZone.ActivationControlEvent += new MyControls.ContentBlock.ActivationControlE(ContentBlock_ActivationControlEvent);
            contentBlockZone.DeActivationControlEvent += new MyControls.ContentBlock.DeActivationControlE(ContentBlock_DeActivationControlEvent);
            contentBlockRele.ActivationControlEvent += new MyControls.ContentBlock.ActivationControlE(ContentBlock_ActivationControlEvent);
            contentBlockRele.DeActivationControlEvent += new MyControls.ContentBlock.DeActivationControlE(ContentBlock_DeActivationControlEvent);
        }
        private void ContentBlock_ActivationControlEvent(object sender)
        {
            flagActivation = true;
            // Dispatches on the Name set in InitializeComponent; a block with another Name falls
            // into default and gets no setup.
            switch (((UserControl)sender).Name)
            {
                case "contentBlockDevice":
                    // A device takes a single zone, so the zone panel turns single-select; keys
                    // and extension blocks use a zone mask, so it turns multi-select for them.
                    UsPanelZone1.MultySelect = false;
                    UsTakticaPanel1.BlockedControls(true);
                    CollapsedBlocks();
                    break;
                case "contentBlockKey":
                    UsPanelZone1.MultySelect = true;
                    UsTakticaPanel1.BlockedControls(true);
                    CollapsedBlocks();
                    break;
                case "contentBlockTaktic":
                    UsPanelZone1.MultySelect = false;
                    foreach (UsTakticaPanel panel in panelTaktic.Controls.OfType<UsTakticaPanel>())
                    {
                        panel.ActivationControl();
                    }
                    CollapsedBlocks();
                    break;
                case "contentBlockZone":
                    llClearZone.BackColor = StaticData.ColorsProgramm.ActivationCaption;
                    // Activating the zone block resets the selection to zone 1 and re-filters
                    // devices and keys to it.
                    UsPanelZone1.SetSelectZone(1);
                    UsPanelZone1.MultySelect = false;
                    FilterDeviceBlock();
                    FilterKeyBlock();
                    UsTakticaPanel1.BlockedControls(true);
                    CollapsedBlocks();
                    break;
                case "contentBlockRele":
                    UsPanelZone1.MultySelect = true;
                    UsTakticaPanel1.BlockedControls(true);
                    // Unlike the other blocks, block activation does not collapse the block list;
                    // it ends any tactic editing instead.
                    contentBlockTaktic.DeEditControl();
                    break;
                default:
                    break;
            }
            flagActivation = false;
        }
        private void ContentBlock_DeActivationControlEvent(object sender)
        {
            // Every block's deactivation also deactivates the tactic panels; device, key and block
            // deactivation also deactivate their list.
            switch (((UserControl)sender).Name)
            {
                case "contentBlockDevice":
                    if (usDeviceList1 != null) usDeviceList1.DeActivate();
                    DeactivateTacktics();
                    break;
                case "contentBlockKey":
                    if (usKeyList1 != null) usKeyList1.DeActivate();
                    DeactivateTacktics();
                    break;
                case "contentBlockTaktic":
                    DeactivateTacktics();
                    break;
                case "contentBlockZone":
                    llClearZone.BackColor = StaticData.ColorsProgramm.DeActivationCaption;
                    DeactivateTacktics();
                    break;
                case "contentBlockRele":
                    DeactivateTacktics();
                    if (usReleList1 != null) usReleList1.DeActivate();
                    break;
                default:
                    break;
            }
        }
        void CollapsedBlocks()
        {
            // Collapses the extension blocks in the list, when the list exists.
            if (usReleList1 != null)
                usReleList1.CollapsedBlocks(false);
        }
        void DeactivateTacktics()
        {
            // Applies to every UsTakticaPanel inside panelTaktic, not only UsTakticaPanel1.
            foreach (UsTakticaPanel panel in panelTaktic.Controls.OfType<UsTakticaPanel>())
            {
                panel.DeActivationControl();
            }
        }
        /// <summary>
        /// Расчет размеров панелей
        /// </summary>
        void ResizePanelContent()
        {
            // Splits the window width into three equal columns and fixes the tactic and zone panel
            // heights: a 1392-pixel-wide window gives 464 pixels per column.
            panelDevice.Width = this.Width / 3;
            panelCenter.Width = this.Width / 3;
            panelKey.Width = this.Width / 3;
            panelTaktic.Height = 180;
            panelZone.Height = 320;
        }
        #endregion
        #region Вспомогательные методы прибора
        /// <summary>
        /// Установка параметров по умолчанию для зон без устройств
        /// </summary>
        void SetZoneParammDefaultNoDevice()
        {
            // Runs before each write: a zone with no devices gets its full defaults; otherwise
            // each category with no device of that kind, as classified by GetTypeZoneByDevice,
            // gets that category's defaults.
            foreach (Zone zone in StaticData.Pribor.Zones)
            {
                List<Device> listDevice = StaticData.Pribor.Devices.FindAll(x => x.NumberZone == zone.Number);
                if (listDevice.Count == 0)
                {
                    zone.SetDefaultParammFull();
                }
                else
                {
                    bool isSecure = false;
                    bool isFire = false;
                    foreach (Device device in listDevice)
                    {
                        // Example: a zone holding one fire device and no secure device keeps its
                        // fire settings and gets secure defaults.
                        switch (Device.StaticDevice.GetTypeZoneByDevice(device))
                        {
                            case Zone.EnTypeZone.Fire:
                                isFire = true;
                                break;
                            case Zone.EnTypeZone.Secure:
                                isSecure = true;
                                break;
                            default:
                                break;
                        }
                    }
                    if (!isFire) zone.SetDefaultParammFire();
                    if (!isSecure) zone.SetDefaultParammSecure();
                }
            }
        }
        /// <summary>
        /// Запись данных в файл
        /// </summary>
        private bool writeFileDataDir(string path, byte[] data)
        {
            // FileMode.Create empties an existing file before writing; any failure is logged and
            // reported as false.
            bool result = false;
            try
            {
                FileStream fstr = new FileStream(path, FileMode.Create, FileAccess.ReadWrite);
                fstr.Write(data, 0, data.Length);
                fstr.Flush();
                fstr.Close();
                result = true;
            }
            catch (Exception Err)
            {
                WriteLog.ConsoleWriteLine(Err.ToString(), true);
            }
            return result;
        }
        /// <summary>
        /// Установка времени компьютера в прибор
        /// </summary>
        void SetTimePribor()
        {
            // Copies the PC clock into the model and sends it as one ParamSet whose first two
            // bytes are address 1, low byte first; MakeAction shows the success message when a
            // ParamResp for address 1 follows a ParamSet.
            StaticData.Pribor.SetDateTimePC();
            byte[] timeData = StaticData.Pribor.GetTimeToArray();
            byte[] packetData = new byte[timeData.Length + 2];
            packetData[0] = 1;
            packetData[1] = 0;
            Array.Copy(timeData, 0, packetData, 2, timeData.Length);
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.ParamSet, packetData);
        }
        void ClearMaskPanelZonesIfNoItemsSelected()
        {
            // Clears the zone panel only when nothing is selected in any of the three lists.
            if (usDeviceList1.GetSelectItemFirst() == null && usKeyList1.GetSelectItemFirst() == null && usReleList1.GetSelectItemAll().Count == 0)
                UsPanelZone1.DeActivationAll();
        }
        /// <summary>
        /// Включение режима программирования
        /// </summary>
        void ChangeModeProgramming()
        {
            // Queues the AKP FUNC packet with argument 10 and then IdentGet; an AKP reply with
            // CMD_AKP_FUNC sets StaticData.ModeProgramming and queues IdentGet again.
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_FUNC, new byte[] { 10 });
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
        }
        /// <summary>
        /// Выключение режима программирования
        /// </summary>
        void ChangeModeNoProgramming()
        {
            // Queues the same AKP FUNC packet with argument 10, without the IdentGet that
            // ChangeModeProgramming adds.
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_FUNC, new byte[] { 10 });
        }
        /// <summary>
        /// Сравнение списка устройств прибора со списком из файла
        /// </summary>
        int CompareListDevicesAfterWrite(List<Device> listDeviceFile)
        {
            // Returns 1 as soon as the two lists differ in length; otherwise reconciles them pair
            // by pair and returns 0.
            if (StaticData.Pribor.Devices.Count != listDeviceFile.Count)
                return 1;
            for (int i = 0; i < StaticData.Pribor.Devices.Count; i++)
            {
                Device devicePribor = StaticData.Pribor.Devices[i];
                Device deviceFile = listDeviceFile[i];
                // Devices are compared by list index; a pair differs when either side is deleted
                // or zone, type or serial number differ.
                if (deviceFile.IsDelete() || devicePribor.IsDelete() || devicePribor.NumberZone != deviceFile.NumberZone
                    || devicePribor.Type != deviceFile.Type || !ArrayOperation.CompareTwoArray(devicePribor.SerNumber, deviceFile.SerNumber))
                {
                    if (!deviceFile.IsDelete())
                    {
                        // For a live file entry its serial number is looked up in both lists: a
                        // device copy of a different type deletes the file entry, a different zone
                        // only marks it changed, and no device copy at all deletes it.
                        Device foundPribor = StaticData.Pribor.Devices.FirstOrDefault(xx => ArrayOperation.CompareTwoArray(xx.SerNumber, deviceFile.SerNumber));
                        Device foundFile = listDeviceFile.FirstOrDefault(xx => ArrayOperation.CompareTwoArray(xx.SerNumber, deviceFile.SerNumber));
                        if (foundPribor != null)
                        {
                            if (foundFile != null)
                            {
                                if (foundPribor.Type != foundFile.Type)
                                    foundFile.DeleteDevice(false);
                                else if (foundPribor.NumberZone != foundFile.NumberZone)
                                    foundFile.isChange = true;
                            }
                        }
                        else
                        {
                            deviceFile.DeleteDevice(false);
                        }
                    }
                    else
                    {
                        // For a deleted file entry, the file list is searched for the device's
                        // serial number, and that entry is deleted when the device list does not
                        // hold the file entry's serial number.
                        Device foundPribor = StaticData.Pribor.Devices.FirstOrDefault(xx => ArrayOperation.CompareTwoArray(xx.SerNumber, deviceFile.SerNumber));
                        Device foundFile = listDeviceFile.FirstOrDefault(xx => ArrayOperation.CompareTwoArray(xx.SerNumber, devicePribor.SerNumber));
                        if (foundPribor == null && foundFile != null)
                            foundFile.DeleteDevice(false);
                    }
                }
            }
            return 0;
        }
        #endregion
        #region Формирование прибора                
        void AddDevice(UsbPacket packet)
        {            
            // Runs on the UI thread from a posted CodeSet reply; outside an add session the packet
            // is just acknowledged and removed.
            if (!isAddDevice)
            {
                PacketOkDelete();
                return;
            }
            Device device;
            // A nonzero NumberDevice from the device block asks for that address: a live device
            // there is a conflict, a deleted device there is reused, and no device at that
            // address, or a zero NumberDevice, takes the first empty slot.
            if (contentBlockDevice.NumberDevice != 0)
            {
                device = Device.StaticDevice.GetDeviceByAddress(StaticData.Pribor.Devices, contentBlockDevice.NumberDevice);
                if (device != null )
                {                    
                    if (!device.IsDelete())
                    {
                        addMessage = "repeat";
                        this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                        StaticData.usbObject.ClearQueue();
                        // Each rejection answers with CMD_AKP_ADD and a two-byte zero payload
                        // instead of a zone and device number.
                        StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[2]);
                        return;
                    }                    
                }
                else
                {
                    device = Device.StaticDevice.FindEmptyDevice(StaticData.Pribor.Devices);
                }                
            }
            else
            {
                device = Device.StaticDevice.FindEmptyDevice(StaticData.Pribor.Devices);
            }
            // No free device slot is left.
            if (device == null)
            {
                addMessage = "maxDevice";
                this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                StaticData.usbObject.ClearQueue();
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[2]);
                return;
            }
            // The serial number is data bytes 1 to 4 of the CodeSet reply, copied into an array of
            // SerNumber's length; type is byte 5 and subtype byte 6.
            byte[] dataSerialNumber = new byte[device.SerNumber.Length];             
            Array.Copy(packet.Data, 1, dataSerialNumber, 0, 4);
            // A serial number already in the model is selected in the list and refused.
            if (Device.StaticDevice.GetDeviceBySerialNumber(StaticData.Pribor.Devices, dataSerialNumber) != null)
            {
                SelectItemDeviceBySerialNumber(dataSerialNumber);
                addMessage = "repeatSerNumber"; //В системе присутствует устройство с данным серийным номером
                this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                StaticData.usbObject.ClearQueue();
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[2]);
                return;
            }            
            Zone zone = GetPanelZoneByZone();            
            if (zone != null)
            {
                bool flag = false;
                // Type bytes 120 to 129 set the flag; flagged devices are accepted only into zone
                // ZoneNotificationNumber, and other types only into other zones.
                if (packet.Data[5] >= 120 && packet.Data[5] <= 129)
                { //Оповещатели
                    flag = true;
                }
                if (zone.Number == StaticData.ZoneNotificationNumber && !flag)
                {
                    addMessage = "NotifNeedNotif";
                    this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                    StaticData.usbObject.ClearQueue();
                    StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[2]);
                    return;
                }
                if (zone.Number != StaticData.ZoneNotificationNumber && flag)
                {
                    addMessage = "NotifNeedNotif2";
                    this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                    StaticData.usbObject.ClearQueue();
                    StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[2]);
                    return;
                }
                // Accepted: the slot gets serial number, zone, type and subtype, and is flagged
                // new (Cancel removes it) and changed (WriteData sends an APPLY for it).
                device.isNew = true;
                device.isChange = true;
                Array.Copy(dataSerialNumber, 0, device.SerNumber, 0, device.SerNumber.Length);                
                device.NumberZone = zone.Number;
                device.Type = (Device.EnTypeDevice)packet.Data[5];
                device.SubType = packet.Data[6];                
                // The resend interval is raised to 2000 ms for the add confirmation; an Ok to the
                // AKP packet sets it back to the default in MakeAction.
                StaticData.usbObject.SetSleepResend(2000);
                if (isAddDevice)
                {
                    StaticData.usbObject.ClearQueue();
                    // The accept reply carries the zone and device number, each cut to one byte.
                    StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[] { (byte)device.NumberZone, (byte)device.NumberDevice });
                }
                else
                {
                    PacketOkDelete();
                }                   
                this.BeginInvoke(new Action(() => InvokeUpdateCountDeviceNudControl()));
                // AddDevice already runs on the UI thread, so these Invoke calls run at once and
                // in order: show the new item, update it, then select it.
                this.Invoke(new Action(() => usDeviceList1.VisibliItemsBySerialNumber(device.SerNumber)));
                this.Invoke(new Action(() => usDeviceList1.UpdateItemsBySerialNumber(device.SerNumber)));
                SelectItemDeviceBySerialNumber(dataSerialNumber);
            }
            else
            {                
                addMessage = "nullZone";
                this.BeginInvoke(new Action(() => InvokeAddDeviceMessage()));
                StaticData.usbObject.ClearQueue();
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD, new byte[2]);
            }
        }

        void InvokeAddDevice(UsbPacket currentPacket)
        {
            // CodeSet replies reach AddDevice only while the device block's action is Add.
            if (contentBlockDevice.typeClickButton == MyControls.ContentBlock.enTypeAction.Add)
                AddDevice(currentPacket);
        }
        void InvokeAddKey(UsbPacket currentPacket)
        {
            // CodeSet replies reach AddKey only while the key block's action is Add.
            if (contentBlockKey.typeClickButton == MyControls.ContentBlock.enTypeAction.Add)
                AddKey(currentPacket);
        }
        void InvokeAddBlock(UsbPacket currentPacket)
        {
            // CodeSet replies reach AddBlock only while the block list's action is Add.
            if (contentBlockRele.typeClickButton == MyControls.ContentBlock.enTypeAction.Add)
                AddBlock(currentPacket);
        }

        void InvokeAddDeviceMessage()
        {
            // Each key has its own comparison, so at most one box is shown, and the key is reset
            // afterwards.
            if (addMessage == "repeat") MessageBox.Show("Устройство с данным адресом уже имеется в системе", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (addMessage == "nullZone") MessageBox.Show("Не выбрана зона", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (addMessage == "repeatSerNumber") MessageBox.Show("Данное устройство уже имеется в системе.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (addMessage == "maxDevice") MessageBox.Show("Закончились свободные адреса для устройств.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (addMessage == "NotifNeedNotif") MessageBox.Show("В зону оповещения можно добавлять только оповещатели.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (addMessage == "NotifNeedNotif2") MessageBox.Show("Оповещатели необходимо добавлять только в зону оповещения.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (addMessage == "NotifNeedKey") MessageBox.Show("Добавление ключей в зону оповещения запрещено.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            addMessage = "";
        }
        void InvokeSetTime()
        {
            MessageBox.Show("Дата и время успешно установлены.");
        }
        void InvokeLastPacketJournal(byte[] data)
        {
            // Forwards journal replies to the open journal form; with no form they are dropped.
            if (journalForm != null)
                journalForm.InvokeLastPacket(data);
        } 
        void InvokePacketJournal(byte[] data, bool success = true)
        {
            if (journalForm != null)
                journalForm.InvokePacket(data, success);
        }

        void InvokeLastPacketConfiguration()
        {
            // Reached when the reply for LastPackedForUpdateInterfice arrives. Only a write shows
            // the success message, once; reads and writes both mark the source as the device and
            // rebuild the interface from DataPriborSett.
            if (isWriteButton)
            {
                isWriteButton = false;
                MessageBox.Show("Конфигурация успешно загружена.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            StaticData.Pribor.sourceConfig = enSourceConfig.Pribor;
            UpdateInterficeSettings();
        }
        void InvokePacketFlashRestart()
        {
            // Ends a write: hides the progress bar, unlocks the buttons and names the devices
            // whose APPLY failed. Example: ListNoApplyDevice holding 3, 7, 3 yields ( 3, 7) after
            // Distinct and the removal of the last comma.
            isWriteButton = false;
            progressBar1.Visible = false;
            UpdateInterficeUnblockedButtons();
            if (StaticData.Pribor.ListNoApplyDevice != null && StaticData.Pribor.ListNoApplyDevice.Count != 0)
            {
                string message = "Адресные устройства под номерами (";
                foreach (var item in StaticData.Pribor.ListNoApplyDevice.Distinct())
                {
                    message += " " + item + ",";
                }
                message = message.Remove(message.LastIndexOf(','), 1);                
                message += ") не ответили. Возможно устройства не подключены к прибору.";
                MessageBox.Show(message, StaticData.NameProgramm);
            }
        }

        void InvokePacketAKP_MSG(byte[] data, byte[] lastData, bool error = false)
        {
            if (!error)
            {
                // Start-state replies: bytes 4 to 6 of the AKP packet are passed on, the first of
                // them also as the item number, together with byte 1 of the sent packet's data. On
                // error the form gets zero values.
                if (stateFormPusk == null) return;
                byte[] buf = new byte[3];
                Array.Copy(data, 4, buf, 0, buf.Length);                
                stateFormPusk.UpdateItemFromListDeviceMSG(buf[0], buf, lastData[1], error);
            }
            else
                stateFormPusk.UpdateItemFromListDeviceMSG(0, new byte[1] { 0 }, 0, error);
        }        
        void InvokePacketAKP_ReadB(byte[] data, byte[] lastData, bool error = false)
        {
            // Fault-state replies: bytes 4 to 6 of the AKP packet become three values; on error
            // they stay zero and the sent packet's data is passed instead of a one-byte zero
            // array.
            if (stateForm == null) return;
            byte[] buf = new byte[3];
            if (!error)
            {
                Array.Copy(data, 4, buf, 0, buf.Length);
            }
            stateForm.UpdateItemFromListDeviceReadB(buf[0], buf[1], buf[2], lastData, error);            
        }

        void DelDevice()
        {
            // Flags each selected device as deleted in the model and repaints its item.
            foreach (UsItemDeviceList item in usDeviceList1.GetSelectItemAll())
            {
                item.CurrentDevice.DeleteDevice();
                item.Invalidate();
            }            
        }
        #endregion

        #region Статические команды        
        List<Device> GetListDeviceExist()
        {
            // Devices not flagged deleted; GetListKeyExist below does the same for keys.
            return StaticData.Pribor.Devices.Where(x => x.IsDelete() != true).ToList();
        }
        List<Key> GetListKeyExist()
        {
            return StaticData.Pribor.Keys.Where(x => x.IsDelete() != true).ToList();
        }
        MyControls.ContentBlock.TypeBlocksInterfice GetActiveBlock()
        {
            // Checks the blocks in a fixed order, so if several report SelectBlock the first wins:
            // Device, Key, Tactiks, Rele, Zone.
            if (contentBlockDevice.SelectBlock)
                return MyControls.ContentBlock.TypeBlocksInterfice.Device;
            if (contentBlockKey.SelectBlock)
                return MyControls.ContentBlock.TypeBlocksInterfice.Key;
            if (contentBlockTaktic.SelectBlock)
                return MyControls.ContentBlock.TypeBlocksInterfice.Tactiks;
            if (contentBlockRele.SelectBlock)
                return MyControls.ContentBlock.TypeBlocksInterfice.Rele;
            if (contentBlockZone.SelectBlock)
                return MyControls.ContentBlock.TypeBlocksInterfice.Zone;
            return MyControls.ContentBlock.TypeBlocksInterfice.None;
        }
        #region Методы фильтрации блоков
        /// <summary>
        /// Устройства
        /// </summary>
        void FilterDeviceBlock(int numberZone)
        {
            // Zone-number variant: in All view every device is shown and those in the zone are
            // highlighted; in Zone view only that zone's devices are shown.
            MyControls.ContentBlock.TypeSwitchViewList type = contentBlockDevice.SwitchView;
            switch (type)
            {
                case MyControls.ContentBlock.TypeSwitchViewList.All:
                    usDeviceList1.VisibliAll();
                    usDeviceList1.DeSelectAll();
                    usDeviceList1.ActivationItemsByNumber(numberZone);
                    break;
                case MyControls.ContentBlock.TypeSwitchViewList.Zone:
                    usDeviceList1.DeSelectAll();
                    usDeviceList1.VisibliOnlyNumberZone(numberZone);
                    break;
                default:
                    break;
            }
        }        
        void FilterDeviceBlock()
        {
            // Mask variant: in All view the list is shown in full unless it is in edit mode, and
            // devices in the selected zones are highlighted; in Zone view only devices in those
            // zones are shown.
            byte[] maskZone = UsPanelZone1.GetSelectMaskZone();
            MyControls.ContentBlock.TypeSwitchViewList type = contentBlockDevice.SwitchView;
            switch (type)
            {
                case MyControls.ContentBlock.TypeSwitchViewList.All:
                    if (!contentBlockDevice.IsEditControl())
                    { 
                        usDeviceList1.VisibliAll();
                    }
                    usDeviceList1.ActivationItemsMask(maskZone);
                    break;
                case MyControls.ContentBlock.TypeSwitchViewList.Zone:
                    usDeviceList1.VisibliOnlyMaskZone(maskZone);
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Ключи
        /// </summary>
        void FilterKeyBlock(bool deSelect = false)
        {
            // Same as the device filter for keys; deSelect lets the key Ok handler reset the
            // selection in Zone view.
            byte[] maskZone = UsPanelZone1.GetSelectMaskZone();
            MyControls.ContentBlock.TypeSwitchViewList type = contentBlockKey.SwitchView;
            switch (type)
            {
                case MyControls.ContentBlock.TypeSwitchViewList.All:
                    usKeyList1.VisibliAll();
                    usKeyList1.ActivationItemsMask(maskZone);
                    break;
                case MyControls.ContentBlock.TypeSwitchViewList.Zone:
                    if (deSelect)
                    {
                        usKeyList1.DeSelectAll(); 
                        usKeyList1.ActivationItemsMask(maskZone);
                    }
                    usKeyList1.VisibliOnlyMaskZone(maskZone); 
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Блоки расширения
        /// </summary>
        void FilterReleBlock()
        {
            // The block list is filtered only in All view; Zone view leaves it unchanged.
            byte[] maskZone = UsPanelZone1.GetSelectMaskZone();
            MyControls.ContentBlock.TypeSwitchViewList type = contentBlockRele.SwitchView; 
            switch (type)
            {
                case MyControls.ContentBlock.TypeSwitchViewList.All:
                    usReleList1.VisibliAll();
                    usReleList1.ActivationItemsMask(maskZone);
                    break;
                case MyControls.ContentBlock.TypeSwitchViewList.Zone:
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Тактика
        /// </summary>
        void TakticDrawSettings()
        {
            // The tactic panel shows one zone: the first selected one, or none.
            List<Zone> listZone = UsPanelZone1.GetSelectListZone();
            if (listZone == null || listZone.Count == 0)
                UsTakticaPanel1.DrawForm(null);
            else UsTakticaPanel1.DrawForm(listZone[0]);
        }
        #endregion
        void DeactivateAddDevice()
        {
            contentBlockDevice.DeEditControl();

        }
        void DeactivateAddKey()
        {
            contentBlockKey.DeEditControl();
        }
        #endregion
        #region Закрытие программы
        /// <summary>
        /// Логика выхода из программы
        /// </summary>
        /// <param name="isQueryClose">Обработка ссобытия Closing</param>
        /// <returns></returns>
        private bool exitForm(bool isQueryClose)
        {
            // With isQueryClose the user is asked: OK stops the thread and returns false, which
            // lets the form close; Cancel returns true, which keeps it open. Without the flag the
            // thread is stopped and false is returned.
            if (isQueryClose)
            {
                if (System.Windows.Forms.MessageBox.Show("Вы действительно хотите закрыть программу?", "Закрытие программы",
                    System.Windows.Forms.MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    StopThreadExit();
                    return false;
                }
            }
            else
            {
                StopThreadExit();
                return false;
            }            
            return true;
        }
        #endregion

        /// <summary>
        /// Обработчик который ищет устройство
        /// </summary>        
        void ThreadUsb()
        {
            while (true)
            {
                // The 2 ms sleep keeps this endless loop from spinning at full speed; every pass
                // either reconnects or sends.
                Thread.Sleep(2);
                // Not connected: try the next VID/PID entry, drop the current packet, restore the
                // default resend interval and queue either IdentGet, when programming mode was
                // already confirmed, or the AKP FUNC and IdentGet pair.
                if (StaticData.usbObject.Usb == null) //Если не подключен
                {
                    ConnectionPribor(FindCurrentPribor()); //ищем устройство
                    StaticData.usbObject.DeletePacket();
                    StaticData.usbObject.SetSleepResendDefault();
                    if (StaticData.ModeProgramming)
                        StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
                    else
                    {
                        ChangeModeProgramming();
                    }
                    // 300 ms pause between connection attempts.
                    Thread.Sleep(300);
                }
                else //Если устройство подключено -  работаем.
                {
                    
                    // Silence allowed before a forced disconnect: 15000 ms while the firmware or
                    // start-state dialog is visible or the resend interval is 10000 or 15000 ms,
                    // which the flash erase and restart steps set; 3000 ms otherwise.
                    if ((ws != null && ws.Visible) || 
                        StaticData.usbObject.GetSleepResend() == 15000 || StaticData.usbObject.GetSleepResend() == 10000
                        || (stateFormPusk != null && stateFormPusk.Visible))                        
                        setIntervalDisconnect = 15000;
                    else setIntervalDisconnect = 3000;

                    // Debugging.TimeInterval gives the time since the last reception; over the
                    // limit the link's disconnect handler is called directly, as if the device had
                    // gone.
                    if (Debugging.TimeInterval(StaticData.usbObject.RecievedTime) > setIntervalDisconnect && StaticData.usbObject.Usb != null)
                    {
                        StaticData.usbObject.Device_OnDisConnected(StaticData.usbObject.Usb, new EventArgs());
                    }                 
                    //Отсылка пакетов
                    if (StaticData.usbObject.CountPacketToList() == 0)
                    {                    
                        // With an empty queue the loop makes its own traffic: the visible
                        // fault-state form reloads its list, the firmware dialog gets an IdentGet
                        // every 500 ms, and otherwise IdentGet plus the AKP FUNC packet keep the
                        // device answering within the timeout.
                        if (stateForm != null && stateForm.Visible)
                        {
                            stateForm.StartListLoad();
                        }
                        else if (ws != null && ws.Visible)
                        {
                            Thread.Sleep(500);
                            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
                        }
                        else
                        {
                            Thread.Sleep(500);
                            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
                            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_FUNC, new byte[] { 10 });
                        }
                    }
                    else
                        StaticData.usbObject.SendPacket();
                }                
            }

        }

        #region Поиск устройства из списка Ид.
        /// <summary>
        /// Процедура возвращяет Елемент из списка пидувидов, курсорный показатель сдвигається на следующий элемент
        /// </summary>
        /// <returns></returns>
        private ItemVidPid FindCurrentPribor()
        {
            // Round-robin over listVidPid, using each entry's Select flag as the cursor: the
            // selected entry is cleared and the next one, wrapping to the first, is selected and
            // returned. With entries A and B the calls give A, then B, then A again.
            for (int i = 0; i < listVidPid.Count; i++)
            {
                if (listVidPid[i].Select) //если нашло последний,
                {
                    listVidPid[i].Select = false; //то он и возвращяется                          
                    if (listVidPid.Count - 1 == i) //если последний елемент
                    {
                        listVidPid[0].Select = true;
                        return listVidPid[0]; //то возвращаем первый
                    }
                    else //если не последний
                    {
                        listVidPid[i + 1].Select = true;
                        return listVidPid[i + 1];//то возвращаем следующий
                    }
                }
            }
            // No entry selected, as on the first call: start at the first. An empty list returns
            // null, which ConnectionPribor ignores.
            if ((listVidPid != null) && (listVidPid.Count != 0)) //если ни чего не найдено, то допускаем первы
            {
                listVidPid[0].Select = true;
                return listVidPid[0];
            }
            else
                return null;
        }
        #endregion
        #region Подключение к устройству              
        void ConnectionPribor(ItemVidPid item)
        {            
            if (item == null) return;
            StaticData.usbObject.ConnectionUsbObject(item.Vid, item.Pid);            
        }
        private void StopThreadExit()
        {
            // Called from exitForm on the UI thread; it repeats Abort until the loop thread is no
            // longer alive.
            Application.DoEvents();
            while (threadFind.IsAlive)
            {
                threadFind.Abort();
            }
        }
        #endregion
        #region Обработка событий связи

        int setIntervalDisconnect = 2000;

        void UsbObject_Connection()
        {
            // Link connect handler: resets the resend interval and the write flag, posts
            // ConnectionEvent for the UI work and queues IdentGet, whose IdentResp leads to
            // UpdateInfoPribor.
            StaticData.usbObject.SetSleepResendDefault();
            isWriteButton = false;
            LibrarySYRETIA.Classes.WriteLog.WriteText("********************************************************");
            LibrarySYRETIA.Classes.WriteLog.WriteText("***********************Connection***********************");
            LibrarySYRETIA.Classes.WriteLog.WriteText("********************************************************");
            Thread.Sleep(200);
            this.BeginInvoke(new Action(ConnectionEvent));
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
        }

        void UsbObject_DisConnection()
        {
            // A write still in progress is reported as failed before the queue is cleared and
            // DisConnectionEvent is posted to lock the interface.
            if (isWriteButton)
            {
                isWriteButton = false;
                MessageBox.Show("Конфигурация не была загружена. Попробуйте еще.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.SetSleepResendDefault();
            isWriteButton = false;
            LibrarySYRETIA.Classes.WriteLog.WriteText("********************************************************");
            LibrarySYRETIA.Classes.WriteLog.WriteText("***********************DisConnection********************");
            LibrarySYRETIA.Classes.WriteLog.WriteText("********************************************************");
            this.BeginInvoke(new Action(DisConnectionEvent));
        }

        void SendPacket()
        {                                                                 
            // Sends the next queued packet, or queues IdentGet when the queue is empty.
            if (StaticData.usbObject.CountPacketToList() == 0)
            {
                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
                return;
            }
            else
                StaticData.usbObject.SendPacket();
        }

        void UsbObject_DataRecieved(byte[] data)
        {
            // Decodes the raw bytes into a UsbPacket, byte 2 being the command as the log line
            // shows, and hands it to MakeAction; exceptions only produce a log line.
            Thread.Sleep(10);
            try
            {
                WriteLog.ConsoleWriteLine("Recived Packet: true; CMD: " + (UsbPacket.EnTypePacket)data[2] + ";   " + ArrayOperation.ConvertArrayToString(data, "-"), true);
                UsbPacket currentPacket = new UsbPacket(data);
                switch (currentPacket.Cmd)
                {
                    case UsbPacket.EnTypePacket.Error:
                        MakeAction(currentPacket);
                        break;
                    case UsbPacket.EnTypePacket.Ok:
                        MakeAction(currentPacket); 
                        break;
                    case UsbPacket.EnTypePacket.IdentResp:
                        MakeAction(currentPacket); 
                        break;
                    case UsbPacket.EnTypePacket.LogResp:
                        MakeAction(currentPacket);
                        break;
                    case UsbPacket.EnTypePacket.ParamResp:
                        // Read replies are stored before MakeAction runs: the payload after the
                        // two address bytes goes into DataPriborSett at Address ×
                        // SizeBlockDataNoAddress, so with a block size of 32 address 3 lands at
                        // offset 96.
                        Array.Copy(currentPacket.Data, 2, StaticData.Pribor.DataPriborSett, (currentPacket.Address * StaticData.usbObject.SizeBlockDataNoAddress), (currentPacket.Length - 2));
                        this.BeginInvoke(new Action(() => PercentChange()));
                        MakeAction(currentPacket); 
                        break;
                    case UsbPacket.EnTypePacket.CodeSet:
                        MakeAction(currentPacket);
                        break;
                    case UsbPacket.EnTypePacket.AKP:
                        MakeAction(currentPacket);  
                        break;
                    case UsbPacket.EnTypePacket.FlashResp:
                        MakeAction(currentPacket); 
                        break;
                    case UsbPacket.EnTypePacket.FlashErase:
                        MakeAction(currentPacket);
                        break;
                    case UsbPacket.EnTypePacket.FlashEraseResp:
                        MakeAction(currentPacket); 
                        break;
                    // Any other command is ignored.
                    default:
                        break;
                }
            }
            catch (Exception Err)
            {
                WriteLog.ConsoleWriteLine("ERROR UsbObject_DataRecieved : " + Err.Message);
            }
        }

        private bool IsErase = false;

        void UsbObject_DataSend(byte[] data)
        {
            WriteLog.ConsoleWriteLine("UsbObject_DataSend()");
            // Adjusts the resend interval by what is being sent: FlashErase with data byte 3 equal
            // to 1 gets 10000 ms, and IdentGet restores the default and skips the flag reset.
            if (data[2] == (byte)UsbPacket.EnTypePacket.FlashErase && data[3] == 1)
            {
                StaticData.usbObject.SetSleepResend(10000);                
            }
            if (data[2] == (byte)UsbPacket.EnTypePacket.IdentGet)            
            {
                StaticData.usbObject.SetSleepResendDefault();
                return;
            }
            flagCountPercentTemp = false;
        }

        void ConnectionEvent()
        {
            // Posted from UsbObject_Connection; returns at once if the window is gone.
            if (!this.IsHandleCreated || this.IsDisposed) return;

            #region Блокируем интерфейс устройства
            // Before the first read (isReadConfig false) everything stays locked except loading
            // from file; once a configuration has been read the buttons open at once.
            SetBlockInterfice(StaticData.isReadConfig == false);
            SetImageReadData(StaticData.isReadConfig == false);
            SetImageWriteData(StaticData.isReadConfig == false);
            SetImageSaveData(StaticData.isReadConfig == false);
            SetImageLoadData(false);
            SetImageSetTime(StaticData.isReadConfig == false);
            SetImageJournal(StaticData.isReadConfig == false);
            SetImageState(StaticData.isReadConfig == false);
            SetImageWriteSoft(false);
            SetImageRS485(StaticData.isReadConfig == false);
            SetImageResetConfig(false);
            #endregion
            this.BeginInvoke(new Action(() => DrawConnection())); //Отображаем состояние прибора                                       
            // Programming mode is requested through the message loop, and a read is posted only if
            // no configuration has been read yet; the 500 ms sleep runs on the UI thread because
            // this method was posted there.
            this.BeginInvoke(new Action(() => ChangeModeProgramming())); //Включаем режим программирования
            Thread.Sleep(500);
            if (StaticData.isReadConfig == false)
            {
                this.BeginInvoke(new Action(() => ReadData()));
            }
        }


        void DisConnectionEvent()
        {
            // Locks editing and device actions; saving to file stays open only when a
            // configuration has been read, and loading from file is locked.
            if (!this.IsHandleCreated || this.IsDisposed) return;
            SetBlockInterfice(true);
            SetImageReadData(true);
            SetImageWriteData(true);
            SetImageSaveData(StaticData.isReadConfig == false); //Сохранить файл
            SetImageLoadData(true);
            SetImageSetTime(true);
            SetImageJournal(true);
            SetImageState(true);
            SetImageWriteSoft(true);
            SetImageRS485(true);
            SetImageResetConfig(true);
            this.BeginInvoke(new Action(() => DrawConnection())); //Отображаем состояние прибора
        }
        #endregion
        #region Метод обработки пакетов
        void MakeAction(UsbPacket currentPacket)
        {
            try
            {
                // Picks the next step for a reply from its command and, for Ok and Error, from the
                // command of LastSendPacket.
                switch (currentPacket.Cmd)
                {
                    case UsbPacket.EnTypePacket.Error:
                        // An Error during a pending erase retry clears the retry flag, restores
                        // the interval and queues FlashErase again.
                        if (ws != null && IsErase)
                        {
                            IsErase = false;
                            StaticData.usbObject.SetSleepResendDefault();
                            StaticData.usbObject.ClearQueue();
                            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.FlashErase);
                            return;
                        }
                        // Error to an APPLY: the device number is recorded as not applied and the
                        // packet removed; if it was the batch's last APPLY (same Data[0] as
                        // LastPackedForUpdateInterfice) the interface is rebuilt as on success.
                        if (StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.AKP &&
                            StaticData.usbObject.LastSendPacket.CmdCommand == UsbPacket.EnTypePacketCommand.CMD_AKP_APPLY)
                        {
                            StaticData.Pribor.ListNoApplyDevice.Add(StaticData.usbObject.LastSendPacket.Data[0]);
                            PacketOkDelete();
                            if (StaticData.usbObject.LastSendPacket.Data[0] == LastPackedForUpdateInterfice.Data[0])
                                this.BeginInvoke(new Action(() => InvokeLastPacketConfiguration()));
                        }
                        // Error to CMD_AKP_ADD calls only PacketOk, without DeletePacket.
                        if (StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.AKP &&
                            StaticData.usbObject.LastSendPacket.CmdCommand == UsbPacket.EnTypePacketCommand.CMD_AKP_ADD)
                        {
                            PacketOk();
                        }
                        // Error to CodeGet: while any list is in edit mode CodeGet is queued
                        // again, so an add session keeps polling.
                        if (StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.CodeGet)
                        {
                            StaticData.usbObject.SetSleepResendDefault();
                            PacketOkDelete();
                            StaticData.usbObject.ClearQueue();
                            if (contentBlockDevice.IsEditControl() || contentBlockKey.IsEditControl() || contentBlockRele.IsEditControl())
                            {
                                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.CodeGet);                                
                            }
                        }
                        // Journal and state-form errors remove the packet and tell the open form
                        // about the failure.
                        if (StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.LogGet)
                        {
                            PacketOkDelete();
                            this.BeginInvoke(new Action(() => InvokePacketJournal(null, false)));
                        }
                        if (StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.AKP &&
                            StaticData.usbObject.LastSendPacket.CmdCommand == UsbPacket.EnTypePacketCommand.CMD_AKP_MSR)
                        {
                            PacketOkDelete();
                            this.Invoke(new Action(() => InvokePacketAKP_MSG(new byte[] { 0 }, new byte[] { 0 }, true)));                            
                        }
                        if (StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.AKP &&
                            StaticData.usbObject.LastSendPacket.CmdCommand == UsbPacket.EnTypePacketCommand.CMD_AKP_READB)
                        {
                            PacketOkDelete();
                            this.Invoke(new Action(() => InvokePacketAKP_ReadB(new byte[] { 0 }, StaticData.usbObject.LastSendPacket.Data, true)));
                        }              
                        break;                    
                    case UsbPacket.EnTypePacket.Ok:                        
                        switch (StaticData.usbObject.LastSendPacket.Cmd)
                        {
                            // Ok to CodeClear starts polling with CodeGet.
                            case UsbPacket.EnTypePacket.CodeClear:
                                PacketOkDelete();
                                StaticData.usbObject.ClearQueue();
                                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.CodeGet);
                                break;
                            case UsbPacket.EnTypePacket.AKP:
                                // Ok to any AKP command restores the interval; after ADD or
                                // ADD_DEV the next CodeGet is queued for the next item.
                                StaticData.usbObject.SetSleepResendDefault();
                                PacketOkDelete();
                                if (StaticData.usbObject.LastSendPacket.CmdCommand == UsbPacket.EnTypePacketCommand.CMD_AKP_ADD ||
                                   StaticData.usbObject.LastSendPacket.CmdCommand == UsbPacket.EnTypePacketCommand.CMD_AKP_ADD_DEV)
                                {                                    
                                    StaticData.usbObject.ClearQueue();
                                    StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.CodeGet);
                                }
                                break;                            
                            case UsbPacket.EnTypePacket.FlashRestart:
                                // Ok to FlashRestart: 10000 ms resend interval while the device
                                // restarts, and the write is wrapped up on the UI thread.
                                PacketOkDelete();                                
                                StaticData.usbObject.SetSleepResend(10000);                                
                                this.BeginInvoke(new Action(() => InvokePacketFlashRestart()));
                                break;  
                        }
                        break;                    
                    case UsbPacket.EnTypePacket.IdentResp:
                        // IdentResp refreshes the connection indicator and identity labels;
                        // UpdateInfoPribor starts a read when the identifier changes.
                        StaticData.usbObject.SetSleepResendDefault();
                        PacketOkDelete();
                        this.BeginInvoke(new Action(() => DrawConnection()));
                        this.BeginInvoke(new Action(() => UpdateInfoPribor(currentPacket.Data)));
                        break;
                    case UsbPacket.EnTypePacket.LogResp:
                        // The journal record number is parsed from the request that was sent, not
                        // from the reply.
                        JournalItem temp = new JournalItem(StaticData.usbObject.LastSendPacket.Data);
                        // A number already in the journal is only acknowledged; number 0 marks the
                        // final journal reply; otherwise the reply is taken only if its address
                        // matches the request's.
                        if (journalForm != null && journalForm.IsEventNumberToList(temp.Number))
                        {                            
                            PacketOk();
                        }
                        else
                            if (temp.Number == 0)
                            {
                                this.BeginInvoke(new Action(() => InvokeLastPacketJournal(currentPacket.Data)));
                                PacketOkDelete();
                            }
                            else
                                if (StaticData.usbObject.LastSendPacket.Address == currentPacket.Address)
                                {
                                    this.BeginInvoke(new Action(() => InvokePacketJournal(currentPacket.Data)));
                                    PacketOkDelete();
                                }
                        break;
                    case UsbPacket.EnTypePacket.ParamResp:
                        // A ParamResp counts only if it answers the last sent address; when that
                        // address is also at the head of listPacked the packet is removed,
                        // otherwise only acknowledged.
                        if (currentPacket.Address == StaticData.usbObject.LastSendPacket.Address)
                        {
                            UsbPacket lastUsbPacket = (UsbPacket)StaticData.usbObject.listPacked.Peek();
                            if (currentPacket.Address == lastUsbPacket.Address)
                            {
                                PacketOkDelete();
                            }
                            else
                            {
                                PacketOk();
                            }
                            // Address 1 after a ParamSet is SetTimePribor's packet.
                            if (currentPacket.Address == 1 && StaticData.usbObject.LastSendPacket.Cmd == UsbPacket.EnTypePacket.ParamSet)
                            {
                                this.BeginInvoke(new Action(() => InvokeSetTime()));
                            }
                            //Обновление интерфейса при записи данных
                            if (LastPackedForUpdateInterfice.Cmd == UsbPacket.EnTypePacket.ParamSet || LastPackedForUpdateInterfice.Cmd == UsbPacket.EnTypePacket.ParamGet)
                            {
                                // The reply to the batch's last packet ends a read or write, and
                                // the interface is rebuilt from DataPriborSett.
                                if (currentPacket.Address == LastPackedForUpdateInterfice.Address)
                                {                                    
                                    this.BeginInvoke(new Action(() => InvokeLastPacketConfiguration()));
                                    if (isWriteButton) break;
                                }
                            }
                        }
                        break;
                    case UsbPacket.EnTypePacket.CodeSet:
                        // CodeSet byte 0 routes the found item: 1 key, 2 device, 3 extension
                        // block. The handlers run later on the UI thread, and the reply is
                        // acknowledged at once.
                        switch (currentPacket.Data[0])
                        {
                            case 1: this.BeginInvoke(new Action(() => InvokeAddKey(currentPacket))); break;
                            case 2: this.BeginInvoke(new Action(() => InvokeAddDevice(currentPacket))); break;
                            case 3: this.BeginInvoke(new Action(() => InvokeAddBlock(currentPacket))); break;
                            default:
                                break;
                        }                        
                        PacketOk();
                        break;
                    case UsbPacket.EnTypePacket.AKP:
                        // The AKP sub-command is byte 3 of the raw packet.
                        switch ((UsbPacket.EnTypePacketCommand)currentPacket.DataPacket[3])
                        {                            
                            case UsbPacket.EnTypePacketCommand.CMD_AKP_READB:
                                break;
                            case UsbPacket.EnTypePacketCommand.CMD_AKP_MSR:
                                break;
                            case UsbPacket.EnTypePacketCommand.CMD_AKP_MSR_RESP:
                                this.Invoke(new Action(() => InvokePacketAKP_MSG(currentPacket.DataPacket, StaticData.usbObject.LastSendPacket.Data)));
                                PacketOkDelete();
                                break;
                            case UsbPacket.EnTypePacketCommand.CMD_AKP_READB_RESP:
                                this.Invoke(new Action(() => InvokePacketAKP_ReadB(currentPacket.DataPacket, new byte[] { 0 })));
                                PacketOkDelete();
                                break;                                                        
                            case UsbPacket.EnTypePacketCommand.CMD_AKP_FUNC:
                                // The device confirmed programming mode; the queue restarts with
                                // IdentGet.
                                StaticData.ModeProgramming = true;
                                StaticData.usbObject.ClearQueue();
                                StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.IdentGet);
                                break;
                            case UsbPacket.EnTypePacketCommand.CMD_AKP_APPLY_RESP:
                                // APPLY succeeded; the batch's last APPLY triggers the rebuild, as
                                // on the Error path.
                                PacketOkDelete();
                                if (StaticData.usbObject.LastSendPacket.Data[0] == LastPackedForUpdateInterfice.Data[0])
                                {                                    
                                    this.BeginInvoke(new Action(() => InvokeLastPacketConfiguration()));
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    case UsbPacket.EnTypePacket.FlashEraseResp:
                        PacketOkDelete();
                        // The first four data bytes as an Int32: 0 means the erase finished and
                        // the firmware dialog builds its packet list; any other value sets IsErase
                        // and a 15000 ms interval and queues FlashErase again.
                        if (BitConverter.ToInt32(currentPacket.Data, 0) == 0)
                        {
                            StaticData.usbObject.SetSleepResendDefault();
                            if (ws != null)
                                this.Invoke(new Action(() => ws.CreateListPackets()));
                        }
                        else
                        {
                            IsErase = true;
                            StaticData.usbObject.SetSleepResend(15000);
                            StaticData.usbObject.ClearQueue();
                            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.FlashErase);
                        }                 
                        break;
                    case UsbPacket.EnTypePacket.FlashResp:
                        StaticData.usbObject.SetSleepResendDefault();
                        // Firmware progress follows each reply's 32-bit address; removal uses the
                        // same head-of-queue rule as ParamResp.
                        if (ws != null)
                            this.Invoke(new Action(() => ws.UpdatePercent(currentPacket.Address4)));
                        if (currentPacket.Address4 == StaticData.usbObject.LastSendPacket.Address4)
                        {
                            UsbPacket lastUsbPacket = (UsbPacket)StaticData.usbObject.listPacked.Peek();
                            if (currentPacket.Address4 == lastUsbPacket.Address4)
                            {
                                PacketOkDelete();
                            }
                            else
                            {
                                PacketOk();
                            }
                        }
                        break;
                }
            }
            catch (Exception Err)
            {
                WriteLog.WriteText("MakeAction --- " + Err.Message);
            }
        }
        #region Запись и удаление пакетов
        public void PacketOk()
        {            
            // PacketOk only acknowledges; PacketOkDelete below acknowledges and then removes the
            // current packet.
            StaticData.usbObject.PacketOk();
        }

        public void PacketOkDelete()
        {
            StaticData.usbObject.PacketOk();
            StaticData.usbObject.DeletePacket();
        }
        #endregion
        #endregion
        #region Обновление информации        
        void AddKey(UsbPacket packet)
        {
            // Like AddDevice it ignores replies outside an add session, but on rejection it shows
            // its message directly and queues no reply packet.
            if (!isAddKey)
            {
                PacketOkDelete();
                return;
            }
            Key key = Key.StaticKey.FindEmptyKey(StaticData.Pribor.Keys);            
            if (key == null)
            {
                MessageBox.Show("Достигнуто максимальное количество ключей.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            byte[] dataSerialNumber = new byte[key.Identificator.Length];
            // The key identifier is data bytes 1 to 6.
            Array.Copy(packet.Data, 1, dataSerialNumber, 0, 6);
            if (Key.StaticKey.GetKeyByIdentificator(StaticData.Pribor.Keys, dataSerialNumber) != null)
            {
                SelectItemKeyByIdentificator(dataSerialNumber);
                MessageBox.Show("Данный идентификатор уже имеется в системе.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            
            byte[] temp = GetMaskZonePanel();
            // Same notification-zone bit test as ChangeZoneToKey: a panel mask containing zone
            // ZoneNotificationNumber is refused.
            int indexByte = (StaticData.ZoneNotificationNumber - 1) / 8;
            int indexBit = (StaticData.ZoneNotificationNumber - 1) - (indexByte * 8);
            if (BitOperation.GetValueFromByte(temp[indexByte], indexBit) == 1)
            {
                MessageBox.Show("Добавление ключей в зону оповещения запрещено.", StaticData.NameProgramm, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            Array.Copy(dataSerialNumber, 0, key.Identificator, 0, 6);
            // Copies the shorter of the two lengths, so a mask of another size neither overruns
            // nor fails.
            if (key.MaskZone.Length <= temp.Length)
                Array.Copy(temp, 0, key.MaskZone, 0, key.MaskZone.Length);
            else Array.Copy(temp, 0, key.MaskZone, 0, temp.Length);
            // isNew lets Cancel remove the key; contentBlockKey_ClickOkEvent clears it.
            key.isNew = true;
            this.Invoke(new Action(() => usKeyList1.VisibliItemsByIdentificator(key.Identificator)));
            this.Invoke(new Action(() => usKeyList1.UpdateItemsBySerialNumber(key.Identificator)));
            SelectItemKeyByIdentificator(dataSerialNumber);
        }
        void DelKey()
        {
            // Flags each selected key as deleted and repaints its item.
            foreach (UsItemKeyList item in usKeyList1.GetSelectItemAll())
            {
                item.CurrentKey.DeleteKey();
                item.Invalidate();
            }
        }

        void AddBlock(UsbPacket packet)
        {            
            // The free slot is looked up by the block type in data byte 5.
            BlockExtension block = BlockExtension.StaticBlock.FindEmptyBlock(StaticData.Pribor.Blocks, (BlockExtension.EnTypeBlockExtension)packet.Data[5]);
            if (block == null)
            {
                MessageBox.Show("Достигнуто максимальное количество устройств.", StaticData.NameProgramm);
                return;
            }
            byte[] dataSerialNumber = new byte[block.Identificator.Length];
            Array.Copy(packet.Data, 1, dataSerialNumber, 0, dataSerialNumber.Length);
            BlockExtension blockExist = BlockExtension.StaticBlock.GetBlockBySerialNumber(StaticData.Pribor.Blocks, dataSerialNumber);
            // A known serial number can be updated after a Yes, which re-sends CMD_AKP_ADD_DEV for
            // that block; either way the method stops here.
            if (blockExist != null)
            {
                if (MessageBox.Show("Данный блок уже имеется в системе Изменить его?.", StaticData.NameProgramm, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    Array.Copy(dataSerialNumber, 0, blockExist.Identificator, 0, blockExist.Identificator.Length);
                    blockExist.Type = (BlockExtension.EnTypeBlockExtension)packet.Data[5];
                    StaticData.usbObject.ClearQueue();
                    StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD_DEV, new byte[] { (byte)blockExist.Address });
                    UpdateInterficeRele();
                }
                return;
            }
            Array.Copy(dataSerialNumber, 0, block.Identificator, 0, block.Identificator.Length);
            block.Type = (BlockExtension.EnTypeBlockExtension)packet.Data[5];
            block.SubType = packet.Data[6];
            // IsAdd is set only around the list redraw below and cleared right after it.
            block.IsAdd = true;
            StaticData.usbObject.SetSleepResend(2000);
            StaticData.usbObject.ClearQueue();
            StaticData.usbObject.AddPacket(UsbPacket.EnTypePacket.AKP, UsbPacket.EnTypePacketCommand.CMD_AKP_ADD_DEV, new byte[] { (byte)block.Address });
            UpdateInterficeRele();
            block.IsAdd = false;
        }
        #endregion
        #region Обработка перепада соединения и состояния связи
        private void DrawConnection()
        {
            // Posted from packet and link handlers; skipped when the window is gone, then shows
            // the green or red state from the link's IsConnect.
            if (!this.IsHandleCreated || this.IsDisposed) return;
            if (StaticData.usbObject != null && StaticData.usbObject.IsConnect == true)
            {
                Connect();
                LabInfoVisible(true);
            }
            else
            {
                DisConnect();
                LabInfoVisible(false);
            }            
        }

        void Connect()
        {
            panelIndicatorConnect.BackgroundImage = Properties.Resources.CircleGreen;
            labIndicatorConnect.Text = "Прибор подключен";            
            panelIndicatorConnect.Refresh();
        }

        void DisConnect()
        {
            // A disconnect also hides the progress bar of any read or write that was running.
            progressBar1.Visible = false;
            panelIndicatorConnect.BackgroundImage = Properties.Resources.CircleRed;
            labIndicatorConnect.Text = "Поиск прибора";            
            panelIndicatorConnect.Refresh();
        }
        #endregion
        #region Блокировка интерфейса
        void SetBlockInterfice(bool block)
        {
            // Locks or unlocks the editing area as a whole; the top buttons are handled by the
            // SetImage methods.
            if (block)
            {
                panelAlgoritm.Enabled = false;
                contentBlockDevice.Enabled = false;
                usDeviceList1.Enabled = false;
                contentBlockKey.Enabled = false;
                usKeyList1.Enabled = false;
                contentBlockTaktic.Enabled = false;
                UsTakticaPanel1.Enabled = false;
                contentBlockRele.Enabled = false;
                usReleList1.Enabled = false;
                panelZone.Enabled = false;
            }
            else
            {
                panelAlgoritm.Enabled = true;
                contentBlockDevice.Enabled = true;
                usDeviceList1.Enabled = true;
                contentBlockKey.Enabled = true;
                usKeyList1.Enabled = true;
                contentBlockTaktic.Enabled = true;
                UsTakticaPanel1.Enabled = true;
                contentBlockRele.Enabled = true;
                usReleList1.Enabled = true;
                panelZone.Enabled = true;
            }
        }
        #endregion
        #region Обновление информации для прибора        
        /// <summary>
        /// Обновление заводского номера
        /// </summary>
        void UpdateInfoPribor(byte[] data)
        {            
            // Identity reply layout: bytes 0 to 3 identifier, 4 type, 5 subtype, 6 zone count plus
            // one, 7 and 8 VersSW, 9 and 10 VersFW, each printed high byte first: byte 8 = 2 and
            // byte 7 = 15 give 2.15.
            byte[] buf = new byte[4];
            Array.Copy(data, 0, buf, 0, buf.Length);
            StaticData.Pribor.TypePriborByte = data[4];
            StaticData.Pribor.SubTypePriborByte = data[5];
            StaticData.CountZone = data[6] - 1;
            StaticData.Pribor.VersSW = data[8] + "." + data[7];
            StaticData.Pribor.VersFW = data[10] + "." + data[9];
            labInfoSoftWare.Text = "Версия прошивки: " + StaticData.Pribor.VersSW;
            labInfoFirmWare.Text = "Версия платы: " + StaticData.Pribor.VersFW;

            // Zone count sets the model limits: 50 zones give 200 devices, 10 blocks, 28 channels
            // and notification zone 50 with all block buttons; 20 zones give 140 devices, no
            // blocks, 4 channels and notification zone 20 with only Edit shown. Other counts keep
            // the previous limits.
            if (StaticData.CountZone == 50)
            {                
                StaticData.CountDevice = 200;
                StaticData.CountBlock = 10;
                StaticData.CountChannel = 28;
                StaticData.ZoneNotificationNumber = 50;
                contentBlockRele.VisibleButtonAdd = true;
                contentBlockRele.VisibleButtonMove = true;
                contentBlockRele.VisibleButtonDel = true;
            } if (StaticData.CountZone == 20)
            {                
                StaticData.CountDevice = 140;
                StaticData.CountBlock = 0;
                StaticData.CountChannel = 4;
                StaticData.ZoneNotificationNumber = 20;
                contentBlockRele.VisibleButtonAdd = false;
                contentBlockRele.VisibleButtonMove = true;
                contentBlockRele.VisibleButtonDel = false;
            }
            this.BeginInvoke(new Action(() => InvokeUpdateCountDeviceNudControl()));
            if (!contentBlockRele.IsEditControl())
                contentBlockRele.UpdateVisibleButton();
            // Only the first four bytes are compared with the stored identifier; a different
            // device is stored, shown, and read in full.
            if (!ArrayOperation.CompareTwoArray(buf, StaticData.Pribor.Identificator))
            {
                Array.Copy(data, 0, StaticData.Pribor.Identificator, 0, StaticData.Pribor.Identificator.Length);
                labInfoIdentificator.Text = "Заводской номер: " + BitConverter.ToString(StaticData.Pribor.Identificator);
                this.Invoke(new Action(() => ReadData()));            
            }           
        }

        void LabInfoVisible(bool visible)
        {
            labInfoIdentificator.Visible = visible;
            labInfoSoftWare.Visible = visible;
            labInfoFirmWare.Visible = visible;
        }
        #endregion
        #region Методы панели зон
        void DeActivationZoneToPanel()
        {
            UsPanelZone1.DeActivationAll();
        }
        Zone GetPanelZoneByZone()
        {
            UsPanelZoneItem itemPanelZone = UsPanelZone1.GetSelectZone();
            if (itemPanelZone != null)
                return itemPanelZone.CurrentZone;
            else return null;
        }
        byte[] GetMaskZonePanel()
        {
            return UsPanelZone1.GetSelectMaskZone();
        }
        #endregion
        #region Обработка интерфейса                
        void UpdateInterficeSettings(bool allDeviceIsDelete = false)
        {
            // Rebuilds everything from DataPriborSett: flags the current devices, recreates the
            // lists, parses the buffer, flags the new device objects again, redraws every panel,
            // sets isReadConfig and unlocks the buttons. bt_Click passes true so every device
            // starts out deleted.
            foreach (Device item in StaticData.Pribor.Devices) { item.isDelete = allDeviceIsDelete; }
            WriteLog.WriteText("UpdateInterficeSettings()");
            StaticData.Pribor.CreateLists();
            StaticData.Pribor.FillObject(StaticData.Pribor.DataPriborSett);            
            foreach (Device item in StaticData.Pribor.Devices) { item.isDelete = allDeviceIsDelete; }
            //Обновляем Интерфейс
            FillControlAlgoritm();
            usDeviceList1.DrawForm(StaticData.Pribor.Devices);
            usKeyList1.DrawForm(StaticData.Pribor.Keys);
            UpdateInteficeZones();
            DrawDateTimeToDisplay();
            UpdateInterficeTaktic();
            UpdateInterficeDevice();
            UpdateInterficeKey();
            UpdateInterficeRele();
            //ВКЛЮЧАЕМ ПРОГРАММУ !!!!!
            StaticData.isReadConfig = true;
            UpdateInterficeUnblockedButtons();
            WriteLog.WriteText("UpdateInterficeSettings() End");
        }
        void UpdateInterficeUnblockedButtons()
        {
            // Nothing is unlocked while the progress bar shows; PercentChange keeps it visible
            // until fewer than six packets remain.
            if (!progressBar1.Visible)
            {
                SetBlockInterfice(true);
                SetBlockInterfice(false);
                SetImageReadData(false);
                SetImageWriteData(false);
                SetImageSaveData(false);
                SetImageLoadData(false);
                SetImageSetTime(false);
                SetImageJournal(false);
                SetImageState(false);
                SetImageWriteSoft(false);
                SetImageRS485(false);
                SetImageResetConfig(false);
            }
        }
        void UpdateInteficeZones()
        {            
            // Zones are redrawn single-select with zone 1 selected.
            UsPanelZone1.MultySelect = false;
            UsPanelZone1.DrawForm(StaticData.Pribor.Zones);
            UsPanelZone1.SetSelectZone(1);            
            ChangeTextCaptionContentBlock(1);
        }
        /// <summary>
        /// Вывод даты и времени прибора
        /// </summary>
        void DrawDateTimeToDisplay()
        {
            labTime.Text = StaticData.Pribor.DisplayDateTime();
        }
        /// <summary>
        /// Обновление информации о настройках тактики
        /// </summary>
        void UpdateInterficeTaktic()
        {
            // With no selected zone the null-conditional passes null and the panel is drawn empty.
            this.Invoke(new Action(() => UsTakticaPanel1.DrawForm(UsPanelZone1.GetSelectZone()?.CurrentZone)));
        }
        /// <summary>
        /// Обновление окна Устройства
        /// </summary>
        void UpdateInterficeDevice(bool isNow = false)
        {            
            // Invoke runs synchronously, so the items are updated before the filter runs.
            this.Invoke(new Action(() => usDeviceList1.UpdateAllItems(isNow)));
            this.Invoke(new Action(() => FilterDeviceBlock()));
        }

        void SelectItemDeviceBySerialNumber(byte[] serialnumber)
        {
            // Selects the matching item and puts the selection into edit mode.
            this.Invoke(new Action(() => usDeviceList1.ActivationItemsBySerialNumber(serialnumber)));
            this.Invoke(new Action(() => usDeviceList1.EditToSelect()));
        }
        /// <summary>
        /// Обновление ключей
        /// </summary>
        void UpdateInterficeKey()
        {
            this.Invoke(new Action(() => usKeyList1.UpdateAllItems()));
            this.Invoke(new Action(() => FilterKeyBlock()));
        }
        void SelectItemKeyByIdentificator(byte[] identificator)
        {
            this.Invoke(new Action(() => usKeyList1.ActivationItemsByIdentificator(identificator)));
            this.Invoke(new Action(() => usKeyList1.EditToSelect()));
        }
        /// <summary>
        /// Обновление доп блоков
        /// </summary>
        void UpdateInterficeRele()
        {            
            // Redraws the blocks together with the channel list, then re-filters and collapses
            // them.
            usReleList1.DrawForm(StaticData.Pribor.Blocks, StaticData.Pribor.ChannelConnection);
            FilterReleBlock();                        
            usReleList1.CollapsedBlocks(false);
        }                
        void PercentChange()
        {            
            // Once fewer than six packets remain the bar is set to 100 and hidden and the total
            // cleared; while the total is at least six the bar shows 100 − remaining/total × 100,
            // so 10 of 40 left gives 75.
            if (StaticData.usbObject.CountPacketToList() < 6 && StaticData.CountCMDforPercent != 0)
            {
                Application.DoEvents();
                StaticData.CountCMDforPercent = 0;
                progressBar1.Value = 100;
                if (progressBar1.Visible)
                    progressBar1.Visible = false;
                Application.DoEvents();
            }
            if (StaticData.CountCMDforPercent >= 6)
            {
                if (!progressBar1.Visible) progressBar1.Visible = true;
                if (StaticData.CountCMDforPercent != 0)
                {
                    // Dividing in decimal keeps remaining/total from truncating to 0 before it is
                    // scaled.
                    int procent = (int)(100 - (((decimal)StaticData.usbObject.CountPacketToList() / StaticData.CountCMDforPercent) * 100));
                    if (procent >= 0 && procent <= 100)
                        this.BeginInvoke(new Action(() => progressBar1.Value = procent));
                }
            }
        }
        #endregion

        private void panelBottom_Paint(object sender, PaintEventArgs e)
        {

        }

        private void btCancelAddDevice_Click(object sender, EventArgs e)
        {

        }
        #region Методы для отображения интерфейса кнопок верхнего меню
        void SetImageReadData(bool block)
        {
            // Each SetImage method switches one top button and its menu entry together between
            // normal and _block images and Enabled states; the entry comes from listItemsMenu, so
            // GetListItemsForMenu must have run first.
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.ReadConfig);
            if (block)
            {
                btRead.BackgroundImage = Properties.Resources.ReadData_block;
                btRead.Enabled = false;
                item.ImageItem = Properties.Resources.ReadData_48_block;
                item.Enabled = false;
            }
            else
            {
                btRead.BackgroundImage = Properties.Resources.ReadData;
                btRead.Enabled = true;
                item.ImageItem = Properties.Resources.ReadData_48;
                item.Enabled = true;
            }
        }
        void SetImageWriteData(bool block)
        {
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.WriteConfig);
            if (block)
            {
                btWrite.BackgroundImage = Properties.Resources.WriteData_block;
                btWrite.Enabled = false;
                item.ImageItem = Properties.Resources.WriteData_48_block;
                item.Enabled = false;
            }
            else
            {
                btWrite.BackgroundImage = Properties.Resources.WriteData;
                btWrite.Enabled = true;
                item.ImageItem = Properties.Resources.WriteData_48;
                item.Enabled = true;
            }
        }
        void SetImageSaveData(bool block)
        {
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.SaveConfig);
            if (block)
            {
                btWriteFromFile.BackgroundImage = Properties.Resources.Write_file_block;
                btWriteFromFile.Enabled = false;
                item.ImageItem = Properties.Resources.Write_file_48_block;
                item.Enabled = false;
            }
            else
            {
                btWriteFromFile.BackgroundImage = Properties.Resources.Write_file;
                btWriteFromFile.Enabled = true;
                item.ImageItem = Properties.Resources.Write_file_48;
                item.Enabled = true;
            }
        }
        void SetImageLoadData(bool block)
        {
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.LoadConfig);
            if (block)
            {
                btReadFromFile.BackgroundImage = Properties.Resources.Read_File_block;
                btReadFromFile.Enabled = false;
                item.ImageItem = Properties.Resources.Read_File_48_block;
                item.Enabled = false;
            }
            else
            {
                btReadFromFile.BackgroundImage = Properties.Resources.Read_File;
                btReadFromFile.Enabled = true;
                item.ImageItem = Properties.Resources.Read_File_48;
                item.Enabled = true;
            }
        }
        void SetImageSetTime(bool block)
        {
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.SetDateTime);
            if (block)
            {
                btSetTime.BackgroundImage = Properties.Resources.SetTime_block;
                btSetTime.Enabled = false;
                item.ImageItem = Properties.Resources.SetTime_48_block;
                item.Enabled = false;
            }
            else
            {
                btSetTime.BackgroundImage = Properties.Resources.SetTime;
                btSetTime.Enabled = true;
                item.ImageItem = Properties.Resources.SetTime_48;
                item.Enabled = true;
            }
        }
        void SetImageJournal(bool block)
        {
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.Journal);
            if (block)
            {
                btJournal.BackgroundImage = Properties.Resources.Event_block;
                btJournal.Enabled = false;
                item.ImageItem = Properties.Resources.Event_48_block;
                item.Enabled = false;
            }
            else
            {
                btJournal.BackgroundImage = Properties.Resources.Event;
                btJournal.Enabled = true;
                item.ImageItem = Properties.Resources.Event_48;
                item.Enabled = true;
            }
        }
        void SetImageState(bool block)
        {
            ItemForMenu item = listItemsMenu.FirstOrDefault(x => x.ValueItem == EnTypeItemsMenu.State);
            if (block)
            {
                btState.BackgroundImage = Properties.Resources.State_block;
                btState.Enabled = false;
                item.ImageItem = Properties.Resources.State_48_block;
                item.Enabled = false;
            }
            else
            {
                btState.BackgroundImage = Properties.Resources.State;
                btState.Enabled = true;
                item.ImageItem = Properties.Resources.State_48;
                item.Enabled = true;
            }
        }
        /// <summary>
        /// Set by WriteData; cleared by the first success message, FlashRestart, connection and
        /// disconnection.
        /// </summary>
        bool isWriteButton = false;
        /// <summary>
        /// Прошивка ПО
        /// </summary>
        void SetImageWriteSoft(bool block)
        {
        }
        private void btWriteSoft_Click(object sender, EventArgs e)
        {
            // A new firmware dialog per click; ws keeps the reference so MakeAction and ThreadUsb
            // can route flash replies and polling to it.
            ws = new DrataDex400.DialogForm.WriteSoft();
            ws.ShowDialog();
        }

        void SetImageResetConfig(bool block)
        {
            if (block)
            {                
                // The reset button has no menu entry, so only its Enabled state changes.
                btResetConfig.Enabled = false;
            }
            else
            {
                btResetConfig.Enabled = true;
            }
        }
        #endregion

        #region Обработка интерфейсов RS 485
        /// <summary>
        /// Установка вида кнопки настроек RS485
        /// </summary>
        void SetImageRS485(bool block)
        {
            btRS485.Visible = false;
        }
        #endregion


        private void btRS485_Click(object sender, EventArgs e)
        {
            Vektor201.FormIntegrated.SettRS485 formSett = new FormIntegrated.SettRS485();
            formSett.ShowDialog();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DialogForm.About about = new DialogForm.About();
            about.ShowDialog();
        }

        private void bt_Click(object sender, EventArgs e)
        {
            // Factory reset: model defaults, serialisation, a rebuild with every device flagged
            // deleted, then the normal WriteData sequence, which also sends an APPLY for each
            // deleted device.
            if (MessageBox.Show("Вы действительно хотите привести прибор и подключенные к нему адресные устройства к заводским установкам? Дождитесь завершения операции.", StaticData.NameProgramm, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                StaticData.Pribor.SetDefault();
                StaticData.Pribor.GetBytes(null);
                UpdateInterficeSettings(true);
                WriteData();
            }
        }

        #region Элементы формы
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panelContainerCenter;
        private System.Windows.Forms.Panel panelKey;
        private System.Windows.Forms.Splitter splitter2;
        private System.Windows.Forms.Panel panelCenter;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panelDevice;
        private System.Windows.Forms.Panel panelRele;
        private System.Windows.Forms.Splitter splitter4;
        private System.Windows.Forms.Panel panelZone;
        private System.Windows.Forms.Splitter splitter3;
        private System.Windows.Forms.Panel panelTaktic;
        private MyControls.ContentBlock contentBlockDevice;
        private MyControls.ContentBlock contentBlockKey;
        private MyControls.ContentBlock contentBlockRele;
        private MyControls.ContentBlock contentBlockZone;
        private MyControls.ContentBlock contentBlockTaktic;
        private UsDeviceList usDeviceList1;
        private UsPanelZone UsPanelZone1;
        private UsKeyList usKeyList1;
        private UsReleList usReleList1;
        private UsTakticaPanel UsTakticaPanel1;
        private System.Windows.Forms.Panel panelBottom;
        private System.Windows.Forms.Label labIndicatorConnect;
        private System.Windows.Forms.Panel panelIndicatorConnect;
        private System.Windows.Forms.Button btReadFromFile;
        private System.Windows.Forms.Button btWriteFromFile;
        private System.Windows.Forms.Button btWrite;
        private System.Windows.Forms.Button btRead;
        private System.Windows.Forms.Label labInfoFirmWare;
        private System.Windows.Forms.Label labInfoSoftWare;
        private System.Windows.Forms.Label labInfoIdentificator;
        private System.Windows.Forms.Button btJournal;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button btSetTime;
        private System.Windows.Forms.Label labTime;
        private System.Windows.Forms.Timer timerTime;
        private System.Windows.Forms.Button btState;
        private System.Windows.Forms.Button btCancelAddDevice;
        private System.Windows.Forms.Panel panelMenuTop;
        private System.Windows.Forms.Panel panelSplash;
        private System.Windows.Forms.Label labelLoadProgramms;
        private usMenu usMenu1;
        private System.Windows.Forms.Button btWriteSoft;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.LinkLabel llClearZone;
        private System.Windows.Forms.Button btRS485;
        private System.Windows.Forms.ComboBox cbAlgoritmFire;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panelAlgoritm;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.Button btResetConfig;

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container, which holds the timers and the tooltip,
            // before the base disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-generated layout: creates the panels, lists, content blocks, buttons, timers
        /// and dialogs and wires their events to the handlers above; the content blocks' Name
        /// values set here are what ContentBlock_ActivationControlEvent switches on.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.panelContainerCenter = new System.Windows.Forms.Panel();
            this.panelKey = new System.Windows.Forms.Panel();
            this.usKeyList1 = new UsKeyList();
            this.contentBlockKey = new MyControls.ContentBlock();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.panelCenter = new System.Windows.Forms.Panel();
            this.panelRele = new System.Windows.Forms.Panel();
            this.usReleList1 = new UsReleList();
            this.contentBlockRele = new MyControls.ContentBlock();
            this.splitter4 = new System.Windows.Forms.Splitter();
            this.panelZone = new System.Windows.Forms.Panel();
            this.llClearZone = new System.Windows.Forms.LinkLabel();
            this.UsPanelZone1 = new UsPanelZone();
            this.contentBlockZone = new MyControls.ContentBlock();
            this.splitter3 = new System.Windows.Forms.Splitter();
            this.panelTaktic = new System.Windows.Forms.Panel();
            this.UsTakticaPanel1 = new UsTakticaPanel();
            this.contentBlockTaktic = new MyControls.ContentBlock();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panelDevice = new System.Windows.Forms.Panel();
            this.usDeviceList1 = new UsDeviceList();
            this.contentBlockDevice = new MyControls.ContentBlock();
            this.panelBottom = new System.Windows.Forms.Panel();
            this.btResetConfig = new System.Windows.Forms.Button();
            this.btRS485 = new System.Windows.Forms.Button();
            this.labTime = new System.Windows.Forms.Label();
            this.labInfoFirmWare = new System.Windows.Forms.Label();
            this.labInfoSoftWare = new System.Windows.Forms.Label();
            this.labInfoIdentificator = new System.Windows.Forms.Label();
            this.labIndicatorConnect = new System.Windows.Forms.Label();
            this.panelIndicatorConnect = new System.Windows.Forms.Panel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btWriteSoft = new System.Windows.Forms.Button();
            this.btRead = new System.Windows.Forms.Button();
            this.btState = new System.Windows.Forms.Button();
            this.btWrite = new System.Windows.Forms.Button();
            this.btReadFromFile = new System.Windows.Forms.Button();
            this.btJournal = new System.Windows.Forms.Button();
            this.btSetTime = new System.Windows.Forms.Button();
            this.btWriteFromFile = new System.Windows.Forms.Button();
            this.timerTime = new System.Windows.Forms.Timer(this.components);
            this.panelMenuTop = new System.Windows.Forms.Panel();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.panelAlgoritm = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.cbAlgoritmFire = new System.Windows.Forms.ComboBox();
            this.panelSplash = new System.Windows.Forms.Panel();
            this.labelLoadProgramms = new System.Windows.Forms.Label();
            this.timerSplash = new System.Windows.Forms.Timer(this.components);
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.usMenu1 = new usMenu();
            this.panelContainerCenter.SuspendLayout();
            this.panelKey.SuspendLayout();
            this.panelCenter.SuspendLayout();
            this.panelRele.SuspendLayout();
            this.panelZone.SuspendLayout();
            this.panelTaktic.SuspendLayout();
            this.panelDevice.SuspendLayout();
            this.panelBottom.SuspendLayout();
            this.panelMenuTop.SuspendLayout();
            this.panelAlgoritm.SuspendLayout();
            this.panelSplash.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelContainerCenter
            // 
            this.panelContainerCenter.Controls.Add(this.panelKey);
            this.panelContainerCenter.Controls.Add(this.splitter2);
            this.panelContainerCenter.Controls.Add(this.panelCenter);
            this.panelContainerCenter.Controls.Add(this.splitter1);
            this.panelContainerCenter.Controls.Add(this.panelDevice);
            this.panelContainerCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelContainerCenter.Location = new System.Drawing.Point(0, 0);
            this.panelContainerCenter.Name = "panelContainerCenter";
            this.panelContainerCenter.Padding = new System.Windows.Forms.Padding(0, 31, 0, 0);
            this.panelContainerCenter.Size = new System.Drawing.Size(1392, 942);
            this.panelContainerCenter.TabIndex = 0;
            // 
            // panelKey
            // 
            this.panelKey.BackColor = System.Drawing.SystemColors.Control;
            this.panelKey.Controls.Add(this.usKeyList1);
            this.panelKey.Controls.Add(this.contentBlockKey);
            this.panelKey.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelKey.Location = new System.Drawing.Point(1014, 31);
            this.panelKey.Name = "panelKey";
            this.panelKey.Size = new System.Drawing.Size(378, 911);
            this.panelKey.TabIndex = 4;
            // 
            // usKeyList1
            // 
            this.usKeyList1.AutoScroll = true;
            this.usKeyList1.BackColor = System.Drawing.Color.Transparent;
            this.usKeyList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usKeyList1.ListKey = null;
            this.usKeyList1.Location = new System.Drawing.Point(0, 70);
            this.usKeyList1.Name = "usKeyList1";
            this.usKeyList1.Size = new System.Drawing.Size(378, 841);
            this.usKeyList1.TabIndex = 3;
            this.usKeyList1.ChangeSelectItem += new UsKeyList.ChangeSelectItemD(this.usKeyList1_ChangeSelectItem);
            // 
            // contentBlockKey
            // 
            this.contentBlockKey.BackColor = System.Drawing.SystemColors.Control;
            this.contentBlockKey.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentBlockKey.EnableButtonAdd = true;
            this.contentBlockKey.EnableButtonDel = true;
            this.contentBlockKey.EnableButtonEdit = true;
            this.contentBlockKey.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentBlockKey.Location = new System.Drawing.Point(0, 0);
            this.contentBlockKey.Name = "contentBlockKey";
            this.contentBlockKey.NumberDevice = 0;
            this.contentBlockKey.SelectBlock = false;
            this.contentBlockKey.Size = new System.Drawing.Size(378, 70);
            this.contentBlockKey.SwitchView = MyControls.ContentBlock.TypeSwitchViewList.Zone;
            this.contentBlockKey.TabIndex = 1;
            this.contentBlockKey.TextCaption = "Ключи";
            this.contentBlockKey.TextInfo = "label1";
            this.contentBlockKey.TypeBlock = MyControls.ContentBlock.TypeBlocksInterfice.Key;
            this.contentBlockKey.typeClickButton = MyControls.ContentBlock.enTypeAction.None;
            this.contentBlockKey.VisibleButtonAdd = true;
            this.contentBlockKey.VisibleButtonCancel = false;
            this.contentBlockKey.VisibleButtonDel = true;
            this.contentBlockKey.VisibleButtonFilter = true;
            this.contentBlockKey.VisibleButtonMove = true;
            this.contentBlockKey.VisibleButtonOk = false;
            this.contentBlockKey.VisiblePanelButtonEdit = true;
            this.contentBlockKey.ClickAddEvent += new MyControls.ContentBlock.ClickAddE(this.contentBlockKey_ClickAddEvent);
            this.contentBlockKey.ClickMoveEvent += new MyControls.ContentBlock.ClickMoveE(this.contentBlockKey_ClickMoveEvent);
            this.contentBlockKey.ClickDelEvent += new MyControls.ContentBlock.ClickDelE(this.contentBlockKey_ClickDelEvent);
            this.contentBlockKey.ClickOkEvent += new MyControls.ContentBlock.ClickOkE(this.contentBlockKey_ClickOkEvent);
            this.contentBlockKey.ClickCancelEvent += new MyControls.ContentBlock.ClickCancelE(this.contentBlockKey_ClickCancelEvent);
            this.contentBlockKey.ClickVisibleAll += new MyControls.ContentBlock.ClickVisibleAllE(this.contentBlockKey_ClickVisibleAll);
            // 
            // splitter2
            // 
            this.splitter2.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitter2.Location = new System.Drawing.Point(1004, 31);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(10, 911);
            this.splitter2.TabIndex = 3;
            this.splitter2.TabStop = false;
            // 
            // panelCenter
            // 
            this.panelCenter.BackColor = System.Drawing.Color.Gainsboro;
            this.panelCenter.Controls.Add(this.panelRele);
            this.panelCenter.Controls.Add(this.splitter4);
            this.panelCenter.Controls.Add(this.panelZone);
            this.panelCenter.Controls.Add(this.splitter3);
            this.panelCenter.Controls.Add(this.panelTaktic);
            this.panelCenter.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelCenter.Location = new System.Drawing.Point(434, 31);
            this.panelCenter.Name = "panelCenter";
            this.panelCenter.Size = new System.Drawing.Size(570, 911);
            this.panelCenter.TabIndex = 2;
            // 
            // panelRele
            // 
            this.panelRele.Controls.Add(this.usReleList1);
            this.panelRele.Controls.Add(this.contentBlockRele);
            this.panelRele.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelRele.Location = new System.Drawing.Point(0, 489);
            this.panelRele.Name = "panelRele";
            this.panelRele.Size = new System.Drawing.Size(570, 422);
            this.panelRele.TabIndex = 4;
            // 
            // usReleList1
            // 
            this.usReleList1.AutoScroll = true;
            this.usReleList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usReleList1.ListBlocks = null;
            this.usReleList1.ListChannel = null;
            this.usReleList1.Location = new System.Drawing.Point(0, 70);
            this.usReleList1.Name = "usReleList1";
            this.usReleList1.Size = new System.Drawing.Size(570, 352);
            this.usReleList1.TabIndex = 2;
            this.usReleList1.ChangeCountItems += new UsReleList.ChangeCountItemD(this.usReleList1_ChangeCountItems);
            // 
            // contentBlockRele
            // 
            this.contentBlockRele.BackColor = System.Drawing.SystemColors.Control;
            this.contentBlockRele.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentBlockRele.EnableButtonAdd = true;
            this.contentBlockRele.EnableButtonDel = true;
            this.contentBlockRele.EnableButtonEdit = true;
            this.contentBlockRele.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentBlockRele.Location = new System.Drawing.Point(0, 0);
            this.contentBlockRele.Name = "contentBlockRele";
            this.contentBlockRele.NumberDevice = 0;
            this.contentBlockRele.SelectBlock = false;
            this.contentBlockRele.Size = new System.Drawing.Size(570, 70);
            this.contentBlockRele.SwitchView = MyControls.ContentBlock.TypeSwitchViewList.Zone;
            this.contentBlockRele.TabIndex = 1;
            this.contentBlockRele.TextCaption = "Дополнительные блоки";
            this.contentBlockRele.TextInfo = "label1";
            this.contentBlockRele.TypeBlock = MyControls.ContentBlock.TypeBlocksInterfice.Rele;
            this.contentBlockRele.typeClickButton = MyControls.ContentBlock.enTypeAction.None;
            this.contentBlockRele.VisibleButtonAdd = true;
            this.contentBlockRele.VisibleButtonCancel = false;
            this.contentBlockRele.VisibleButtonDel = true;
            this.contentBlockRele.VisibleButtonFilter = false;
            this.contentBlockRele.VisibleButtonMove = true;
            this.contentBlockRele.VisibleButtonOk = false;
            this.contentBlockRele.VisiblePanelButtonEdit = true;
            this.contentBlockRele.ClickAddEvent += new MyControls.ContentBlock.ClickAddE(this.contentBlockRele_ClickAddEvent);
            this.contentBlockRele.ClickMoveEvent += new MyControls.ContentBlock.ClickMoveE(this.contentBlockRele_ClickMoveEvent);
            this.contentBlockRele.ClickDelEvent += new MyControls.ContentBlock.ClickDelE(this.contentBlockRele_ClickDelEvent);
            this.contentBlockRele.ClickOkEvent += new MyControls.ContentBlock.ClickOkE(this.contentBlockRele_ClickOkEvent);
            this.contentBlockRele.ClickCancelEvent += new MyControls.ContentBlock.ClickCancelE(this.contentBlockRele_ClickCancelEvent);
            // 
            // splitter4
            // 
            this.splitter4.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitter4.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter4.Location = new System.Drawing.Point(0, 479);
            this.splitter4.Name = "splitter4";
            this.splitter4.Size = new System.Drawing.Size(570, 10);
            this.splitter4.TabIndex = 3;
            this.splitter4.TabStop = false;
            // 
            // panelZone
            // 
            this.panelZone.Controls.Add(this.llClearZone);
            this.panelZone.Controls.Add(this.UsPanelZone1);
            this.panelZone.Controls.Add(this.contentBlockZone);
            this.panelZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelZone.Location = new System.Drawing.Point(0, 178);
            this.panelZone.Name = "panelZone";
            this.panelZone.Size = new System.Drawing.Size(570, 301);
            this.panelZone.TabIndex = 2;
            // 
            // llClearZone
            // 
            this.llClearZone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.llClearZone.AutoSize = true;
            this.llClearZone.BackColor = System.Drawing.Color.Transparent;
            this.llClearZone.Location = new System.Drawing.Point(493, 13);
            this.llClearZone.Name = "llClearZone";
            this.llClearZone.Size = new System.Drawing.Size(55, 13);
            this.llClearZone.TabIndex = 3;
            this.llClearZone.TabStop = true;
            this.llClearZone.Text = "Сбросить";
            this.llClearZone.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llClearZone_LinkClicked);
            // 
            // UsPanelZone1
            // 
            this.UsPanelZone1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(222)))), ((int)(((byte)(198)))));
            this.UsPanelZone1.BlockedClick = false;
            this.UsPanelZone1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UsPanelZone1.ListZone = null;
            this.UsPanelZone1.Location = new System.Drawing.Point(0, 36);
            this.UsPanelZone1.MultySelect = false;
            this.UsPanelZone1.Name = "UsPanelZone1";
            this.UsPanelZone1.Size = new System.Drawing.Size(570, 265);
            this.UsPanelZone1.TabIndex = 2;
            this.UsPanelZone1.ChangeCountItems += new UsPanelZone.ChangeCountItemD(this.UsPanelZone1_ChangeCountItems);
            this.UsPanelZone1.DragDropOk += new UsPanelZone.DragDropOkD(this.UsPanelZone1_DragDropOk);
            // 
            // contentBlockZone
            // 
            this.contentBlockZone.BackColor = System.Drawing.SystemColors.Control;
            this.contentBlockZone.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentBlockZone.EnableButtonAdd = true;
            this.contentBlockZone.EnableButtonDel = true;
            this.contentBlockZone.EnableButtonEdit = true;
            this.contentBlockZone.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentBlockZone.Location = new System.Drawing.Point(0, 0);
            this.contentBlockZone.Name = "contentBlockZone";
            this.contentBlockZone.NumberDevice = 0;
            this.contentBlockZone.SelectBlock = false;
            this.contentBlockZone.Size = new System.Drawing.Size(570, 36);
            this.contentBlockZone.SwitchView = MyControls.ContentBlock.TypeSwitchViewList.All;
            this.contentBlockZone.TabIndex = 1;
            this.contentBlockZone.TextCaption = "Зоны";
            this.contentBlockZone.TextInfo = "label1";
            this.contentBlockZone.TypeBlock = MyControls.ContentBlock.TypeBlocksInterfice.Zone;
            this.contentBlockZone.typeClickButton = MyControls.ContentBlock.enTypeAction.None;
            this.contentBlockZone.VisibleButtonAdd = false;
            this.contentBlockZone.VisibleButtonCancel = false;
            this.contentBlockZone.VisibleButtonDel = false;
            this.contentBlockZone.VisibleButtonFilter = false;
            this.contentBlockZone.VisibleButtonMove = false;
            this.contentBlockZone.VisibleButtonOk = false;
            this.contentBlockZone.VisiblePanelButtonEdit = true;
            // 
            // splitter3
            // 
            this.splitter3.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitter3.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter3.Location = new System.Drawing.Point(0, 168);
            this.splitter3.Name = "splitter3";
            this.splitter3.Size = new System.Drawing.Size(570, 10);
            this.splitter3.TabIndex = 1;
            this.splitter3.TabStop = false;
            // 
            // panelTaktic
            // 
            this.panelTaktic.Controls.Add(this.UsTakticaPanel1);
            this.panelTaktic.Controls.Add(this.contentBlockTaktic);
            this.panelTaktic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelTaktic.Location = new System.Drawing.Point(0, 0);
            this.panelTaktic.Name = "panelTaktic";
            this.panelTaktic.Size = new System.Drawing.Size(570, 168);
            this.panelTaktic.TabIndex = 0;
            // 
            // UsTakticaPanel1
            // 
            this.UsTakticaPanel1.CurrentZone = null;
            this.UsTakticaPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.UsTakticaPanel1.Location = new System.Drawing.Point(0, 70);
            this.UsTakticaPanel1.Name = "UsTakticaPanel1";
            this.UsTakticaPanel1.Size = new System.Drawing.Size(570, 134);
            this.UsTakticaPanel1.TabIndex = 2;
            this.UsTakticaPanel1.ChangeZone += new UsTakticaPanel.ChangeZoneD(this.UsTakticaPanel1_ChangeZone);
            // 
            // contentBlockTaktic
            // 
            this.contentBlockTaktic.BackColor = System.Drawing.SystemColors.Control;
            this.contentBlockTaktic.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentBlockTaktic.EnableButtonAdd = false;
            this.contentBlockTaktic.EnableButtonDel = false;
            this.contentBlockTaktic.EnableButtonEdit = true;
            this.contentBlockTaktic.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentBlockTaktic.Location = new System.Drawing.Point(0, 0);
            this.contentBlockTaktic.Name = "contentBlockTaktic";
            this.contentBlockTaktic.NumberDevice = 0;
            this.contentBlockTaktic.SelectBlock = false;
            this.contentBlockTaktic.Size = new System.Drawing.Size(570, 70);
            this.contentBlockTaktic.SwitchView = MyControls.ContentBlock.TypeSwitchViewList.Zone;
            this.contentBlockTaktic.TabIndex = 1;
            this.contentBlockTaktic.TextCaption = "Тактики";
            this.contentBlockTaktic.TextInfo = "label1";
            this.contentBlockTaktic.TypeBlock = MyControls.ContentBlock.TypeBlocksInterfice.Tactiks;
            this.contentBlockTaktic.typeClickButton = MyControls.ContentBlock.enTypeAction.None;
            this.contentBlockTaktic.VisibleButtonAdd = false;
            this.contentBlockTaktic.VisibleButtonCancel = false;
            this.contentBlockTaktic.VisibleButtonDel = false;
            this.contentBlockTaktic.VisibleButtonFilter = false;
            this.contentBlockTaktic.VisibleButtonMove = true;
            this.contentBlockTaktic.VisibleButtonOk = false;
            this.contentBlockTaktic.VisiblePanelButtonEdit = true;
            this.contentBlockTaktic.ClickMoveEvent += new MyControls.ContentBlock.ClickMoveE(this.contentBlockTaktic_ClickMoveEvent);
            this.contentBlockTaktic.ClickOkEvent += new MyControls.ContentBlock.ClickOkE(this.contentBlockTaktic_ClickOkEvent);
            this.contentBlockTaktic.ClickCancelEvent += new MyControls.ContentBlock.ClickCancelE(this.contentBlockTaktic_ClickCancelEvent);
            // 
            // splitter1
            // 
            this.splitter1.BackColor = System.Drawing.SystemColors.ActiveCaption;
            this.splitter1.Location = new System.Drawing.Point(424, 31);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(10, 911);
            this.splitter1.TabIndex = 1;
            this.splitter1.TabStop = false;
            // 
            // panelDevice
            // 
            this.panelDevice.BackColor = System.Drawing.SystemColors.Control;
            this.panelDevice.Controls.Add(this.usDeviceList1);
            this.panelDevice.Controls.Add(this.contentBlockDevice);
            this.panelDevice.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelDevice.ForeColor = System.Drawing.Color.Chocolate;
            this.panelDevice.Location = new System.Drawing.Point(0, 31);
            this.panelDevice.Name = "panelDevice";
            this.panelDevice.Size = new System.Drawing.Size(424, 911);
            this.panelDevice.TabIndex = 0;
            // 
            // usDeviceList1
            // 
            this.usDeviceList1.AutoScroll = true;
            this.usDeviceList1.BackColor = System.Drawing.Color.Transparent;
            this.usDeviceList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.usDeviceList1.ForeColor = System.Drawing.Color.Black;
            this.usDeviceList1.IsEdit = false;
            this.usDeviceList1.ListDevice = null;
            this.usDeviceList1.Location = new System.Drawing.Point(0, 70);
            this.usDeviceList1.MultiSelect = false;
            this.usDeviceList1.Name = "usDeviceList1";
            this.usDeviceList1.Size = new System.Drawing.Size(424, 841);
            this.usDeviceList1.TabIndex = 1;
            this.usDeviceList1.ChangeSelectItem += new UsDeviceList.ChangeSelectItemD(this.usDeviceList1_ChangeSelectItem);
            // 
            // contentBlockDevice
            // 
            this.contentBlockDevice.BackColor = System.Drawing.SystemColors.Control;
            this.contentBlockDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.contentBlockDevice.EnableButtonAdd = true;
            this.contentBlockDevice.EnableButtonDel = true;
            this.contentBlockDevice.EnableButtonEdit = true;
            this.contentBlockDevice.ForeColor = System.Drawing.SystemColors.ControlText;
            this.contentBlockDevice.Location = new System.Drawing.Point(0, 0);
            this.contentBlockDevice.Name = "contentBlockDevice";
            this.contentBlockDevice.NumberDevice = 0;
            this.contentBlockDevice.SelectBlock = false;
            this.contentBlockDevice.Size = new System.Drawing.Size(424, 70);
            this.contentBlockDevice.SwitchView = MyControls.ContentBlock.TypeSwitchViewList.Zone;
            this.contentBlockDevice.TabIndex = 0;
            this.contentBlockDevice.TextCaption = "Адресные устройства";
            this.contentBlockDevice.TextInfo = "label1";
            this.contentBlockDevice.TypeBlock = MyControls.ContentBlock.TypeBlocksInterfice.Device;
            this.contentBlockDevice.typeClickButton = MyControls.ContentBlock.enTypeAction.None;
            this.contentBlockDevice.VisibleButtonAdd = true;
            this.contentBlockDevice.VisibleButtonCancel = false;
            this.contentBlockDevice.VisibleButtonDel = true;
            this.contentBlockDevice.VisibleButtonFilter = true;
            this.contentBlockDevice.VisibleButtonMove = true;
            this.contentBlockDevice.VisibleButtonOk = false;
            this.contentBlockDevice.VisiblePanelButtonEdit = true;
            this.contentBlockDevice.ClickAddEvent += new MyControls.ContentBlock.ClickAddE(this.contentBlockDevice_ClickAddEvent);
            this.contentBlockDevice.ClickMoveEvent += new MyControls.ContentBlock.ClickMoveE(this.contentBlockDevice_ClickMoveEvent);
            this.contentBlockDevice.ClickDelEvent += new MyControls.ContentBlock.ClickDelE(this.contentBlockDevice_ClickDelEvent);
            this.contentBlockDevice.ClickOkEvent += new MyControls.ContentBlock.ClickOkE(this.contentBlockDevice_ClickOkEvent);
            this.contentBlockDevice.ClickCancelEvent += new MyControls.ContentBlock.ClickCancelE(this.contentBlockDevice_ClickCancelEvent);
            this.contentBlockDevice.ClickVisibleAll += new MyControls.ContentBlock.ClickVisibleAllE(this.contentBlockDevice_ClickVisibleAll);
            // 
            // panelBottom
            // 
            this.panelBottom.Controls.Add(this.btResetConfig);
            this.panelBottom.Controls.Add(this.btRS485);
            this.panelBottom.Controls.Add(this.labTime);
            this.panelBottom.Controls.Add(this.labInfoFirmWare);
            this.panelBottom.Controls.Add(this.labInfoSoftWare);
            this.panelBottom.Controls.Add(this.labInfoIdentificator);
            this.panelBottom.Controls.Add(this.labIndicatorConnect);
            this.panelBottom.Controls.Add(this.panelIndicatorConnect);
            this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelBottom.Location = new System.Drawing.Point(0, 959);
            this.panelBottom.Name = "panelBottom";
            this.panelBottom.Size = new System.Drawing.Size(1392, 29);
            this.panelBottom.TabIndex = 1;
            this.panelBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panelBottom_Paint);
            // 
            // btResetConfig
            // 
            this.btResetConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btResetConfig.Location = new System.Drawing.Point(1289, 3);
            this.btResetConfig.Name = "btResetConfig";
            this.btResetConfig.Size = new System.Drawing.Size(100, 23);
            this.btResetConfig.TabIndex = 43;
            this.btResetConfig.Text = "Сброс прибора";
            this.toolTip1.SetToolTip(this.btResetConfig, "Данная функция приведет прибор и подключенные к нему адресные устройства к заводским установкам");
            this.btResetConfig.UseVisualStyleBackColor = true;
            this.btResetConfig.Click += new System.EventHandler(this.bt_Click);
            // 
            // btRS485
            // 
            this.btRS485.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btRS485.Location = new System.Drawing.Point(1208, 3);
            this.btRS485.Name = "btRS485";
            this.btRS485.Size = new System.Drawing.Size(75, 23);
            this.btRS485.TabIndex = 43;
            this.btRS485.Text = "RS485";
            this.btRS485.UseVisualStyleBackColor = true;
            this.btRS485.Visible = false;
            this.btRS485.Click += new System.EventHandler(this.btRS485_Click);
            // 
            // labTime
            // 
            this.labTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labTime.Location = new System.Drawing.Point(953, 7);
            this.labTime.Name = "labTime";
            this.labTime.Size = new System.Drawing.Size(221, 18);
            this.labTime.TabIndex = 42;
            this.labTime.Text = "Время";
            // 
            // labInfoFirmWare
            // 
            this.labInfoFirmWare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labInfoFirmWare.AutoSize = true;
            this.labInfoFirmWare.Location = new System.Drawing.Point(804, 7);
            this.labInfoFirmWare.Name = "labInfoFirmWare";
            this.labInfoFirmWare.Size = new System.Drawing.Size(52, 13);
            this.labInfoFirmWare.TabIndex = 40;
            this.labInfoFirmWare.Text = "FirmWare";
            // 
            // labInfoSoftWare
            // 
            this.labInfoSoftWare.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labInfoSoftWare.AutoSize = true;
            this.labInfoSoftWare.Location = new System.Drawing.Point(658, 7);
            this.labInfoSoftWare.Name = "labInfoSoftWare";
            this.labInfoSoftWare.Size = new System.Drawing.Size(52, 13);
            this.labInfoSoftWare.TabIndex = 39;
            this.labInfoSoftWare.Text = "SoftWare";
            // 
            // labInfoIdentificator
            // 
            this.labInfoIdentificator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labInfoIdentificator.AutoSize = true;
            this.labInfoIdentificator.Location = new System.Drawing.Point(454, 7);
            this.labInfoIdentificator.Name = "labInfoIdentificator";
            this.labInfoIdentificator.Size = new System.Drawing.Size(62, 13);
            this.labInfoIdentificator.TabIndex = 2;
            this.labInfoIdentificator.Text = "Identificator";
            // 
            // labIndicatorConnect
            // 
            this.labIndicatorConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labIndicatorConnect.AutoSize = true;
            this.labIndicatorConnect.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labIndicatorConnect.Location = new System.Drawing.Point(38, 3);
            this.labIndicatorConnect.Name = "labIndicatorConnect";
            this.labIndicatorConnect.Size = new System.Drawing.Size(116, 19);
            this.labIndicatorConnect.TabIndex = 22;
            this.labIndicatorConnect.Text = "Поиск прибора";
            // 
            // panelIndicatorConnect
            // 
            this.panelIndicatorConnect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.panelIndicatorConnect.BackgroundImage = Properties.Resources.CircleRed;
            this.panelIndicatorConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panelIndicatorConnect.Location = new System.Drawing.Point(4, 1);
            this.panelIndicatorConnect.Name = "panelIndicatorConnect";
            this.panelIndicatorConnect.Size = new System.Drawing.Size(25, 25);
            this.panelIndicatorConnect.TabIndex = 23;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBar1.Location = new System.Drawing.Point(0, 942);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1392, 17);
            this.progressBar1.TabIndex = 5;
            this.toolTip1.SetToolTip(this.progressBar1, "Данная функция приведёт настройки прибора и адресных устройств к заводским установкам.");
            this.progressBar1.Visible = false;
            // 
            // btWriteSoft
            // 
            this.btWriteSoft.BackColor = System.Drawing.Color.Transparent;
            this.btWriteSoft.BackgroundImage = Properties.Resources.State;
            this.btWriteSoft.Location = new System.Drawing.Point(229, 0);
            this.btWriteSoft.Name = "btWriteSoft";
            this.btWriteSoft.Size = new System.Drawing.Size(32, 32);
            this.btWriteSoft.TabIndex = 45;
            this.btWriteSoft.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btWriteSoft, "Прошивка прибора");
            this.btWriteSoft.UseVisualStyleBackColor = false;
            this.btWriteSoft.Visible = false;
            this.btWriteSoft.Click += new System.EventHandler(this.btWriteSoft_Click);
            // 
            // btRead
            // 
            this.btRead.BackColor = System.Drawing.Color.Transparent;
            this.btRead.BackgroundImage = Properties.Resources.ReadData;
            this.btRead.Enabled = false;
            this.btRead.Location = new System.Drawing.Point(5, 0);
            this.btRead.Name = "btRead";
            this.btRead.Size = new System.Drawing.Size(32, 32);
            this.btRead.TabIndex = 35;
            this.toolTip1.SetToolTip(this.btRead, "Считать конфигурацию");
            this.btRead.UseVisualStyleBackColor = false;
            this.btRead.Click += new System.EventHandler(this.btRead_Click);
            // 
            // btState
            // 
            this.btState.BackColor = System.Drawing.Color.Transparent;
            this.btState.BackgroundImage = Properties.Resources.State;
            this.btState.Location = new System.Drawing.Point(197, 0);
            this.btState.Name = "btState";
            this.btState.Size = new System.Drawing.Size(32, 32);
            this.btState.TabIndex = 44;
            this.btState.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btState, "Состояние");
            this.btState.UseVisualStyleBackColor = false;
            this.btState.Click += new System.EventHandler(this.btState_Click);
            // 
            // btWrite
            // 
            this.btWrite.BackColor = System.Drawing.Color.Transparent;
            this.btWrite.BackgroundImage = Properties.Resources.WriteData;
            this.btWrite.Enabled = false;
            this.btWrite.Location = new System.Drawing.Point(37, 0);
            this.btWrite.Name = "btWrite";
            this.btWrite.Size = new System.Drawing.Size(32, 32);
            this.btWrite.TabIndex = 36;
            this.toolTip1.SetToolTip(this.btWrite, "Записать конфигурацию");
            this.btWrite.UseVisualStyleBackColor = false;
            this.btWrite.Click += new System.EventHandler(this.btWrite_Click);
            // 
            // btReadFromFile
            // 
            this.btReadFromFile.BackColor = System.Drawing.Color.Transparent;
            this.btReadFromFile.BackgroundImage = Properties.Resources.Read_File;
            this.btReadFromFile.Enabled = false;
            this.btReadFromFile.Location = new System.Drawing.Point(69, 0);
            this.btReadFromFile.Name = "btReadFromFile";
            this.btReadFromFile.Size = new System.Drawing.Size(32, 32);
            this.btReadFromFile.TabIndex = 37;
            this.toolTip1.SetToolTip(this.btReadFromFile, "Загрузить конфигурацию из файла");
            this.btReadFromFile.UseVisualStyleBackColor = false;
            this.btReadFromFile.Click += new System.EventHandler(this.btReadFromFile_Click);
            // 
            // btJournal
            // 
            this.btJournal.BackColor = System.Drawing.Color.Transparent;
            this.btJournal.BackgroundImage = Properties.Resources.Event;
            this.btJournal.Location = new System.Drawing.Point(165, 0);
            this.btJournal.Name = "btJournal";
            this.btJournal.Size = new System.Drawing.Size(32, 32);
            this.btJournal.TabIndex = 41;
            this.btJournal.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.toolTip1.SetToolTip(this.btJournal, "Журнал событий");
            this.btJournal.UseVisualStyleBackColor = false;
            this.btJournal.Click += new System.EventHandler(this.btJournal_Click);
            // 
            // btSetTime
            // 
            this.btSetTime.BackColor = System.Drawing.Color.Transparent;
            this.btSetTime.BackgroundImage = Properties.Resources.SetTime;
            this.btSetTime.Location = new System.Drawing.Point(133, 0);
            this.btSetTime.Name = "btSetTime";
            this.btSetTime.Size = new System.Drawing.Size(32, 32);
            this.btSetTime.TabIndex = 43;
            this.toolTip1.SetToolTip(this.btSetTime, "Установить время компьютера");
            this.btSetTime.UseVisualStyleBackColor = false;
            this.btSetTime.Click += new System.EventHandler(this.btSetTime_Click);
            // 
            // btWriteFromFile
            // 
            this.btWriteFromFile.BackColor = System.Drawing.Color.Transparent;
            this.btWriteFromFile.BackgroundImage = Properties.Resources.Write_file;
            this.btWriteFromFile.Enabled = false;
            this.btWriteFromFile.Location = new System.Drawing.Point(101, 0);
            this.btWriteFromFile.Name = "btWriteFromFile";
            this.btWriteFromFile.Size = new System.Drawing.Size(32, 32);
            this.btWriteFromFile.TabIndex = 38;
            this.toolTip1.SetToolTip(this.btWriteFromFile, "Сохранить конфигурацию в файл");
            this.btWriteFromFile.UseVisualStyleBackColor = false;
            this.btWriteFromFile.Click += new System.EventHandler(this.btWriteFromFile_Click);
            // 
            // timerTime
            // 
            this.timerTime.Enabled = true;
            this.timerTime.Interval = 1000;
            this.timerTime.Tick += new System.EventHandler(this.timerTime_Tick);
            // 
            // panelMenuTop
            // 
            this.panelMenuTop.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelMenuTop.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.panelMenuTop.Controls.Add(this.linkLabel1);
            this.panelMenuTop.Controls.Add(this.panelAlgoritm);
            this.panelMenuTop.Controls.Add(this.btWriteSoft);
            this.panelMenuTop.Controls.Add(this.btRead);
            this.panelMenuTop.Controls.Add(this.btState);
            this.panelMenuTop.Controls.Add(this.btWrite);
            this.panelMenuTop.Controls.Add(this.btReadFromFile);
            this.panelMenuTop.Controls.Add(this.btJournal);
            this.panelMenuTop.Controls.Add(this.btSetTime);
            this.panelMenuTop.Controls.Add(this.btWriteFromFile);
            this.panelMenuTop.Location = new System.Drawing.Point(104, 0);
            this.panelMenuTop.Name = "panelMenuTop";
            this.panelMenuTop.Size = new System.Drawing.Size(1286, 32);
            this.panelMenuTop.TabIndex = 7;
            // 
            // linkLabel1
            // 
            this.linkLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(1201, 9);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(75, 13);
            this.linkLabel1.TabIndex = 48;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "О программе";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // panelAlgoritm
            // 
            this.panelAlgoritm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panelAlgoritm.Controls.Add(this.label1);
            this.panelAlgoritm.Controls.Add(this.cbAlgoritmFire);
            this.panelAlgoritm.Location = new System.Drawing.Point(865, 4);
            this.panelAlgoritm.Name = "panelAlgoritm";
            this.panelAlgoritm.Size = new System.Drawing.Size(331, 25);
            this.panelAlgoritm.TabIndex = 48;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(178, 13);
            this.label1.TabIndex = 47;
            this.label1.Text = "Алгоритм возникновения пожара";
            // 
            // cbAlgoritmFire
            // 
            this.cbAlgoritmFire.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbAlgoritmFire.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAlgoritmFire.FormattingEnabled = true;
            this.cbAlgoritmFire.Location = new System.Drawing.Point(204, 2);
            this.cbAlgoritmFire.Name = "cbAlgoritmFire";
            this.cbAlgoritmFire.Size = new System.Drawing.Size(121, 21);
            this.cbAlgoritmFire.TabIndex = 46;
            this.cbAlgoritmFire.SelectedIndexChanged += new System.EventHandler(this.cbAlgoritmFire_SelectedIndexChanged);
            // 
            // panelSplash
            // 
            this.panelSplash.Controls.Add(this.labelLoadProgramms);
            this.panelSplash.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSplash.Location = new System.Drawing.Point(0, 0);
            this.panelSplash.Name = "panelSplash";
            this.panelSplash.Size = new System.Drawing.Size(1392, 988);
            this.panelSplash.TabIndex = 8;
            // 
            // labelLoadProgramms
            // 
            this.labelLoadProgramms.AutoSize = true;
            this.labelLoadProgramms.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelLoadProgramms.Location = new System.Drawing.Point(593, 354);
            this.labelLoadProgramms.Name = "labelLoadProgramms";
            this.labelLoadProgramms.Size = new System.Drawing.Size(239, 25);
            this.labelLoadProgramms.TabIndex = 0;
            this.labelLoadProgramms.Text = "Загрузка программы";
            // 
            // timerSplash
            // 
            this.timerSplash.Tick += new System.EventHandler(this.timerSplash_Tick);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "SAAP files (*.saap)|*.saap";
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.DefaultExt = "saap";
            this.saveFileDialog1.Filter = "SAAP files (*.saap)|*.saap";
            // 
            // usMenu1
            // 
            this.usMenu1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(222)))), ((int)(((byte)(198)))));
            this.usMenu1.Location = new System.Drawing.Point(0, 0);
            this.usMenu1.Name = "usMenu1";
            this.usMenu1.Size = new System.Drawing.Size(100, 30);
            this.usMenu1.TabIndex = 5;
            this.usMenu1.ClickItem += new usMenu.ClickItemD(this.usMenu1_ClickItem);
            this.usMenu1.Leave += new System.EventHandler(this.usMenu1_Leave);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1392, 988);
            this.Controls.Add(this.usMenu1);
            this.Controls.Add(this.panelMenuTop);
            this.Controls.Add(this.panelContainerCenter);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelSplash);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form1";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.panelContainerCenter.ResumeLayout(false);
            this.panelKey.ResumeLayout(false);
            this.panelCenter.ResumeLayout(false);
            this.panelRele.ResumeLayout(false);
            this.panelZone.ResumeLayout(false);
            this.panelZone.PerformLayout();
            this.panelTaktic.ResumeLayout(false);
            this.panelDevice.ResumeLayout(false);
            this.panelBottom.ResumeLayout(false);
            this.panelBottom.PerformLayout();
            this.panelMenuTop.ResumeLayout(false);
            this.panelMenuTop.PerformLayout();
            this.panelAlgoritm.ResumeLayout(false);
            this.panelAlgoritm.PerformLayout();
            this.panelSplash.ResumeLayout(false);
            this.panelSplash.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
