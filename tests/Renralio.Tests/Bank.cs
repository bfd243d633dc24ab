using System.Text;
using AxTx4oleLib;

namespace Renralio.Tests
{
    /// <summary>
    /// Builds question banks as RTF, one paragraph a line, loads them into text controls, and reads
    /// stored RTF values back as text.
    /// </summary>
    internal static class Bank
    {
        public static string Rtf(params string[] lines)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0 Times New Roman;}}\f0\fs24 ");
            foreach (string line in lines)
            {
                foreach (char c in line)
                {
                    if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                    else if (c > 127) rtf.Append(@"\u").Append((int)c).Append('?');
                    else rtf.Append(c);
                }
                rtf.Append(@"\par ");
            }
            return rtf.Append('}').ToString();
        }

        public static AxTXTextControl Control(params string[] lines)
        {
            AxTXTextControl control = new AxTXTextControl();
            control.LoadFromMemory(Rtf(lines), 5, false);
            return control;
        }

        /// <summary>
        /// The plain text of a stored RTF value, trimmed.
        /// </summary>
        public static string Text(string rtf)
        {
            AxTXTextControl control = new AxTXTextControl();
            control.LoadFromMemory(rtf, 5, false);
            return control.CtlText.Trim();
        }
    }
}
