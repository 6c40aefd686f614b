/*
 * Checks what startup leaves behind: window title, hidden splash panel, connection label,
 * identifier text, programming mode, zeroed module-0 outputs and the enabled read button.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace Vektor201.Tests
{
    [Collection("Program")]
    public class ProgramTests
    {
        readonly ProgramFixture program;

        public ProgramTests(ProgramFixture program)
        {
            this.program = program;
        }

        [Fact]
        public void Start_connects_to_the_panel_and_reads_the_configuration()
        {
            Form1 form = program.Form;
            Assert.Equal(StaticData.NameProgramm, program.Do(() => form.Text));
            program.WaitFor(() => !ProgramFixture.Get<Panel>(form, "panelSplash").Visible);
            Assert.Equal("Прибор подключен", program.Do(() => ProgramFixture.Get<Label>(form, "labIndicatorConnect").Text));
            Assert.Contains(BitConverter.ToString(program.Panel.GetBlock(0), 0, 0), program.Do(() => ProgramFixture.Get<Label>(form, "labInfoIdentificator").Text));
            Assert.True(StaticData.ModeProgramming);
            // These pairs were captured in the fixture constructor, before any test could alter
            // the device.
            Assert.All(program.StartOutputsAKP, x => Assert.Equal((0, 0), x));
            Assert.True(program.Do(() => ProgramFixture.Get<Button>(form, "btRead").Enabled));
        }
    }
}
