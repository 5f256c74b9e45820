// Stand-in for the DevExpress editor settings that the bar edit items of this tree (003_CoreGUI)
// carry: plain holders of the values the XAML sets. They are Freezables so that bindings set on
// them (RichEditControl="{Binding ElementName=...}") resolve through their owner.
using System;
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    public abstract class BaseEditSettings : Freezable
    {
        protected override Freezable CreateInstanceCore()
        {
            return (Freezable)Activator.CreateInstance(GetType());
        }
    }
}

namespace DevExpress.Xpf.Editors
{
    using DevExpress.Xpf.Editors.Settings;

    /// <summary>Settings of a font-name editor.</summary>
    public class FontEditSettings : BaseEditSettings
    {
    }

    /// <summary>Settings of a number editor limited to MinValue..MaxValue.</summary>
    public class SpinEditSettings : BaseEditSettings
    {
        public decimal MinValue { get; set; }

        public decimal MaxValue { get; set; }
    }
}
