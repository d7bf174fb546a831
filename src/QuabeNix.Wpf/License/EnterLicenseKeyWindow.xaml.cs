/*
 * Lets the user enter a license key and checks it against the entry assembly's product code and
 * build date. A valid key is written under the product's HKEY_LOCAL_MACHINE key, and the window
 * closes with DialogResult true. An invalid key shows the parse message and leaves the window open
 * for another try.
 */
using System;
using System.Windows;
using Microsoft.Win32;
using QuabeNix.Helpers;

namespace QuabeNix.License
{
    /// <summary>
    ///   Interaction logic for EnterLicenseKeyWindow.xaml
    /// </summary>
    public partial class EnterLicenseKeyWindow : Window
    {
        readonly bool upgrade;

        /// <param name="upgrade">Store the key as "License-Upgrade" rather than "License".</param>
        public EnterLicenseKeyWindow(bool upgrade = false)
        {
            InitializeComponent();
            this.upgrade = upgrade;
        }

        #region Event Handlers

        void OkButton_Click(object sender, RoutedEventArgs e)
        {
            var entry = AppInfo.Entry;
            AALicense license;
            try {
                // Trim drops whitespace picked up when pasting, and the trimmed text is what gets
                // stored.
                license = AALicense.Parse(this.KeyBox.Text.Trim(), entry.ProductCode, entry.BuildDate);
            } catch (FormatException ex) {
                MessageBox.Show(this, ex.Message, this.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // SetValue is outside the try, so any exception it throws leaves DialogResult unset.
            Registry.SetValue(entry.ProductRegistryPathLocalMachine, this.upgrade ? "License-Upgrade" : "License", license.ToString());
            this.DialogResult = true;
        }

        #endregion // Event Handlers
    }
}
