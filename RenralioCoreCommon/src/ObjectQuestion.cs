/*
 * Groups three text editor controls, test file details and a list of temporary question rows into
 * one mutable holder whose public fields are all set by the constructor.
 */
#region Using

using System.Collections.Generic;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.TestFile;
using AxTx4oleLib;

#endregion

namespace Renralio.Core.Common
{
    public sealed class ObjectQuestion
    {
        public AxTXTextControl MainQuestion;
        public AxTXTextControl OneQuestion;
        public AxTXTextControl AnswerQuestion;
        public TestFileInfo TestFileInfo;
        public List<TempQuestionTable> TempQuestionTableList;
        public bool RunLoadDbOnly;

        /// <summary>
        /// Each reference field gets a fresh empty instance, so callers can use the controls and
        /// add to the list without null checks.
        /// </summary>
        public ObjectQuestion()
        {
            MainQuestion = new AxTXTextControl();
            OneQuestion = new AxTXTextControl();
            AnswerQuestion = new AxTXTextControl();
            TestFileInfo = new TestFileInfo();
            TempQuestionTableList = new List<TempQuestionTable>();
            RunLoadDbOnly = false;
        }
    }
}
