/*
 * Reads a license key from the local machine registry, trying "License", then "License-Upgrade",
 * then the same path with "Deploy" replaced by "Deploy Pro". Main returns without UI when no key
 * is found or the free mode override is set. Otherwise it parses the key, and only when the full
 * license has expired does it run SetupPrepMainWindow.
 */
using System;
using Microsoft.Win32;
using QuabeNix.Diagnostics;
using QuabeNix.Helpers;
using QuabeNix.License;

namespace QuabeNix.ZALVOTODeploy
{
	internal static class Program
	{
		// properties

		public static AALicense License { get; private set; }

		private static bool IsFreeModeOverride
		{
			get
			{
				// Builds the key path by joining "HKEY_LOCAL_MACHINE" with the product path, then
				// reads the "Free Mode Override" value, which defaults to null when absent.
				return ReflectionExtensions.Reflect(Registry.GetValue(System.IO.Path.Combine("HKEY_LOCAL_MACHINE", AppInfo.Entry.ProductRegistryPath), "Free Mode Override", null)).AsBool();
			}
		}

		// methods

		[STAThread]
		public static void Main(string[] args)
		{
			try
			{
				var license = Registry.GetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License", string.Empty).AsString().Trim();
				if (license.IsEmpty()) license = Registry.GetValue(AppInfo.Entry.ProductRegistryPathLocalMachine, "License-Upgrade", string.Empty).AsString().Trim();
				if (license.IsEmpty()) license = Registry.GetValue(AppInfo.Entry.ProductRegistryPathLocalMachine.Replace("Deploy", "Deploy Pro"), "License", string.Empty).AsString().Trim();
				// The override is read only after a key was found.
				if (license.IsEmpty() || IsFreeModeOverride) return;

				License = AALicense.Parse(license, "ZALVOTODeploy", AppInfo.Executing.BuildDate);
				if (License.IsFullExpired)
				{
					var win = new SetupPrepMainWindow();
					new App().Run(win);
				}
			}
			catch (Exception ex)
			{
				// A failure while reading, parsing or running the window is logged, and Main then
				// returns normally.
				Log.Current.Error(ex);
			}
		}
	}
}
