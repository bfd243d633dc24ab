/*
 * Exercises EditorEngine on bank text held in text controls: CheckLogicErrorFile parses question
 * markers into MainContexts.TempQuestionList and reports problems through LogErr, CountContent
 * finds marker offsets, and CheckImportFileqbtToTextEditor appends stored contents to an editor.
 * Parse results go to shared static state, so tests read that list after each call, and session
 * options are reset before every test.
 */
using System.Collections.Generic;
using System.Linq;
using AxTx4oleLib;
using Renralio.Core.Common;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;
using Renralio.Core.Common.TestFile;
using Xunit;

namespace Renralio.Tests
{
    public class EditorEngineTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this reset runs before every one; without
        /// it, AutoClearFisrtLine or StartAnswerChar set by one test would carry into the next.
        /// </summary>
        public EditorEngineTests()
        {
            Session.Reset();
        }

        [Fact]
        public void CheckLogicErrorFileReadsAMultipleChoiceBank()
        {
            // In this markup '#' opens a question, '*' before a label marks the correct answer and
            // '@' before a label leaves that answer's FixApos false, as the asserts below show.
            AxTXTextControl bank = Bank.Control(
                "#Which number is even?",
                "a. three",
                "*b. four",
                "@c. none of these",
                "#Pick the colour of grass",
                "*a. green",
                "b. blue",
                "#Which one is a fruit?",
                "a. stone",
                "b. chair",
                "*c. apple",
                "d. river");
            EditorEngine engine = new EditorEngine();

            bool ok = engine.CheckLogicErrorFile(bank, new AxTXTextControl(), new AxTXTextControl(), 0);

            Assert.True(ok, engine.LogErr);
            Assert.Equal(3, MainContexts.TempQuestionList.Count);
            TempQuestionTable first = MainContexts.TempQuestionList[0];
            Assert.Equal(3, (int)first.NAnswer);
            // Answer values keep what follows the label letter, so '*b. four' is stored as '.
            // four': the prefix mark and the letter are dropped, while the period and space stay.
            Assert.Equal(". three", Bank.Text(first.Avalue1));
            Assert.Equal(". four", Bank.Text(first.Avalue2));
            Assert.Equal(". none of these", Bank.Text(first.Avalue3));
            Assert.Equal(new[] { false, true, false }, new[] { first.Acorrect1, first.Acorrect2, first.Acorrect3 });
            Assert.Equal(new[] { true, true, false }, new[] { first.FixApos1, first.FixApos2, first.FixApos3 });
            // CorrectPos is the letter of the correct slot; '*b' sets Acorrect2 and gives 'b'.
            Assert.Equal("b", first.CorrectPos);
            Assert.Equal("Which number is even?", Bank.Text(first.Content));
            Assert.Equal(2, (int)MainContexts.TempQuestionList[1].NAnswer);
            Assert.True(MainContexts.TempQuestionList[1].Acorrect1);
            Assert.Equal("a", MainContexts.TempQuestionList[1].CorrectPos);
            Assert.Equal("Pick the colour of grass", Bank.Text(MainContexts.TempQuestionList[1].Content));
            Assert.Equal(4, (int)MainContexts.TempQuestionList[2].NAnswer);
            Assert.True(MainContexts.TempQuestionList[2].Acorrect3);
            Assert.Equal(". river", Bank.Text(MainContexts.TempQuestionList[2].Avalue4));
        }

        [Fact]
        public void CheckLogicErrorFileRejectsAnEmptyAnswer()
        {
            // '*b' has a label but no text; the check fails, LogErr names the answer by its
            // 1-based place in the question, and TempQuestionList stays empty.
            AxTXTextControl bank = Bank.Control(
                "#Which number is even?",
                "a. three",
                "*b",
                "c. five");
            EditorEngine engine = new EditorEngine();

            Assert.False(engine.CheckLogicErrorFile(bank, new AxTXTextControl(), new AxTXTextControl(), 0));
            Assert.Contains("empty content in answer 2", engine.LogErr);
            Assert.Empty(MainContexts.TempQuestionList);
        }

        [Fact]
        public void CheckLogicErrorFileReadsNineOptionsAndAGroup()
        {
            // '#&^' opens a group passage and '#$^' a sub-question; each gets its own list entry,
            // so the sub-question is at index 2, after the nine-answer question and the group.
            AxTXTextControl bank = Bank.Control(
                "#Pick the last letter", "a. one", "b. two", "c. three", "d. four", "e. five",
                "f. six", "g. seven", "h. eight", "*i. nine",
                "#&^Read: Hanoi is the capital, Hue the old capital.",
                "#$^Which is the capital?",
                "*a. Hanoi",
                "b. Hue");
            EditorEngine engine = new EditorEngine();

            Assert.True(engine.CheckLogicErrorFile(bank, new AxTXTextControl(), new AxTXTextControl(), 0), engine.LogErr);
            Assert.Equal(9, (int)MainContexts.TempQuestionList[0].NAnswer);
            Assert.Equal(". nine", Bank.Text(MainContexts.TempQuestionList[0].Avalue9));
            Assert.True(MainContexts.TempQuestionList[0].Acorrect9);
            Assert.Equal(". Hue", Bank.Text(MainContexts.TempQuestionList[2].Avalue2));
            Assert.Equal("a", MainContexts.TempQuestionList[2].CorrectPos);
            Assert.Equal("Which is the capital?", Bank.Text(MainContexts.TempQuestionList[2].Content));
        }

        [Fact]
        public void CheckLogicErrorFileClearsTheFirstLineOfALongEssay()
        {
            // With AutoClearFisrtLine on, the first line ('Part one') is dropped and Content
            // starts on the next line.
            MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine = true;
            AxTXTextControl bank = Bank.Control(
                "#&~Part one",
                "Hanoi is the capital.",
                "#$~Which city is the capital?",
                ">Hanoi.");
            EditorEngine engine = new EditorEngine();

            Assert.True(engine.CheckLogicErrorFile(bank, new AxTXTextControl(), new AxTXTextControl(), 0), engine.LogErr);
            Assert.Equal("Hanoi is the capital.", Bank.Text(MainContexts.TempQuestionList[0].Content));
        }

        [Fact]
        public void CheckLogicErrorFileClearsTheFirstLineOfEachKindOfQuestion()
        {
            MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine = true;
            // One question of each marker kind, each with a first line to drop; every expected
            // Content is just its second line, ending before the answers or the '>' line.
            AxTXTextControl bank = Bank.Control("#^Line one", "Which is even?", "a. three", "*b. four",
                "#`Fill first", "Hanoi is ___.", "a. capital", "#|Match first", "Pair up", "a. Hanoi", "a. capital",
                "#~Essay first", "Why is Hue old?", ">Because.", "#&^Group first", "Read this.", "#$^Sub first", "Which?", "*a. x", "b. y");
            EditorEngine engine = new EditorEngine();

            Assert.True(engine.CheckLogicErrorFile(bank, new AxTXTextControl(), new AxTXTextControl(), 0), engine.LogErr);
            Assert.Equal(new[] { "Which is even?", "Hanoi is ___.", "Pair up", "Why is Hue old?", "Read this.", "Which?" },
                MainContexts.TempQuestionList.Select(q => Bank.Text(q.Content)));

            // A short essay's stem ends before its answer mark, whatever the option label's length.
            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "a)";
            // The same engine is reused and index 0 now holds this bank's essay, so each call
            // rebuilds the list instead of appending to it.
            Assert.True(engine.CheckLogicErrorFile(Bank.Control("#~Essay", "Why is Hue old?", ">Because."), new AxTXTextControl(), new AxTXTextControl(), 0), engine.LogErr);
            Assert.Equal("Why is Hue old?", Bank.Text(MainContexts.TempQuestionList[0].Content));
        }

        [Fact]
        public void CountContentFindsMarkersThatStartALine()
        {
            AxTXTextControl text = Bank.Control("#one # two", "  #three", "four#");
            int[] found = null;

            Assert.True(new EditorEngine().CountContent(text, "#", ref found));
            // Lines are joined with '\n', so the second line starts at 11 and its two spaces put
            // '#' at 13; a '#' inside or ending a line is not counted, and the text length closes
            // the array.
            Assert.Equal(new[] { 0, 13, text.CtlText.Length }, found);

            Assert.True(new EditorEngine().CountContent(text, "%", ref found));
            // No match still returns true, with found empty and no closing length.
            Assert.Empty(found);
        }

        [Fact]
        public void CheckImportFileqbtToTextEditorAppendsMultipleChoiceContents()
        {
            AxTXTextControl editor = Bank.Control("#First");
            // Only 'Second' and 'Third' reach the editor: the ContentType 2 entry is skipped, and
            // of the two MCType 1 entries only the one with AType 1 is kept.
            List<TestFileContent> contents = new List<TestFileContent>
            {
                new TestFileContent { ContentType = 1, MCType = 2, Content = Bank.Rtf("#Second") },
                new TestFileContent { ContentType = 2, MCType = 2, Content = Bank.Rtf("#Essay") },
                new TestFileContent { ContentType = 1, MCType = 1, AType = 2, Content = Bank.Rtf("#Skipped") },
                new TestFileContent { ContentType = 1, MCType = 1, AType = 1, Content = Bank.Rtf("#Third") }
            };

            Assert.Equal(0, new EditorEngine().CheckImportFileqbtToTextEditor(editor, contents));
            // Each appended content starts on a new line after the existing text; TrimEnd drops
            // whatever trails the last one.
            Assert.Equal("#First\n#Second\n#Third", editor.CtlText.TrimEnd());
        }
    }
}
