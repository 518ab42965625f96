/*
 * Defines a user control with two separately styled text parts, a header and a content, each
 * driven by its own set of nine dependency properties for text, font size, weight, padding, margin
 * and alignment. The constructor loads the XAML and points the inner Root element's data context
 * at the control, so the markup inside can bind to these properties while the control itself keeps
 * whatever data context its parent provides. Only the content text binds two-way by default, so a
 * bound source is updated when that text changes.
 */
using System.Windows;
using System.Windows.Controls;

namespace DradaLix.CustomControls
{
    /// <summary>
    /// Interaction logic for DoubleLabel.xaml
    /// </summary>
    public partial class DoubleLabel : UserControl
    {
        public DoubleLabel()
        {
            InitializeComponent();

            // Root is assigned by InitializeComponent, so this must come after it or Root would
            // still be null. Setting the data context on Root rather than on the control keeps the
            // control's own DataContext inherited, so a consumer's binding such as
            // Content="{Binding Name}" on a DoubleLabel still resolves against the outer data
            // source.
            Root.DataContext = this;
        }

        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(string), typeof(DoubleLabel), new FrameworkPropertyMetadata("Unnamed Label"));
        /// <summary>
        /// The default must be written as 12.0f because the property type is float; WPF rejects a
        /// default whose type does not match, so 12.0 would throw while the class's static fields
        /// are initialized.
        /// </summary>
        public static readonly DependencyProperty HeaderFontSizeProperty = DependencyProperty.Register("HeaderFontSize", typeof(float), typeof(DoubleLabel), new FrameworkPropertyMetadata(12.0f));
        /// <summary>
        /// No default is given, so until set the value is default(Thickness), zero on all four
        /// sides.
        /// </summary>
        public static readonly DependencyProperty HeaderPaddingProperty = DependencyProperty.Register("HeaderPadding", typeof(Thickness), typeof(DoubleLabel), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty HeaderMarginProperty = DependencyProperty.Register("HeaderMargin", typeof(Thickness), typeof(DoubleLabel), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty HeaderVerticalAlignmentProperty = DependencyProperty.Register("HeaderVerticalAlignment", typeof(VerticalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
        public static readonly DependencyProperty HeaderHorizontalAlignmentProperty = DependencyProperty.Register("HeaderHorizontalAlignment", typeof(HorizontalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
        public static readonly DependencyProperty HeaderVerticalContentAlignmentProperty = DependencyProperty.Register("HeaderVerticalContentAlignment", typeof(VerticalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
        public static readonly DependencyProperty HeaderHorizontalContentAlignmentProperty = DependencyProperty.Register("HeaderHorizontalContentAlignment", typeof(HorizontalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
        /// <summary>
        /// The field is named HeaderFontWeigthProperty but the registered name is
        /// "HeaderFontWeight"; XAML attributes and binding paths use the registered name.
        /// </summary>
        public static readonly DependencyProperty HeaderFontWeigthProperty = DependencyProperty.Register("HeaderFontWeight", typeof(FontWeight), typeof(DoubleLabel), new FrameworkPropertyMetadata(FontWeights.Normal));

        /// <summary>
        /// Like every wrapper here, this only forwards to GetValue and SetValue; XAML parsing and
        /// bindings set the dependency property directly, so logic added to a setter would not run
        /// for them.
        /// </summary>
        public string Header
        {
            get { return (string)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        public float HeaderFontSize
        {
            get { return (float)GetValue(HeaderFontSizeProperty); }
            set { SetValue(HeaderFontSizeProperty, value); }
        }

        public Thickness HeaderPadding
        {
            get { return (Thickness)GetValue(HeaderPaddingProperty); }
            set { SetValue(HeaderPaddingProperty, value); }
        }

        public Thickness HeaderMargin {
            get { return (Thickness)GetValue(HeaderMarginProperty); }
            set { SetValue(HeaderMarginProperty, value); }
        }

        public VerticalAlignment HeaderVerticalAlignment
        {
            get { return (VerticalAlignment)GetValue(HeaderVerticalAlignmentProperty); }
            set { SetValue(HeaderVerticalAlignmentProperty, value); }
        }

        public HorizontalAlignment HeaderHorizontalAlignment {
            get { return (HorizontalAlignment)GetValue(HeaderHorizontalAlignmentProperty); }
            set { SetValue(HeaderHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment HeaderVerticalContentAlignment
        {
            get { return (VerticalAlignment)GetValue(HeaderVerticalContentAlignmentProperty); }
            set { SetValue(HeaderVerticalContentAlignmentProperty, value); }
        }

        public HorizontalAlignment HeaderHorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(HeaderHorizontalContentAlignmentProperty); }
            set { SetValue(HeaderHorizontalContentAlignmentProperty, value); }
        }

        public FontWeight HeaderFontWeight {
            get { return (FontWeight)GetValue(HeaderFontWeigthProperty); }
            set { SetValue(HeaderFontWeigthProperty, value); }
        }
        

        /// <summary>
        /// This field and the Content property below reuse the names of members inherited from
        /// ContentControl, so they form a separate string-typed property registered on DoubleLabel;
        /// code reaching the control through a ContentControl or UserControl reference works with
        /// the inherited object-typed Content instead. BindsTwoWayByDefault makes a binding without
        /// an explicit Mode push edits back to its source.
        /// </summary>
        public static readonly DependencyProperty ContentProperty = DependencyProperty.Register("Content", typeof(string), typeof(DoubleLabel), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));
        /// <summary>
        /// Same float rule as HeaderFontSize: the default has to be 12.0f.
        /// </summary>
        public static readonly DependencyProperty ContentFontSizeProperty = DependencyProperty.Register("ContentFontSize", typeof(float), typeof(DoubleLabel), new FrameworkPropertyMetadata(12.0f));
        public static readonly DependencyProperty ContentPaddingProperty = DependencyProperty.Register("ContentPadding", typeof(Thickness), typeof(DoubleLabel), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty ContentMarginProperty = DependencyProperty.Register("ContentMargin", typeof(Thickness), typeof(DoubleLabel), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty ContentVerticalAlignmentProperty = DependencyProperty.Register("ContentVerticalAlignment", typeof(VerticalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
        public static readonly DependencyProperty ContentHorizontalAlignmentProperty = DependencyProperty.Register("ContentHorizontalAlignment", typeof(HorizontalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
        public static readonly DependencyProperty ContentVerticalContentAlignmentProperty = DependencyProperty.Register("ContentVerticalContentAlignment", typeof(VerticalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(VerticalAlignment.Stretch));
        public static readonly DependencyProperty ContentHorizontalContentAlignmentProperty = DependencyProperty.Register("ContentHorizontalContentAlignment", typeof(HorizontalAlignment), typeof(DoubleLabel), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch));
        /// <summary>
        /// Registered as "ContentFontWeight" despite the field's spelling.
        /// </summary>
        public static readonly DependencyProperty ContentFontWeigthProperty = DependencyProperty.Register("ContentFontWeight", typeof(FontWeight), typeof(DoubleLabel), new FrameworkPropertyMetadata(FontWeights.Normal));

        /// <summary>
        /// The empty-string default means this reads "" rather than null until a value is set.
        /// </summary>
        public string Content
        {
            get { return (string)GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }

        public float ContentFontSize {
            get { return (float)GetValue(ContentFontSizeProperty); }
            set { SetValue(ContentFontSizeProperty, value); }
        }

        public Thickness ContentPadding {
            get { return (Thickness)GetValue(ContentPaddingProperty); }
            set { SetValue(ContentPaddingProperty, value); }
        }

        public Thickness ContentMargin {
            get { return (Thickness)GetValue(ContentMarginProperty); }
            set { SetValue(ContentMarginProperty, value); }
        }

        public VerticalAlignment ContentVerticalAlignment {
            get { return (VerticalAlignment)GetValue(ContentVerticalAlignmentProperty); }
            set { SetValue(ContentVerticalAlignmentProperty, value); }
        }

        public HorizontalAlignment ContentHorizontalAlignment
        {
            get { return (HorizontalAlignment)GetValue(ContentHorizontalAlignmentProperty); }
            set { SetValue(ContentHorizontalAlignmentProperty, value); }
        }

        public VerticalAlignment ContentVerticalContentAlignment {
            get { return (VerticalAlignment)GetValue(ContentVerticalContentAlignmentProperty); }
            set { SetValue(ContentVerticalContentAlignmentProperty, value); }
        }

        public HorizontalAlignment ContentHorizontalContentAlignment
        {
            get { return (HorizontalAlignment)GetValue(ContentHorizontalContentAlignmentProperty); }
            set { SetValue(ContentHorizontalContentAlignmentProperty, value); }
        }

        public FontWeight ContentFontWeight {
            get { return (FontWeight)GetValue(ContentFontWeigthProperty); }
            set { SetValue(ContentFontWeigthProperty, value); }
        }
    }
}
