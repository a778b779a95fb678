/*
 * Extends the WPF ListBox with an Orientation dependency property that defaults to Vertical. The
 * class only stores it, and the constructor loads the companion markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norremex.Controls
{
    public partial class ListBox : System.Windows.Controls.ListBox
    {
        public ListBox()
        {
            InitializeComponent();
        }

        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ListBox), new PropertyMetadata(Orientation.Vertical));
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }
    }
}
