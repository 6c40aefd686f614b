/*
 * Adds a key through the key block of the main window while several zones are selected, then
 * changes its zones and deletes it. Keys are found in the model by identifier bytes, and their
 * zone set is read back from MaskZone as a comma-separated list such as "2,3".
 */
using System.Linq;
using LibrarySYRETIA.Classes;
using Vektor201.MyControls.KeyList;
using Xunit;

namespace Vektor201.Tests
{
    /// <summary>
    /// Блок "Ключи": добавление в выбранные зоны, изменение зон, удаление
    /// </summary>
    [Collection("Program")]
    public class KeyJobsTests
    {
        readonly ProgramFixture program;

        public KeyJobsTests(ProgramFixture program)
        {
            this.program = program;
        }

        Key Find(byte[] identificator) => program.Do(() => StaticData.Pribor.Keys.FirstOrDefault(x => ArrayOperation.CompareTwoArray(x.Identificator, identificator)));

        [Fact]
        public void Key_touched_while_adding_gets_the_selected_zones_never_the_notification_zone()
        {
            // With zones 2 and 3 and the notification zone selected, a touched key is refused with
            // a message and never appears in the model.
            program.ClickZone(2);
            program.ClickBlock("contentBlockKey", "btAddDevice");
            program.ClickZone(3);
            program.ClickZone(StaticData.ZoneNotificationNumber);
            program.WaitPolling();
            byte[] refused = program.Panel.TouchKey();
            program.WaitFor(() => program.LastMessage() == "Добавление ключей в зону оповещения запрещено.");
            // Clicking the notification zone again deselects it, and the next touched key is then
            // accepted.
            program.ClickZone(StaticData.ZoneNotificationNumber);
            program.WaitPolling();
            byte[] identificator = program.Panel.TouchKey();
            program.WaitFor(() => Find(identificator) != null);
            program.ClickBlock("contentBlockKey", "btOk");
            Key key = Find(identificator);
            Assert.Null(Find(refused));
            // The key gets exactly the zones that were still selected, 2 and 3.
            Assert.Equal("2,3", ArrayOperation.ConvertMaskBitToString(key.MaskZone, StaticData.CountZone));

            program.UserClick(program.Do(() => ProgramFixture.Get<UsKeyList>(program.Form, "usKeyList1").Controls.OfType<UsItemKeyList>().First(x => x.CurrentKey == key)));
            program.ClickBlock("contentBlockKey", "btMoveDevice");
            // Moving adds zone 5 to the existing set instead of replacing it: "2,3" becomes
            // "2,3,5".
            program.ClickZone(5);
            program.ClickBlock("contentBlockKey", "btOk");
            Assert.Equal("2,3,5", ArrayOperation.ConvertMaskBitToString(key.MaskZone, StaticData.CountZone));

            // The key's row is clicked again so that delete acts on it.
            program.UserClick(program.Do(() => ProgramFixture.Get<UsKeyList>(program.Form, "usKeyList1").Controls.OfType<UsItemKeyList>().First(x => x.CurrentKey == key)));
            program.ClickBlock("contentBlockKey", "btDelDevice");
            program.ClickBlock("contentBlockKey", "btOk");
            Assert.True(key.IsDelete());
        }
    }
}
