/*
 * Builds the main window: prepares the global language helper, binds the header controls and both
 * frames to shared Global state, creates the two reusable content pages and the additional page,
 * and starts a CommProcess. Frame switching is driven entirely by bindings, so changing
 * Global.Config.Main_PageNo or AdditionalFrameVisibility elsewhere changes what this window shows.
 * The close button calls Finally on Global.commProcess when it is set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Norremex.Jupiter.JH2.Pages;
using Norremex.Controls;
using Norremex.Converters;
using Norremex.Jupiter.JH2.Struct;
using Norremex.Languages;
using System.Reflection;

namespace Norremex.Jupiter.JH2
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        private Page[] content_page;
        private CommProcess link;

        /// <summary>
        /// Class的TAG
        /// </summary>
        private static String TAG = "@" + (MethodBase.GetCurrentMethod().DeclaringType.Name);

        public MainWindow()
        {
            Global.CulturesHelper = new CulturesHelper();
            // This lookup runs before InitializeComponent, while the window's own XAML resources
            // are not loaded yet. The provider therefore has to be reachable from resources above
            // the window, such as the application's, or FindResource throws.
            Global.xmlDocument = (XmlDataProvider)this.FindResource("xmlLanguageProvider");
            InitializeComponent();
            // Clearing the browse-back key gestures stops keys such as Backspace from navigating
            // the frames to earlier pages.
            NavigationCommands.BrowseBack.InputGestures.Clear();   // 移除後退鍵

            // The pages are built once and kept, so their state survives switching. Their order is
            // what SwitchConverter receives for mapping Main_PageNo.
            content_page = new Page[] {
                new Menu_Page(),    new Setup_Page(),
            };

            RadioProperty modeInfo = Global.Informations.GetRadioProperty(Radio.ModeInfo);
            Global.setBinding(ModeInfo, System.Windows.Controls.Primitives.Selector.SelectedValueProperty, modeInfo, "UIValue", BindingMode.OneWay);
            Global.setBinding(ModeInfo, Norremex.Controls.ComboBox.OnWarningProperty, modeInfo, "UIValue",
                BindingMode.OneWay, new EqualConverter(9.0, true, false));

            Global.setBinding(status, FrameworkElement.ToolTipProperty, Global.Informations, "FwVersion",
                BindingMode.OneWay, new ToVersionConverter("V", 3));

            Global.setBinding(frmMain, Frame.ContentProperty, Global.Config, "Main_PageNo",
                BindingMode.OneWay, new SwitchConverter(content_page));

            Global.setBinding(frmAdditional, Frame.VisibilityProperty, Global.Config, "AdditionalFrameVisibility",
                BindingMode.OneWay);

            frmAdditional.Content = new Additional_Page();

            // Finds, opens and polls the device, and answers the ground station.
            link = new CommProcess(Dispatcher);
            link.Start();

            RadioProperty inGyroCalibration = Global.Informations.GetRadioProperty(Radio.InGyroCalibration);
            Global.setBinding(fbInCalibrating, FloatingBox.IsOpenProperty, inGyroCalibration, "UIValue",
                BindingMode.OneWay, new EqualConverter(1, true, false));


        }

        private void WindowTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove only works while the left button is down, which this handler guarantees.
            DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            if (Global.commProcess != null)
                Global.commProcess.Finally();

            Close();
        }

        private void btnMaximize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = (WindowState != WindowState.Maximized) ?
                WindowState.Maximized : WindowState.Normal;
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        private void Window_ContentRendered(object sender, EventArgs e)
        {
            Log.ToConsole(LogMsgType.Normal, "************* 開始運行 ************* at Window_ContentRendered");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            Log.ToConsole(LogMsgType.Normal, "************* 開始運行 ************* at Window_Loaded");
        }
    }
}
