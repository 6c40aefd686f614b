/*
 * Checks the main window itself: zone tactics edited in the tactics panel and how they land in the
 * configuration bytes, the fire algorithm box, the factory reset, the floating menu, and the
 * search that follows when the panel is unplugged. Tactic reads a named control inside
 * UsTakticaPanel1 on the UI thread. The constructor closes dialogs left by earlier tests.
 */
using System.Linq;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using Vektor201.MyControls.ListItems;
using Vektor201.MyControls.Menu;
using Vektor201.MyControls.TakticaPanel;
using Xunit;

namespace Vektor201.Tests
{
    /// <summary>
    /// Главное окно: меню, тактики зоны, алгоритм пожара, сброс прибора, отключение прибора
    /// </summary>
    [Collection("Program")]
    public class MainWindowJobsTests
    {
        readonly ProgramFixture program;

        public MainWindowJobsTests(ProgramFixture program)
        {
            this.program = program;
            program.CloseDialogs();
        }

        T Tactic<T>(string name) => program.Do(() => ProgramFixture.Get<T>(ProgramFixture.Get<UsTakticaPanel>(program.Form, "UsTakticaPanel1"), name));

        [Fact]
        public void Zone_tactics_edited_and_saved_reach_the_zone_block_cancel_keeps_them()
        {
            program.ClickZone(3);
            // панель зон при изменении размера рисуется заново, прежние зоны освобождаются
            Control zones = program.Do(() => ProgramFixture.Get<Control>(program.Form, "UsPanelZone1"));
            Control oldZone = program.Do(() => zones.Controls.OfType<MyControls.PanelZone.UsPanelZoneItem>().First());
            // OnResize is called directly, and the zone item taken before the call must then be
            // disposed.
            program.Do(() => ProgramFixture.Call(zones, "OnResize", System.EventArgs.Empty));
            Assert.True(oldZone.IsDisposed);
            // btMoveDevice opens the tactics of zone 3 for editing, and btOk commits them to
            // Zones[2].
            program.ClickBlock("contentBlockTaktic", "btMoveDevice");
            program.Do(() =>
            {
                Tactic<TextBox>("tbDescription").Text = "Склад";
                // DelayOut follows the selected index, so index 30 is read back as 30.
                Tactic<ComboBox>("cbDelayOut").SelectedIndex = 30;
                Tactic<CheckBox>("chbAutoTake").Checked = true;
            });
            program.ClickBlock("contentBlockTaktic", "btOk");
            Zone zone = StaticData.Pribor.Zones[2];
            Assert.Equal("Склад", zone.Description);
            Assert.Equal(30, zone.DelayOut);
            Assert.True(zone.AutoTake);
            byte[] data = program.Do(() => StaticData.Pribor.GetBytes(null));
            // Zone 3 maps to block 351 + 2 of 58 bytes: byte 1 holds DelayOut 30, byte 0 must have
            // both 0x10 and 0x01 set, and the description sits in block 1024 + 2.
            Assert.Equal(30, data[(351 + 2) * 58 + 1]);
            Assert.Equal(0x11, data[(351 + 2) * 58] & 0x11);
            Assert.Equal("Склад", ArrayOperation.AsciiArrayToStringNo255And0(data.Skip((1024 + 2) * 58).Take(58).ToArray()));

            program.ClickBlock("contentBlockTaktic", "btMoveDevice");
            program.Do(() => Tactic<ComboBox>("cbDelayOut").SelectedIndex = 40);
            // Cancel drops the index-40 edit: the zone keeps 30, the box is reset to 30, and the
            // controls are disabled again.
            program.ClickBlock("contentBlockTaktic", "btCancel");
            Assert.Equal(30, zone.DelayOut);
            Assert.Equal(30, program.Do(() => Tactic<ComboBox>("cbDelayOut").SelectedIndex));
            Assert.False(program.Do(() => Tactic<Panel>("panelControls").Enabled));
        }

        [Fact]
        public void Fire_algorithm_chosen_in_the_box_is_sent_in_the_CB_block()
        {
            // Index 2 maps to AlgoritmC in the model, and after a write byte 3 of block 53 must be
            // 2.
            program.Do(() => ProgramFixture.Get<ComboBox>(program.Form, "cbAlgoritmFire").SelectedIndex = 2);
            Assert.Equal(PriborObj.enAlgoritmFire.AlgoritmC, StaticData.Pribor.AlgoritmFire);
            program.Click("btWrite");
            program.WaitFor(() => program.Panel.GetBlock(53)[3] == 2);
            program.WaitQueue();
        }

        [Fact]
        public void Factory_reset_writes_the_defaults_to_the_panel()
        {
            // Block 190 gets a device with a nonzero type and block 61 is cleared, so that the
            // reset can be seen to write type 0, ZoneSostFire into block 61 byte 2, and 255 into
            // block 111 byte 0.
            byte[] device = new byte[58];
            device[0] = 0x77;
            device[5] = (byte)Device.EnTypeDevice.IP_R;
            program.Panel.SetBlock(190, device);
            program.Panel.SetBlock(61, new byte[58]);
            program.Click("btResetConfig");
            program.WaitFor(() => program.Panel.GetBlock(61)[2] == (byte)ChannelConnect.EnTypeChannelCommunication.ZoneSostFire);
            program.WaitQueue();
            // The reset is expected to ask for confirmation before it writes.
            Assert.StartsWith("Вы действительно хотите привести прибор", program.Do(() => program.Messages.First(x => x.StartsWith("Вы действительно хотите привести"))));
            Assert.Equal(255, program.Panel.GetBlock(111)[0]);
            Assert.Equal(0, program.Panel.GetBlock(190)[5]);
        }

        [Fact]
        public void Floating_menu_opens_runs_an_item_and_closes()
        {
            usMenu menu = ProgramFixture.Get<usMenu>(program.Form, "usMenu1");
            // The menu is expected to grow to a height of 450 when opened and to shrink back to 30
            // once an item has run.
            program.UserClick(program.Do(() => ProgramFixture.Get<Panel>(menu, "panelButtonMenu")));
            program.WaitFor(() => menu.Height == 450);
            usItemListItems item = program.Do(() => ProgramFixture.Get<Control>(menu, "usMenuListItems").Controls.OfType<usItemListItems>()
                .First(x => ProgramFixture.Get<ItemForMenu>(x, "CurrentItem").ValueItem == EnTypeItemsMenu.SetDateTime));
            // The same fixed clock seed as in the set-time test, so a clock close to local time
            // proves that the menu item wrote it.
            program.Panel.SetBlock(1, System.BitConverter.GetBytes(946684800));
            program.UserClick(item);
            program.WaitFor(() => menu.Height == 30);
            int local = ProgramFixture.LocalClock();
            program.WaitFor(() => System.Math.Abs(program.Panel.Clock - local) < 10);
        }

        [Fact]
        public void Unplugged_panel_is_searched_for_and_found_again()
        {
            Label indicator = ProgramFixture.Get<Label>(program.Form, "labIndicatorConnect");
            // While the panel is unplugged the indicator shows the search text and writing is
            // disabled; after Plug both are restored.
            program.Panel.Unplug();
            program.WaitFor(() => indicator.Text == "Поиск прибора");
            Assert.False(program.Do(() => ProgramFixture.Get<Button>(program.Form, "btWrite").Enabled));
            program.Panel.Plug();
            program.WaitFor(() => indicator.Text == "Прибор подключен");
            program.WaitFor(() => ProgramFixture.Get<Button>(program.Form, "btWrite").Enabled);
        }
    }
}
