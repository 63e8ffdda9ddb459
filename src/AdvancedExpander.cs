using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace UXSharedResources
{
    /// <summary>
    /// Represents an implementation of the <see cref="Expander"/> that has additional features; specifically it can swap between two content presenters,
    /// have a check box; and set its expanded state.
    /// </summary>
    public class AdvancedExpander : UserControl
    {
        /// <summary>
        /// Null by default, so a template that presents this property shows nothing until content
        /// is set.
        /// </summary>
        public static readonly DependencyProperty BasicContentProperty = DependencyProperty.Register(nameof(BasicContent), typeof(UIElement), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty AdvancedContentProperty = DependencyProperty.Register(nameof(AdvancedContent), typeof(UIElement), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderTextProperty = DependencyProperty.Register(nameof(HeaderText), typeof(string), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderImageProperty = DependencyProperty.Register(nameof(HeaderImage), typeof(ImageSource), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));
        public static readonly DependencyProperty HeaderToolTipProperty = DependencyProperty.Register(nameof(HeaderToolTip), typeof(UIElement), typeof(AdvancedExpander), new FrameworkPropertyMetadata(null));
        /// <summary>
        /// False by default, so the check box stays hidden unless it is asked for.
        /// </summary>
        public static readonly DependencyProperty HasCheckBoxProperty = DependencyProperty.Register(nameof(HasCheckBox), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(false));
        /// <summary>
        /// Binds two-way by default, so a plain binding in markup writes the user's check box
        /// changes back to the source without needing Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register(nameof(IsChecked), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// True by default, so the advanced section starts open; per the property summary, this
        /// state only affects the advanced content.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register(nameof(IsExpanded), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// True by default; when set to false it is meant to disable both the basic and advanced
        /// content together.
        /// </summary>
        public static readonly DependencyProperty IsContentEnabledProperty = DependencyProperty.Register(nameof(IsContentEnabled), typeof(bool), typeof(AdvancedExpander), new FrameworkPropertyMetadata(true));
        /// <summary>
        /// Assigned in OnApplyTemplate and stays null when the template has no Expander named
        /// "AdvancedContentExpander", so every use must check for null.
        /// </summary>
        private Expander? advancedContentExpander;

        static AdvancedExpander()
        {
            // Points the default style key at this type, so the control's look comes from a style
            // keyed on AdvancedExpander rather than the inherited UserControl style.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(AdvancedExpander), new FrameworkPropertyMetadata(typeof(AdvancedExpander)));
        }

        /// <summary>
        /// Gets or sets the content of the basic presenter.
        /// </summary>
        public UIElement BasicContent
        {
            // The cast accepts null, so this returns null while no basic content has been set.
            get => (UIElement)GetValue(BasicContentProperty);
            set => SetValue(BasicContentProperty, value);
        }

        /// <summary>
        /// Gets or sets the content of the advanced presenter.
        /// </summary>
        public UIElement AdvancedContent
        {
            get => (UIElement)GetValue(AdvancedContentProperty);
            set => SetValue(AdvancedContentProperty, value);
        }

        /// <summary>
        /// Gets or sets the header content as a string.
        /// </summary>
        [Localizability(LocalizationCategory.Text)]
        public string? HeaderText
        {
            // The cast to string? returns null while no header text is set, which is the default.
            get => (string?)GetValue(HeaderTextProperty);
            set => SetValue(HeaderTextProperty, value);
        }

        /// <summary>
        /// Gets or sets an image source of the header.
        /// </summary>
        public ImageSource? HeaderImage
        {
            // Null while no header image is set, which is the default.
            get => (ImageSource)GetValue(HeaderImageProperty);
            set => SetValue(HeaderImageProperty, value);
        }

        /// <summary>
        /// Gets or sets the tool tip for the header.
        /// </summary>
        [Localizability(LocalizationCategory.ToolTip)]
        public UIElement? HeaderToolTip
        {
            // Null while no tool tip is set, which is the default.
            get => (UIElement)GetValue(HeaderToolTipProperty);
            set => SetValue(HeaderToolTipProperty, value);
        }

        /// <summary>
        /// Gets or sets whether a check box is visible or not.
        /// </summary>
        public bool HasCheckBox
        {
            // The default false is stored boxed, so the unboxing cast always succeeds on a freshly
            // created control.
            get => (bool)GetValue(HasCheckBoxProperty);
            set => SetValue(HasCheckBoxProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the check box should be checked or not.
        /// </summary>
        public bool IsChecked
        {
            get => (bool)GetValue(IsCheckedProperty);
            set => SetValue(IsCheckedProperty, value);
        }

        /// <summary>
        /// Gets or sets whether the expander should be expanded; this only has an effect on advanced content.
        /// </summary>
        public bool IsExpanded
        {
            // The getter gives the value of this property, not the current state of the template's
            // expander part.
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        /// <summary>
        /// Gets or sets whether all of the content is enabled or disabled.
        /// </summary>
        public bool IsContentEnabled
        {
            get => (bool)GetValue(IsContentEnabledProperty);
            set => SetValue(IsContentEnabledProperty, value);
        }

        /// <summary>
        /// Helper for setting <see cref="BasicContentProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="BasicContentProperty"/> on.</param>
        /// <param name="value">BasicContentProperty value.</param>
        public static void SetBasicContent(DependencyObject target, UIElement value)
        {
            // These static helpers take any DependencyObject, so they can set or read the values
            // on an element other than an AdvancedExpander.
            target.SetValue(BasicContentProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="BasicContentProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="BasicContentProperty"/> from.</param>
        /// <returns>BasicContent property value.</returns>
        public static UIElement GetBasicContent(DependencyObject target)
        {
            return (UIElement)target.GetValue(BasicContentProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="AdvancedContentProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="AdvancedContentProperty"/> on.</param>
        /// <param name="value">AdvancedContent property value.</param>
        public static void SetAdvancedContent(DependencyObject target, UIElement value)
        {
            target.SetValue(AdvancedContentProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="AdvancedContentProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="AdvancedContentProperty"/> from.</param>
        /// <returns>AdvancedContent property value.</returns>
        public static UIElement GetAdvancedContent(DependencyObject target)
        {
            return (UIElement)target.GetValue(AdvancedContentProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="HeaderTextProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="HeaderTextProperty"/> on.</param>
        /// <param name="value">HeaderText property value.</param>
        public static void SetHeaderText(DependencyObject target, string value)
        {
            target.SetValue(HeaderTextProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="HeaderTextProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="HeaderTextProperty"/> from.</param>
        /// <returns>HeaderText property value.</returns>
        public static string GetHeaderText(DependencyObject target)
        {
            // Unlike the HeaderText property, this result is typed as non-nullable, but it is null
            // while no header text is set.
            return (string)target.GetValue(HeaderTextProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="HeaderImageProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="HeaderImageProperty"/> on.</param>
        /// <param name="value">HeaderImage property value.</param>
        public static void SetHeaderImage(DependencyObject target, ImageSource value)
        {
            target.SetValue(HeaderImageProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="HeaderImageProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="HeaderImageProperty"/> from.</param>
        /// <returns>HeaderImage property value.</returns>
        public static ImageSource GetHeaderImage(DependencyObject target)
        {
            return (ImageSource)target.GetValue(HeaderImageProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="HeaderToolTipProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="HeaderToolTipProperty"/> on.</param>
        /// <param name="value">HeaderToolTip property value.</param>
        public static void SetHeaderToolTip(DependencyObject target, UIElement value)
        {
            target.SetValue(HeaderToolTipProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="HeaderToolTipProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="HeaderToolTipProperty"/> from.</param>
        /// <returns>HeaderToolTip property value.</returns>
        public static UIElement GetHeaderToolTip(DependencyObject target)
        {
            return (UIElement)target.GetValue(HeaderToolTipProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="HasCheckBoxProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="HasCheckBoxProperty"/> on.</param>
        /// <param name="value">HasCheckBox property value.</param>
        public static void SetHasCheckBox(DependencyObject target, bool value)
        {
            target.SetValue(HasCheckBoxProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="HasCheckBoxProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="HasCheckBoxProperty"/> from.</param>
        /// <returns>HasCheckBox property value.</returns>
        public static bool GetHasCheckBox(DependencyObject target)
        {
            return (bool)target.GetValue(HasCheckBoxProperty);
        }

        /// <summary>
        /// Helper for setting <see cref="IsCheckedProperty"/> on <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to set <see cref="IsCheckedProperty"/> on.</param>
        /// <param name="value">IsChecked property value.</param>
        public static void SetIsChecked(DependencyObject target, bool value)
        {
            target.SetValue(IsCheckedProperty, value);
        }

        /// <summary>
        /// Helper for getting <see cref="IsCheckedProperty"/> from <paramref name="target"/>.
        /// </summary>
        /// <param name="target"><see cref="DependencyObject"/> to read <see cref="IsCheckedProperty"/> from.</param>
        /// <returns>IsChecked property value.</returns>
        public static bool GetIsChecked(DependencyObject target)
        {
            return (bool)target.GetValue(IsCheckedProperty);
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            // The base call runs first, so the template is applied before its named parts are
            // looked up.
            base.OnApplyTemplate();

            // The as cast gives null when the part is missing or is not an Expander, and the
            // handler is then never attached.
            advancedContentExpander = Template.FindName("AdvancedContentExpander", this) as Expander;
            // If the template is applied again, the handler goes onto the new part, and the old
            // part keeps the one it already has.
            if (advancedContentExpander is not null)
                advancedContentExpander.Expanded += OnAdvancedContentExpanderExpandedEvent;
        }

        /// <summary>
        /// Runs when the user expands the advanced section, so that section scrolls into view
        /// inside any enclosing ScrollViewer.
        /// </summary>
        private void OnAdvancedContentExpanderExpandedEvent(object sender, RoutedEventArgs e)
        {
            // Expanded bubbles, so the source check skips expanders nested in the advanced content.
            // The IsExpanded check skips scrolling if the expander was collapsed again before this
            // handler ran.
            if (advancedContentExpander is not null && e.OriginalSource == advancedContentExpander && advancedContentExpander.IsExpanded)
                advancedContentExpander.BringIntoView();
        }
    }
}
