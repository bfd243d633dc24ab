using System;
using System.Collections.Generic;
using Renralio.Core.Common.Generic;

namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// What counting a question bank found: the question start offsets (with the text length as
    /// end sentinel), one QuestionDetail per question, the counts per kind, and the mixer's
    /// settings and test heading.
    /// </summary>
    public sealed class ReportEngine
    {
        public MixerTestModal MixerTestModal = new MixerTestModal();

        public TestFileInfo TestFileInfo = new TestFileInfo();

        public List<int> Positions = new List<int>();

        public List<QuestionDetail> Questions = new List<QuestionDetail>();

        public ItemReport ItemReport = new ItemReport();
    }

    public sealed class ItemReport
    {
        public int NumberOfQuestion;
        public long NumberOfMCQuestion;
        public long NumberOfUnMCQuestion;
        public long NumberOfShortQuestion;
        public long NumberOfLongQuestion;
        public long NumberOfSubQuestion;
        public long NumberOfDKQuestion;
        public long NumberOfCDQuestion;
    }

    /// <summary>
    /// One question's segment of the bank and its kind.
    /// </summary>
    [Serializable]
    public sealed class QuestionDetail
    {
        public int StartPosition;
        public int LengthPosition;
        public TestFileContent TestFileContent = new TestFileContent();

        public QuestionDetail()
        {
        }

        public QuestionDetail(QuestionPosition position)
        {
            StartPosition = position.StartPos;
            LengthPosition = position.LengthPosition;
        }
    }

    public sealed class QuestionPosition
    {
        public int StartPos;
        public int LengthPosition;
    }

    /// <summary>
    /// Type: 2 long, 0 sub-question, 1 short; ContentType: 1 multiple choice, 2 essay, 3 fill-in,
    /// 4 matching.
    /// </summary>
    [Serializable]
    public sealed class TestFileContent
    {
        public int Type = (int)QuestionType.SHORT_QUESTION;
        public int ContentType = (int)QuestionContentTypeEnum.TracNghiem;
        public int MCType;
        public int AType;
        public string Content;
    }
}
