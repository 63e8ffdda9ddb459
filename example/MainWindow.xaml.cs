using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ActiproSoftware.Windows.Themes;
using UXSharedResources.ResourceDictionaries;

namespace UXSharedResources.Example
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();

            // There is no Actipro theme manager here, so the window does its part: it merges the
            // override dictionary that the catalog names for the chosen theme.
            string theme = ThemeName.OfficeBlue.ToString();
            ThemedResourceDictionaryReference reference = new CustomDockingThemeCatalog().DictionaryReferences.First(r => r.Themes.Contains(theme));
            Resources.MergedDictionaries.Add(new ResourceDictionary { Source = reference.LocationUri });
        }

        private void OnShowNoteClick(object sender, RoutedEventArgs e)
        {
            Storyboard storyboard = (Storyboard)Resources["ShowNote"];
            Storyboard.SetTarget(storyboard, Note);
            storyboard.Begin();
        }

        /// <summary>
        /// The converter reads the tab's size, so the outline is built again once the tab is laid out.
        /// </summary>
        private void OnTabSizeChanged(object sender, SizeChangedEventArgs e)
        {
            BindingOperations.GetBindingExpression(TabOutline, PathFigure.SegmentsProperty)?.UpdateTarget();
        }
    }
}
