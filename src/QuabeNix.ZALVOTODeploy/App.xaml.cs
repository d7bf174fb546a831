/*
 * WPF application object that logs exceptions left unhandled on the UI thread and marks them
 * handled, plus a static helper that saves a license's string form as the "License" value under
 * the product's local-machine registry key.
 */
using System;
using System.Windows;
using QuabeNix.Helpers;
using Microsoft.Win32;
using QuabeNix.License;

namespace QuabeNix.ZALVOTODeploy
{
    /// <summary>
    ///   Interaction logic for App.xaml
    /// </summary>
    partial class App : Application.FrameworkApplication
    {
        public App()
        {
            this.InitializeComponent();
        }

        #region Event Handlers

        void Application_Startup(object sender, StartupEventArgs e)
        {
        }

        #endregion // Event Handlers

        public static void EnterLicense(AALicense license)
        {
            // SetupPrepProgram reads this value back and parses it at startup.
            Registry.SetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", license.ToString());
        }

        void App_OnDispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Diagnostics.Log.Current.Error(e.Exception);
            // Setting Handled keeps WPF from ending the application after the error.
            e.Handled = true;
        }
    }
}
