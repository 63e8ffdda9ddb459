/*
 * Tests, written as xUnit facts, check the library's expander template, storyboard behavior, path
 * converter, cursor dictionary and theme catalog. Each fact hands its body to OnSta, which runs it
 * on a new STA thread and rethrows any failure on the test's own thread, so a failed assertion
 * fails the test as usual. The facts build WPF objects in code, lay them out with Measure and
 * Arrange where a size is read, and pump the dispatcher where an animation must finish.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using UXSharedResources.Behaviors;
using UXSharedResources.Converters;
using UXSharedResources.ResourceDictionaries;
using Xunit;

namespace UXSharedResources.Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Runs the body on an STA thread, which WPF objects require, and rethrows what it throws.
        /// </summary>
        private static void OnSta(Action body)
        {
            // The thread's lambda writes this and the caller reads it only after Join, so the join
            // orders the write before the read.
            Exception? failure = null;
            Thread thread = new(() =>
            {
                // Application's static constructor registers the pack URI scheme and this
                // application's resources, as a running application has them.
                _ = Application.Current;
                // Catching inside the thread matters: an exception left unhandled on a worker
                // thread ends the process instead of failing the test.
                try { body(); }
                catch (Exception e) { failure = e; }
            });
            // The apartment state can only be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // ExceptionDispatchInfo.Throw rethrows with the original stack trace, so xUnit reports
            // where the body failed.
            if (failure is not null)
                ExceptionDispatchInfo.Throw(failure);
        }

        [Fact]
        public void AdvancedExpanderTemplateShowsCheckBoxAndDisablesContent() => OnSta(() =>
        {
            Expander nested = new();
            AdvancedExpander expander = new() { HasCheckBox = true, IsContentEnabled = false, AdvancedContent = nested };
            // As when it is loaded from markup, so its default style is looked up.
            expander.BeginInit();
            expander.EndInit();
            // ApplyTemplate returns true only when a template was newly applied, which shows the
            // default style was found.
            Assert.True(expander.ApplyTemplate());

            Assert.IsType<Expander>(expander.Template.FindName("AdvancedContentExpander", expander));
            Assert.Equal(Visibility.Visible, ((CheckBox)expander.Template.FindName("HeaderCheckBox", expander)).Visibility);
            Assert.False(((UIElement)expander.Template.FindName("ContentPanel", expander)).IsEnabled);

            // Expanding a nested expander leaves the open advanced section where it is, and
            // expanding the advanced section brings it into view.
            expander.IsContentEnabled = true;
            expander.Measure(new Size(200, 200));
            expander.Arrange(new Rect(0, 0, 200, 200));
            object? broughtIntoView = null;
            expander.RequestBringIntoView += (sender, e) => broughtIntoView = e.TargetObject;
            nested.IsExpanded = true;
            Assert.Null(broughtIntoView);
            // Setting false first makes the later true an actual change of the property, so the
            // change handler runs even if the expander started expanded.
            expander.IsExpanded = false;
            expander.IsExpanded = true;
            Assert.Same(expander.Template.FindName("AdvancedContentExpander", expander), broughtIntoView);
        });

        [Fact]
        public void StoryboardBringsTargetOrAncestorIntoViewOnCompleted() => OnSta(() =>
        {
            TextBlock target = new();
            StackPanel ancestor = new() { Children = { target } };
            object? broughtIntoView = null;
            // RequestBringIntoView bubbles, so this handler on the parent also catches requests
            // raised by the target itself.
            ancestor.RequestBringIntoView += (sender, e) => broughtIntoView = e.TargetObject;

            void RunToCompletion(RelativeSource? relativeSource)
            {
                // A zero-length animation lets Completed fire right after Begin, once the
                // dispatcher runs.
                Storyboard storyboard = new() { Children = { new DoubleAnimation(0, 1, TimeSpan.Zero) } };
                Storyboard.SetTargetProperty(storyboard.Children[0], new PropertyPath(UIElement.OpacityProperty));
                Storyboard.SetTarget(storyboard, target);
                StoryboardBehavior.SetBringTargetIntoViewOnCompleted(storyboard, true);
                if (relativeSource is not null)
                    StoryboardBehavior.SetTargetRelativeSource(storyboard, relativeSource);
                // A test thread has no message loop, so PushFrame runs the dispatcher until the
                // Completed handler clears Continue; without it Completed would never be raised.
                DispatcherFrame frame = new();
                storyboard.Completed += (sender, e) => frame.Continue = false;
                storyboard.Begin();
                Dispatcher.PushFrame(frame);
            }

            RunToCompletion(null);
            Assert.Same(target, broughtIntoView);
            // FindAncestor with type Panel and level 1 resolves to the StackPanel, so the request
            // now names the ancestor and not the target.
            RunToCompletion(new RelativeSource(RelativeSourceMode.FindAncestor, typeof(Panel), 1));
            Assert.Same(ancestor, broughtIntoView);
        });

        [Fact]
        public void ContentToPathConverterFollowsTheControlsSize() => OnSta(() =>
        {
            ContentControl control = new() { Width = 40, Height = 20 };
            // Measure and Arrange give the control an ActualWidth of 40, which the converter
            // reads.
            control.Measure(new Size(40, 20));
            control.Arrange(new Rect(0, 0, 40, 20));
            PathSegmentCollection segments = (PathSegmentCollection)ContentToPathConverter.Value.Convert(control, typeof(PathSegmentCollection), null!, null!);
            // With width 40 the third segment ends at (50,20) and the fourth ends at (76,0).
            Assert.Equal(new Point(50, 20), ((LineSegment)segments[2]).Point);
            Assert.Equal(new Point(76, 0), ((BezierSegment)segments[3]).Point3);

            // A control not yet laid out gets width 10.
            segments = (PathSegmentCollection)ContentToPathConverter.Value.Convert(new ContentControl(), typeof(PathSegmentCollection), null!, null!);
            Assert.Equal(new Point(10, 0), ((LineSegment)segments[2]).Point);
        });

        [Fact]
        public void CursorsHoldTheZoomCursor() => OnSta(() =>
        {
            // The dictionary indexer returns null for a missing key, and IsType fails on null, so
            // this also checks that the key exists.
            Assert.IsType<Cursor>(new Cursors.Cursors()["CursorZoom"]);
        });

        [Fact]
        public void ThemeCatalogReferencesLoadOnePerTheme() => OnSta(() =>
        {
            var references = new CustomDockingThemeCatalog().DictionaryReferences.ToList();
            // Assert.Equal compares sequences in order, so each reference must name one theme, in
            // this order.
            Assert.Equal(new[] { "AeroNormalColor", "OfficeBlue", "OfficeSilver" }, references.SelectMany(r => r.Themes));
            // Setting Source throws when the URI names no compiled dictionary.
            foreach (var reference in references)
                _ = new ResourceDictionary { Source = reference.LocationUri };
        });
    }
}
