using System;
using System.Collections.Generic;
using Renralio.Core.Common.TestFile;

namespace Renralio.Core.Common
{
    /// <summary>
    /// The tests to save, the folder they go to, and whether their answers are printed with them.
    /// </summary>
    public class RenralioFileEventArgs : EventArgs
    {
        public RenralioFileEventArgs(string fileName, List<TestFileInfo> testFiles, bool allowAnswerPrint)
        {
            this.FileName = fileName;
            this.TestFiles = testFiles;
            this.AllowAnswerPrint = allowAnswerPrint;
        }

        public string FileName;

        public List<TestFileInfo> TestFiles;

        public bool AllowAnswerPrint;
    }
}
