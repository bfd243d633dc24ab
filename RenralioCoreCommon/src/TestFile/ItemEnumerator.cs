/*
 * Walks a TestFileStructCollection by index and hands out one TestFileInfo per MoveNext call;
 * MoveNext fetches and caches the item, and both Current properties return that cached item.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Renralio.Core.Common.TestFile
{
    [Serializable]
    public sealed class ItemEnumerator : IEnumerator<TestFileInfo>, IEnumerator
    {
        private TestFileStructCollection _collection;
        private int curIndex;
        private TestFileInfo curItem;

        public ItemEnumerator(TestFileStructCollection collection)
        {
            this._collection = collection;
            // Starting at -1 puts the cursor before the first item, so the first MoveNext moves to
            // index 0.
            this.curIndex = -1;
            this.curItem = null;
        }

        public bool MoveNext()
        {
            // The index is incremented before the bounds check, and Count is read on each call:
            // with Count 3, calls return true for indexes 0, 1 and 2, and false on the fourth.
            if (++this.curIndex >= this._collection.Count)
                return false;
            this.curItem = this._collection[this.curIndex];
            return true;
        }

        public void Reset()
        {
            this.curIndex = -1;
        }

        void IDisposable.Dispose()
        {
        }

        public TestFileInfo Current
        {
            get
            {
                // This is null until the first successful MoveNext.
                return this.curItem;
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return this.Current;
            }
        }
    }
}
