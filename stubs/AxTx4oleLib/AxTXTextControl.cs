// Stand-in for the TX Text Control ActiveX control (AxTx4oleLib.AxTXTextControl), which is
// Windows-only and not to be had here. It keeps one rich-text document in a Mono
// System.Windows.Forms.RichTextBox that is never shown, so the engines' worker threads and the
// UI thread read and write the same document. Only the members that the program calls are here.
using System;
using System.ComponentModel;
using System.IO;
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
            set { selStart = Math.Max(0, value); selLength = 0; }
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
                if (!selectionOnly) return format == 5 ? document.Rtf : document.Text;
                SelectDocumentRange();
                return format == 5 ? document.SelectedRtf : document.SelectedText;
            }
        }

        /// <summary>Replaces the document with the data, or inserts it at the selection.</summary>
        public void LoadFromMemory(string data, int format, bool atSelection)
        {
            lock (document)
            {
                bool rtf = format == 5 || (data ?? string.Empty).TrimStart().StartsWith(@"{\rtf", StringComparison.Ordinal);
                if (atSelection)
                {
                    SelectDocumentRange();
                    if (rtf) document.SelectedRtf = data; else document.SelectedText = data;
                    selStart = document.SelectionStart;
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
                File.WriteAllText(path, IsRtf(format) ? document.Rtf : document.Text);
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

        private void SelectDocumentRange()
        {
            int length = document.TextLength;
            document.SelectionStart = Math.Min(selStart, length);
            document.SelectionLength = Math.Min(selLength, length - document.SelectionStart);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) document.Dispose();
            base.Dispose(disposing);
        }
    }
}
