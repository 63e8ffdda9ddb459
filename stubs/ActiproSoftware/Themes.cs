// A stand-in for Actipro's theme catalog types: only the members that src/ uses.
using System;
using System.Collections.Generic;

namespace ActiproSoftware.Windows.Themes
{
    /// <summary>
    /// A catalog of resource dictionaries that a theme manager merges for the themes each names.
    /// </summary>
    public abstract class ThemeCatalogBase
    {
        public abstract IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences { get; }
    }

    /// <summary>
    /// Points at a resource dictionary and names the themes it is used with.
    /// </summary>
    public class ThemedResourceDictionaryReference
    {
        public Uri LocationUri { get; set; }

        public IList<string> Themes { get; set; }
    }

    public enum ThemeName
    {
        AeroNormalColor,
        OfficeBlue,
        OfficeSilver
    }
}
