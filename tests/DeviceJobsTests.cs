/*
 * Exercises the device block of the main window: adding devices that the simulated panel reports
 * as touched, moving and deleting them, and the zone filter of the device list. Devices are found
 * in the model by serial number and list items by the device they show, so a test can click the
 * row that belongs to a model object. A zone is selected before Add, and the tests check the two
 * zone rules stated in the expected messages: notifiers may only join the notification zone, and
 * only notifiers may join it.
 */
using System.Linq;
using LibrarySYRETIA.Classes;
using Vektor201.MyControls.DeviceList;
using Xunit;

namespace Vektor201.Tests
{
    /// <summary>
    /// Блок "Адресные устройства": добавление, перемещение, удаление, фильтр по зоне
    /// </summary>
    [Collection("Program")]
    public class DeviceJobsTests
    {
        readonly ProgramFixture program;

        public DeviceJobsTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Matches on serial bytes rather than on slot, because the slot an added device takes is
        /// not known; it returns null when nothing matches, as for a refused device.
        /// </summary>
        Device Find(byte[] serial) => program.Do(() => StaticData.Pribor.Devices.FirstOrDefault(x => ArrayOperation.CompareTwoArray(x.SerNumber, serial)));

        /// <summary>
        /// First throws if the device has no item in the list.
        /// </summary>
        UsItemDeviceList Item(Device device) => program.Do(() =>
            ProgramFixture.Get<UsDeviceList>(program.Form, "usDeviceList1").Controls.OfType<UsItemDeviceList>().First(x => x.CurrentDevice == device));

        [Fact]
        public void Device_touched_while_adding_joins_the_selected_zone_then_moves_and_is_deleted()
        {
            // Zone 4 is selected before Add, and the touched detector is expected to take that
            // zone.
            program.ClickZone(4);
            program.ClickBlock("contentBlockDevice", "btAddDevice");
            program.WaitPolling();
            byte[] serial = program.Panel.TouchDevice((byte)Device.EnTypeDevice.IP_T);
            program.WaitFor(() => Find(serial)?.NumberZone == 4);
            // A notifier touched outside the notification zone is refused with a message and never
            // appears in the model.
            byte[] siren = program.Panel.TouchDevice((byte)Device.EnTypeDevice.O_SZ);
            program.WaitFor(() => program.LastMessage() == "Оповещатели необходимо добавлять только в зону оповещения.");
            Assert.Null(Find(siren));
            program.ClickBlock("contentBlockDevice", "btOk");
            Device device = Find(serial);
            Assert.Equal(Device.EnTypeDevice.IP_T, device.Type);

            // Move and delete act on the item clicked in the list, so the item is clicked again
            // before each of them.
            program.UserClick(Item(device));
            program.ClickBlock("contentBlockDevice", "btMoveDevice");
            program.ClickZone(6);
            program.ClickBlock("contentBlockDevice", "btOk");
            Assert.Equal(6, device.NumberZone);

            program.UserClick(Item(device));
            program.ClickBlock("contentBlockDevice", "btDelDevice");
            program.ClickBlock("contentBlockDevice", "btOk");
            // The object held from before the delete now reports deletion after Ok.
            Assert.True(device.IsDelete());
        }

        [Fact]
        public void Notifier_joins_only_the_notification_zone()
        {
            // The reverse rule: in the notification zone the detector is refused with a message
            // and the siren is added.
            program.ClickZone(StaticData.ZoneNotificationNumber);
            program.ClickBlock("contentBlockDevice", "btAddDevice");
            program.WaitPolling();
            byte[] detector = program.Panel.TouchDevice((byte)Device.EnTypeDevice.IO_IK);
            program.WaitFor(() => program.LastMessage() == "В зону оповещения можно добавлять только оповещатели.");
            byte[] siren = program.Panel.TouchDevice((byte)Device.EnTypeDevice.O_SIREN);
            program.WaitFor(() => Find(siren) != null);
            program.ClickBlock("contentBlockDevice", "btOk");
            Assert.Null(Find(detector));
            Assert.Equal(StaticData.ZoneNotificationNumber, Find(siren).NumberZone);
        }

        [Fact]
        public void Zone_filter_shows_only_the_devices_of_the_selected_zone()
        {
            program.Do(() =>
            {
                // Devices[20] and Devices[21] are numbers 21 and 22 and are put into zones 8 and
                // 9; DrawForm rebuilds the list from the model.
                StaticData.Pribor.Devices[20].Type = Device.EnTypeDevice.IP_D;
                StaticData.Pribor.Devices[20].NumberZone = 8;
                StaticData.Pribor.Devices[21].Type = Device.EnTypeDevice.IP_D;
                StaticData.Pribor.Devices[21].NumberZone = 9;
                ProgramFixture.Get<UsDeviceList>(program.Form, "usDeviceList1").DrawForm(StaticData.Pribor.Devices);
            });
            program.ClickZone(8);
            var link = program.Do(() => ProgramFixture.Get<System.Windows.Forms.LinkLabel>(ProgramFixture.Get<object>(program.Form, "contentBlockDevice"), "llShowAllDevice"));
            bool Visible(int number) => program.Do(() => ProgramFixture.Get<UsDeviceList>(program.Form, "usDeviceList1").GetVisibleItems().Any(x => x.CurrentDevice.NumberDevice == number));
            // The link toggles between all devices and only those of the selected zone; because
            // the starting state is unknown, it is clicked once if device 22 (zone 9) is hidden.
            if (!Visible(22)) program.ClickLink(link);
            Assert.True(Visible(21) && Visible(22));
            // After one toggle only zone 8 is shown, so 21 stays and 22 goes.
            program.ClickLink(link);
            Assert.True(Visible(21));
            Assert.False(Visible(22));
            // A last click brings back the list of all devices for later tests that share the
            // fixture.
            program.ClickLink(link);
        }
    }
}
