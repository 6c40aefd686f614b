/*
 * Runs the real Form1 on its own STA thread with a message loop, and lets tests drive it from the
 * test thread. Calls into the form go through Control.Invoke (Do) or BeginInvoke (Start). WaitFor
 * polls a condition on the UI thread every 100 ms until it holds or the time runs out. A WinForms
 * timer on the UI thread answers message boxes and file dialogs every 100 ms. Private fields and
 * methods are reached by reflection through Get and Call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using UsbLibrary;
using Xunit;

namespace Vektor201.Tests
{
    /// <summary>
    /// Программа, запущенная как Program.Main (журнал, Form1 в своем потоке), с имитатором прибора.
    /// Окна сообщений закрываются первой кнопкой, их тексты собираются в Messages;
    /// в диалог выбора файла вписывается FileName; окно с текстом HoldMessage остается открытым.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        public Form1 Form { get; private set; }
        public VektorPanel Panel { get; }
        /// <summary>
        /// The dialog timer writes to this list on the UI thread and tests read it from their own
        /// thread, so both sides lock it.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        public string FileName;
        /// <summary>
        /// The test thread sets this and the timer reads it on the UI thread; volatile makes the
        /// timer see the latest value.
        /// </summary>
        public volatile string HoldMessage;
        /// <summary>
        /// Задержка и время работы выходов АКП, прочитанные при запуске из нового прибора
        /// </summary>
        public readonly List<(int, int)> StartOutputsAKP;
        /// <summary>
        /// Owns Form1 and its message loop; Dispose joins it to confirm the program has exited.
        /// </summary>
        readonly Thread ui;

        public ProgramFixture()
        {
            // Opens the log only if no stream is open yet, writing it to a fresh temp file;
            // console tracing is turned on by setting VEKTOR_LOG to 1.
            if (!WriteLog.IsOpenFile) WriteLog.CreateStream(Path.GetTempFileName());
            WriteLog.IsLogging = Environment.GetEnvironmentVariable("VEKTOR_LOG") == "1";
            Panel = VektorPanel.AttachNew();
            // Set from the Shown event, so the constructor continues only once the form is on
            // screen.
            var shown = new ManualResetEvent(false);
            ui = new Thread(() =>
            {
                Form = new Form1();
                // The timer is created on the UI thread, so Tick runs there and can click dialog
                // buttons directly.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (s, e) => AnswerDialogs();
                timer.Start();
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            // WinForms controls and common dialogs need a single-threaded apartment. Marking the
            // thread as background keeps a hung UI thread from holding the test process open.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(shown.WaitOne(60000), "окно не открылось");
            // Startup counts as finished when the configuration has been read and the write button
            // is enabled, allowing up to 120 seconds.
            WaitFor(() => StaticData.isReadConfig && Get<Button>(Form, "btWrite").Enabled, 120);
            // Records module 0's (Delay, TimeWork) pairs on the UI thread, right after startup and
            // before any test can change them.
            StartOutputsAKP = Do(() => StaticData.Pribor.ChannelConnection.Where(x => x.NumberModule == 0).Select(x => (x.Delay, x.TimeWork)).ToList());
        }

        /// <summary>
        /// Dialogs are matched by class name, not by type. OpenForms is copied first because
        /// clicking a button closes a form and changes that collection.
        /// </summary>
        void AnswerDialogs()
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                if (WriteLog.IsLogging) Console.WriteLine("form " + form.GetType().Name + " " + form.Visible);
                switch (form.GetType().Name)
                {
                    case "MessageBoxForm":
                        // A box whose text equals HoldMessage is neither recorded nor closed, so a
                        // test can inspect the program while that box is open.
                        if ((string)Get<object>(form, "msgbox_text") == HoldMessage) break;
                        lock (Messages) Messages.Add((string)Get<object>(form, "msgbox_text"));
                        if (WriteLog.IsLogging) Console.WriteLine("message " + Messages.Last());
                        form.Controls.OfType<Button>().First().PerformClick();
                        break;
                    case "DialogForm":
                        // Types FileName into the editable combo (the exact ComboBox type in
                        // DropDown style) and confirms with Save or Open; First throws if either
                        // is missing.
                        form.Controls.OfType<ComboBox>().First(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown).Text = FileName;
                        form.Controls.OfType<Button>().First(x => x.Text == "Save" || x.Text == "Open").PerformClick();
                        break;
                }
            }
        }

        /// <summary>
        /// Walks from the runtime type up through its base types, because a private field declared
        /// in a base class is not returned by GetField on a derived type. Throws
        /// MissingFieldException, naming the runtime type, when no type declares the field.
        /// </summary>
        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Call(object owner, string name, params object[] args)
        {
            // The lookup on the runtime type also reaches protected methods inherited from
            // Control, such as OnClick.
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Выполнить в потоке окна
        /// </summary>
        public T Do<T>(Func<T> action) => (T)Form.Invoke(action);
        /// <summary>
        /// Invoke blocks until the delegate has run on the UI thread and rethrows its exception on
        /// the caller.
        /// </summary>
        public void Do(Action action) => Form.Invoke(action);

        /// <summary>
        /// Начать в потоке окна (для действий, открывающих модальные окна)
        /// </summary>
        public void Start(Action action) => Form.BeginInvoke(action);

        /// <summary>
        /// Нажать кнопку окна, когда она станет доступна
        /// </summary>
        public void Click(string button)
        {
            // The button field is read again on every poll, so a control that is replaced at
            // runtime is still found.
            WaitFor(() => Get<Button>(Form, button).Enabled);
            Do(() => Get<Button>(Form, button).PerformClick());
        }

        /// <summary>
        /// Щелчок мышью по элементу управления
        /// </summary>
        public void UserClick(Control control) => Do(() =>
        {
            // Simulates a left single click at (5,5) inside the control by raising mouse-down,
            // click and mouse-click in that order.
            var mouse = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
            Call(control, "OnMouseDown", mouse);
            Call(control, "OnClick", EventArgs.Empty);
            Call(control, "OnMouseClick", mouse);
        });

        /// <summary>
        /// Нажать кнопку окна, открывающую модальное окно
        /// </summary>
        public void StartClick(string button)
        {
            WaitFor(() => Get<Button>(Form, button).Enabled);
            Start(() => Get<Button>(Form, button).PerformClick());
        }

        /// <summary>
        /// Raises LinkClicked for the label's first link.
        /// </summary>
        public void ClickLink(LinkLabel link) => Do(() => Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0])));

        /// <summary>
        /// Кнопка блока (Добавить, Редактировать, Удалить, OK, Отмена)
        /// </summary>
        public void ClickBlock(string block, string button)
        {
            // The button is looked up as a field of the block container, not of the form, once the
            // container is enabled.
            WaitFor(() => Get<Control>(Form, block).Enabled);
            Do(() => Get<Button>(Get<Control>(Form, block), button).PerformClick());
        }

        /// <summary>
        /// Finds the zone item on the UI thread by its zone number, then clicks it; First throws
        /// when no zone has that number.
        /// </summary>
        public void ClickZone(int number) => UserClick(Do(() => Get<Control>(Form, "UsPanelZone1").Controls.OfType<MyControls.PanelZone.UsPanelZoneItem>().First(x => x.CurrentZone.Number == number)));

        /// <summary>
        /// The condition runs on the UI thread; if it is still false at the deadline, a failed
        /// Assert fails the test. With 60 seconds and 100 ms sleeps, that allows about 600 checks.
        /// </summary>
        public void WaitFor(Func<bool> condition, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!Do(condition))
            {
                Assert.True(DateTime.Now < end, "не дождались");
                Thread.Sleep(100);
            }
        }

        public TForm WaitForm<TForm>() where TForm : Form
        {
            TForm form = null;
            // The form is assigned inside the condition, so the form found by the last, successful
            // check is the one returned.
            WaitFor(() => (form = Application.OpenForms.OfType<TForm>().FirstOrDefault(x => x.Visible)) != null);
            return form;
        }

        /// <summary>
        /// Дождаться, пока программа опрашивает прибор о касаниях (CodeClear отработан)
        /// </summary>
        public void WaitPolling() => WaitFor(() => StaticData.usbObject.LastSendPacket?.Cmd == UsbObjectHid.UsbPacket.EnTypePacket.CodeGet
            && !StaticData.usbObject.listPacked.ToArray().Cast<UsbObjectHid.UsbPacket>().Any(x => x.Cmd == UsbObjectHid.UsbPacket.EnTypePacket.CodeClear));

        /// <summary>
        /// Закрыть окна, оставшиеся от предыдущего теста
        /// </summary>
        public void CloseDialogs() => Do(() =>
        {
            // The list is copied before closing, because Close removes forms from OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(x => x != Form && x.Visible).ToList())
                form.Close();
        });

        /// <summary>
        /// Время компьютера в секундах unix, как его пишет в прибор PriborObj.GetTimeToArray
        /// </summary>
        public static int LocalClock() => (int)new DateTimeOffset(DateTime.Now.Add(DateTimeOffset.Now.Offset), TimeSpan.Zero).ToUnixTimeSeconds();

        public string LastMessage()
        {
            // Returns null when no message has been recorded.
            lock (Messages) return Messages.LastOrDefault();
        }

        /// <summary>
        /// Дождаться, пока прибор отработает очередь пакетов и окна сообщений закроются
        /// </summary>
        public void WaitQueue(int seconds = 120)
        {
            // Waits until the progress bar is hidden, the USB queue holds at most two packets and
            // no message box is open.
            WaitFor(() => !Get<ProgressBar>(Form, "progressBar1").Visible && StaticData.usbObject.CountPacketToList() <= 2
                && !Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm"), seconds);
        }

        public void Dispose()
        {
            // Read before closing, so the thread can be checked once the form is gone.
            Thread usb = Get<Thread>(Form, "threadFind");
            CloseDialogs();
            // Uses BeginInvoke because closing shows a confirmation box, which the timer answers
            // and records in Messages.
            Start(() => Form.Close());
            Assert.True(ui.Join(30000), "программа не закрылась");
            Assert.Contains("Вы действительно хотите закрыть программу?", Messages);
            Assert.False(usb.IsAlive);
            // окно закрыто: связь программы с прибором больше не нужна
            try { StaticData.usbObject.Device_OnDisConnected(null, EventArgs.Empty); }
            catch (InvalidOperationException) { }
        }
    }

    /// <summary>
    /// All test classes in the Program collection share one fixture, and therefore one running
    /// program; xUnit disposes it after the last of them.
    /// </summary>
    [CollectionDefinition("Program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture>
    {
    }
}
