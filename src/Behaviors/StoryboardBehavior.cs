/*
 * Attached properties that make a Storyboard scroll its target into view when it finishes. Setting
 * BringTargetIntoViewOnCompleted to true hooks the storyboard's Completed event, and setting it to
 * false unhooks it. On completion the handler reads the storyboard's Target and may climb to an
 * ancestor of the type named by TargetRelativeSource. It then calls BringIntoView on the result.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media.Animation;
using ActiproSoftware.Windows.Media;

namespace UXSharedResources.Behaviors
{
    public static class StoryboardBehavior
    {
        public static readonly DependencyProperty BringTargetIntoViewOnCompletedProperty = DependencyProperty.RegisterAttached(
            "BringTargetIntoViewOnCompleted",
            typeof(bool),
            typeof(StoryboardBehavior),
            new PropertyMetadata(OnBringTargetIntoViewOnCompletedChanged));

        public static readonly DependencyProperty TargetRelativeSourceProperty =
            DependencyProperty.RegisterAttached("TargetRelativeSource", typeof(RelativeSource), typeof(StoryboardBehavior));

        public static void SetBringTargetIntoViewOnCompleted(Storyboard element, bool value)
        {
            element.SetValue(BringTargetIntoViewOnCompletedProperty, value);
        }

        public static bool GetBringTargetIntoViewOnCompleted(Storyboard element)
        {
            return (bool)element.GetValue(BringTargetIntoViewOnCompletedProperty);
        }

        public static void SetTargetRelativeSource(Storyboard element, RelativeSource value)
        {
            element.SetValue(TargetRelativeSourceProperty, value);
        }

        public static RelativeSource GetTargetRelativeSource(Storyboard element)
        {
            return (RelativeSource)element.GetValue(TargetRelativeSourceProperty);
        }

        private static void OnBringTargetIntoViewOnCompletedChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            Storyboard storyboard = (Storyboard)sender;
            // The callback runs only when the value changes, so setting true twice does not
            // subscribe the handler twice.
            if ((bool)e.NewValue)
                storyboard.Completed += OnStoryboardCompleted;
            else
                storyboard.Completed -= OnStoryboardCompleted;
        }

        private static void OnStoryboardCompleted(object sender, EventArgs eventArgs)
        {
            // Completed is raised by the storyboard's clock, a ClockGroup, whose Timeline is the
            // storyboard that carries the attached values.
            Storyboard? storyboard = (Storyboard)((ClockGroup)sender).Timeline;
            // Only a target set through Storyboard.Target is read here, and a target that is not a
            // FrameworkElement means nothing scrolls.
            FrameworkElement? target = Storyboard.GetTarget(storyboard) as FrameworkElement;
            if (target is not null)
            {
                RelativeSource relativeSource = GetTargetRelativeSource(storyboard);
                // Only AncestorType is read from the RelativeSource; if no FrameworkElement
                // ancestor is returned, target becomes null and BringIntoView is skipped.
                if (relativeSource is not null && relativeSource.AncestorType != null)
                    target = VisualTreeHelperExtended.GetAncestor(target, relativeSource.AncestorType) as FrameworkElement;

                target?.BringIntoView();
            }
        }
    }
}
