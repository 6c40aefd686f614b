/*
 * Tests the "Additional blocks" section end to end against the device simulator. The program first
 * writes its settings to the device and reads them back. The simulator's TouchBlock then stands in
 * for a relay block activating while the program is in add mode. Output 1 of the new block is
 * edited and confirmed, edited again and cancelled, and the block is finally deleted. After each
 * step the test checks the channel's stored bytes, the temporary zone mask and the structure of
 * the list controls.
 */
using System.Linq;
using System.Windows.Forms;
using LibrarySYRETIA.Classes;
using Vektor201.MyControls.ReleList;
using Xunit;
using static LibrarySYRETIA.Classes.ExtensionClassis;

namespace Vektor201.Tests
{
    /// <summary>
    /// Блок "Дополнительные блоки": добавление блока, выходы и их зоны (UsItemReleList), удаление
    /// </summary>
    [Collection("Program")]
    public class BlockJobsTests
    {
        readonly ProgramFixture program;

        public BlockJobsTests(ProgramFixture program)
        {
            this.program = program;
        }

        /// <summary>
        /// Finds the list control for a given block by reference, not by address, so it still works
        /// after other blocks are added.
        /// </summary>
        UsBlockItemRele BlockItem(BlockExtension block) => program.Do(() =>
            ProgramFixture.Get<UsReleList>(program.Form, "usReleList1").Controls.OfType<UsBlockItemRele>().First(x => x.CurrentBlock == block));

        UsItemReleList Output(BlockExtension block, int number) => program.Do(() => BlockItem(block).GetItemAll().First(x => x.CurrentRele.NumberToModule == number));

        void Select(ComboBox combo, int value) => program.Do(() => combo.SelectedItem = combo.Items.Cast<NV>().First(x => x.Value == value));

        [Fact]
        public void Touched_block_is_added_its_output_edited_or_cancelled_and_the_block_deleted()
        {
            // Each step waits for the packet queue to drain, so the read starts only after every
            // write packet has been sent.
            program.Click("btWrite");
            program.WaitQueue();
            program.Click("btRead");
            program.WaitQueue();
            program.ClickBlock("contentBlockRele", "btAddDevice");
            program.WaitPolling();
            byte[] serial = program.Panel.TouchBlock((byte)BlockExtension.EnTypeBlockExtension.BlockRele);
            BlockExtension block = null;
            // The condition also assigns block, so when the wait ends block holds the entry whose
            // identifier equals the random serial the simulator returned.
            program.WaitFor(() => (block = StaticData.Pribor.Blocks.FirstOrDefault(x => ArrayOperation.CompareTwoArray(x.Identificator, serial))) != null);
            program.ClickBlock("contentBlockRele", "btOk");
            Assert.Equal(BlockExtension.EnTypeBlockExtension.BlockRele, block.Type);

            program.UserClick(BlockItem(block));
            UsItemReleList output = Output(block, 1);
            ChannelConnect channel = output.CurrentRele;
            program.UserClick(output);
            program.ClickBlock("contentBlockRele", "btMoveDevice");
            Select(ProgramFixture.Get<ComboBox>(output, "cbType"), (int)ChannelConnect.EnTypeChannelCommunication.ZoneSostFire);
            Select(ProgramFixture.Get<ComboBox>(output, "cbDelay"), 5);
            program.ClickZone(7);
            program.ClickBlock("contentBlockRele", "btOk");

            // A fresh 58-byte buffer is filled. The asserts below expect the block address in byte
            // 0, the output type in byte 2 and the delay in byte 4.
            byte[] data = channel.GetBytes(new byte[58]);
            Assert.Equal(block.Address, data[0]);
            Assert.Equal((byte)ChannelConnect.EnTypeChannelCommunication.ZoneSostFire, data[2]);
            Assert.Equal(5, data[4]);
            Assert.Equal("7", ArrayOperation.ConvertMaskBitToString(channel.MaskZone, StaticData.CountZone));

            // This second edit ends in Cancel. The type and mask must stay as confirmed above, and
            // the zone-8 click is dropped from MaskZoneTemp.
            program.UserClick(output);
            program.ClickBlock("contentBlockRele", "btMoveDevice");
            Select(ProgramFixture.Get<ComboBox>(output, "cbType"), (int)ChannelConnect.EnTypeChannelCommunication.NoneUse);
            program.ClickZone(8);
            program.ClickBlock("contentBlockRele", "btCancel");
            Assert.Equal(ChannelConnect.EnTypeChannelCommunication.ZoneSostFire, channel.Type);
            Assert.Equal("7", ArrayOperation.ConvertMaskBitToString(channel.MaskZone, StaticData.CountZone));
            Assert.Equal(channel.MaskZone, output.MaskZoneTemp);
            // Module address 0 is the AKP. Its list is expected to show four outputs plus a single
            // settings item that can be selected.
            UsBlockItemRele akp = BlockItem(StaticData.Pribor.Blocks.First(x => x.Address == 0));
            Assert.Equal(4, program.Do(() => akp.GetVisibleItemAll().Count));
            UsItemReleDop settings = program.Do(() => akp.Controls.OfType<UsItemReleDop>().Single());
            program.UserClick(settings);
            Assert.True(settings.Select);

            program.UserClick(BlockItem(block));
            program.ClickBlock("contentBlockRele", "btDelDevice");
            program.ClickBlock("contentBlockRele", "btOk");
            Assert.True(block.IsDelete());
            // After deletion, every remaining block control must still show one item per channel
            // and exactly one settings item.
            program.Do(() => Assert.All(ProgramFixture.Get<UsReleList>(program.Form, "usReleList1").Controls.OfType<UsBlockItemRele>(), x =>
            {
                Assert.Equal(x.ListChannel.Count, x.GetItemAll().Count);
                Assert.Single(x.Controls.OfType<UsItemReleDop>());
            }));
        }
    }
}
