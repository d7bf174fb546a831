/*
 * Window shown when the stored license has fully expired. It shows the expiry date and lets the
 * user close it, continue past the non-release warning, enter a new key, or open the renewal page.
 * After the window closes, the caller reads ShutdownStop to decide whether setup goes on.
 */
using System.Windows;
using QuabeNix.Application;
using QuabeNix.Controls;
using QuabeNix.Updating;

namespace QuabeNix.ZALVOTODeploy
{
    /// <summary>
    ///   Interaction logic for MainSetupPrepWindow.xaml
    /// </summary>
    partial class MainSetupPrepWindow : Window
    {
        public MainSetupPrepWindow()
        {
            InitializeComponent();
            this.ExpireBlock.Text = SetupPrepProgram.License.Expires.ToShortDateString();
            // The default is to stop, so closing the window any other way counts as cancelling.
            this.ShutdownStop = true;
        }

        #region Event Handlers

        void CloseButton_Click(object sender, RoutedEventArgs e)
        {
            this.ShutdownStop = true;
            this.Close();
        }

        public bool ShutdownStop { get; private set; }

        void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            // The stop flag is cleared only if the user accepts the warning prompt.
            this.ShutdownStop = !SetupNonReleaseWarningWindow.Prompt();
            Close();
        }

        void EnterLicenseLink_Click(object sender, RoutedEventArgs e)
        {
            if (new License.EnterLicenseKeyWindow().ShowDialog(this)) {
                // A key that was entered successfully takes the Continue path, so the warning
                // prompt still follows.
                ContinueButton_Click(sender, e);
            }
        }

        void ExtendLink_Click(object sender, RoutedEventArgs e)
        {
            Documentation.OpenRedirect("customer-login");
        }
        #endregion // Event Handlers
    }
}
