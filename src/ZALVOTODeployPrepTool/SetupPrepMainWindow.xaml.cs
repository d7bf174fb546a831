/*
 * Shows the license expiry date and offers close, continue, entering a new key, or opening the
 * "customer-login" documentation redirect. Continue and an accepted key dialog set
 * _continueInstallation before closing. Window_Closing reads that flag, and if it is still false
 * it shuts the application down with exit code 1.
 */
using System.ComponentModel;
using System.Windows;
using QuabeNix.Application;
using QuabeNix.Controls;
using QuabeNix.License;

namespace QuabeNix.ZALVOTODeploy
{
    internal partial class SetupPrepMainWindow
    {
        // constructor(s)

        public SetupPrepMainWindow()
        {
            this.InitializeComponent();
            // Program.License is assigned in Main before this window is created, so it is not null
            // here.
            this.ExpireBlock.Text = Program.License.Expires.ToShortDateString();
        }

        // event handlers

        private void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            this._continueInstallation = true;
            this.Close();
        }

        private void EnterLicenseLink_Click(object sender, RoutedEventArgs e)
        {
            var win = new EnterLicenseKeyWindow(true);
            // Only a true dialog result counts as continuing, and any other result leaves this
            // window open.
            if (win.ShowDialog(this))
            {
                this._continueInstallation = true;
                this.Close();
            }
        }

        private void ExtendLink_Click(object sender, RoutedEventArgs e)
        {
            Documentation.OpenRedirect("customer-login");
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            if (!this._continueInstallation)
            {
                // Closing runs for every close path, including CloseButton and the title bar, so
                // any close without the flag ends with code 1.
                System.Windows.Application.Current.Shutdown(1);
            }
        }

        #region class fields

        /// <summary>
        /// Starts false and is set only by ContinueButton_Click or an accepted key dialog.
        /// </summary>
        private bool _continueInstallation;

        #endregion
    }
}
