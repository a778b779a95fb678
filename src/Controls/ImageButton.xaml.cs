/*
 * Extends a WPF Button with dependency properties for an image source string, brushes for the
 * mouse-over, pressed and in-use looks, and an IsInUse flag. Each property is registered once on
 * the type and read or written through a CLR wrapper that only calls GetValue or SetValue. The
 * constructor loads the paired XAML markup.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Norremex.Controls
{
    /// <summary>
    /// Interaction logic for ImageButton.xaml
    /// </summary>
    public partial class ImageButton : System.Windows.Controls.Button
    {
        /// <summary>
        /// These are registered without metadata, so each reads null until set; the name strings
        /// must stay equal to the wrapper property names for XAML and bindings to find them.
        /// </summary>
        public readonly static DependencyProperty ImageBrushSourceProperty = DependencyProperty.Register("ImageBrushSource", typeof(String), typeof(ImageButton));
        public readonly static DependencyProperty MouseOverForegroundProperty = DependencyProperty.Register("MouseOverForeground", typeof(Brush), typeof(ImageButton));
        public readonly static DependencyProperty MouseOverBackgroundProperty = DependencyProperty.Register("MouseOverBackground", typeof(Brush), typeof(ImageButton));

        /// <summary>
        /// Same pattern for the pressed state; all three also default to null.
        /// </summary>
        public readonly static DependencyProperty PressedBorderBrushProperty = DependencyProperty.Register("PressedBorderBrush", typeof(Brush), typeof(ImageButton));
        public readonly static DependencyProperty PressedBackgroundProperty = DependencyProperty.Register("PressedBackground", typeof(Brush), typeof(ImageButton));
        public readonly static DependencyProperty PressedBorderShadowProperty = DependencyProperty.Register("PressedBorderShadow", typeof(Brush), typeof(ImageButton));

        public readonly static DependencyProperty InUseForegroundProperty = DependencyProperty.Register("InUseForeground", typeof(Brush), typeof(ImageButton));
        public readonly static DependencyProperty InUseBackgroundProperty = DependencyProperty.Register("InUseBackground", typeof(Brush), typeof(ImageButton));
        /// <summary>
        /// The only property with metadata, defaulting to false so the unboxing cast in its getter
        /// never meets null.
        /// </summary>
        public readonly static DependencyProperty IsInUseProperty = DependencyProperty.Register("IsInUse", typeof(Boolean), typeof(ImageButton), new PropertyMetadata(false));

        public ImageButton()
        {
            // Loads the markup from the paired XAML file; without this call the control has none
            // of the content defined there.
            this.InitializeComponent();
        }

        /// <summary>
        /// Holds plain text; nothing in this class turns it into an image.
        /// </summary>
        public String ImageBrushSource
        {
            get
            {
                return (String)GetValue(ImageBrushSourceProperty);
            }
            // The wrappers hold no logic of their own: bindings, styles and animations set values
            // through the property system directly, so code added to a setter would not run for
            // them.
            set
            {
                SetValue(ImageBrushSourceProperty, value);
            }
        }

        public Brush MouseOverForeground
        {
            get
            {
                return (Brush)GetValue(MouseOverForegroundProperty);
            }
            set
            {
                SetValue(MouseOverForegroundProperty, value);
            }
        }

        public Brush MouseOverBackground
        {
            get
            {
                return (Brush)GetValue(MouseOverBackgroundProperty);
            }
            set
            {
                SetValue(MouseOverBackgroundProperty, value);
            }
        }

        public Brush PressedBorderBrush
        {
            get
            {
                return (Brush)GetValue(PressedBorderBrushProperty);
            }
            set
            {
                SetValue(PressedBorderBrushProperty, value);
            }
        }

        public Brush PressedBackground
        {
            get
            {
                return (Brush)GetValue(PressedBackgroundProperty);
            }
            set
            {
                SetValue(PressedBackgroundProperty, value);
            }
        }

        public Brush PressedBorderShadow
        {
            get
            {
                return (Brush)GetValue(PressedBorderShadowProperty);
            }
            set
            {
                SetValue(PressedBorderShadowProperty, value);
            }
        }

        public Brush InUseForeground
        {
            get
            {
                return (Brush)GetValue(InUseForegroundProperty);
            }
            set
            {
                SetValue(InUseForegroundProperty, value);
            }
        }

        public Brush InUseBackground
        {
            get
            {
                return (Brush)GetValue(InUseBackgroundProperty);
            }
            set
            {
                SetValue(InUseBackgroundProperty, value);
            }
        }

        /// <summary>
        /// Reads return false until a value is set; setting false stores a local value equal to the
        /// default.
        /// </summary>
        public Boolean IsInUse
        {
            get
            {
                return (Boolean)GetValue(IsInUseProperty);
            }
            set
            {
                SetValue(IsInUseProperty, value);
            }
        }
    }
}
