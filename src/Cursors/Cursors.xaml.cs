/*
 * Loads the dictionary's XAML, then adds a Cursor built from the packaged ZoomCursor.cur under the
 * key CursorZoom.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace UXSharedResources.Cursors
{
    public partial class Cursors
    {
        public Cursors()
        {
            InitializeComponent();

            Stream stream = Application.GetResourceStream(new Uri("/UXSharedResources;component/Cursors/ZoomCursor.cur", UriKind.RelativeOrAbsolute)).Stream;
            this["CursorZoom"] = new Cursor(stream);
        }
    }
}
