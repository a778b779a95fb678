/*
 * A Slider subclass whose only code is the constructor, which loads its XAML-defined markup
 * through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;
using Norremex.Jupiter.JH2;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;

namespace Norremex.Controls
{
    public partial class SliderModifyV : Slider
    {
        public SliderModifyV()
        {
            InitializeComponent();
        }
    }
}
