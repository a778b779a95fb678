/*
 * Extends the WPF Button with dependency properties for a corner radius and for the brushes,
 * border, padding and margin of its mouse-over, pressed and "in use" looks, plus an IsInUse flag.
 * The class only stores these values and reads none of them itself. The constructor loads the
 * companion markup of this partial class, and anything that uses the properties reads them from
 * there or from outside.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Norremex.Controls
{
    public partial class Button : System.Windows.Controls.Button
    {
        /// <summary>
        /// InitializeComponent loads the markup half of this partial class, so named parts and
        /// resources exist once the constructor returns.
        /// </summary>
        public Button()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered as int with a default of 0, so an unset CornerRadius reads 0. WPF rejects a
        /// value of any other type, such as a double, when it is set.
        /// </summary>
        public static readonly DependencyProperty CornerRadiusProperty = DependencyProperty.Register("CornerRadius", typeof(int), typeof(Button), new PropertyMetadata(0));
        public int CornerRadius
        {
            get { return (int)GetValue(CornerRadiusProperty); }
            set { SetValue(CornerRadiusProperty, value); }
        }

        /// <summary>
        /// Registered without metadata, so it defaults to null until a style, template or caller
        /// sets it. The same holds for every other Brush property on this class.
        /// </summary>
        public static readonly DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register("MouseOverBackground", typeof(Brush), typeof(Button));
        public Brush MouseOverBackground
        {
            get { return (Brush)GetValue(MouseOverBackgroundProperty); }
            set { SetValue(MouseOverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty PressedBackgroundProperty = DependencyProperty.Register("PressedBackground", typeof(Brush), typeof(Button));
        public Brush PressedBackground
        {
            get { return (Brush)GetValue(PressedBackgroundProperty); }
            set { SetValue(PressedBackgroundProperty, value); }
        }
        /// <summary>
        /// The InUse group covers background, foreground, border brush, border thickness, padding
        /// and margin. Nothing in this class switches to it when IsInUse changes.
        /// </summary>
        public static readonly DependencyProperty InUseBackgroundProperty = DependencyProperty.Register("InUseBackground", typeof(Brush), typeof(Button));
        public Brush InUseBackground
        {
            get { return (Brush)GetValue(InUseBackgroundProperty); }
            set { SetValue(InUseBackgroundProperty, value); }
        }

        public static readonly DependencyProperty MouseOverForegroundProperty = DependencyProperty.Register("MouseOverForeground", typeof(Brush), typeof(Button));
        public Brush MouseOverForeground
        {
            get { return (Brush)GetValue(MouseOverForegroundProperty); }
            set { SetValue(MouseOverForegroundProperty, value); }
        }

        public static readonly DependencyProperty PressedForegroundProperty = DependencyProperty.Register("PressedForeground", typeof(Brush), typeof(Button));
        public Brush PressedForeground
        {
            get { return (Brush)GetValue(PressedForegroundProperty); }
            set { SetValue(PressedForegroundProperty, value); }
        }
        public static readonly DependencyProperty InUseForegroundProperty = DependencyProperty.Register("InUseForeground", typeof(Brush), typeof(Button));
        public Brush InUseForeground
        {
            get { return (Brush)GetValue(InUseForegroundProperty); }
            set { SetValue(InUseForegroundProperty, value); }
        }

        public static readonly DependencyProperty InUseBorderBrushProperty = DependencyProperty.Register("InUseBorderBrush", typeof(Brush), typeof(Button));
        public Brush InUseBorderBrush
        {
            get { return (Brush)GetValue(InUseBorderBrushProperty); }
            set { SetValue(InUseBorderBrushProperty, value); }
        }

        /// <summary>
        /// Thickness is a value type registered without metadata, so an unset value is
        /// default(Thickness), which is zero on all four sides. InUsePadding and InUseMargin work
        /// the same way.
        /// </summary>
        public static readonly DependencyProperty InUseBorderThicknessProperty = DependencyProperty.Register("InUseBorderThickness", typeof(Thickness), typeof(Button));
        public Thickness InUseBorderThickness
        {
            get { return (Thickness)GetValue(InUseBorderThicknessProperty); }
            set { SetValue(InUseBorderThicknessProperty, value); }
        }

        public static readonly DependencyProperty InUsePaddingProperty = DependencyProperty.Register("InUsePadding", typeof(Thickness), typeof(Button));
        public Thickness InUsePadding
        {
            get { return (Thickness)GetValue(InUsePaddingProperty); }
            set { SetValue(InUsePaddingProperty, value); }
        }

        public static readonly DependencyProperty InUseMarginProperty = DependencyProperty.Register("InUseMargin", typeof(Thickness), typeof(Button));
        public Thickness InUseMargin
        {
            get { return (Thickness)GetValue(InUseMarginProperty); }
            set { SetValue(InUseMarginProperty, value); }
        }

        /// <summary>
        /// A plain flag that defaults to false. No click or toggle logic in this class ever sets
        /// it, so callers or bindings must set it.
        /// </summary>
        public static readonly DependencyProperty IsInUseProperty = DependencyProperty.Register("IsInUse", typeof(bool), typeof(Button), new PropertyMetadata(false));
        public bool IsInUse
        {
            get { return (bool)GetValue(IsInUseProperty); }
            set { SetValue(IsInUseProperty, value); }
        }
    }
}
