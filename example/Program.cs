// Stands in for Word, the host of the add-in: opens a plain-text document (form feeds separate its
// sections), starts the add-in, prints its ribbon group and plays the user's actions typed one a
// line: a button's label clicks it, "<label>: <text>" types into the combo box or picks a
// drop-down item.
namespace Word_Zeichenzahlermittlung
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Office.Tools.Ribbon;

    public static class Program
    {
        public static void Main(string[] args)
        {
            Microsoft.Office.Interop.Word.Application word = new Microsoft.Office.Interop.Word.Application();
            word.ActiveDocument = new Microsoft.Office.Interop.Word.Document(System.IO.File.ReadAllText(args[0]));
            List<OfficeRibbon> ribbons = ThisAddIn.Start(word).ToList();
            List<RibbonGroup> groups = ribbons.SelectMany(r => r.Tabs).SelectMany(t => t.Groups).ToList();
            foreach (OfficeRibbon ribbon in ribbons)
            {
                Perform(ribbon.PerformLoad);
            }
            Print(groups);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] action = line.Split(new[] { ": " }, 2, StringSplitOptions.None);
                Perform(() =>
                {
                    switch (groups.SelectMany(g => g.Items).First(c => c.Label == action[0]))
                    {
                        case RibbonButton button:
                            button.PerformClick();
                            break;
                        case RibbonComboBox comboBox:
                            comboBox.PerformTextChange(action[1]);
                            break;
                        case RibbonDropDown dropDown:
                            dropDown.PerformSelect(dropDown.Items.First(i => i.Label == action[1]));
                            break;
                    }
                });
                Print(groups);
            }
        }

        /// <summary>
        /// Like Office, reports an error of the add-in and goes on.
        /// </summary>
        private static void Perform(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex);
            }
        }

        private static void Print(List<RibbonGroup> groups)
        {
            foreach (RibbonGroup group in groups)
            {
                Console.WriteLine("== " + group.Label + " ==");
                foreach (RibbonControl control in group.Items)
                {
                    Console.WriteLine(control.Label ?? "--");
                    switch (control)
                    {
                        case RibbonLabel label:
                            Console.WriteLine("    " + label.SuperTip);
                            break;
                        case RibbonComboBox comboBox:
                            Console.WriteLine("    " + comboBox.Text);
                            break;
                        case RibbonDropDown dropDown:
                            foreach (RibbonDropDownItem item in dropDown.Items)
                            {
                                Console.WriteLine((item == dropDown.SelectedItem ? "  * " : "    ") + item.Label);
                            }
                            break;
                    }
                }
            }
        }
    }
}
