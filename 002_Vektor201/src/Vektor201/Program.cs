/*
 * Holds the application's shared static state and UI texts and starts the program. Main first
 * installs exception logging, then takes a named mutex so only one copy runs, opens a log file
 * whose place depends on whether a debugger is attached, and runs the main form until it closes.
 * StaticData's members are process-wide and mutable, read and set by any code, while StaticText
 * supplies Russian captions and hint texts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using UsbLibrary;
using System.Threading;
using UsbObjectHid;
using Vektor201.MyControls;
using Vektor201.MyControls.DeviceList;
using Vektor201.MyControls.KeyList;
using System.Diagnostics;
using static Vektor201.StaticText;

namespace Vektor201
{
    public static class StaticData
    {

        #region static
        public static PriborObj Pribor { get; set; }
        #endregion

        #region Configurate
        /// <summary>
        /// Adds a load flag only while LoadSucces is false; once it is set true, later calls are
        /// ignored and the list keeps the items it already has.
        /// </summary>
        public static void AddListLoad(MyBool item)
        {
            if (LoadSucces == true)
                return;

            ListLoadBool.Add(item);
        }

        #endregion

        public static List<MyBool> ListLoadBool = new List<MyBool>();
        public static bool LoadSucces = false;


        public static bool isReadConfig = false;

        // запись в прибор
        public static bool ModeProgramming = false;

        //рандом
        public static Random r = new Random(0);

        public static int CountZone = 50;
        public static int CountDevice = 150;
        public static int CountKey = 255;
        public static int CountBlock = 10;
        /// <summary>
        /// Colors for active and inactive captions and contents and for a selected list item; each
        /// has a setter, so a change at run time is seen by every reader.
        /// </summary>
        public static class ColorsProgramm
        {
            public static Color ActivationCaption { get; set; } = Color.FromArgb(245, 176, 108);
            public static Color ActivationContent { get; set; } = Color.FromArgb(247, 222, 198);
            public static Color DeActivationCaption { get; set; } = Color.LightGray;
            public static Color DeActivationContent { get; set; } = SystemColors.Control;
            public static Color SelectItemToList { get; set; } = Color.FromArgb(244, 204, 204);
        }

        public static int CountChannel = 28;
        public static int ZoneNotificationNumber = 47;


        /// <summary>
        /// Both start as null, so readers must check before use.
        /// </summary>
        public static Vektor201.MyControls.DeviceList.UsItemDeviceList OldClickDevice = null;
        public static Vektor201.MyControls.KeyList.UsItemKeyList OldClickKey = null;

        /// <summary>
        /// A single USB HID object, created when StaticData is first used and shared by all code.
        /// </summary>
        public static UsbObjectHid.UsbObject usbObject = new UsbObjectHid.UsbObject();

        #region Logger
        public static bool Logging = false;
        #endregion

        public static string NameProgramm = "Конфигуратор ВС ВЕКТОР-АП";
        public static string VersionProgramm = "1.0.1";


        public static int CountCMDforPercent = 0;
    }

    /// <summary>
    /// Caption, mode and hint strings; the hint texts are settable properties, the others are plain
    /// public fields.
    /// </summary>
    public static class StaticText
    {
        public static string NameCaptionDevices = "Адресные устройства";
        public static string NameCaptionKeys = "Ключи";
        public static string NameCaptionZones = "Зоны";
        public static string NameCaptionDopBlocks = "Дополнительные блоки";
        public static string NameCaptionTaktics = "Тактики";


        public static string ModeAdd = "(режим добавления)";
        public static string ModeEdit = "(режим редактирования)";
        public static string ModeDelete = "(режим удаления)";


        public static string PanelAddDevice { get; set; } = "Для добавления устройства необходимо выбрать зону и нажать кнопку на устройстве. Светодиод на устройстве засветится красным и погаснет. ";
        public static string PanelMoveDevice { get; set; } = "Для перемещения устройства необходимо выбрать нужную зону и нажать кнопку применить.";
        public static string PanelDelDevice { get; set; } = "Для удаления устройства нажмите кнопку применить.";
        public static string PanelAddKey { get; set; } = "Для добавления ключа необходимо выбрать зону и прикоснуться ключем к скважине. ";
        public static string PanelMoveKey { get; set; } = "Для перемещения ключа необходимо выбрать нужную зону и нажать кнопку применить.";
        public static string PanelDelKey { get; set; } = "Для удаления ключа нажмите кнопку применить";

        public static string PanelAddRele { get; set; } = "Для добавления дополнительного блока, необходимо активировать устройство и нажать кнопку 'Применить'";
        public static string PanelMoveRele { get; set; } = "Для редактирования дополнительного блока, внесите изменения в конфигурацию и нажмите кнопку 'Применить'";
        public static string PanelDelRele { get; set; } = "Для удаления дополнительного блока нажмите кнопку 'Применить'";

        public static string PanelMoveTaktics { get; set; } = "Для редактирования тактик, внесите изменения в конфигурацию и нажмите кнопку 'Применить'";
    }

    static class Program
    {
        /// <summary>
        /// Главная точка входа для приложения.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs before any form is created, because SetUnhandledExceptionMode throws if called
            // after the first window exists.
            SetUpExceptionHandler();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            //разрешение на запуск одной копии программы
            string mutexId = "VectorAP250" + "XXXXXX";
            // With initiallyOwned true, gotAccess comes back true only when this call created the
            // named mutex; a second running copy gets false and shows the message instead.
            Mutex m = new Mutex(true, mutexId, out bool gotAccess);
            if (gotAccess)
            {
                // Under a debugger the log goes next to the executable, otherwise into the
                // per-user local application data folder.
                if (System.Diagnostics.Debugger.IsAttached)
                {
                    WriteLog.CreateStream(Application.StartupPath + "/log.txt");
                }
                else
                {
                    WriteLog.CreateStream(Application.LocalUserAppDataPath + "/log.txt");
                }
                WriteLog.IsLogging = true;
                Application.Run(new Form1());
            }
            else
            {
                MessageBox.Show("Данное приложение уже исполняется!", StaticData.NameProgramm, 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Reached only after Run returns, so the mutex stays owned for the whole session; this
            // later use of m also keeps the object from being collected earlier.
            m.ReleaseMutex();
        }

        /// <summary>
        /// Перехват исключений
        /// Catching exceptions
        /// </summary>
        static void SetUpExceptionHandler()
        {
            // Handlers are added only without a debugger, so while debugging, exceptions break
            // into the debugger as usual.
            if (!Debugger.IsAttached)
            {
                // Writes the exception text and the sender's type to the log.
                AppDomain.CurrentDomain.UnhandledException += (s, e) => {
                    var ex = e.ExceptionObject as Exception;
                    var msg = ex?.ToString();

                    WriteLog.ConsoleWriteLine("UnhandledException:" + Environment.NewLine + msg, true);
                    WriteLog.ConsoleWriteLine("UnhandledException (SOURCE) :" + s.GetType().ToString(), true);

                    WriteLog.ConsoleWriteLine("UnhandledException:", true);
                    WriteLog.ConsoleWriteLine(ex.ToString(), false);
                };

                // Handles exceptions thrown on the UI thread; since the handler only logs, the
                // application keeps running afterwards.
                Application.ThreadException += (s, e) => {
                    var ex = e.Exception;
                    var msg = ex?.ToString();

                    WriteLog.ConsoleWriteLine("ThreadException:" + Environment.NewLine + msg, true);

                    WriteLog.ConsoleWriteLine("ThreadException:", true);
                    WriteLog.ConsoleWriteLine(ex.ToString(), true);
                };

                // CatchException sends UI thread exceptions to the ThreadException handler above
                // instead of ending the process.
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            }
        }
    }
}
