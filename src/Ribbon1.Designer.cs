namespace Word_Zeichenzahlermittlung
{
    partial class Ribbon1
    {
        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button1;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label1;
        internal Microsoft.Office.Tools.Ribbon.RibbonDropDown dropDown1;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox comboBox1;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button3;

        /// <summary>
        ///   Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item0 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item1 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item2 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item3 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item4 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item5 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item6 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item7 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item8 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item9 = new Microsoft.Office.Tools.Ribbon.RibbonDropDownItem();
            this.tab1 = new Microsoft.Office.Tools.Ribbon.RibbonTab();
            this.group1 = new Microsoft.Office.Tools.Ribbon.RibbonGroup();
            this.dropDown1 = new Microsoft.Office.Tools.Ribbon.RibbonDropDown();
            this.comboBox1 = new Microsoft.Office.Tools.Ribbon.RibbonComboBox();
            this.label1 = new Microsoft.Office.Tools.Ribbon.RibbonLabel();
            this.separator1 = new Microsoft.Office.Tools.Ribbon.RibbonSeparator();
            this.button3 = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.button2 = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.button1 = new Microsoft.Office.Tools.Ribbon.RibbonButton();
            this.tab1.SuspendLayout();
            this.group1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.group1);
            this.tab1.Label = "TabAddIns";
            this.tab1.Name = "tab1";
            // 
            // group1
            // 
            this.group1.Items.Add(this.dropDown1);
            this.group1.Items.Add(this.comboBox1);
            this.group1.Items.Add(this.label1);
            this.group1.Items.Add(this.separator1);
            this.group1.Items.Add(this.button3);
            this.group1.Items.Add(this.button2);
            this.group1.Items.Add(this.button1);
            this.group1.Label = "Zeichenzahlermittlung (Gutachtenteil)";
            this.group1.Name = "group1";
            // 
            // dropDown1
            // 
            this.dropDown1.Label = "Gutachtenteil ist";
            this.dropDown1.Name = "dropDown1";
            this.dropDown1.ScreenTip = "Abschnitt Gutachtenteil";
            this.dropDown1.SuperTip = "Wählen Sie hier den Dokumentenabschnitt, dessen Inhalt Grundlage der Zeichenzahle" +
    "rmittlung ist (Gutachtenteil)";
            this.dropDown1.SelectionChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.dropDown1_SelectionChanged);
            // 
            // comboBox1
            // 
            item0.Label = "1000";
            item1.Label = "10000";
            item2.Label = "20000";
            item3.Label = "30000";
            item4.Label = "40000";
            item5.Label = "50000";
            item6.Label = "60000";
            item7.Label = "70000";
            item8.Label = "80000";
            item9.Label = "90000";
            this.comboBox1.Items.Add(item0);
            this.comboBox1.Items.Add(item1);
            this.comboBox1.Items.Add(item2);
            this.comboBox1.Items.Add(item3);
            this.comboBox1.Items.Add(item4);
            this.comboBox1.Items.Add(item5);
            this.comboBox1.Items.Add(item6);
            this.comboBox1.Items.Add(item7);
            this.comboBox1.Items.Add(item8);
            this.comboBox1.Items.Add(item9);
            this.comboBox1.Label = "Zielzeichenzahl";
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.ScreenTip = "Zielzeichenzahl";
            this.comboBox1.SuperTip = "Geben Sie hier die Zahl der Zeichen an, die einem Fortschritt von 100% entspreche" +
    "n";
            this.comboBox1.Text = null;
            this.comboBox1.TextChanged += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.comboBox1_TextChanged);
            // 
            // label1
            // 
            this.label1.Label = "Fortschritt: bitte erst aktualisieren";
            this.label1.Name = "label1";
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // button3
            // 
            this.button3.Label = "Hilfe";
            this.button3.Name = "button3";
            this.button3.ScreenTip = "Internethilfe";
            this.button3.SuperTip = "ruft Hilfeseite auf hilfe.example auf";
            this.button3.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Label = "alle Ergebnisse";
            this.button2.Name = "button2";
            this.button2.ScreenTip = "Zählergebnisse";
            this.button2.SuperTip = "zeigt die nach verschiedenen Zählweisen ermittelten Zeichenzahlen in einem neuen" +
    " Fenster an";
            this.button2.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.button2_Click);
            // 
            // button1
            // 
            this.button1.Label = "aktualisieren";
            this.button1.Name = "button1";
            this.button1.ScreenTip = "Ansicht aktualisieren";
            this.button1.SuperTip = "aktualisiert die in diesem Abschnitt angezeigten Daten";
            this.button1.Click += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonControlEventArgs>(this.button1_Click);
            // 
            // Ribbon1
            // 
            this.Name = "Ribbon1";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tab1);
            this.Load += new System.EventHandler<Microsoft.Office.Tools.Ribbon.RibbonUIEventArgs>(this.Ribbon1_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.group1.ResumeLayout(false);
            this.group1.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
