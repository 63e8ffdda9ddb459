/*
 * Turns a ContentControl's current size into four path segments for a tab-like outline: down the
 * left side, curving into the bottom, across, then curving up to the top right. It converts one
 * way only and is shared through the static Value instance.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace UXSharedResources.Converters
{
    public class ContentToPathConverter : IValueConverter
    {
        private static readonly ContentToPathConverter instance = new();

        public static ContentToPathConverter Value
        {
            get => instance;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ContentControl control = (ContentControl)value;
            double height = control.ActualHeight;
            double width;
            // Widths of 10 or less use a floor of 10; otherwise the bottom runs 1.25 times the
            // width. With ActualWidth 40 and height 20, width is 50 and the last curve ends at
            // (76, 0).
            if (control.ActualWidth <= 10)
                width = 10;
            else
                width = 1.25 * control.ActualWidth;

            return new PathSegmentCollection(4)
            {
                new LineSegment(new Point(1, 0.9 * height), true),
                new BezierSegment(new Point(1, 0.9 * height), new Point(0.1 * height, height), new Point(0.3 * height, height), true),
                new LineSegment(new Point(width, height), true),
                new BezierSegment(new Point(width + 0.5 * height, height), new Point(width + height * 0.9, 0), new Point(width + height * 1.3, 0), true)
            };
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
