using System.Windows;

namespace QuabeNix.Controls
{
    public static class WindowExtensions
    {
        /// <summary>
        ///   Shows the window modally over <paramref name="owner" />; true when its DialogResult is true.
        /// </summary>
        public static bool ShowDialog(this Window window, Window owner)
        {
            // The owner must be set before ShowDialog so that the dialog stays above it.
            window.Owner = owner;
            // ShowDialog returns null when the window closes without a result, and that counts as
            // false.
            return window.ShowDialog() == true;
        }
    }
}
