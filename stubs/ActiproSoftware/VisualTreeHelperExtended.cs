// A stand-in for Actipro's VisualTreeHelperExtended: only the member that src/ calls.
using System;
using System.Windows;
using System.Windows.Media;

namespace ActiproSoftware.Windows.Media
{
    public static class VisualTreeHelperExtended
    {
        /// <summary>
        /// Walks the visual tree up from the element and returns the nearest ancestor of the given
        /// type (or one deriving from it), or null when there is none.
        /// </summary>
        public static DependencyObject GetAncestor(DependencyObject element, Type ancestorType)
        {
            DependencyObject ancestor = VisualTreeHelper.GetParent(element);
            while (ancestor is not null && !ancestorType.IsInstanceOfType(ancestor))
                ancestor = VisualTreeHelper.GetParent(ancestor);
            return ancestor;
        }
    }
}
