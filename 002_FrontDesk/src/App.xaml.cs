/*
 * Starts the WPF application with rounded themed window corners. On an unhandled UI-thread
 * exception it appends the time, message and stack trace to a log file, shows the message, then
 * ends the process.
 */
using DevExpress.Xpf.Core;
using System;
using System.IO;
using System.Windows;

namespace FrontDesk
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
		public static readonly bool IsRelease = true;

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            ThemedWindow.RoundCorners = true; 
        }

        private void Application_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            // The relative path resolves against the working directory, and append mode keeps
            // earlier entries across runs.
            using (var sw = new StreamWriter("exceptions.txt", true))
            {
                sw.WriteLine($"{DateTime.Now} - {e.Exception.Message} - {e.Exception.StackTrace}");
            }

            MessageBox.Show(e.Exception.Message);
            e.Handled = true;
            Environment.Exit(0);
        }
    }
}
