using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace Norremex
{
    /// <summary>
    /// Small view helpers for the pages.
    /// </summary>
    static class WPF
    {
        /// <summary>
        /// Starts the storyboard with this key on the element; an unknown key does nothing.
        /// </summary>
        public static void invokeAnimation(FrameworkElement element, ResourceDictionary resources, string storyboardName)
        {
            Storyboard storyboard = resources[storyboardName] as Storyboard;
            if (storyboard != null)
                storyboard.Begin(element);
        }

        /// <summary>
        /// Starts the storyboard once the dispatcher is idle, after the current layout pass.
        /// </summary>
        public static void invokeTimerAnimation(FrameworkElement element, ResourceDictionary resources, string storyboardName)
        {
            element.Dispatcher.BeginInvoke(new Action(() => invokeAnimation(element, resources, storyboardName)),
                System.Windows.Threading.DispatcherPriority.ApplicationIdle);
        }

        /// <summary>
        /// Brings the text box that got focus above its siblings and selects its text for writing.
        /// </summary>
        public static void StackOnTopTextBox(object sender)
        {
            TextBox textBox = sender as TextBox;
            if (textBox == null)
                return;
            Panel.SetZIndex(textBox, int.MaxValue);
            textBox.SelectAll();
        }
    }
}
