/*
 * Drives TestFileEngine, which hands its results back through the QuestionCountCompleting event
 * instead of return values: Run subscribes a handler, starts the work and blocks until the event
 * delivers a RenralioCompletedEventArgs. The path is QuestionCount for a ReportEngine of question
 * start offsets and per-kind counts, optionally GetRandomQuestionList and MappingPosition to
 * narrow it, then GetQuestions with that report to read TempQuestionTable rows. Counting runs on a
 * fresh engine, and every call gets new empty controls. Session.Reset clears only
 * G_Session.OptionProperties, so tests that need a given StartAnswerChar on
 * MainContexts.CurrentBatch set it themselves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AxTx4oleLib;
using Renralio.Core.Common;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;
using Renralio.Core.Common.TestFile;
using Xunit;

namespace Renralio.Tests
{
    public class TestFileEngineTests
    {
        public TestFileEngineTests()
        {
            Session.Reset();
        }

        [Fact]
        public void QuestionCountCountsTheQuestionsAndTheirKinds()
        {
            // One '#^' choice question, one '#~' essay and a '#&^' group with one '#$^'
            // sub-question: four starts, all counted.
            AxTXTextControl bank = Bank.Control(
                "#^Pick one",
                "2615. yes",
                "*2620. no",
                "#~Explain why",
                ">Because.",
                "#&^Read the text",
                "#$^First part",
                "2615. one",
                "2620. two");

            ReportEngine report = (ReportEngine)Count(bank, false).Result;
            Assert.Equal(4, report.ItemReport.NumberOfQuestion);
            // Positions holds each start plus a closing offset, so entries i and i+1 bound
            // question i; the first span is '#^Pick one' and its two answer lines, 11 + 10 + 10 =
            // 31 characters with line breaks.
            Assert.Equal(new List<int> { 0, 31, 55, 72, 106 }, report.Positions);

            // With isSplitCategory true, the per-kind counters and report.Questions are filled as
            // well, one entry per start; the essay's entry has ContentType 2.
            report = (ReportEngine)Count(bank, true).Result;
            ItemReport items = report.ItemReport;
            Assert.Equal(4, report.Questions.Count);
            Assert.Equal(new long[] { 3, 1, 2, 1, 1 }, new[] { items.NumberOfMCQuestion, items.NumberOfUnMCQuestion, items.NumberOfShortQuestion, items.NumberOfLongQuestion, items.NumberOfSubQuestion });
            Assert.Equal(new[] { 1, 1, 2, 0 }, new[] { report.Questions[0].TestFileContent.Type, report.Questions[1].TestFileContent.Type, report.Questions[2].TestFileContent.Type, report.Questions[3].TestFileContent.Type });
            Assert.Equal(2, report.Questions[1].TestFileContent.ContentType);
        }

        [Fact]
        public void ABankWithoutStartMarkersIsCancelledWithAnError()
        {
            // Text without a '#' start ends Cancelled, with an Error and no Result instead of an
            // empty report.
            RenralioCompletedEventArgs result = Count(Bank.Control("Just some text", "with no question"), false);

            Assert.True(result.Cancelled);
            Assert.NotNull(result.Error);
            Assert.Null(result.Result);
        }

        [Fact]
        public void GetQuestionsReadsTheChosenEssayQuestions()
        {
            AxTXTextControl bank = Bank.Control(
                "#~Name a river",
                ">The Mekong.",
                "#~Name a mountain",
                ">Fansipan.",
                "#~Name a city",
                ">Hue.");
            TestFileEngine engine = new TestFileEngine();
            ReportEngine report = (ReportEngine)Count(bank, true).Result;

            // GetRandomQuestionList picks 2 of the 3 starts and MappingPosition narrows the report
            // to them, so GetQuestions reads only those two.
            List<QuestionPosition> picked = engine.GetRandomQuestionList(report.Positions, 2);
            report = engine.MappingPosition(report, picked);
            List<TempQuestionTable> rows = (List<TempQuestionTable>)Run(done => engine.QuestionCountCompleting += done,
                () => engine.GetQuestions(bank, new AxTXTextControl(), new AxTXTextControl(), report)).Result;

            Assert.Equal(2, rows.Count);
            Assert.NotEqual(picked[0].StartPos, picked[1].StartPos);
            for (int i = 0; i < 2; i++)
            {
                bank.SelStart = picked[i].StartPos;
                // StartPos and LengthPosition cut each picked question's source out of the bank;
                // the row at the same index must come from it, so rows follow the order of picked.
                string question = bank.CtlText.Substring(picked[i].StartPos, picked[i].LengthPosition);
                Assert.Contains(Bank.Text(rows[i].Content), question);
                Assert.Contains(Bank.Text(rows[i].Answer), question);
                // ContentType 2 marks these essay rows, as in the counting test.
                Assert.Equal(2, (int)rows[i].ContentType);
            }
        }

        [Fact]
        public void GetQuestionsReadsMultipleChoiceAnswersWithTheirFlags()
        {
            // Answer labels here are numbers in steps of 5, and StartAnswerChar names the first;
            // stored values keep only what follows the number, as in '. three'.
            MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartAnswerChar = "2615";
            AxTXTextControl bank = Bank.Control(
                "#Pick the even one",
                "2615. three",
                "*2620. four",
                "@2625. five",
                "#Pick the odd one",
                "*2615. seven",
                "2620. eight");
            List<TempQuestionTable> rows = (List<TempQuestionTable>)GetQuestions(bank).Result;

            Assert.Equal(2, rows.Count);
            Assert.Equal(3, (int)rows[0].NAnswer);
            Assert.Equal(new[] { ". three", ". four", ". five" }, new[] { Bank.Text(rows[0].Avalue1), Bank.Text(rows[0].Avalue2), Bank.Text(rows[0].Avalue3) });
            Assert.Equal(new[] { false, true, false }, new[] { rows[0].Acorrect1, rows[0].Acorrect2, rows[0].Acorrect3 });
            // '@' leaves FixApos false here as well.
            Assert.Equal(new[] { true, true, false }, new[] { rows[0].FixApos1, rows[0].FixApos2, rows[0].FixApos3 });
            Assert.Equal("Pick the even one", Bank.Text(rows[0].Content));
            Assert.Equal(2, (int)rows[1].NAnswer);
            Assert.Equal("Pick the odd one", Bank.Text(rows[1].Content));
            Assert.Equal(new[] { true, false }, new[] { rows[1].Acorrect1, rows[1].Acorrect2 });
            Assert.Equal(". eight", Bank.Text(rows[1].Avalue2));
        }

        [Fact]
        public void GetQuestionsReadsAGroupsSubQuestionsWithoutTheirMarks()
        {
            MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartAnswerChar = "2615";
            AxTXTextControl bank = Bank.Control(
                "#&^Đọc đoạn văn sau: Hà Nội là thủ đô, Huế là cố đô.",
                "#$^Thủ đô là gì?",
                "*2615. Hà Nội",
                "2620. Huế",
                "#$^Cố đô là gì?",
                "2615. Hà Nội",
                "*2620. Huế");
            RenralioCompletedEventArgs result = GetQuestions(bank);

            Assert.Null(result.Error);
            List<TempQuestionTable> rows = (List<TempQuestionTable>)result.Result;
            // The group is a row of its own, with Complexity 2, ahead of its two sub-questions.
            Assert.Equal(3, rows.Count);
            Assert.Equal(2, (int)rows[0].Complexity);
            // Sub-question Contents lose their '#$^' mark, and answers lose their number labels.
            Assert.Equal(new[] { "Thủ đô là gì?", "Cố đô là gì?" }, new[] { Bank.Text(rows[1].Content), Bank.Text(rows[2].Content) });
            Assert.Equal(new[] { ". Hà Nội", ". Huế" }, new[] { Bank.Text(rows[1].Avalue1), Bank.Text(rows[1].Avalue2) });
            Assert.Equal(new[] { true, false, false, true }, new[] { rows[1].Acorrect1, rows[1].Acorrect2, rows[2].Acorrect1, rows[2].Acorrect2 });
        }

        [Fact]
        public void GetQuestionsReadsNineAnswersOfAQuestionAndOfASubQuestion()
        {
            MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartAnswerChar = "2615";
            List<string> lines = new List<string> { "#Pick one" };
            // Labels run from 2615 to 2615 + 5 × 8 = 2655; GetRange(1, 9) copies the same nine
            // answer lines under the sub-question, which is row 2, after the question and the
            // group.
            for (int k = 0; k < 9; k++) lines.Add((2615 + 5 * k) + ". choice " + k);
            lines.AddRange(new[] { "#&^Read this", "#$^Pick again" });
            lines.AddRange(lines.GetRange(1, 9));
            RenralioCompletedEventArgs result = GetQuestions(Bank.Control(lines.ToArray()));

            Assert.Null(result.Error);
            List<TempQuestionTable> rows = (List<TempQuestionTable>)result.Result;
            Assert.Equal(new[] { 9, 9 }, new[] { (int)rows[0].NAnswer, (int)rows[2].NAnswer });
            Assert.Equal(new[] { ". choice 8", ". choice 8" }, new[] { Bank.Text(rows[0].Avalue9), Bank.Text(rows[2].Avalue9) });
        }

        [Fact]
        public void GetQuestionsFindsTheSecondLabelStyleOfFillInAndMatchingQuestions()
        {
            MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartAnswerChar = "2615";
            // The fill-in and matching questions use the labels 2605 and 2660 instead of the one
            // set as StartAnswerChar, and are still read.
            RenralioCompletedEventArgs result = GetQuestions(Bank.Control("#`Hà Nội là ___ của Việt Nam.", "2605. thủ đô",
                "#|Nối cột", "2605. Hà Nội", "2605. thủ đô", "2660. Huế", "2660. cố đô"));

            Assert.Null(result.Error);
            List<TempQuestionTable> rows = (List<TempQuestionTable>)result.Result;
            // The matching question gets one Avalue per distinct label, holding the first of its
            // two lines ('Hà Nội', 'Huế'); the fill-in answer is compared without Bank.Text, so it
            // is stored as plain text.
            Assert.Equal(new[] { ". thủ đô", ". Hà Nội", ". Huế" }, new[] { rows[0].Avalue1, Bank.Text(rows[1].Avalue1), Bank.Text(rows[1].Avalue2) });
        }

        [Fact]
        public void GetQuestionsClearsTheFirstLineOfEachKindOfQuestion()
        {
            // The stand-in's first-line end is the text 3612; the stem starts one character after its start.
            MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartAnswerChar = "2615";
            MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine = true;
            RenralioCompletedEventArgs result = GetQuestions(Bank.Control("#&~Câu 1 3612", "Hà Nội là thủ đô.", "#$~Thủ đô là gì?", ">Hà Nội.",
                "#~Câu 2 3612", "Vì sao Huế là cố đô?", ">Huế là kinh đô.", "#^Câu 3 3612", "Số nào chẵn?", "2615. ba", "*2620. bốn",
                "#`Câu 4 3612", "Hà Nội là ___.", "2615. thủ đô", "#|Câu 5 3612", "Nối cột", "2615. Hà Nội", "2615. thủ đô",
                "#&^Câu 6 3612", "Đọc.", "#$^Câu a 3612", "Thủ đô là gì?", "*2615. Hà Nội", "2620. Huế"));

            Assert.Null(result.Error);
            List<TempQuestionTable> rows = (List<TempQuestionTable>)result.Result;
            // Rows 1 and 6, the '#$~' sub-question and the '#&^' group, are left out of this
            // check.
            Assert.Equal(new[] { "Hà Nội là thủ đô.", "Vì sao Huế là cố đô?", "Số nào chẵn?", "Hà Nội là ___.", "Nối cột", "Thủ đô là gì?" },
                new[] { 0, 2, 3, 4, 5, 7 }.Select(n => Bank.Text(rows[n].Content).Replace("612\n", "")));
        }

        /// <summary>
        /// Counts the bank and reads all its questions in bank order.
        /// </summary>
        private static RenralioCompletedEventArgs GetQuestions(AxTXTextControl bank)
        {
            TestFileEngine engine = new TestFileEngine();
            // isSplitCategory true gives the report its per-question entries before GetQuestions
            // reads it.
            ReportEngine report = (ReportEngine)Count(bank, true).Result;
            return Run(done => engine.QuestionCountCompleting += done,
                () => engine.GetQuestions(bank, new AxTXTextControl(), new AxTXTextControl(), report));
        }

        private static RenralioCompletedEventArgs Count(AxTXTextControl bank, bool isSplitCategory)
        {
            TestFileEngine engine = new TestFileEngine();
            return Run(done => engine.QuestionCountCompleting += done,
                () => engine.QuestionCount(bank, new AxTXTextControl(), isSplitCategory));
        }

        /// <summary>
        /// Starts the engine's work and waits for its completion event, raised on its own thread.
        /// </summary>
        internal static RenralioCompletedEventArgs Run(Action<TestFileEngine.QuestionCountCompleted> subscribe, Action start)
        {
            RenralioCompletedEventArgs result = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // The handler is attached before start, since a completion raised before
                // subscription would be lost and the wait would time out.
                subscribe((sender, e) => { result = e; done.Set(); });
                start();
                // The 60-second cap makes a stalled engine fail with a message instead of hanging
                // the run.
                Assert.True(done.WaitOne(TimeSpan.FromSeconds(60)), "the engine never completed");
            }
            // result is read only after WaitOne returns, and Set follows the assignment in the
            // handler, so the value written on the engine's thread is visible here.
            return result;
        }
    }
}
