/*
 * Supplies docking theme overrides for three themes, each pointing to a XAML dictionary named
 * after its theme in this assembly's ResourceDictionaries/DockingThemeOverride folder.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ActiproSoftware.Windows;
using ActiproSoftware.Windows.Themes;

namespace UXSharedResources.ResourceDictionaries
{
    public class CustomDockingThemeCatalog : ThemeCatalogBase
    {
        /// <summary>
        /// Static cache shared by all instances; it is filled on the first read of
        /// DictionaryReferences and returned unchanged afterwards.
        /// </summary>
        private static IEnumerable<ThemedResourceDictionaryReference> dictionaryReferences;

        public override IEnumerable<ThemedResourceDictionaryReference> DictionaryReferences
        {
            get
            {
                if (dictionaryReferences == null)
                {
                    // The base is taken from the executing assembly, which is this library, so
                    // each file name below is appended to that assembly's location.
                    string baseUri = ResourceHelper.GetLocationUriStringBase(Assembly.GetExecutingAssembly()) + "ResourceDictionaries/DockingThemeOverride/";
                    dictionaryReferences = new[]
                    {
                        new ThemedResourceDictionaryReference
                        {
                            // Each reference applies its dictionary only for the one theme name in
                            // Themes, given as the enum's string form.
                            LocationUri = new Uri(baseUri + "AeroNormalColor.xaml", UriKind.RelativeOrAbsolute),
                            Themes = new[] { ThemeName.AeroNormalColor.ToString() }
                        },
                        new ThemedResourceDictionaryReference
                        {
                            LocationUri = new Uri(baseUri + "OfficeBlue.xaml", UriKind.RelativeOrAbsolute),
                            Themes = new[] { ThemeName.OfficeBlue.ToString() }
                        },
                        new ThemedResourceDictionaryReference
                        {
                            LocationUri = new Uri(baseUri + "OfficeSilver.xaml", UriKind.RelativeOrAbsolute),
                            Themes = new[] { ThemeName.OfficeSilver.ToString() }
                        },
                    };
                }
                return dictionaryReferences;
            }
        }
    }
}
