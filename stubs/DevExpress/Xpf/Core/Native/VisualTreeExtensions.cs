// Stand-in for the DevExpress VisualChildren extension, written from its caller in this tree
// (003_CoreGUI MessageBoxWindow): every element of the visual tree below an element, depth first.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace DevExpress.Xpf.Core.Native
{
    public static class VisualTreeExtensions
    {
        public static IEnumerable<DependencyObject> VisualChildren(this DependencyObject element, bool includeSelf)
        {
            if (includeSelf)
            {
                yield return element;
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                foreach (DependencyObject descendant in VisualChildren(VisualTreeHelper.GetChild(element, i), true))
                {
                    yield return descendant;
                }
            }
        }
    }
}
