using System.Reflection;
using System.Windows;

namespace QuabeNix.Updating
{
    /// <summary>
    ///   Interaction logic for SetupNonReleaseWarningWindow.xaml
    /// </summary>
    public partial class SetupNonReleaseWarningWindow : Window
    {
        SetupNonReleaseWarningWindow(string version)
        {
            InitializeComponent();
            this.VersionBlock.Text = version;
        }

        /// <summary>
        ///   For a pre-release build, warns and returns true only on Continue; for a release build, true.
        /// </summary>
        public static bool Prompt()
        {
            var version = Assembly.GetEntryAssembly().GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
            // Text after '+' is build metadata, so "1.2+a-b" is a release and "1.2-beta+a" is not.
            if (!version.Split('+')[0].Contains("-")) {
                return true;
            }
            // Closing without Continue leaves DialogResult null, which is false.
            return new SetupNonReleaseWarningWindow(version).ShowDialog() == true;
        }

        #region Event Handlers

        void ContinueButton_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult also closes the window.
            this.DialogResult = true;
        }

        #endregion // Event Handlers
    }
}
