/*
 * Adds five brush-valued dependency properties to the standard WPF check box, for the background
 * and foreground in the mouse-over, pressed and selected states. Each one has a static field that
 * registers it and an instance property that reads and writes that field through GetValue and
 * SetValue. Because the values live in the dependency property system, styles, templates and
 * bindings can set them like built-in properties. Only SelectedForeground is registered with a
 * default value (white); the other four read as null until they are set.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Norremex.Controls
{
    /// <summary>
    /// CheckBox.xaml 
    /// </summary>
    public partial class CheckBox : System.Windows.Controls.CheckBox
    {
        public CheckBox()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Registered without metadata, so the value is null until a style, binding or setter
        /// supplies a brush.
        /// </summary>
        public static readonly DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register(
                "MouseOverBackground", typeof(Brush), typeof(CheckBox));

        public Brush MouseOverBackground
        {
            get { return (Brush)GetValue(MouseOverBackgroundProperty); }
            set { SetValue(MouseOverBackgroundProperty, value); }
        }

        public static readonly DependencyProperty MouseOverForegroundProperty = DependencyProperty.Register(
                "MouseOverForeground", typeof(Brush), typeof(CheckBox));

        public Brush MouseOverForeground
        {
            get { return (Brush)GetValue(MouseOverForegroundProperty); }
            set { SetValue(MouseOverForegroundProperty, value); }
        }


        public static readonly DependencyProperty PressedBackgroundProperty = DependencyProperty.Register(
                "PressedBackground", typeof(Brush), typeof(CheckBox));

        public Brush PressedBackground
        {
            get { return (Brush)GetValue(PressedBackgroundProperty); }
            set { SetValue(PressedBackgroundProperty, value); }
        }

        public static readonly DependencyProperty SelectedBackgroundProperty = DependencyProperty.Register(
                "SelectedBackground", typeof(Brush), typeof(CheckBox));

        public Brush SelectedBackground
        {
            get { return (Brush)GetValue(SelectedBackgroundProperty); }
            set { SetValue(SelectedBackgroundProperty, value); }
        }

        /// <summary>
        /// The only registration with PropertyMetadata: reading SelectedForeground returns
        /// Brushes.White until another brush is set.
        /// </summary>
        public static readonly DependencyProperty SelectedForegroundProperty = DependencyProperty.Register(
                "SelectedForeground", typeof(Brush), typeof(CheckBox), new PropertyMetadata(Brushes.White));

        public Brush SelectedForeground
        {
            get { return (Brush)GetValue(SelectedForegroundProperty); }
            set { SetValue(SelectedForegroundProperty, value); }
        }

    }
}
