/*
 * Derives from the WPF ScrollViewer, and its constructor only loads the XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Norremex.Controls
{
    /// <summary>
    /// 此類別為客製化的ScrollViewer元件。
    /// </summary>
    public partial class ScrollViewer : System.Windows.Controls.ScrollViewer
    {
        public ScrollViewer()
        {
            this.InitializeComponent();
        }
    }
}
