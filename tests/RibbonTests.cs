// Globals and the registry are shared, so the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Word_Zeichenzahlermittlung
{
    using System.Linq;
    using Microsoft.Office.Interop.Word;
    using Microsoft.Win32;
    using Xunit;

    public class RibbonTests
    {
        private const string Key = @"SOFTWARE\Beispielautor\Studium\Word-Zeichenzahlermittlung";
        private const string ThreeSections = "Titel\fInhalt\fText des Gutachtens.";
        private readonly Application word = new Application();

        public RibbonTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }

        /// <summary>
        /// Starts the add-in on a document made from the text and loads its ribbon, as Word does.
        /// </summary>
        private Ribbon1 Load(string text)
        {
            word.ActiveDocument = new Document(text);
            Ribbon1 ribbon = (Ribbon1)ThisAddIn.Start(word).Single();
            ribbon.PerformLoad();
            return ribbon;
        }

        private static void Store(string name, int value)
        {
            Registry.CurrentUser.CreateSubKey(Key).SetValue(name, value);
        }

        [Fact]
        public void LoadListsSectionsAndShowsProgressOfSectionThree()
        {
            Ribbon1 ribbon = Load(ThreeSections);

            Assert.Same(ribbon, Globals.Ribbons.Ribbon1);
            Assert.Equal(new[] { "Abschnitt 1", "Abschnitt 2", "Abschnitt 3" }, ribbon.dropDown1.Items.Select(i => i.Label));
            Assert.Equal("Abschnitt 3", ribbon.dropDown1.SelectedItem.Label);
            Assert.Equal("60000", ribbon.comboBox1.Text);
            Assert.Equal("Fortschritt: ░░░░░░░░░░ 0% von 60000 Zeichen", ribbon.label1.Label);
            Assert.StartsWith("20 von 60000 maximal möglichen Zeichen", ribbon.label1.SuperTip);
        }

        [Fact]
        public void LoadTakesStoredSettingsAndReportsMissingSection()
        {
            Store("zeichenmax", 100);
            Store("gutachtenteil", 5);

            Ribbon1 ribbon = Load("Titel\fText");

            Assert.Equal("100", ribbon.comboBox1.Text);
            Assert.Equal("Abschnitt 5 (aktuell nicht vorhanden)", ribbon.dropDown1.SelectedItem.Label);
            Assert.Equal("Fortschritt: Gutachtenteil nicht gefunden", ribbon.label1.Label);
        }
    }
}
