// Stand-in for the VSTO runtime's ribbon classes (Microsoft.Office.Tools.Ribbon), a host part that
// no package registry serves. The controls keep what is set on them. Events are raised only for a
// user's action, through the Perform... methods that the host calls; assigning Text or
// SelectedItem in code raises nothing, as in the VSTO runtime.
namespace Microsoft.Office.Tools.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public enum RibbonControlIdType
    {
        Custom,
        Office
    }

    public class RibbonControlId
    {
        public RibbonControlIdType ControlIdType { get; set; }
    }

    public class RibbonComponent : System.ComponentModel.Component
    {
        public string Name { get; set; }

        public void SuspendLayout()
        {
        }

        public void ResumeLayout(bool performLayout)
        {
        }

        public void PerformLayout()
        {
        }
    }

    public class RibbonControl : RibbonComponent
    {
        public string Label { get; set; }
        public string ScreenTip { get; set; }
        public string SuperTip { get; set; }
        public bool Enabled { get; set; } = true;
    }

    public class OfficeRibbon : RibbonComponent
    {
        public string RibbonType { get; set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public event EventHandler<RibbonUIEventArgs> Load;

        /// <summary>
        /// The host has loaded the ribbon.
        /// </summary>
        public void PerformLoad()
        {
            Load?.Invoke(this, new RibbonUIEventArgs());
        }
    }

    public class RibbonTab : RibbonControl
    {
        public RibbonControlId ControlId { get; } = new RibbonControlId();
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonControl
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public class RibbonLabel : RibbonControl
    {
    }

    public class RibbonSeparator : RibbonControl
    {
    }

    public class RibbonButton : RibbonControl
    {
        public event EventHandler<RibbonControlEventArgs> Click;

        /// <summary>
        /// The user clicks the button.
        /// </summary>
        public void PerformClick()
        {
            Click?.Invoke(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonDropDownItem
    {
        public string Label { get; set; }
    }

    public class RibbonDropDown : RibbonControl
    {
        public IList<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
        public RibbonDropDownItem SelectedItem { get; set; }
        public event EventHandler<RibbonControlEventArgs> SelectionChanged;

        /// <summary>
        /// The user picks an item; picking the selected one again changes nothing.
        /// </summary>
        public void PerformSelect(RibbonDropDownItem item)
        {
            if (item != SelectedItem)
            {
                SelectedItem = item;
                SelectionChanged?.Invoke(this, new RibbonControlEventArgs());
            }
        }
    }

    public class RibbonComboBox : RibbonControl
    {
        public IList<RibbonDropDownItem> Items { get; } = new List<RibbonDropDownItem>();
        public string Text { get; set; }
        public event EventHandler<RibbonControlEventArgs> TextChanged;

        /// <summary>
        /// The user types or picks a text; the box's own text again changes nothing.
        /// </summary>
        public void PerformTextChange(string text)
        {
            if (text != Text)
            {
                Text = text;
                TextChanged?.Invoke(this, new RibbonControlEventArgs());
            }
        }
    }

    /// <summary>
    /// The ribbons that the add-in hands to the host.
    /// </summary>
    public class RibbonReadOnlyCollection : IEnumerable<OfficeRibbon>
    {
        private readonly List<OfficeRibbon> ribbons = new List<OfficeRibbon>();

        public void Add(OfficeRibbon ribbon)
        {
            ribbons.Add(ribbon);
        }

        public T GetRibbon<T>()
        {
            return ribbons.OfType<T>().FirstOrDefault();
        }

        public IEnumerator<OfficeRibbon> GetEnumerator()
        {
            return ribbons.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
