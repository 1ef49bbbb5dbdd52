// Globals and the registry are shared, so the tests run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Word_Zeichenzahlermittlung
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Office.Interop.Word;
    using Microsoft.Office.Tools.Ribbon;
    using Microsoft.Win32;
    using Xunit;

    /// <summary>
    /// Each test builds a fresh document, starts the add-in through ThisAddIn.Start and drives the
    /// ribbon through the Perform... methods as the host does, then checks the controls, the stored
    /// settings, a shown message box or an outgoing request.
    /// </summary>
    public class RibbonTests
    {
        /// <summary>
        /// Per-user registry key under which the tests write and read the settings "zeichenmax" and
        /// "gutachtenteil".
        /// </summary>
        private const string Key = @"SOFTWARE\Beispielautor\Studium\Word-Zeichenzahlermittlung";
        /// <summary>
        /// Splits at the form feeds into three sections; the third, "Text des Gutachtens.", is 20
        /// characters long with its spaces, the figure the load test expects against the 60000
        /// default.
        /// </summary>
        private const string ThreeSections = "Titel\fInhalt\fText des Gutachtens.";
        /// <summary>
        /// xUnit creates a new instance for each test, so each test gets its own Application, and
        /// Load replaces its ActiveDocument.
        /// </summary>
        private readonly Application word = new Application();

        public RibbonTests()
        {
            // Runs before each test so that settings stored by one test never reach the next;
            // passing false keeps a missing key from throwing.
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
        }

        /// <summary>
        /// Starts the add-in on a document made from the text and loads its ribbon, as Word does.
        /// </summary>
        private Ribbon1 Load(string text)
        {
            // Set before Start, because Start hands this Application to the add-in, which reads
            // the active document from it.
            word.ActiveDocument = new Document(text);
            // Single fails the test unless Start returns exactly one ribbon.
            Ribbon1 ribbon = (Ribbon1)ThisAddIn.Start(word).Single();
            // Raises Load, which the tests expect to fill the drop-down, the combo box and the
            // progress label.
            ribbon.PerformLoad();
            return ribbon;
        }

        private static void Store(string name, int value)
        {
            // CreateSubKey opens the key or creates it; an int is stored as a DWORD, so Stored
            // returns a boxed int.
            Registry.CurrentUser.CreateSubKey(Key).SetValue(name, value);
        }

        private static object Stored(string name)
        {
            return Registry.CurrentUser.OpenSubKey(Key).GetValue(name);
        }

        /// <summary>
        /// Clicks the button and returns the caption and text of the message box that it shows,
        /// after closing the box.
        /// </summary>
        private static string[] ShowBox(RibbonButton button)
        {
            string[] box = null;
            // A Windows Forms timer, so its Tick runs on the message loop that the modal box pumps
            // while PerformClick is still blocked inside the click handler.
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    // Polls every 50 ms for the first open form and takes it to be the box.
                    System.Windows.Forms.Form form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault();
                    if (form != null)
                    {
                        // Stopped first so no further tick reads a form that is closing.
                        timer.Stop();
                        // Mono keeps the message box's text in a private field.
                        box = new[] { form.Text, (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form) };
                        // Closing the box lets the click handler and PerformClick return.
                        form.Close();
                    }
                };
                timer.Start();
                button.PerformClick();
            }
            // Still null when the click opened no form.
            return box;
        }

        [Fact]
        public void LoadListsSectionsAndShowsProgressOfSectionThree()
        {
            Ribbon1 ribbon = Load(ThreeSections);

            Assert.Same(ribbon, Globals.Ribbons.Ribbon1);
            // One item per section, numbered from 1.
            Assert.Equal(new[] { "Abschnitt 1", "Abschnitt 2", "Abschnitt 3" }, ribbon.dropDown1.Items.Select(i => i.Label));
            Assert.Equal("Abschnitt 3", ribbon.dropDown1.SelectedItem.Label);
            // With nothing stored, the target is 60000.
            Assert.Equal("60000", ribbon.comboBox1.Text);
            // 20 of 60000 characters is under 1%, so 0% and no filled cells.
            Assert.Equal("Fortschritt: ░░░░░░░░░░ 0% von 60000 Zeichen", ribbon.label1.Label);
            Assert.StartsWith("20 von 60000 maximal möglichen Zeichen", ribbon.label1.SuperTip);
        }

        [Fact]
        public void LoadTakesStoredSettingsAndReportsMissingSection()
        {
            Store("zeichenmax", 100);
            Store("gutachtenteil", 5);

            Ribbon1 ribbon = Load("Titel\fText");

            // The stored target replaces the default.
            Assert.Equal("100", ribbon.comboBox1.Text);
            // Section 5 is past the document's two sections, yet it stays selected, labelled as
            // currently missing.
            Assert.Equal("Abschnitt 5 (aktuell nicht vorhanden)", ribbon.dropDown1.SelectedItem.Label);
            Assert.Equal("Fortschritt: Gutachtenteil nicht gefunden", ribbon.label1.Label);
        }

        [Fact]
        public void RefreshRebuildsSectionListAndCountsAgain()
        {
            Store("gutachtenteil", 3);
            Ribbon1 ribbon = Load("Titel\fText");
            Assert.Equal("Fortschritt: Gutachtenteil nicht gefunden", ribbon.label1.Label);

            // The new document has the stored section 3, so the refresh button has to rebuild the
            // list and count again.
            word.ActiveDocument = new Document(ThreeSections);
            ribbon.button1.PerformClick();

            Assert.Equal(new[] { "Abschnitt 1", "Abschnitt 2", "Abschnitt 3" }, ribbon.dropDown1.Items.Select(i => i.Label));
            Assert.Equal("Abschnitt 3", ribbon.dropDown1.SelectedItem.Label);
            Assert.Equal("Fortschritt: ░░░░░░░░░░ 0% von 60000 Zeichen", ribbon.label1.Label);
        }

        [Fact]
        public void AllResultsShowsCountsOfSection()
        {
            // The third section counts 3 words, 12 characters without spaces ("Ein" 3, "Satz." 5,
            // "Zwei" 4) and 13 with them, because the line break is not a plain space, and 2
            // paragraphs; with no notes, each inclusive figure equals the plain one.
            Ribbon1 ribbon = Load("Titel\fInhalt\fEin Satz.\nZwei");

            Assert.Equal(new[] { "Zählergebnisse für den Gutachtenteil",
                "Wörter: 3\nZeichen (keine Leerzeichen): 12\nZeichen (mit Leerzeichen): 13\nAbsätze: 2" +
                "\nWörter  (inkl. Fuß- und Endnoten sowie Textfeldern): 3" +
                "\nZeichen (keine Leerzeichen, inkl. Fuß- und Endnoten sowie Textfeldern): 12" +
                "\nZeichen (mit Leerzeichen, inkl. Fuß- und Endnoten sowie Textfeldern): 13" }, ShowBox(ribbon.button2));
        }

        [Fact]
        public void AllResultsReportsMissingSection()
        {
            Store("gutachtenteil", 5);
            Ribbon1 ribbon = Load(ThreeSections);

            Assert.Equal(new[] { "Zeichenzahl konnte nicht ermittelt werden", "Abschnitt 5 (Gutachtenteil) nicht vorhanden" }, ShowBox(ribbon.button2));
        }

        [Fact]
        public void TypedTargetIsStoredAndCountedAgainst()
        {
            Ribbon1 ribbon = Load(ThreeSections);

            // Typed text is stored as a number and used at once as the target.
            ribbon.comboBox1.PerformTextChange("45000");

            Assert.Equal(45000, Stored("zeichenmax"));
            Assert.Equal("Fortschritt: ░░░░░░░░░░ 0% von 45000 Zeichen", ribbon.label1.Label);
            // A fresh load reads the stored target back.
            Assert.Equal("45000", Load(ThreeSections).comboBox1.Text);
        }

        [Fact]
        public void InvalidTargetPutsTargetInForceBack()
        {
            Ribbon1 ribbon = Load(ThreeSections);

            // Text that is not a number is replaced with the target still in force, and the label
            // keeps that target.
            ribbon.comboBox1.PerformTextChange("abc");

            Assert.Equal("60000", ribbon.comboBox1.Text);
            Assert.Equal("Fortschritt: ░░░░░░░░░░ 0% von 60000 Zeichen", ribbon.label1.Label);
        }

        [Fact]
        public void PickedSectionIsStoredAndCounted()
        {
            Ribbon1 ribbon = Load(ThreeSections);

            // Picking the first item stores 1, since the stored section is 1-based.
            ribbon.dropDown1.PerformSelect(ribbon.dropDown1.Items[0]);

            Assert.Equal(1, Stored("gutachtenteil"));
            // Selecting must not add items to the list.
            Assert.Equal(3, ribbon.dropDown1.Items.Count);
            Assert.Equal("Abschnitt 1", ribbon.dropDown1.SelectedItem.Label);
            // Section 1 is "Titel", 5 characters.
            Assert.StartsWith("5 von 60000 maximal möglichen Zeichen", ribbon.label1.SuperTip);
        }

        [Fact]
        public void HelpAsksSystemToOpenHelpPage()
        {
            // Mono runs an executable found on PATH under the URL's own path.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string record = Path.Combine(dir, "record");
            // Mirrors the help page's address as a file path under the temporary folder, with
            // "http:" as a directory.
            string page = Path.Combine(dir, "http:", "link.example", "20150920-1");
            Directory.CreateDirectory(Path.GetDirectoryName(page));
            // The script writes its own path to a temporary file and renames it, so the record
            // never appears half written.
            File.WriteAllText(page, "#!/bin/sh\necho \"$0\" > " + record + ".tmp && mv " + record + ".tmp " + record + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + page).WaitForExit();
            string path = Environment.GetEnvironmentVariable("PATH");
            // Puts the folder first on PATH so the script is the program found.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + path);
            try
            {
                Load(ThreeSections).button3.PerformClick();
            }
            finally
            {
                // Restored even when the click throws.
                Environment.SetEnvironmentVariable("PATH", path);
            }

            // The process runs on its own, so this waits up to 100 × 100 ms = 10 s for the record.
            for (int i = 0; i < 100 && !File.Exists(record); i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal(dir + "/http://link.example/20150920-1\n", File.ReadAllText(record));
        }

        [Fact]
        public async Task RefreshPostsCountsWhenSendresultIsSet()
        {
            // Binding port 0 yields a free port; stopping the listener frees it for the
            // HttpListener.
            System.Net.Sockets.TcpListener free = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            using (HttpListener listener = new HttpListener())
            {
                // The proxy on this machine takes the request for hausarbeit.example.
                listener.Prefixes.Add("http://*:" + port + "/");
                listener.Start();
                Task<string[]> received = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    // Closing the response ends the add-in's request instead of leaving it
                    // waiting.
                    context.Response.Close();
                    return new[] { context.Request.HttpMethod + " " + context.Request.RawUrl, body };
                });
                IWebProxy proxy = WebRequest.DefaultWebProxy;
                // Routes the add-in's web requests to the listener; the old proxy is put back in
                // finally.
                WebRequest.DefaultWebProxy = new WebProxy("127.0.0.1", port);
                try
                {
                    Ribbon1 ribbon = Load(ThreeSections);
                    // The same object as ribbon, set through Globals as the add-in reaches it.
                    Globals.Ribbons.Ribbon1.sendresult = true;
                    ribbon.button1.PerformClick();
                }
                finally
                {
                    WebRequest.DefaultWebProxy = proxy;
                }

                // Fails after 10 s instead of hanging when no request arrives.
                Assert.Same(received, await Task.WhenAny(received, Task.Delay(10000)));
                string[] request = await received;
                // Through a proxy, RawUrl holds the absolute address.
                Assert.Equal("POST http://hausarbeit.example/", request[0]);
                // Splits the form-encoded body at & and = and decodes only the values.
                var fields = request[1].Split('&').Select(p => p.Split('=')).ToDictionary(p => p[0], p => WebUtility.UrlDecode(p[1]));
                Assert.Equal("-1", fields["itemid"]);
                Assert.Equal("aktuelle Zeichenzahl im Gutachtenteil", fields["itemtitle"]);
                // The posted text must match the result text for section 3 of the document in
                // force.
                Assert.Equal(new CountResults(word.ActiveDocument.Sections[3].Range).ergebnistext, fields["itemtext"]);
            }
        }

        [Fact]
        public void CountResultsCountMainTextAndAddEachNoteOnce()
        {
            Range range = new Range("Ein Satz.\nZwei");
            range.Footnotes.Add("Fußnote eins");
            range.Footnotes.Add("Fn");
            range.Endnotes.Add("Endnote");
            range.Fields.Add(new Field { Result = new Range("Seite 1") });

            CountResults count = new CountResults(range);

            Assert.Equal(new[] { 3, 12, 13, 2 }, new[] { count.Words, count.onlyNonSpace, count.onlyNonSteuerzeichen, count.Paragraphs });
            // Each note adds its own counts once: "Fußnote eins" 2/11/12, "Fn" 1/2/2, "Endnote"
            // 1/7/7, the field "Seite 1" 2/6/7, for 9 words, 38 and 41 characters.
            Assert.Equal(new[] { 3 + 2 + 1 + 1 + 2, 12 + 11 + 2 + 7 + 6, 13 + 12 + 2 + 7 + 7 },
                new[] { count.Words_withFootnotesEndnotesTextfields, count.onlyNonSpace_withFootnotesEndnotesTextfields, count.onlyNonSteuerzeichen_withFootnotesEndnotesTextfields });
        }

        [Fact]
        public void ProgressShowsCellsUpTo105Percent()
        {
            // 45000 of 60000 is 75%: seven cells of the first mark, one of the second and two of
            // the third.
            Assert.Equal("Fortschritt: ▓▓▓▓▓▓▓▒░░ 75% von 60000 Zeichen", Load("\f\f" + new string('x', 45000)).label1.Label);
            // 70000 of 60000 is 116.67%, shown as 116% and without cells, since it is beyond 105%.
            Assert.Equal("Fortschritt:  116% von 60000 Zeichen", Load("\f\f" + new string('x', 70000)).label1.Label);
        }

        [Fact]
        public void OnlyPlainSpacesCountWithSpaces()
        {
            // Only the one plain space counts as a space; tab, carriage return and line feed count
            // as control characters, so a, b, c, d and the space give 5.
            CountResults count = new CountResults(new Range("a b\tc\r\nd"));

            Assert.Equal(new[] { 4, 1, 3, 5 }, new[] { count.onlyNonSpace, count.onlySpaces, count.onlySteuerzeichen, count.onlyNonSteuerzeichen });
        }

        [Fact]
        public void NotesOfNotesAreNotCounted()
        {
            Range range = new Range("ab");
            range.Footnotes.Add("cd").Range.Footnotes.Add("efg");

            // "ab" and "cd" give 4; "efg", the footnote of the footnote, is left out.
            Assert.Equal(4, new CountResults(range).onlyNonSpace_withFootnotesEndnotesTextfields);
        }
    }
}
