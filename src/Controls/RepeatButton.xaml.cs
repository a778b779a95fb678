/*
 * Extends the WPF RepeatButton with six dependency properties: an image source string and brushes
 * for the hover and pressed states. Each property is registered without metadata, so its default
 * is null and a change fires no callback. The CLR properties only forward to GetValue and
 * SetValue. The constructor loads the control's XAML.
 */
using System.Windows.Controls.Primitives;
using System.Windows;

namespace Norremex.Controls
{
    /// <summary>
    /// Interaction logic for RepeatButton.xaml
    /// </summary>
    public partial class RepeatButton : System.Windows.Controls.Primitives.RepeatButton
    {
        #region ImageBrushSource
        /// <summary>
        /// The value is stored as a plain string rather than an ImageSource, so any conversion to
        /// an image happens wherever the value is consumed.
        /// </summary>
        public static readonly DependencyProperty ImageBrushSourceProperty = 
            DependencyProperty.Register("ImageBrushSource", typeof(string), typeof(RepeatButton));

        public string ImageBrushSource
        {
            // Bindings, styles and triggers set the value through the dependency property system
            // directly, bypassing this wrapper, so logic added to these accessors would not run
            // for them.
            get { return (string)GetValue(ImageBrushSourceProperty); }
            set { SetValue(ImageBrushSourceProperty, value); }
        }
        #endregion
        #region MouseOverForeground
        /// <summary>
        /// Like the other brush properties here, it has a null default with no coercion or change
        /// notification beyond the standard property system.
        /// </summary>
        public static readonly DependencyProperty MouseOverForegroundProperty = 
            DependencyProperty.Register("MouseOverForeground", typeof(System.Windows.Media.Brush), typeof(RepeatButton));

        public System.Windows.Media.Brush MouseOverForeground
        {
            // The cast also succeeds when nothing has been set, because the null default is valid
            // for the reference type Brush.
            get { return (System.Windows.Media.Brush)(GetValue(MouseOverForegroundProperty)); }
            set { SetValue(MouseOverForegroundProperty, value); }
        }
        #endregion

        #region MouseOverBackground
        public static readonly DependencyProperty MouseOverBackgroundProperty = 
            DependencyProperty.Register("MouseOverBackground", typeof(System.Windows.Media.Brush), typeof(RepeatButton));

        public System.Windows.Media.Brush MouseOverBackground
        {
            get { return (System.Windows.Media.Brush)(GetValue(MouseOverBackgroundProperty)); }
            set { SetValue(MouseOverBackgroundProperty, value); }
        }
        #endregion

        #region PressedBorderBrush
        public static readonly DependencyProperty PressedBorderBrushProperty = 
            DependencyProperty.Register("PressedBorderBrush", typeof(System.Windows.Media.Brush), typeof(RepeatButton));

        public System.Windows.Media.Brush PressedBorderBrush
        {
            get { return (System.Windows.Media.Brush)(GetValue(PressedBorderBrushProperty)); }
            set { SetValue(PressedBorderBrushProperty, value); }
        }
        #endregion

        #region PressedBackground
        public static readonly DependencyProperty PressedBackgroundProperty = 
            DependencyProperty.Register("PressedBackground", typeof(System.Windows.Media.Brush), typeof(RepeatButton));

        public System.Windows.Media.Brush PressedBackground
        {
            get { return (System.Windows.Media.Brush)(GetValue(PressedBackgroundProperty)); }
            set { SetValue(PressedBackgroundProperty, value); }
        }
        #endregion

        #region PressedBorderShadow
        /// <summary>
        /// Despite the name, this holds a Brush, not an Effect, so it can only be applied as a fill
        /// or stroke.
        /// </summary>
        public static readonly DependencyProperty PressedBorderShadowProperty = 
            DependencyProperty.Register("PressedBorderShadow", typeof(System.Windows.Media.Brush), typeof(RepeatButton));

        public System.Windows.Media.Brush PressedBorderShadow
        {
            get { return (System.Windows.Media.Brush)(GetValue(PressedBorderShadowProperty)); }
            set { SetValue(PressedBorderShadowProperty, value); }
        }
        #endregion

        public RepeatButton()
        {
            // Loads the markup compiled from the matching XAML file, so its content and resources
            // exist before the button is used.
            this.InitializeComponent();
        }
    }
}
