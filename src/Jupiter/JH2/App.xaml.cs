/*
 * Installs two process-wide handlers for unhandled exceptions when the application object is
 * constructed, and both only write the exception to the console log. Exceptions raised on the UI
 * dispatcher are marked handled, so the application keeps running. Exceptions reported by the app
 * domain are logged as they pass, and each handler wraps its own logging in a try so that a
 * failure inside the handler is logged too.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace Norremex.Jupiter.JH2
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            // Subscribing in the constructor makes both handlers active before any window or
            // startup code runs.
            DispatcherUnhandledException += new DispatcherUnhandledExceptionEventHandler(App_DispatcherUnhandledException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        }

        void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {

            try
            {
                // ExceptionObject is typed as object, so a thrown value that is not an Exception
                // is silently ignored.
                if (e.ExceptionObject is Exception)
                {
                    Log.ToConsole(LogMsgType.Error, "CurrentDomain_UnhandledException : " + (e.ExceptionObject as Exception));
                }
            }
            catch (Exception ex)
            {
                Log.ToConsole(LogMsgType.Error, "CurrentDomain_UnhandledException catch : " + ex);
            }
        }

        void App_DispatcherUnhandledException(object sender, DispatcherUnhandledExceptionEventArgs e)
        {
            try
            {
                Log.ToConsole(LogMsgType.Error, "App_DispatcherUnhandledException : " + e.Exception);
                // Marking the exception handled stops WPF from shutting the application down after
                // a UI-thread exception.
                e.Handled = true;
            }
            catch (Exception ex)
            {
                Log.ToConsole(LogMsgType.Error, "App_DispatcherUnhandledException catch : " + ex);
            }
        }
    }
}
