/*
 * WPF user control that pairs a label with a text entry field and exposes the appearance and
 * behaviour settings of both parts as dependency properties, so callers set them on the outer
 * control. Each setting is a static DependencyProperty field registered under the wrapper's name,
 * plus a CLR wrapper that only calls GetValue and SetValue, so every default lives in the
 * registration metadata. The constructor builds the content from the XAML markup, and five private
 * handlers re-raise the inner text box's events through public events of this class, passing the
 * original sender and arguments unchanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace DradaLix.CustomControls
{
    /// <summary>
    /// Interaction logic for LabelledTextBox.xaml
    /// </summary>
    public partial class LabelledTextBox : UserControl
    {
        #region properties

        #region label properties
        /// <summary>
        /// The default "Unnamed Label" appears whenever Label is never set, so an unconfigured
        /// control shows visible placeholder text instead of an empty label.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.Register("Label", typeof(string), typeof(LabelledTextBox), new FrameworkPropertyMetadata("Unnamed Label"));

        /// <summary>
        /// Keep wrappers like this one as plain GetValue/SetValue calls: XAML and data bindings
        /// write through SetValue directly, so any extra logic added to a setter would not run for
        /// them; a property-changed callback in the metadata is the place for such logic.
        /// </summary>
        public string Label
        {
            get => (string)GetValue(LabelProperty);
            set => SetValue(LabelProperty, value);
        }

        /// <summary>
        /// Registered as float, so the metadata default must be the float 12f; a plain int 12 would
        /// fail Register's type check and throw when the type initialises, and any value assigned
        /// later must also be a float.
        /// </summary>
        public static readonly DependencyProperty LabelFontSizeProperty =
            DependencyProperty.Register("LabelFontSize", typeof(float), typeof(LabelledTextBox), new FrameworkPropertyMetadata(12f));

        public float LabelFontSize
        {
            get => (float)GetValue(LabelFontSizeProperty);
            set => SetValue(LabelFontSizeProperty, value);
        }

        /// <summary>
        /// Defaults to a zero Thickness, so the label gets no inner padding unless one is set.
        /// </summary>
        public static readonly DependencyProperty LabelPaddingProperty =
            DependencyProperty.Register("LabelPadding", typeof(Thickness), typeof(LabelledTextBox), new FrameworkPropertyMetadata(new Thickness()));

        public Thickness LabelPadding
        {
            get => (Thickness)GetValue(LabelPaddingProperty);
            set => SetValue(LabelPaddingProperty, value);
        }

        /// <summary>
        /// The default Thickness(0, 0, 5, 0) is left, top, right, bottom, which leaves a 5-unit gap
        /// on the label's right side and none on the other sides.
        /// </summary>
        public static readonly DependencyProperty LabelMarginProperty =
            DependencyProperty.Register("LabelMargin", typeof(Thickness), typeof(LabelledTextBox), new FrameworkPropertyMetadata(new Thickness(0, 0, 5, 0)));

        public Thickness LabelMargin
        {
            get => (Thickness)GetValue(LabelMarginProperty);
            set => SetValue(LabelMarginProperty, value);
        }

        /// <summary>
        /// This and the other label alignment properties default to Stretch, so the label fills its
        /// available space unless the caller narrows it.
        /// </summary>
        public static readonly DependencyProperty LabelVerticalAlignmentProperty =
            DependencyProperty.Register("LabelVerticalAlignment", typeof(VerticalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));

        public VerticalAlignment LabelVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(LabelVerticalAlignmentProperty);
            set => SetValue(LabelVerticalAlignmentProperty, value);
        }

        public static readonly DependencyProperty LabelHorizontalAlignmentProperty =
            DependencyProperty.Register("LabelHorizontalAlignment", typeof(HorizontalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));

        public HorizontalAlignment LabelHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(LabelHorizontalAlignmentProperty);
            set => SetValue(LabelHorizontalAlignmentProperty, value);
        }

        public static readonly DependencyProperty LabelVerticalContentAlignmentProperty =
            DependencyProperty.Register("LabelVerticalContentAlignment", typeof(VerticalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));

        public VerticalAlignment LabelVerticalContentAlignment
        {
            get => (VerticalAlignment)GetValue(LabelVerticalContentAlignmentProperty);
            set => SetValue(LabelVerticalContentAlignmentProperty, value);
        }

        public static readonly DependencyProperty LabelHorizontalContentAlignmentProperty =
            DependencyProperty.Register("LabelHorizontalContentAlignment", typeof(HorizontalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));

        public HorizontalAlignment LabelHorizontalContentAlignment
        {
            get => (HorizontalAlignment)GetValue(LabelHorizontalContentAlignmentProperty);
            set => SetValue(LabelHorizontalContentAlignmentProperty, value);
        }

        /// <summary>
        /// The field is spelled LabelFontWeigthProperty, but it is registered as "LabelFontWeight",
        /// and XAML and bindings use that registered name, matching the wrapper below.
        /// </summary>
        public static readonly DependencyProperty LabelFontWeigthProperty =
            DependencyProperty.Register("LabelFontWeight", typeof(FontWeight), typeof(LabelledTextBox), new FrameworkPropertyMetadata(FontWeights.Normal));

        public FontWeight LabelFontWeight
        {
            get => (FontWeight)GetValue(LabelFontWeigthProperty);
            set => SetValue(LabelFontWeigthProperty, value);
        }
        #endregion

        #region "text" properties
        /// <summary>
        /// BindsTwoWayByDefault makes a binding on Text write edits back to its source without
        /// Mode=TwoWay, and string.Empty keeps the starting value non-null.
        /// </summary>
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(LabelledTextBox), new FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public string Text
        {
            get => (string)GetValue(TextProperty);
            set => SetValue(TextProperty, value);
        }

        /// <summary>
        /// Uses the same float registration as LabelFontSize, so the default is written 12f and
        /// assigned values must also be floats.
        /// </summary>
        public static readonly DependencyProperty TextFontSizeProperty =
            DependencyProperty.Register("TextFontSize", typeof(float), typeof(LabelledTextBox), new FrameworkPropertyMetadata(12f));

        public float TextFontSize
        {
            get => (float)GetValue(TextFontSizeProperty);
            set => SetValue(TextFontSizeProperty, value);
        }

        public static readonly DependencyProperty TextPaddingProperty =
            DependencyProperty.Register("TextPadding", typeof(Thickness), typeof(LabelledTextBox), new FrameworkPropertyMetadata(new Thickness()));

        public Thickness TextPadding
        {
            get => (Thickness)GetValue(TextPaddingProperty);
            set => SetValue(TextPaddingProperty, value);
        }

        public static readonly DependencyProperty TextMarginProperty =
            DependencyProperty.Register("TextMargin", typeof(Thickness), typeof(LabelledTextBox), new FrameworkPropertyMetadata(new Thickness()));

        public Thickness TextMargin
        {
            get => (Thickness)GetValue(TextMarginProperty);
            set => SetValue(TextMarginProperty, value);
        }

        public static readonly DependencyProperty TextVerticalAlignmentProperty =
            DependencyProperty.Register("TextVerticalAlignment", typeof(VerticalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));

        public VerticalAlignment TextVerticalAlignment
        {
            get => (VerticalAlignment)GetValue(TextVerticalAlignmentProperty);
            set => SetValue(TextVerticalAlignmentProperty, value);
        }

        public static readonly DependencyProperty TextHorizontalAlignmentProperty =
            DependencyProperty.Register("TextHorizontalAlignment", typeof(HorizontalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));

        public HorizontalAlignment TextHorizontalAlignment
        {
            get => (HorizontalAlignment)GetValue(TextHorizontalAlignmentProperty);
            set => SetValue(TextHorizontalAlignmentProperty, value);
        }

        /// <summary>
        /// Unlike the other alignment defaults, which are Stretch, this one is Center, so text sits
        /// vertically centred unless it is overridden.
        /// </summary>
        public static readonly DependencyProperty TextVerticalContentAlignmentProperty =
            DependencyProperty.Register("TextVerticalContentAlignment", typeof(VerticalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(VerticalAlignment.Center));

        public VerticalAlignment TextVerticalContentAlignment
        {
            get => (VerticalAlignment)GetValue(TextVerticalContentAlignmentProperty);
        set => SetValue(TextVerticalContentAlignmentProperty, value);
        }

        public static readonly DependencyProperty TextHorizontalContentAlignmentProperty =
            DependencyProperty.Register("TextHorizontalContentAlignment", typeof(HorizontalAlignment), typeof(LabelledTextBox), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));

        public HorizontalAlignment TextHorizontalContentAlignment
        {
            get => (HorizontalAlignment)GetValue(TextHorizontalContentAlignmentProperty);
            set => SetValue(TextHorizontalContentAlignmentProperty, value);
        }

        /// <summary>
        /// The field name carries the same Weigth spelling; it is registered as "TextFontWeight",
        /// which is the name bindings use.
        /// </summary>
        public static readonly DependencyProperty TextFontWeigthProperty =
            DependencyProperty.Register("TextFontWeight", typeof(FontWeight), typeof(LabelledTextBox), new FrameworkPropertyMetadata(FontWeights.Normal));

        public FontWeight TextFontWeight
        {
            get => (FontWeight)GetValue(TextFontWeigthProperty);

            set => SetValue(TextFontWeigthProperty, value);
        }

        /// <summary>
        /// The metadata gives no default, so WPF uses the default of int, which makes an unset
        /// TextMaxLength read as 0.
        /// </summary>
        public static readonly DependencyProperty TextMaxLengthProperty =
            DependencyProperty.Register("TextMaxLength", typeof(int), typeof(LabelledTextBox), new FrameworkPropertyMetadata());

        public int TextMaxLength
        {
            get => (int)GetValue(TextMaxLengthProperty);
            set => SetValue(TextMaxLengthProperty, value);
        }

        public static readonly DependencyProperty TextIsReadOnlyProperty =
            DependencyProperty.Register("TextIsReadOnly", typeof(bool), typeof(LabelledTextBox), new FrameworkPropertyMetadata(false));

        public bool TextIsReadOnly
        {
            get => (bool)GetValue(TextIsReadOnlyProperty);
            set => SetValue(TextIsReadOnlyProperty, value);
        }

        /// <summary>
        /// With no default in the metadata, this and TextMinHeight read as 0f until they are set;
        /// like the font sizes, they are registered as float and take only float values.
        /// </summary>
        public static readonly DependencyProperty TextMinWidthProperty =
            DependencyProperty.Register("TextMinWidth", typeof(float), typeof(LabelledTextBox), new FrameworkPropertyMetadata());

        public float TextMinWidth
        {
            get => (float)GetValue(TextMinWidthProperty);
            set => SetValue(TextMinWidthProperty, value);
        }

        public static readonly DependencyProperty TextMinHeightProperty =
            DependencyProperty.Register("TextMinHeight", typeof(float), typeof(LabelledTextBox), new FrameworkPropertyMetadata());

        public float TextMinHeight
        {
            get => (float)GetValue(TextMinHeightProperty);
            set => SetValue(TextMinHeightProperty, value);
        }

        /// <summary>
        /// The field is spelled TextCharactedCasingProperty, but its registered name is
        /// "TextCharacterCasing", matching the wrapper. The default, CharacterCasing.Normal, leaves
        /// typed letters unchanged.
        /// </summary>
        public static readonly DependencyProperty TextCharactedCasingProperty =
            DependencyProperty.Register("TextCharacterCasing", typeof(CharacterCasing), typeof(LabelledTextBox), new FrameworkPropertyMetadata(CharacterCasing.Normal));

        public CharacterCasing TextCharacterCasing
        {
            get => (CharacterCasing)GetValue(TextCharactedCasingProperty);
            set => SetValue(TextCharactedCasingProperty, value);
        }

        /// <summary>
        /// Defaults to true, so the text part starts enabled; this is a separate value from the
        /// control's own IsEnabled.
        /// </summary>
        public static readonly DependencyProperty TextIsEnabledProperty =
            DependencyProperty.Register("TextIsEnabled", typeof(bool), typeof(LabelledTextBox), new FrameworkPropertyMetadata(true));

        public bool TextIsEnabled
        {
            get => (bool)GetValue(TextIsEnabledProperty);
            set => SetValue(TextIsEnabledProperty, value);
        }

        #endregion

        /// <summary>
        /// Registering with nameof keeps the registered name equal to the wrapper's name if the
        /// property is renamed. The default is Horizontal.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(nameof(Orientation), typeof(Orientation), typeof(LabelledTextBox), new FrameworkPropertyMetadata(Orientation.Horizontal));


        public Orientation Orientation
        {
            get => (Orientation)GetValue(OrientationProperty);
            set => SetValue(OrientationProperty, value);
        }

        #endregion properties

        #region events
        /// <summary>
        /// Uses the generic EventHandler because the forwarded ValidationErrorEventArgs has no
        /// dedicated delegate type in this class.
        /// </summary>
        public event EventHandler<ValidationErrorEventArgs> TextBoxValidationError;

        public event TextChangedEventHandler TextChanged;

        /// <summary>
        /// Declared here as a plain CLR event, it hides the routed PreviewTextInput that UIElement
        /// provides; handlers added through a LabelledTextBox reference receive only what
        /// TextPreviewTextInput forwards. PreviewKeyDown below behaves the same way.
        /// </summary>
        public event TextCompositionEventHandler PreviewTextInput;

        public event KeyEventHandler PreviewKeyDown;

        /// <summary>
        /// Subscribers receive the same DataObjectPastingEventArgs object as the inner text box, so
        /// calling CancelCommand or replacing DataObject in a handler changes the paste actually
        /// performed.
        /// </summary>
        public event DataObjectPastingEventHandler TextBoxPasting;
        #endregion events

        /// <summary>
        /// InitializeComponent loads the markup and attaches its handlers; the forwarding handlers
        /// below are subscribed only through that call.
        /// </summary>
        public LabelledTextBox() => InitializeComponent();    

        /// <summary>
        /// Passes the inner element's sender through instead of this control, so subscribers see
        /// the text box as the sender. If nothing is subscribed, the null-conditional call does
        /// nothing, and the handlers below follow the same rules.
        /// </summary>
        private void TextPreviewTextInput(object sender, TextCompositionEventArgs e) 
            => PreviewTextInput?.Invoke(sender, e);

        private void TextBox_Pasting(object sender, DataObjectPastingEventArgs e) 
            => TextBoxPasting?.Invoke(sender, e);

        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e) 
            => PreviewKeyDown?.Invoke(sender, e);

        private void TextBox_ValidationError(object sender, ValidationErrorEventArgs e)
            => TextBoxValidationError?.Invoke(sender, e);

        /// <summary>
        /// Because the event arguments object is shared, setting e.Handled in a subscriber marks
        /// the inner event as handled as well.
        /// </summary>
        private void TextBox_TextChanged(object sender, TextChangedEventArgs e) 
            => TextChanged?.Invoke(sender, e);
    }
}
