/*
 * Holds one test's data and a list of tests. The default constructor gives empty parts, so callers
 * can add questions at once. The four-argument constructor stores the given setting and question
 * list as they are and copies only OptionInfo when isClone is true. Tests built from one setting
 * therefore share FixedInfo and, if passed the same list, their questions too.
 */
using System.Collections;
using System.Collections.Generic;
using Renralio.Core.Common.DbModal;

namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// One test: its heading (OptionInfo), its questions in order and the file it is saved as.
    /// </summary>
    public sealed class TestFileInfo
    {
        public TestFileSetting FixedInfo;
        public OptionInfo OptionInfo;
        public List<TempQuestionTable> Questions;
        public string NameTestfile;

        public TestFileInfo()
        {
            FixedInfo = new TestFileSetting();
            OptionInfo = new OptionInfo();
            Questions = new List<TempQuestionTable>();
            NameTestfile = string.Empty;
        }

        /// <summary>
        /// A clone gets its own copy of the heading.
        /// </summary>
        public TestFileInfo(TestFileSetting fixedInfo, OptionInfo optionInfo, List<TempQuestionTable> questions, bool isClone)
        {
            FixedInfo = fixedInfo;
            OptionInfo = isClone ? new OptionInfo(optionInfo) : optionInfo;
            Questions = questions;
            NameTestfile = string.Empty;
        }
    }

    /// <summary>
    /// Wraps a List of tests with add, count and read-only indexing; an index out of range throws
    /// as List does, and enumeration goes through ItemEnumerator.
    /// </summary>
    public sealed class TestFileStructCollection : IEnumerable<TestFileInfo>
    {
        private readonly List<TestFileInfo> items = new List<TestFileInfo>();

        public int Count
        {
            get { return items.Count; }
        }

        public TestFileInfo this[int index]
        {
            get { return items[index]; }
        }

        public void Add(TestFileInfo item)
        {
            items.Add(item);
        }

        public IEnumerator<TestFileInfo> GetEnumerator()
        {
            return new ItemEnumerator(this);
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
