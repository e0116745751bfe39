/*
 * Checks how the window takes its state from the configuration file and how
 * ConnectionConfiguration.Load reports a missing or broken file.
 */
using System.IO;
using System.Windows.Forms;
using LANDERA.DataTransfer.Konfiguration;
using LANDERA.DataTransfer.Utilities;
using Xunit;

namespace Nortazo.DataTransfer.Tests
{
    public class StartTests : TestBasis
    {
        [Fact]
        public void Start_uebernimmt_Benutzer_Passwort_und_letzte_Sprache()
        {
            // The password is stored encrypted and shown decrypted. The saved language de-DE
            // applies German texts from the first display.
            Konfiguration(user: "kunde@example.com", password: Encryption.EncryptString("geheim"), lastLanguage: "de-DE");

            var form = Starten();

            Assert.Equal("kunde@example.com", Element<TextBox>(form, "tb_User").Text);
            Assert.Equal("geheim", Element<TextBox>(form, "tb_Password").Text);
            Assert.Equal("Benutzer:", Element<Label>(form, "lbl_User").Text);
            Assert.Equal("Warte auf Geräteverbindung", Status(form));
            Assert.Equal(2, ((ToolStripMenuItem)Menue(form, "mi_Language")).DropDownItems.Count);
        }

        /// <summary>
        /// An empty root marked xsi:nil counts as having no URL, just like a file that holds only a
        /// user.
        /// </summary>
        [Theory]
        [InlineData(null, "mb_ConfigDoesNotExist")]
        [InlineData("<Config><ConnectionUri>", "mb_ConfigfileContainsInvalidXml")]
        [InlineData("<Config><User>kunde</User></Config>", "mb_ConfigDoesNotContainUrl")]
        [InlineData("<Config xsi:nil=\"true\" xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" />", "mb_ConfigDoesNotContainUrl")]
        public void Fehlerhafte_Konfiguration_nennt_ihren_Text(string inhalt, string textSchluessel)
        {
            // With no content, no file is written and Load finds none. The exception message is
            // the text key, not a translated text.
            if (inhalt != null)
            {
                File.WriteAllText(Path.Combine(Ordner, "config.xml"), inhalt);
            }

            var fehler = Assert.Throws<InvalidConfigFileException>(() => ConnectionConfiguration.Load());

            Assert.Equal(textSchluessel, fehler.Message);
        }

        [Fact]
        public void Fehlende_Konfiguration_meldet_und_schliesst_das_Fenster()
        {
            Form form = null;
            var meldungen = Beantworten(DialogResult.OK, () => form = Starten());

            // The window shows the default text for that key and then closes or hides itself.
            Assert.Equal(new[] { Language.DefaultUiTexts["mb_ConfigDoesNotExist"] }, meldungen);
            Assert.True(form.IsDisposed || !form.Visible);
        }
    }
}
