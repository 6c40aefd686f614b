/*
 * Drives the top-panel buttons of the main window against the simulated panel held by the shared
 * fixture, and checks the result on both sides. It covers reading a device block into the model
 * and list, writing model edits back as blocks, the restart after a write, a save-and-reload round
 * trip through a file, and setting the panel clock. Each test seeds panel blocks or the model,
 * clicks a button by control name, waits for a condition and then asserts. The classes in the
 * "Program" collection share one fixture instance, so state left by one test is seen by the next.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Vektor201.MyControls.DeviceList;
using Xunit;

namespace Vektor201.Tests
{
    /// <summary>
    /// Верхняя панель: чтение, запись, файл конфигурации, время прибора
    /// </summary>
    [Collection("Program")]
    public class ConfigurationJobsTests
    {
        readonly ProgramFixture program;

        public ConfigurationJobsTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Builds a 58-byte device block where only bytes 0, 1, 4 and 5 are set, as serial, a fixed
        /// marker, zone and type; every other byte stays zero.
        /// </summary>
        static byte[] DeviceBlock(byte zone, byte type, byte serial)
        {
            byte[] block = new byte[58];
            block[0] = serial;
            block[1] = 0x22;
            block[4] = zone;
            block[5] = type;
            return block;
        }

        [Fact]
        public void Read_configuration_shows_the_panel_devices()
        {
            // In these tests device number N sits in panel block 150 + N, so block 155 is read
            // into Devices[4], which the list shows as device number 5.
            program.Panel.SetBlock(155, DeviceBlock(1, 112, 0x51));
            program.Click("btRead");
            // Only the type is waited for; the zone and the list are asserted after WaitQueue.
            program.WaitFor(() => StaticData.Pribor.Devices[4].Type == Device.EnTypeDevice.IP_T);
            program.WaitQueue();

            Assert.Equal(1, StaticData.Pribor.Devices[4].NumberZone);
            UsDeviceList list = ProgramFixture.Get<UsDeviceList>(program.Form, "usDeviceList1");
            Assert.Contains(program.Do(() => list.GetVisibleItems()), x => x.CurrentDevice.NumberDevice == 5);
        }

        [Fact]
        public void Write_configuration_sends_blocks_applies_devices_and_names_the_silent_ones()
        {
            // Block 156 is cleared first, so the IO_IK type found there later can only come from
            // writing Devices[5], which is device number 6.
            program.Panel.SetBlock(156, DeviceBlock(0, 0, 0));
            program.Do(() =>
            {
                StaticData.Pribor.Zones[4].DelayOut = 7;
                Device device = StaticData.Pribor.Devices[5];
                device.Type = Device.EnTypeDevice.IO_IK;
                device.NumberZone = 5;
                device.SerNumber[0] = 0x61;
                device.isChange = true;
                // Devices[6] is device number 7, which is why the expected message lists ( 7).
                StaticData.Pribor.Devices[6].isDelete = true;
            });
            program.Click("btWrite");
            program.WaitFor(() => program.LastMessage()?.Contains("не ответили") == true);

            // Zone blocks start at 351, so Zones[4] is written to block 355, and byte 1 of that
            // block carries its DelayOut of 7.
            Assert.Equal(7, program.Panel.GetBlock(355)[1]);
            Assert.Equal((byte)Device.EnTypeDevice.IO_IK, program.Panel.GetBlock(156)[5]);
            Assert.Equal("Адресные устройства под номерами ( 7) не ответили. Возможно устройства не подключены к прибору.", program.LastMessage());
            program.WaitQueue();
        }

        [Fact]
        public void Write_restarts_the_panel_while_its_success_message_stays_open()
        {
            int restarts = 0, disconnections = 0;
            // Counts acknowledged restarts, meaning an Ok report, with byte 2 compared to the
            // packet type, that arrives while the last packet sent was FlashRestart.
            UsbObjectHid.UsbObject.DelegateDataReceived restart = report =>
            {
                if (report[2] == (byte)UsbObjectHid.UsbPacket.EnTypePacket.Ok && StaticData.usbObject.LastSendPacket.Cmd == UsbObjectHid.UsbPacket.EnTypePacket.FlashRestart) restarts++;
            };
            UsbObjectHid.UsbObject.DelegateDisConnection lost = () => disconnections++;
            StaticData.usbObject.DataRecieved += restart;
            StaticData.usbObject.DisConnection += lost;
            try
            {
                // HoldMessage keeps the success box open, and the wait finds it as a visible
                // MessageBoxForm whose msgbox_text member holds that text.
                program.HoldMessage = "Конфигурация успешно загружена.";
                program.Click("btWrite");
                program.WaitFor(() => Application.OpenForms.Cast<Form>().Any(x => x.GetType().Name == "MessageBoxForm" && x.Visible
                    && ProgramFixture.Get<object>(x, "msgbox_text") as string == program.HoldMessage));
                // The five-second pause lets the restart happen while the box is still open;
                // exactly one acknowledged restart must be counted by then.
                System.Threading.Thread.Sleep(5000);
                Assert.Equal(1, restarts);
                // Releasing the box lets the job end; the test then waits for btWrite to be
                // enabled again and checks that no disconnection was seen.
                program.HoldMessage = null;
                program.WaitFor(() => program.LastMessage() == "Конфигурация успешно загружена.");
                program.WaitQueue();
                program.WaitFor(() => ProgramFixture.Get<Button>(program.Form, "btWrite").Enabled);
                Assert.Equal(0, disconnections);
            }
            finally
            {
                // Handlers and the hold are removed even on failure, because usbObject and the
                // fixture outlive this test.
                program.HoldMessage = null;
                StaticData.usbObject.DataRecieved -= restart;
                StaticData.usbObject.DisConnection -= lost;
            }
        }

        [Fact]
        public void Configuration_saved_to_a_file_loads_back()
        {
            // A fresh file name on each run, so File.Exists can only turn true once this save has
            // written it.
            program.FileName = Path.Combine(Path.GetTempPath(), "config-" + Guid.NewGuid() + ".saap");
            program.Do(() => StaticData.Pribor.Zones[9].DelayFaultZone = 42);
            program.Click("btWriteFromFile");
            program.WaitFor(() => File.Exists(program.FileName));
            Assert.StartsWith("Запись конфигурации в файл успешно завершена.", program.LastMessage());

            // Zeroing the field before loading proves that the 42 comes back from the file, and
            // the source is then expected to be File.
            program.Do(() => StaticData.Pribor.Zones[9].DelayFaultZone = 0);
            program.Click("btReadFromFile");
            program.WaitFor(() => program.LastMessage() == "Конфигурация успешно загружена.");
            Assert.Equal(42, StaticData.Pribor.Zones[9].DelayFaultZone);
            Assert.Equal(enSourceConfig.File, StaticData.Pribor.sourceConfig);
        }

        [Fact]
        public void Set_time_writes_the_computer_clock_to_the_panel()
        {
            // Seeds the panel clock block with a fixed value, so a panel clock within 10 seconds
            // of the local clock can only come from the write.
            program.Panel.SetBlock(1, BitConverter.GetBytes(946684800));
            program.Click("btSetTime");
            int local = ProgramFixture.LocalClock();
            program.WaitFor(() => Math.Abs(program.Panel.Clock - local) < 10);
            // Only the date part of the label is compared, so a time a few seconds off still
            // matches.
            Assert.StartsWith("Время прибора: " + DateTime.Now.ToString("dd.MM.yyyy"), program.Do(() => ProgramFixture.Get<System.Windows.Forms.Label>(program.Form, "labTime").Text));
        }
    }
}
