// Stand-in for DevExpress.Xpf.Core.ThemePalette, written from its callers in this tree
// (004_PrivaraWindows Palettes): a named theme palette that keeps the colours set on it by name.
using System.Collections.Generic;
using System.Windows.Media;

namespace DevExpress.Xpf.Core
{
    public class ThemePalette
    {
        private readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public ThemePalette(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void SetColor(string name, Color color)
        {
            colors[name] = color;
        }
    }
}
