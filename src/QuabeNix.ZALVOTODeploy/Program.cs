/*
 * Entry point that decides whether setup may go on: it returns 0 to continue and 1 to stop. With
 * no stored license text, or with the free-mode override set, it shows only the non-release
 * warning. Otherwise it parses the license and keeps it in License. An expired license brings up
 * MainSetupPrepWindow under a new App.
 */
using System;
using System.IO;
using System.Windows;
using QuabeNix.Diagnostics;
using QuabeNix.Helpers;
using Microsoft.Win32;
using QuabeNix.License;
using QuabeNix.Updating;
using Log = QuabeNix.Diagnostics.Log;

namespace QuabeNix.ZALVOTODeploy
{
    static class SetupPrepProgram
    {
        static bool IsFreeModeOverride {
            get {
                return Registry.GetValue(Path.Combine("HKEY_LOCAL_MACHINE", AppInfo.Entry.ProductRegistryPath), "Free Mode Override", null).Reflect().AsBool();
            }
        }

        public static AALicense License { get; private set; }

        [STAThread]
        public static int Main()
        {
            if (!PromptToContinue()) {
                return 1;
            }

            return 0;
        }

        static bool PromptToContinue()
        {
            try {
                var licenseText = Registry.GetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", "").AsString().Trim();

                if (licenseText.IsEmpty() || IsFreeModeOverride) {
                    return SetupNonReleaseWarningWindow.Prompt();
                }

                // License has to be set before MainSetupPrepWindow is built, because its
                // constructor reads the expiry date.
                License = AALicense.Parse(licenseText, AppInfo.Executing.ProductCode, AppInfo.Executing.BuildDate);

                if (License.IsFullExpired) {
                    var win = new MainSetupPrepWindow();
                    new App().Run(win);
                    return !win.ShutdownStop;
                }

                return SetupNonReleaseWarningWindow.Prompt();
            } catch (Exception ex) {
                Log.Current.Error(ex);
            }

            // Any failure while reading or parsing is logged, and setup is allowed to continue.
            return true;
        }
    }
}
