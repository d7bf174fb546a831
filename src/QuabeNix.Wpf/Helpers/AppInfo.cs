/*
 * Reads the product name, company and build date that the build stamped into an assembly, and
 * derives registry key paths from them. An instance wraps either the entry assembly or the calling
 * assembly, and every property reads the attributes again on each access.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace QuabeNix.Helpers
{
    /// <summary>
    ///   What the build stamped into an assembly: its product, company and build date.
    /// </summary>
    public class AppInfo
    {
        readonly Assembly assembly;

        AppInfo(Assembly assembly)
        {
            this.assembly = assembly;
        }

        public static AppInfo Entry {
            get { return new AppInfo(Assembly.GetEntryAssembly()); }
        }

        /// <summary>
        ///   The assembly that calls this.
        /// </summary>
        public static AppInfo Executing {
            // NoInlining keeps this getter in its own stack frame, so GetCallingAssembly reports
            // the assembly that read Executing rather than that assembly's caller.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return new AppInfo(Assembly.GetCallingAssembly()); }
        }

        public string ProductCode {
            get { return this.assembly.GetCustomAttribute<AssemblyProductAttribute>().Product; }
        }

        public string ProductRegistryPath {
            // For company C and product P this gives SOFTWARE\C\P.
            get { return @"SOFTWARE\" + this.assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company + @"\" + this.ProductCode; }
        }

        public string ProductRegistryPathLocalMachine {
            get { return @"HKEY_LOCAL_MACHINE\" + this.ProductRegistryPath; }
        }

        public DateTime BuildDate {
            get {
                // First throws InvalidOperationException when there is no BuildDate metadata, and
                // ParseExact throws FormatException for any other shape, such as 2026-1-5.
                var stamp = this.assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "BuildDate");
                return DateTime.ParseExact(stamp.Value, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
        }
    }
}
