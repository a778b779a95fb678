/*
 * Code-behind for a Slider subclass whose look comes from its XAML; the constructor only loads
 * that markup.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;

namespace Norremex.Controls
{
    /// <summary>
    /// SliderModify.xaml 的互動邏輯
    /// </summary>
    public partial class SliderModify : Slider
    {
        public SliderModify()
        {
            InitializeComponent();
        }
    }
}
