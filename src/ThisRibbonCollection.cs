/*
 * Exposes the loaded Ribbon1 as a typed property, looked up through GetRibbon of the read-only
 * ribbon collection base class.
 */
namespace Word_Zeichenzahlermittlung
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "10.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisRibbonCollection : global::Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
    {
        internal Ribbon1 Ribbon1
        {
            get
            {
                return this.GetRibbon<Ribbon1>();
            }
        }
    }
}
