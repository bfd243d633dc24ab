// Stand-in for the rest of the program's hidden-string runtime (the partial class
// App.Resources.EmbeddedData and StreamCache), which can't be had. It is compiled into the program.
// Nothing is decoded: bz(n) and GetString(n) hand back the number n as text, and fe reads a
// resource stream as a.f.af does.
using System.Globalization;
using System.IO;

namespace App.Resources
{
    internal sealed partial class EmbeddedData
    {
        internal static string bz(int index)
        {
            return index.ToString(CultureInfo.InvariantCulture);
        }

        internal static string GetString(int index)
        {
            return index.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal static class StreamCache
    {
        /// <summary>
        /// The stream's bytes, or null when the resource is absent.
        /// </summary>
        internal static byte[] fe(Stream stream)
        {
            return a.f.af(stream);
        }
    }
}
