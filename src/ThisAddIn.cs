namespace Word_Zeichenzahlermittlung
{
    using Microsoft.Office.Tools.Ribbon;

    /// <summary>
    ///   The add-in's start: Word hands in its Application and gets the add-in's ribbons back.
    /// </summary>
    public class ThisAddIn
    {
        internal Microsoft.Office.Interop.Word.Application Application;

        public static RibbonReadOnlyCollection Start(Microsoft.Office.Interop.Word.Application application)
        {
            Globals.ThisAddIn = new ThisAddIn { Application = application };
            Globals.Ribbons = new ThisRibbonCollection { new Ribbon1() };
            return Globals.Ribbons;
        }
    }

    internal static class Globals
    {
        internal static ThisAddIn ThisAddIn;
        internal static ThisRibbonCollection Ribbons;
    }
}
