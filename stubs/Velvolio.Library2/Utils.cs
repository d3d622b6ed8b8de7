// Stand-in for the maker's helper library (Velvolio.Library2): string and size extensions.
namespace Velvolio.Library2.Utils
{
    public static class Extensions
    {
        public static bool IsEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }

        /// <summary>
        /// Bytes as whole kilobytes, e.g. 2048 gives "2 KB".
        /// </summary>
        public static string ToKb(this long bytes)
        {
            return (bytes / 1024).ToString("N0") + " KB";
        }
    }
}
