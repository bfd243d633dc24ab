using System.IO;
using Renralio.Core.Common.Generic;

namespace Renralio.Core.Common
{
    public static class Engine
    {
        public static string convertString(string text, TABLECODE source, TABLECODE destination)
        {
            return FontConvert.Convert(text, source, destination);
        }

        /// <summary>
        /// The text control's load format for a file: 5 for RTF, 9 for Word documents, 1 for plain
        /// text.
        /// </summary>
        public static int GetFormatFromExtension(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant())
            {
                case ".rtf":
                    return 5;
                case ".doc":
                case ".docx":
                    return 9;
                default:
                    return 1;
            }
        }
    }
}
