// Stand-in for the maker's hidden-string and hidden-resource runtime, which can't be had. Nothing
// is decoded: Get(n) hands back the number n as text, and af reads a resource stream's bytes.
using System.Globalization;
using System.IO;

namespace RENRALIO.Utils
{
    public static class EncodedStrings
    {
        public static string Get(int index)
        {
            return index.ToString(CultureInfo.InvariantCulture);
        }
    }
}

namespace a
{
    public static class f
    {
        public static byte[] af(Stream stream)
        {
            if (stream == null) return null;
            using (MemoryStream copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                return copy.ToArray();
            }
        }
    }
}
