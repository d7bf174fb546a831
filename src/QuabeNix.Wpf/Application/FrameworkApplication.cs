namespace QuabeNix.Application
{
    /// <summary>
    ///   The base of the maker's WPF applications.
    /// </summary>
    public class FrameworkApplication : System.Windows.Application
    {
    }
}
