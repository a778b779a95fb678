/*
 * A Slider subclass that loads its XAML markup and adds one bindable Boolean property,
 * HasDirection, which defaults to false.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Norremex.Controls
{
    /// <summary>
    /// SliderShow.xaml 的互動邏輯
    /// </summary>
    public partial class SliderShow : Slider
    {
        public SliderShow()
        {
            InitializeComponent();
        }

        public Boolean HasDirection
        {
            get { return (Boolean)GetValue(HasDirectionProperty); }
            set { SetValue(HasDirectionProperty, value); }
        }

        /// <summary>
        /// The property is registered with SliderShow as owner and a default of false. The CLR
        /// wrapper above only forwards to GetValue and SetValue, so values set by bindings or
        /// styles never pass through it.
        /// </summary>
        public static readonly System.Windows.DependencyProperty HasDirectionProperty =
               System.Windows.DependencyProperty.Register(
            "HasDirection", typeof(Boolean), typeof(SliderShow), new PropertyMetadata(false));

    }
}
