/*
 * Adds a Word ribbon group that measures one chosen document section against a target character
 * count. The section index and the target live in fields. They are read from the per-user registry
 * on load and written back whenever the user changes either one. Every handler except
 * button2_Click rebuilds the section list with doSectionUpdate before recounting with doCount.
 * CountResults classifies each character of the section text and builds child results for
 * footnotes, endnotes and fields. The totals from those results drive the progress label, the
 * message box and an optional HTTP post.
 */
namespace Word_Zeichenzahlermittlung
{
    using System;
    using Microsoft.Office.Tools.Ribbon;

    /// <summary>
    ///   Microsoft Office 2007 Fluent Ribbon user interface (UI) customization
    /// class.
    /// </summary>
    public partial class Ribbon1 : OfficeRibbon
    {
        /// <summary>
        ///   Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Character count that equals 100% in updatefortschritt; loadRegistry and
        /// comboBox1_TextChanged replace it only with values above 0.
        /// </summary>
        public int zeichenmax = 60000;
        /// <summary>
        /// Word section index, starting at 1, whose text is counted. It may name a section the
        /// active document lacks, which doSectionUpdate shows as a placeholder entry and doCount
        /// reports as not found.
        /// </summary>
        public int gutachtenteil = 3;
        /// <summary>
        /// Read only by button1_Click; the load and change handlers always pass false to doCount.
        /// </summary>
        public bool sendresult = false;

        /// <summary>
        /// Target for Int32.TryParse, which writes it even when parsing fails, so only zeichenmax
        /// holds the target in force.
        /// </summary>
        private int _zeichenMax = 0;

        public Ribbon1()
        {
            InitializeComponent();
        }

        private void Ribbon1_Load(object sender, RibbonUIEventArgs e)
        {
            // The registry is read first so that the stored section and target are in place before
            // the dropdown is built and the first count runs. Passing false twice means loading
            // neither opens a message box nor posts.
            loadRegistry();
            doSectionUpdate();
            doCount(false,false);
        }

        private void button1_Click(object sender, RibbonControlEventArgs e)
        {
            // The section list is rebuilt because the document may have gained or lost sections
            // since the last refresh.
            doSectionUpdate();
            doCount(false,sendresult);
        }

        private void button2_Click(object sender, RibbonControlEventArgs e)
        {
            // Shows every count in a message box without rebuilding the section list.
            doCount(true,false);
        }

        private void loadRegistry()
        {
            // OpenSubKey returns null when nothing has been saved yet; then both defaults remain.
            Microsoft.Win32.RegistryKey wordkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Beispielautor\Studium\Word-Zeichenzahlermittlung");
            if(wordkey != null)
            {
                // GetValue gives null for a missing value, and the unboxing cast then throws, as
                // it does for a non-integer value; the empty catch keeps the default.
                try
                {
                    // get current entry in registry; a target below 1 keeps the default
                    int storedmax = (int)wordkey.GetValue("zeichenmax");
                    if (storedmax > 0)
                    {
                        zeichenmax = storedmax;
                    }
                }
                catch
                {
                }

                // This has its own try block, so a failed target read does not stop the section
                // from loading. Unlike the target, any stored integer is accepted, including 0,
                // which doSectionUpdate then lists as not present.
                try
                {
                    // get current entry in registry
                    gutachtenteil = (int)wordkey.GetValue("gutachtenteil");
                }
                catch
                {
                }
                wordkey.Close();
            }
            // Runs even when the key is missing, so the box always shows the target in force.
            comboBox1.Text = zeichenmax.ToString();
        }

        private void doSectionUpdate()
        {
            try
            {
                // Records whether the stored section index matched an existing section during the
                // loop.
                bool isitemfound = false;
                // clear dropdown list
                dropDown1.Items.Clear();

                // prepare list with every section of the document
                foreach (Microsoft.Office.Interop.Word.Section s in Globals.ThisAddIn.Application.ActiveDocument.Sections)
                {
                    // get index number
                    int i = s.Index;

                    // add to gui select
                    RibbonDropDownItem newitem = new RibbonDropDownItem();
                    // The format "Abschnitt N" is what dropDown1_SelectionChanged strips to get N
                    // back, so both places must change together.
                    newitem.Label = "Abschnitt " + i;
                    dropDown1.Items.Add(newitem);

                    if (i == this.gutachtenteil)
                    {
                        isitemfound = true;
                        // Selects the entry of the stored section so that the dropdown matches
                        // gutachtenteil.
                        dropDown1.SelectedItem = newitem;
                    }
                } // end foreach

                // set selection made?
                if (!isitemfound)
                {
                    // Keeps the stored setting visible when the document has fewer sections. For
                    // example, index 3 in a two-section document lists "Abschnitt 1", "Abschnitt
                    // 2", then "Abschnitt 3 (aktuell nicht vorhanden)" selected.
                    RibbonDropDownItem newitem = new RibbonDropDownItem();
                    newitem.Label = "Abschnitt " + this.gutachtenteil + " (aktuell nicht vorhanden)";
                    dropDown1.Items.Add(newitem);
                    dropDown1.SelectedItem = newitem;
                }
            }
            catch
            {
                // Reached when the active document or its sections cannot be read. Items added
                // before the failure stay in the list, and the dropdown is disabled.
                RibbonDropDownItem newitem = new RibbonDropDownItem();
                newitem.Label = "Fehler: Abschnitte konnten nicht ermittelt werden.";
                dropDown1.Items.Add(newitem);
                dropDown1.SelectedItem = newitem;
                dropDown1.Enabled = false;
            }
        }

        /// <summary>
        /// showresult opens a message box with all counts; the sendresult parameter hides the field
        /// of the same name and controls the post.
        /// </summary>
        private void doCount(bool showresult,bool sendresult)
        {
            // Tips are cleared first so that a failed count does not keep tips from an earlier
            // success.
            label1.SuperTip = label1.ScreenTip = "";
            try
            {
                // search for correct section
                Microsoft.Office.Interop.Word.Section s = Globals.ThisAddIn.Application.ActiveDocument.Sections[gutachtenteil];
                // Also counts the footnotes, endnotes and fields within the section range.
                CountResults count = new CountResults(s.Range);

                // show results?
                if (showresult)
                {
                    System.Windows.Forms.MessageBox.Show(count.ergebnistext, "Zählergebnisse für den Gutachtenteil");
                }

                // update GUI
                updatefortschritt(count);

                // send results?
                if (sendresult)
                {
                    // The upload is synchronous, and using disposes the client afterwards; a
                    // network error also ends in the catch block below.
                    using (System.Net.WebClient client = new System.Net.WebClient())
                    {
                        // The full result text is posted on every refresh while sendresult is set.
                        // The response is not used.
                        client.UploadValues("http://hausarbeit.example/", new System.Collections.Specialized.NameValueCollection()
                        {
                            { "itemid", "-1" },
                            { "itemtitle", "aktuelle Zeichenzahl im Gutachtenteil" },
                            { "itemtext", count.ergebnistext }
                        });
                    }
                }

            }
            catch
            {
                // show error
                if (showresult)
                {
                    // Only shown when the user asked for results through button2.
                    System.Windows.Forms.MessageBox.Show("Abschnitt " + this.gutachtenteil + " (Gutachtenteil) nicht vorhanden", "Zeichenzahl konnte nicht ermittelt werden");
                }

                // update GUI
                if (label1.Label.Contains("aktualisieren"))
                {
                    // The label is replaced only while it still shows the designer's initial
                    // "bitte erst aktualisieren" text. After a successful count or this message,
                    // later failures leave the label text as it was, with tips already cleared.
                    label1.Label = "Fortschritt: Gutachtenteil nicht gefunden";
                    label1.ScreenTip = "Gutachtenteil nicht gefunden";
                    label1.SuperTip = "Zum Zeitpunkt der letzten Aktualisierung war der oben als Gutachtenteil eingestellte Abschnitt nicht im aktuellen Dokument vorhanden.\nPrüfen Sie, ob der eingestellte Abschnitt vorhanden ist und aktualisieren Sie anschließend diese Ansicht.";
                }
            }
            
        }

        /// <summary>
        /// Builds a ten-cell bar, one cell per 10 percent, from the total that includes footnotes,
        /// endnotes and fields.
        /// </summary>
        private void updatefortschritt(CountResults res)
        {
            this.label1.Label = "Fortschritt: ";
            this.label1.ScreenTip = "Fortschritt";

            // Integer truncation: 45,000 of 60,000 characters gives 75. The target is always
            // above 0, so the division is defined.
            int prozent = (int)(((double)res.onlyNonSteuerzeichen_withFootnotesEndnotesTextfields / zeichenmax) * 100.0);
            label1.SuperTip = "" + res.onlyNonSteuerzeichen_withFootnotesEndnotesTextfields + " von " + this.zeichenmax + " maximal möglichen Zeichen (mit Leerzeichen, inkl. Fuß- und Endnoten sowie Textfelder) erreicht (=" + prozent  + "%).";
            string output = "";
            for (int i = 0; i < 10; i++)
            {
                int start = i * 10;
                int end = start + 10;
                // Trace for 75%: the cells ending at 10 through 70 are full (▓), the cell ending
                // at 80 is within 5 points so it is half (▒), and the cells ending at 90 and 100
                // are empty (░). The result is ▓▓▓▓▓▓▓▒░░.
                if (prozent - end >= 0)
                    output += "▓";
                else if (prozent - end >= -5)
                    output += "▒";
                else
                    output += "░";

                // Above 105% the bar is wiped on every pass, so for example at 120% only the
                // percentage and the target appear.
                if (prozent > 105)
                {
                    output = "";
                }
            }
            // Appends to the "Fortschritt: " prefix set at the start of the method.
            label1.Label = label1.Label + output + " " + prozent + "% von " + this.zeichenmax + " Zeichen";
            
        }

        private void button3_Click(object sender, RibbonControlEventArgs e)
        {
            // Hands the address to the system's default handler.
            System.Diagnostics.Process.Start("http://link.example/20150920-1");
        }

        /// <summary>
        /// Reverting the text leaves both the registry and the working target unchanged; either way
        /// the view is rebuilt and recounted.
        /// </summary>
        private void comboBox1_TextChanged(object sender, RibbonControlEventArgs e)
        {
            // On bad input the box reverts to the target in force.
            if (!Int32.TryParse(comboBox1.Text, out this._zeichenMax) || this._zeichenMax <= 0)
            {
                comboBox1.Text = this.zeichenmax.ToString();
            }
            else
            {
                // Only a number above 0 is copied into the working target and saved per user.
                this.zeichenmax = this._zeichenMax;

                // speichere in Registry
                Microsoft.Win32.RegistryKey wordkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Beispielautor\Studium\Word-Zeichenzahlermittlung");
                // CreateSubKey opens the key or creates it on the first save, so loadRegistry
                // finds the value next time.
                wordkey.SetValue("zeichenmax", this.zeichenmax);
                wordkey.Close();
            }

            // update view immediately
            doSectionUpdate();
            doCount(false, false);
        }

        private void dropDown1_SelectionChanged(object sender, RibbonControlEventArgs e)
        {
            // Maps the chosen label back to its section number, stores it per user and recounts.
            string x = dropDown1.SelectedItem.Label;
            // "Abschnitt 3 (aktuell nicht vorhanden)" becomes "3"; only the two label formats
            // built by doSectionUpdate reduce to a number here.
            x = x.Replace("Abschnitt ", "").Replace(" (aktuell nicht vorhanden)", "");
            this.gutachtenteil = int.Parse(x);

            // speichere in Registry
            Microsoft.Win32.RegistryKey wordkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"SOFTWARE\Beispielautor\Studium\Word-Zeichenzahlermittlung");
            // An int is stored as a DWORD, which the unboxing cast in loadRegistry reads back.
            wordkey.SetValue("gutachtenteil", this.gutachtenteil);
            wordkey.Close();

            // update view immediately
            doSectionUpdate();
            doCount(false, false);
        }
    }

    /// <summary>
    /// Counts for one Word range, plus child results for its footnotes, endnotes and fields that
    /// the *_withFootnotesEndnotesTextfields totals add in.
    /// </summary>
    public class CountResults
    {
        public int allCharacters {get;set;}
        public int Words {get;set;}
        public int Paragraphs { get; set; }
        public int Footnotes { get; set; }
        public int Endnotes { get; set; }
        public int Textfields { get; set; }
        public int onlyNonSpace {get;set;}
        public int onlySpaces { get; set; }
        public int onlySteuerzeichen { get; set; }
        /// <summary>
        /// Counts characters including ordinary spaces but excluding other whitespace such as tabs
        /// or paragraph marks.
        /// </summary>
        public int onlyNonSteuerzeichen {
            get { return (this.onlyNonSpace + this.onlySpaces); }
        }

        /// <summary>
        /// Never null after construction; empty in nested results, because those are built with
        /// nonrecursive set.
        /// </summary>
        public System.Collections.Generic.List<CountResults> FootnotesCount { get; set; }
        public System.Collections.Generic.List<CountResults> EndnotesCount { get; set; }
        public System.Collections.Generic.List<CountResults> TextfieldsCount { get; set; }

        public CountResults(Microsoft.Office.Interop.Word.Range r, bool nonrecursive = false)
        {
            // These are Word's own counts, kept apart from the classification loop below.
            this.allCharacters = r.Characters.Count;
            this.Words = r.Words.Count;
            this.Paragraphs = r.Paragraphs.Count;
            this.Footnotes = 0;
            this.Endnotes = 0;
            this.Textfields = 0;

            onlyNonSpace = 0;
            onlySpaces = 0;
            onlySteuerzeichen = 0;

            string s = r.Text;
            for (int i=0;i < s.Length;++i)
            {
                char x = s[i];

                // Any whitespace other than U+0020, including non-breaking spaces, counts as
                // onlySteuerzeichen. For example, "Ab c\t\r" gives 3 non-space, 1 space and 2
                // Steuerzeichen, so onlyNonSteuerzeichen is 4.
                if (!Char.IsWhiteSpace(x))
                {
                    // is no space
                    this.onlyNonSpace += 1;
                }
                else if(x == ' ')
                {
                    this.onlySpaces += 1;
                }
                else
                {
                    this.onlySteuerzeichen += 1;
                }
            }

            this.FootnotesCount = new System.Collections.Generic.List<CountResults>();
            this.EndnotesCount = new System.Collections.Generic.List<CountResults>();
            this.TextfieldsCount = new System.Collections.Generic.List<CountResults>();
            // recursive nested arrays
            if (!nonrecursive)
            {
                // Children are built with nonrecursive set, so their own footnotes, endnotes and
                // fields are not counted.
                foreach (Microsoft.Office.Interop.Word.Footnote fn in r.Footnotes)
                {
                    this.Footnotes += 1;
                    this.FootnotesCount.Add(new CountResults(fn.Range,true));
                }
                foreach (Microsoft.Office.Interop.Word.Endnote en in r.Endnotes)
                {
                    this.Endnotes += 1;
                    this.EndnotesCount.Add(new CountResults(en.Range, true));
                }
                // A field counts with the text it shows, its result.
                foreach (Microsoft.Office.Interop.Word.Field f in r.Fields)
                {
                    this.Textfields += 1;
                    this.TextfieldsCount.Add(new CountResults(f.Result, true));
                }
            }
        }


        /// <summary>
        /// Adds each child's own count to this range's count; children have empty lists, so the sum
        /// goes only one level deep.
        /// </summary>
        public int onlyNonSpace_withFootnotesEndnotesTextfields
        {
            get
            {
                int x = this.onlyNonSpace;
                foreach (CountResults c in this.FootnotesCount)
                {
                    x += c.onlyNonSpace;
                }
                foreach (CountResults c in this.EndnotesCount)
                {
                    x += c.onlyNonSpace;
                }
                foreach (CountResults c in this.TextfieldsCount)
                {
                    x += c.onlyNonSpace;
                }
                return x;
            }
        }
        public int onlyNonSteuerzeichen_withFootnotesEndnotesTextfields
        {
            get
            {
                int x = this.onlyNonSteuerzeichen;
                foreach (CountResults c in this.FootnotesCount)
                {
                    x += c.onlyNonSteuerzeichen;
                }
                foreach (CountResults c in this.EndnotesCount)
                {
                    x += c.onlyNonSteuerzeichen;
                }
                foreach (CountResults c in this.TextfieldsCount)
                {
                    x += c.onlyNonSteuerzeichen;
                }
                return x;
            }
        }
        public int Words_withFootnotesEndnotesTextfields
        {
            get
            {
                int x = this.Words;
                foreach (CountResults c in this.FootnotesCount)
                {
                    x += c.Words;
                }
                foreach (CountResults c in this.EndnotesCount)
                {
                    x += c.Words;
                }
                foreach (CountResults c in this.TextfieldsCount)
                {
                    x += c.Words;
                }
                return x;
            }
        }

        /// <summary>
        /// Seven lines: the section alone comes first, then the totals; button2 shows this text and
        /// doCount posts it.
        /// </summary>
        public string ergebnistext
        {
            get
            {
                string text = "";
                text += "Wörter: " + this.Words;
                text += "\nZeichen (keine Leerzeichen): " + this.onlyNonSpace;
                text += "\nZeichen (mit Leerzeichen): " + this.onlyNonSteuerzeichen;
                text += "\nAbsätze: " + this.Paragraphs;
                text += "\nWörter  (inkl. Fuß- und Endnoten sowie Textfeldern): " + this.Words_withFootnotesEndnotesTextfields;
                text += "\nZeichen (keine Leerzeichen, inkl. Fuß- und Endnoten sowie Textfeldern): " + this.onlyNonSpace_withFootnotesEndnotesTextfields;
                text += "\nZeichen (mit Leerzeichen, inkl. Fuß- und Endnoten sowie Textfeldern): " + this.onlyNonSteuerzeichen_withFootnotesEndnotesTextfields;
                return text;
            }
        }
    }
}
