using System.Diagnostics;

namespace QuabeNix.Application
{
    public static class Documentation
    {
        const string RedirectAddress = "https://www.quabenix.com/redirect/";

        /// <summary>
        ///   Opens the maker's redirect page for <paramref name="target" /> in the browser.
        /// </summary>
        public static void OpenRedirect(string target)
        {
            // The target is appended unescaped, so it must already be valid as part of a URL path.
            Process.Start(RedirectAddress + target);
        }
    }
}
