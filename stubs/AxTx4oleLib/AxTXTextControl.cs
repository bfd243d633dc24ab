// Stand-in for the TX Text Control ActiveX control (AxTx4oleLib.AxTXTextControl), which is
// Windows-only and not to be had here. It keeps one rich-text document in a Mono
// System.Windows.Forms.RichTextBox that is never shown, so the engines' worker threads and the
// UI thread read and write the same document. Mono reads RTF well but writes characters above
// 255 wrongly, so the RTF that leaves the control is written here. Only the members that the
// program calls are here.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace AxTx4oleLib
{
    public class AxTXTextControl : Control, ISupportInitialize
    {
        private readonly RichTextBox document = new RichTextBox();
        private int selStart;
        private int selLength;

        /// <summary>The plain text; one character per line break, as Find and SelStart count.</summary>
        public string CtlText
        {
            get { lock (document) return document.Text; }
        }

        public int SelStart
        {
            get { return selStart; }
            set { selStart = Math.Max(0, value); }
        }

        public int SelLength
        {
            get { return selLength; }
            set { selLength = Math.Max(0, value); }
        }

        /// <summary>The designer hands in the ActiveX state from resources; nothing reads it.</summary>
        public AxHost.State OcxState { get; set; }

        public bool ResetContents()
        {
            lock (document)
            {
                document.Clear();
                selStart = selLength = 0;
            }
            return true;
        }

        /// <summary>Index of the first match at or after start, or -1; the match becomes the selection.</summary>
        public int Find(string text, int start, int flags)
        {
            lock (document)
            {
                string plain = document.Text;
                if (string.IsNullOrEmpty(text) || start < 0 || start > plain.Length) return -1;
                int index = plain.IndexOf(text, start, StringComparison.Ordinal);
                if (index >= 0)
                {
                    selStart = index;
                    selLength = text.Length;
                }
                return index;
            }
        }

        /// <summary>The selection (or the whole document) as RTF when format is 5, else as plain text.</summary>
        public object SaveToMemoryBuffer(string buffer, int format, bool selectionOnly)
        {
            lock (document)
            {
                int length = document.TextLength;
                int start = selectionOnly ? Math.Min(selStart, length) : 0;
                int count = selectionOnly ? Math.Min(selLength, length - start) : length;
                return format == 5 ? ToRtf(start, count) : document.Text.Substring(start, count);
            }
        }

        /// <summary>Replaces the document with the data, or inserts it at the selection.</summary>
        public void LoadFromMemory(string data, int format, bool atSelection)
        {
            lock (document)
            {
                bool rtf = format == 5;
                if (atSelection)
                {
                    SelectDocumentRange();
                    int start = document.SelectionStart;
                    int rest = document.TextLength - start - document.SelectionLength;
                    if (rtf) document.SelectedRtf = data; else document.SelectedText = data;
                    selStart = document.TextLength - rest;
                    selLength = 0;
                }
                else
                {
                    if (rtf) document.Rtf = data; else document.Text = data;
                    selStart = selLength = 0;
                }
            }
        }

        /// <summary>Reads a file: RTF for the RTF formats (5 and 9), plain text otherwise.</summary>
        public int Load(string path, int start, int format, bool atSelection)
        {
            string data = File.ReadAllText(path);
            LoadFromMemory(data, IsRtf(format) ? 5 : 1, atSelection);
            return 1;
        }

        /// <summary>Writes the document to a file: RTF for the RTF formats (5 and 9), plain text otherwise.</summary>
        public int Save(string path, int start, int format, int flags)
        {
            lock (document)
            {
                File.WriteAllText(path, IsRtf(format) ? ToRtf(0, document.TextLength) : document.Text);
            }
            return 1;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private static bool IsRtf(int format)
        {
            return format == 5 || format == 9;
        }

        /// <summary>
        /// Mono keeps a stale selection unless its length is cleared before the start moves.
        /// </summary>
        private void SelectDocumentRange()
        {
            SelectDocumentRange(selStart, selLength);
        }

        private void SelectDocumentRange(int start, int length)
        {
            int textLength = document.TextLength;
            document.SelectionLength = 0;
            document.SelectionStart = Math.Min(start, textLength);
            document.SelectionLength = Math.Min(length, textLength - document.SelectionStart);
        }

        /// <summary>
        /// RTF of a range: one run per stretch of equal font and colour, characters above 127 as \u.
        /// </summary>
        private string ToRtf(int start, int length)
        {
            string text = document.Text;
            List<Font> fonts = new List<Font>();
            List<Color> colors = new List<Color>();
            StringBuilder body = new StringBuilder();
            Font font = null;
            Color color = Color.Empty;
            for (int i = start; i < start + length; i++)
            {
                SelectDocumentRange(i, 1);
                Font charFont = document.SelectionFont ?? document.Font;
                Color charColor = document.SelectionColor;
                if (font == null || !charFont.Equals(font) || charColor.ToArgb() != color.ToArgb())
                {
                    font = charFont;
                    color = charColor;
                    int fontIndex = fonts.FindIndex(f => f.Name == font.Name);
                    if (fontIndex < 0) { fontIndex = fonts.Count; fonts.Add(font); }
                    int colorIndex = colors.FindIndex(x => x.ToArgb() == color.ToArgb());
                    if (colorIndex < 0) { colorIndex = colors.Count; colors.Add(color); }
                    body.Append(@"\plain\f").Append(fontIndex)
                        .Append(@"\fs").Append((int)Math.Round(font.SizeInPoints * 2))
                        .Append(@"\cf").Append(colorIndex + 1)
                        .Append(font.Bold ? @"\b" : "").Append(font.Italic ? @"\i" : "")
                        .Append(font.Underline ? @"\ul" : "").Append(font.Strikeout ? @"\strike" : "").Append(' ');
                }
                char c = text[i];
                if (c == '\n') body.Append(@"\par ");
                else if (c == '\t') body.Append(@"\tab ");
                else if (c == '\\' || c == '{' || c == '}') body.Append('\\').Append(c);
                else if (c > 127) body.Append(@"\u").Append(((short)c).ToString(CultureInfo.InvariantCulture)).Append('?');
                else body.Append(c);
            }
            if (fonts.Count == 0) fonts.Add(document.Font);
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl");
            for (int i = 0; i < fonts.Count; i++) rtf.Append(@"{\f").Append(i).Append(' ').Append(fonts[i].Name).Append(";}");
            rtf.Append(@"}{\colortbl;");
            foreach (Color c in colors) rtf.Append(@"\red").Append(c.R).Append(@"\green").Append(c.G).Append(@"\blue").Append(c.B).Append(';');
            return rtf.Append('}').Append(body).Append('}').ToString();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) document.Dispose();
            base.Dispose(disposing);
        }
    }
}
