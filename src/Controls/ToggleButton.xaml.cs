/*
 * Extends WPF's ToggleButton with five extra brush and content properties for the checked and
 * mouse-over states. Each is registered as a dependency property, so styles, templates and
 * bindings can set and read it. The code-behind registers the properties, exposes them through CLR
 * wrappers, and loads its XAML part in the constructor.
 */
namespace Norremex.Controls
{
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;

    public partial class ToggleButton : System.Windows.Controls.Primitives.ToggleButton
    {
        /// <summary>
        /// Registered without metadata, so each of these properties defaults to null and a change
        /// runs no callback.
        /// </summary>
        public static readonly DependencyProperty CheckedBackgroundProperty = DependencyProperty.Register("CheckedBackground", typeof(Brush), typeof(ToggleButton));
        public static readonly DependencyProperty CheckedContentProperty = DependencyProperty.Register("CheckedContent", typeof(object), typeof(ToggleButton));
        public static readonly DependencyProperty CheckedForegroundProperty = DependencyProperty.Register("CheckedForeground", typeof(Brush), typeof(ToggleButton));
        public static readonly DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register("MouseOverBackground", typeof(Brush), typeof(ToggleButton));
        public static readonly DependencyProperty MouseOverForegroundProperty = DependencyProperty.Register("MouseOverForeground", typeof(Brush), typeof(ToggleButton));

        public ToggleButton()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// The wrappers only call GetValue and SetValue. WPF bindings and XAML can set the value
        /// without going through them, so logic added here would be skipped.
        /// </summary>
        public Brush CheckedBackground
        {
            get
            {
                return (Brush) base.GetValue(CheckedBackgroundProperty);
            }
            set
            {
                base.SetValue(CheckedBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Typed as object, so any content, text or elements, can be supplied for the checked
        /// state.
        /// </summary>
        public object CheckedContent
        {
            get
            {
                return base.GetValue(CheckedContentProperty);
            }
            set
            {
                base.SetValue(CheckedContentProperty, value);
            }
        }

        public Brush CheckedForeground
        {
            get
            {
                return (Brush) base.GetValue(CheckedForegroundProperty);
            }
            set
            {
                base.SetValue(CheckedForegroundProperty, value);
            }
        }

        public Brush MouseOverBackground
        {
            get
            {
                return (Brush) base.GetValue(MouseOverBackgroundProperty);
            }
            set
            {
                base.SetValue(MouseOverBackgroundProperty, value);
            }
        }

        public Brush MouseOverForeground
        {
            get
            {
                return (Brush) base.GetValue(MouseOverForegroundProperty);
            }
            set
            {
                base.SetValue(MouseOverForegroundProperty, value);
            }
        }
    }
}
