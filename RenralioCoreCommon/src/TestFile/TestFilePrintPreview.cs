using System.Collections.Generic;
using System.Globalization;
using System.Text;
using AxTx4oleLib;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;

namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// Writes a test into a text control: its headings as OptionInfo's print flags say, the
    /// questions numbered from 1 with their answers lettered A to I (a matching question's right
    /// items numbered from 1), and, when asked, the answers of the test after the questions.
    /// </summary>
    public static class TestFilePrintPreview
    {
        public enum TypePrintQuestionEnum
        {
            Question,
            No
        }

        public enum TypePrintAnswerEnum
        {
            No
        }

        /// <summary>
        /// The table layout the caller asks for; the printed tests hold no tables.
        /// </summary>
        public static int TableID;

        /// <summary>
        /// When typePrintQuestion is Question, the answers of the test are built in answerControl
        /// and follow the questions in testControl. isPreview is not read: the program has
        /// no print preview.
        /// </summary>
        public static void PrintTestFile(TestFileInfo testFile, ref AxTXTextControl testControl, ref AxTXTextControl answerControl,
            TypePrintQuestionEnum typePrintQuestion, TypePrintAnswerEnum typePrintAnswer, bool isPreview)
        {
            OptionInfo option = testFile.OptionInfo;
            if (option.isSchoolNamePrint) AppendLine(testControl, option.SchoolName);
            if (option.isTeacherPrint) AppendLine(testControl, option.TeacherName);
            if (option.isHeaderPrint) AppendLine(testControl, option.HeaderText);
            AppendLine(testControl, option.TestName);
            bool printAnswers = typePrintQuestion == TypePrintQuestionEnum.Question;
            answerControl.ResetContents();
            if (printAnswers) AppendLine(answerControl, "ĐÁP ÁN");
            int number = 0;
            foreach (TempQuestionTable question in testFile.Questions)
            {
                if (question.Complexity == 2)
                {
                    AppendRtf(testControl, question.Content);
                    continue;
                }
                number++;
                string title = string.Format(CultureInfo.InvariantCulture, "Câu {0}. ", number);
                Append(testControl, Rtf(title), false);
                AppendRtf(testControl, question.Content);
                string correct = string.Empty;
                int count = System.Math.Min((int)(question.NAnswer ?? 0), 9);
                // A matching question's right items are numbered in a shuffled order.
                List<int> order = new List<int>();
                for (int i = 0; i < count; i++) order.Add(i);
                if (question.ContentType == (int)QuestionContentTypeEnum.CapDoi) Engine.Shuffle(order);
                for (int i = 0; (question.ContentType == (int)QuestionContentTypeEnum.TracNghiem || question.ContentType == (int)QuestionContentTypeEnum.CapDoi) && i < count; i++)
                {
                    string letter = ((char)('A' + i)).ToString();
                    Engine.Answer answer = Engine.Answer.Read(question, i);
                    Append(testControl, Rtf(letter), false);
                    AppendRtf(testControl, answer.Avalue);
                    if (question.ContentType == (int)QuestionContentTypeEnum.CapDoi) correct += (i == 0 ? "" : ", ") + letter + "-" + Number(order.IndexOf(i));
                    else if (answer.Acorrect) correct += (correct.Length == 0 ? "" : ",") + letter;
                }
                for (int i = 0; question.ContentType == (int)QuestionContentTypeEnum.CapDoi && i < count; i++)
                {
                    Append(testControl, Rtf(Number(i)), false);
                    AppendRtf(testControl, Engine.Answer.Read(question, order[i]).Pvalue);
                }
                // A fill-in question's answers are plain text.
                for (int i = 0; question.ContentType == (int)QuestionContentTypeEnum.DienKhuyet && i < count; i++)
                {
                    correct += (i == 0 ? "" : "; ") + Number(i) + Engine.Answer.Read(question, i).Avalue;
                }
                if (printAnswers)
                {
                    Append(answerControl, Rtf(title + correct), false);
                    AppendRtf(answerControl, question.ContentType == (int)QuestionContentTypeEnum.TracNghiem ? null : question.Answer);
                }
            }
            if (option.isFooterPrint) AppendLine(testControl, option.FooterText);
            if (printAnswers)
            {
                AppendRtf(testControl, answerControl.SaveToMemoryBuffer(string.Empty, 5, false).ToString());
            }
        }

        private static string Number(int index)
        {
            return (index + 1).ToString(CultureInfo.InvariantCulture);
        }

        private static void AppendLine(AxTXTextControl control, string text)
        {
            if (!string.IsNullOrEmpty(text)) AppendRtf(control, Rtf(text));
        }

        /// <summary>
        /// Appends RTF and ends the paragraph it leaves open.
        /// </summary>
        private static void AppendRtf(AxTXTextControl control, string rtf)
        {
            Append(control, rtf, true);
        }

        private static void Append(AxTXTextControl control, string rtf, bool endLine)
        {
            if (!string.IsNullOrEmpty(rtf))
            {
                control.SelStart = control.CtlText.Length;
                control.LoadFromMemory(rtf, 5, true);
            }
            if (endLine && !control.CtlText.EndsWith("\n"))
            {
                control.SelStart = control.CtlText.Length;
                control.LoadFromMemory(Rtf("\n"), 5, true);
            }
        }

        private static string Rtf(string text)
        {
            StringBuilder rtf = new StringBuilder(@"{\rtf1\ansi{\fonttbl{\f0 Times New Roman;}}\f0\fs24 ");
            foreach (char c in text)
            {
                if (c == '\n') rtf.Append(@"\par ");
                else if (c == '\\' || c == '{' || c == '}') rtf.Append('\\').Append(c);
                else if (c > 127) rtf.Append(@"\u").Append((int)(short)c).Append('?');
                else rtf.Append(c);
            }
            return rtf.Append('}').ToString();
        }
    }
}
