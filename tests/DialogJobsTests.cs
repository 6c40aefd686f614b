/*
 * Opens the windows reached from the main form and checks their content: the state window for line
 * measurements and for fault reading, the event journal with its filter, the checks of the
 * file-type dialog, and the about box. AddDevice puts a device both in the panel and in the model,
 * so the state windows have something to query. SaveToFile runs the SelectTypeFile dialog, and
 * both the measurement test and the journal test reuse it. The constructor closes dialogs left
 * open, so each test starts from the main window.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DrataDex400.DialogForm;
using LibrarySYRETIA.Classes;
using Vektor201.DialogForm;
using Vektor201.FormIntegrated;
using Vektor201.MyControls.State;
using Xunit;

namespace Vektor201.Tests
{
    /// <summary>
    /// Окна, открываемые из главного: состояние, журнал событий, о программе, сохранение в файл
    /// </summary>
    [Collection("Program")]
    public class DialogJobsTests
    {
        readonly ProgramFixture program;

        public DialogJobsTests(ProgramFixture program)
        {
            this.program = program;
            program.CloseDialogs();
        }

        /// <summary>
        /// Устройство есть и в программе, и в приборе
        /// </summary>
        void AddDevice(int number, byte zone, byte serial)
        {
            // Uses the same layout as above: device number N goes to panel block 150 + N and model
            // slot N - 1, so AddDevice(30, ...) fills block 180 and Devices[29]; FillObject loads
            // the model from the same bytes.
            byte[] block = new byte[58];
            block[0] = serial;
            block[4] = zone;
            block[5] = (byte)Device.EnTypeDevice.IP_D;
            program.Panel.SetBlock(150 + number, block);
            program.Do(() => StaticData.Pribor.Devices[number - 1].FillObject(block));
        }

        /// <summary>
        /// Сохранить через окно выбора файла в новую папку; возвращает путь файла в этой папке
        /// </summary>
        string SaveToFile(Form form, bool csv)
        {
            // The click is started, not awaited, and the dialog it opens is then fetched with
            // WaitForm.
            program.Start(() => ProgramFixture.Get<Button>(form, "btSaveToFile").PerformClick());
            SelectTypeFile select = program.WaitForm<SelectTypeFile>();
            // A new folder on each call, so the File.Exists check can only be met by this save.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "save-" + Guid.NewGuid())).FullName;
            program.Do(() =>
            {
                ProgramFixture.Get<RadioButton>(select, csv ? "rbCSV" : "rbTXT").Checked = true;
                ProgramFixture.Get<TextBox>(select, "tbPath").Text = folder;
                ProgramFixture.Get<TextBox>(select, "tbNameFile").Text = "journal";
                ProgramFixture.Get<Button>(select, "btOk").PerformClick();
            });
            // The expected path is the folder plus "journal" with csv or txt, following the radio
            // button chosen above.
            string file = Path.Combine(folder, csv ? "journal.csv" : "journal.txt");
            program.WaitFor(() => program.LastMessage() == "Журнал успешно сохранен." && File.Exists(file));
            return file;
        }

        [Fact]
        public void State_start_measures_both_lines_of_each_device_and_saves_a_row_per_device()
        {
            // Two devices, numbers 30 and 31, both in zone 2.
            AddDevice(30, 2, 0x31);
            AddDevice(31, 2, 0x32);
            program.StartClick("btState");
            FSelectState select = program.WaitForm<FSelectState>();
            program.Start(() => ProgramFixture.Get<Button>(select, "btStartSistem").PerformClick());
            FStatePusk pusk = program.WaitForm<FStatePusk>();
            // между холостыми опросами прибора: ответ на опрос, пришедший после начала измерений, удаляет их пакет
            program.WaitFor(() => StaticData.usbObject.CountPacketToList() == 0);
            program.Do(() => ProgramFixture.Get<Button>(pusk, "btStart").PerformClick());
            program.WaitFor(() => ProgramFixture.Get<Label>(pusk, "labInfo").Text == "Измерения закончены.");

            UsItemPusk item = program.Do(() => pusk.GetListItemsPusk().First(x => x.CurrentDevice.NumberDevice == 31));
            Assert.Equal("24 В.; 60 Ом.; ", item.TextLine1);
            Assert.Equal("24 В.; 10 Ом.; ", item.TextLine2);

            // The saved CSV is expected to hold one row per measured device plus 2 more rows.
            var rows = ExcelWork.ImportFromCSV(SaveToFile(pusk, true), false).Rows;
            Assert.Equal(program.Do(() => pusk.GetListItemsPusk().Count) + 2, rows.Count);
            program.Do(() => pusk.Close());
        }

        [Fact]
        public void State_faults_reads_each_device_state()
        {
            AddDevice(33, 4, 0x41);
            program.StartClick("btState");
            FSelectState select = program.WaitForm<FSelectState>();
            program.Start(() => ProgramFixture.Get<Button>(select, "btFindFault").PerformClick());
            FState state = program.WaitForm<FState>();
            // Picks the row for device 33, the device added above in zone 4, and waits until it
            // has been read.
            UsItemState item = program.Do(() => ProgramFixture.Get<UsListState>(state, "usListState1").Controls.OfType<UsItemState>().First(x => x.CurrentDevice.NumberDevice == 33));
            program.WaitFor(() => item.IsRead);
            string text = program.Do(() => ProgramFixture.Get<Label>(item, "labInfo").Text);
            // The label must equal DisplayState(false) of the state that was read, and for this
            // device the text starts with the fault prefix.
            Assert.Equal(item.DeviceState.DisplayState(false), text);
            Assert.StartsWith("Неисправност", text);
            program.Do(() => state.Close());
        }

        [Fact]
        public void Journal_lists_the_panel_events_filters_and_saves_them()
        {
            // Two events are added to the panel, and the one added last, the breach of zone 3, is
            // expected at the top of the list.
            program.Panel.AddEvent(20, 0, 252);
            program.Panel.AddEvent(12, 3);
            program.StartClick("btJournal");
            FJournal journal = program.WaitForm<FJournal>();
            ListView list = program.Do(() => ProgramFixture.Get<ListView>(ProgramFixture.Get<Control>(journal, "journalBlock1"), "listView1"));
            string[] Texts() => program.Do(() => list.Items.Cast<ListViewItem>().Select(x => x.SubItems[1].Text).ToArray());
            program.WaitFor(() => Texts().Contains("Прибор включен."));
            Assert.StartsWith("Нарушение охранной зоны 3.", Texts()[0]);
            Assert.Contains("Выполнено конфигурирование прибора.", Texts());

            // OnClick is invoked directly on the chbOther checkbox; afterwards the power-on event
            // is filtered out, while the zone breach stays.
            program.Do(() => ProgramFixture.Call(ProgramFixture.Get<CheckBox>(journal, "chbOther"), "OnClick", EventArgs.Empty));
            Assert.DoesNotContain("Прибор включен.", Texts());
            Assert.Contains(Texts(), x => x.StartsWith("Нарушение охранной зоны 3."));

            // The text file is expected to have one line per list row, and its first line must end
            // with a tab followed by the text of the first row.
            string[] lines = File.ReadAllLines(SaveToFile(journal, false));
            Assert.Equal(Texts().Length, lines.Length);
            Assert.EndsWith("\t" + Texts()[0], lines[0]);
            program.Do(() => journal.Close());
        }

        [Fact]
        public void Select_type_file_refuses_an_empty_name_and_a_missing_folder()
        {
            // The dialog is built and shown on its own, without the program. An empty name and
            // then a missing folder each leave it visible with a message, and TypeFile stays None.
            using (var select = new SelectTypeFile())
            {
                select.Show();
                ProgramFixture.Get<Button>(select, "btOk").PerformClick();
                Assert.Equal("Укажите имя файла.", ProgramFixture.Get<Label>(select, "labMessage").Text);
                ProgramFixture.Get<TextBox>(select, "tbNameFile").Text = "journal";
                ProgramFixture.Get<TextBox>(select, "tbPath").Text = "/no/such/folder";
                ProgramFixture.Get<Button>(select, "btOk").PerformClick();
                Assert.Equal("Указанная папка не существует.", ProgramFixture.Get<Label>(select, "labMessage").Text);
                Assert.True(select.Visible);
                Assert.Equal(EnTypeFile.None, select.TypeFile);
            }
        }

        [Fact]
        public void About_shows_the_program_name_and_version()
        {
            // The about box opens from linkLabel1 and shows StaticData's name and, after "Версия
            // ", its version.
            program.Start(() => program.ClickLink(ProgramFixture.Get<LinkLabel>(program.Form, "linkLabel1")));
            About about = program.WaitForm<About>();
            Assert.Equal(StaticData.NameProgramm, program.Do(() => ProgramFixture.Get<Label>(about, "labName").Text));
            Assert.Equal("Версия " + StaticData.VersionProgramm, program.Do(() => ProgramFixture.Get<Label>(about, "labVersion").Text));
            program.Do(() => about.Close());
        }
    }
}
