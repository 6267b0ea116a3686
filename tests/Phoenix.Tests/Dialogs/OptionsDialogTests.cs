/*
 * Checks that the options dialog edits Options.Instance itself: OK saves the change, and Cancel
 * restores the values held when the dialog opened.
 */
using System.Windows.Forms;
using PhoenixDLL.Class;
using PhoenixDLL.GUI;
using Xunit;

namespace Phoenix.Tests.Dialogs
{
    [Collection("Database")]
    public class OptionsDialogTests
    {
        [Fact]
        public void Ok_KeepsTheChangeAcrossARestart_CancelPutsBackTheValues()
        {
            TestDatabase.Create();
            Options.Instance.SMTPServer = "avant";
            Options.Instance.SMTPPort = 25;
            // Saves a known baseline to which Load and Cancel are compared.
            Options.Instance.Save();

            Gui.Modal(() => new fr_Options().ShowDialog(), lForm =>
            {
                Assert.Same(Options.Instance, Gui.Field<PropertyGrid>(lForm, "pg_PropertyGrid").SelectedObject);
                Options.Instance.SMTPServer = "smtp.ok";
                Gui.Click(lForm, "OK");
            });
            // The in-memory value is overwritten before Load, so the assertion can only pass if OK
            // saved "smtp.ok".
            Options.Instance.SMTPServer = "perdu";
            Options.Instance.Load();
            Assert.Equal("smtp.ok", Options.Instance.SMTPServer);

            Gui.Modal(() => new fr_Options().ShowDialog(), lForm =>
            {
                Options.Instance.SMTPServer = "annulé";
                Options.Instance.SMTPPort = 2525;
                Gui.Click(lForm, "Annuler");
            });
            Assert.Equal("smtp.ok", Options.Instance.SMTPServer);
            // The port is checked as well, so Cancel must restore every changed field, not only
            // the one OK had saved.
            Assert.Equal(25, Options.Instance.SMTPPort);
        }
    }
}
