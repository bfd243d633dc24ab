/*
 * Turns a rich-text test file held in text controls into question-bank rows, in two passes that
 * run on new worker threads and report only through events. QuestionCount finds each
 * StartContentChar that begins a line, so each question spans one start to the next, and it can
 * classify each span from markers on its first line. GetQuestions takes the resulting
 * ReportEngine, reloads each span into a scratch control, classifies it again through shared
 * session options, and cuts out stems, choices, pairs or answers as TempQuestionTable rows. The
 * three controls keep fixed roles, and their selections and several session options are rewritten
 * throughout. GetRandomQuestionList and MappingPosition pick random spans from the same
 * sentinel-ended position lists.
 */
namespace Renralio.Core.Common.Generic
{
    using RENRALIO.Utils;
    using AxTx4oleLib;
    using Renralio.Core.Common;
    using Renralio.Core.Common.DbModal;
    using Renralio.Core.Common.TestFile;
    using System;
    using System.Collections.Generic;
    using System.Threading;
    using G_Session = MainContexts.Info.G_Session;

    /// <summary>
    /// Splits a rich-text test file into questions, classifies each one from the markers at the
    /// start of its first line, and builds question-bank rows. Work runs on worker threads and
    /// results come back only through the two events. Handlers therefore run on a worker thread,
    /// not the UI thread.
    /// </summary>
    public sealed class TestFileEngine
    {
        /// <summary>
        /// Used for QID values in the short essay branch.
        /// </summary>
        private Random qidRandom = new Random();
        /// <summary>
        /// Used only by GetRandomQuestionList.
        /// </summary>
        private Random segmentRandom = new Random();

        /// <summary>
        /// Progress event. It is raised after each classified question with the total count and the
        /// engine, and from GetCharPositions with only a running match count, so a handler receives
        /// both argument shapes and should not assume the engine is always present.
        /// </summary>
        public event TestFileEngineChanged TestFileEngineChanging;

        /// <summary>
        /// Raises the progress event. It is raised once per counted question, and also from inside
        /// GetCharPositions for each match after the first.
        /// </summary>
        public void OnTestFileEngineChanging(RenralioChangedEventArgs e)
        {
            // The delegate is copied to a local first, so a handler removed on another thread
            // between the null check and the call cannot cause a null invocation.
            TestFileEngineChanged handler = this.TestFileEngineChanging;
            if (handler != null)
            {
                // Handlers run synchronously on the raising thread, so a slow handler delays the
                // scan that raised it. Every raise in this class sits inside a try block, so an
                // exception thrown by a handler is caught by the calling method and turned into a
                // failure.
                handler(this, e);
            }
        }

        /// <summary>
        /// Completion event. Each worker path raises it with either a result (a ReportEngine from
        /// counting, a row list from extraction) or an exception, so a caller that subscribes
        /// before starting a pass can rely on it to learn that the pass has stopped.
        /// </summary>
        public event TestFileEngine.QuestionCountCompleted QuestionCountCompleting;

        /// <summary>
        /// Raises the completion event, which carries both success and failure. Every exit path of
        /// the worker methods ends here, so a caller waiting on this event is always told.
        /// </summary>
        public void OnQuestionCountCompleting(RenralioCompletedEventArgs e)
        {
            // Same local-copy pattern as the progress event. With no subscriber the result is
            // dropped without error, and the worker thread still ends normally.
            TestFileEngine.QuestionCountCompleted handler = this.QuestionCountCompleting;
            if (handler != null)
            {
                // The handler runs on the worker thread just before that thread returns, so this
                // pass has finished changing the passed controls once the handler returns.
                handler(this, e);
            }
        }

        /// <summary>
        /// Counts questions only, without classifying them by type.
        /// </summary>
        public void QuestionCount(AxTXTextControl txMainQuestionContent, AxTXTextControl txOneQuestionContent)
        {
            // Passes false for isSplitCategory, so only Positions and ItemReport.NumberOfQuestion
            // are filled. Nothing is classified and Questions is not touched.
            this.QuestionCount(txMainQuestionContent, txOneQuestionContent, false);
        }

        /// <summary>
        /// Returns at once. The result arrives later through QuestionCountCompleting, raised from a
        /// new thread that reads the passed controls.
        /// </summary>
        public void QuestionCount(AxTXTextControl txMainQuestionContent, AxTXTextControl txOneQuestionContent, bool isSplitCategory)
        {
            // Each call starts a new thread that is not stored, so it cannot be joined or
            // cancelled from here. A new Thread is a foreground thread by default, so the process
            // stays alive until the pass ends. The delegate parameter is ignored, because the
            // arguments reach the worker through the captured variables.
            new Thread(delegate (object m_args) {
                this.QuestionCountProcess(txMainQuestionContent, txOneQuestionContent, isSplitCategory);
            }).Start();
        }

        /// <summary>
        /// Finds every StartContentChar that begins a line, and reports the question count. When
        /// isSplitCategory is set, it also classifies each question.
        /// </summary>
        private void QuestionCountProcess(AxTXTextControl txMainQuestionContent, AxTXTextControl txOneQuestionContent, bool isSplitCategory)
        {
            try
            {
                // A new ReportEngine per run collects Positions, the ItemReport counters and, when
                // classifying, Questions. The same object is passed on to the classifying overload
                // and finally returned in the completion event.
                ReportEngine positionEngine = new ReportEngine();
                // An empty or whitespace-only document is reported as an error and never reaches
                // the position search.
                if (txMainQuestionContent.CtlText.Trim() == "")
                {
                    // A blank document fails at once with the (true, exception) form used by every
                    // failure in this method, before the control is scanned.
                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, new Exception(EncodedStrings.Get(2148))));
                }
                else
                {
                    // Question starts are the line-start StartContentChar matches in the whole
                    // document. A document whose first character is the marker yields 0 as the
                    // first entry. Any text before the first start belongs to no question.
                    positionEngine.Positions = this.GetCharPositions(txMainQuestionContent, G_Session.OptionProperties.TextEditorChar.StartContentChar);
                    // A null result means GetCharPositions threw. An empty list means no marker
                    // begins a line. Both count as an error.
                    if ((positionEngine.Positions == null) || (positionEngine.Positions.Count <= 0))
                    {
                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, new Exception(EncodedStrings.Get(2209))));
                    }
                    else
                    {
                        // GetCharPositions appends the text length as an end sentinel, so the
                        // question count is one less than the list size. Example: markers at 0,
                        // 120 and 300 in a 450-character text give [0, 120, 300, 450], which is 3
                        // questions.
                        positionEngine.ItemReport.NumberOfQuestion = positionEngine.Positions.Count - 1;
                        // Classification needs the positions found above, so it runs on this same
                        // worker thread and raises the completion event itself. This method does
                        // nothing more after that call.
                        if (isSplitCategory)
                        {
                            this.QuestionCountProcess(txMainQuestionContent, txOneQuestionContent, positionEngine);
                        }
                        else
                        {
                            // Success without classification: the engine carries Positions and the
                            // count, and no exception is attached.
                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(positionEngine, null));
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // Exceptions from the controls, or from a handler of the success event, end here
                // and are reported through the same event as a failure.
                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, exception));
            }
        }

        /// <summary>
        /// Classifies each question segment by the markers on its first line. It fills
        /// positionEngine.Questions and the per-type counters in ItemReport. It also overwrites
        /// QuesType and QuesContentType in the shared session options as it goes.
        /// </summary>
        private void QuestionCountProcess(AxTXTextControl txMainQuestionContent, AxTXTextControl txOneQuestionContent, ReportEngine positionEngine)
        {
            try
            {
                // Repeats the blank-document check. With a blank document no segment is processed
                // and no progress event is raised.
                if (txMainQuestionContent.CtlText.Trim() == "")
                {
                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, new Exception(EncodedStrings.Get(2148))));
                }
                else
                {
                    // rtf is passed as the buffer argument of each SaveToMemoryBuffer call and
                    // receives the saved text back through ToString.
                    string rtf = "";
                    // item is recreated for every segment. Only clones of it enter the list, so a
                    // later change to item would not alter the stored entries.
                    QuestionDetail item = null;
                    // Stops one short of Positions.Count, because the last entry is the end
                    // sentinel and not a question start.
                    for (int i = 0; i < (positionEngine.Positions.Count - 1); i++)
                    {
                        // findResults holds Find results: first the two line-end searches, then
                        // the structure markers, then the content markers in a four-slot array.
                        int[] findResults = new int[2];
                        // firstLineEnd stays 0 unless a line-end character is found after offset
                        // 0. A value of 0 therefore means no first line end exists.
                        int firstLineEnd = 0;
                        item = new QuestionDetail();
                        // StartPosition and LengthPosition are offsets into the main control.
                        // GetQuestionList later reselects exactly this range, so the main
                        // control's text must not change between the two passes.
                        item.StartPosition = positionEngine.Positions[i];
                        // Segment length is the distance to the next start. Example: starts 120
                        // and 300 give a length of 180.
                        item.LengthPosition = positionEngine.Positions[i + 1] - positionEngine.Positions[i];
                        // The main control's selection is what SaveToMemoryBuffer copies below.
                        // The selection is left on the segment when the loop moves on.
                        txMainQuestionContent.SelStart = positionEngine.Positions[i];
                        txMainQuestionContent.SelLength = positionEngine.Positions[i + 1] - positionEngine.Positions[i];
                        // Copies the selected segment in format 5 and reloads it into the scratch
                        // control, so that all later Find offsets are relative to the single
                        // question.
                        rtf = txMainQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                        // ResetContents empties the scratch control before loading, so no text
                        // from the previous segment remains in it.
                        txOneQuestionContent.ResetContents();
                        txOneQuestionContent.LoadFromMemory(rtf, 5, false);
                        // The buffer is cleared because SaveToMemoryBuffer takes it as an input
                        // argument on the next call.
                        rtf = "";
                        // Without AutoFindQuesContent, no marker is searched. The item keeps the
                        // Type and ContentType defaults of a new QuestionDetail, and no counter is
                        // increased.
                        if (G_Session.OptionProperties.AutoFindQuesContent)
                        {
                            // The caret is moved to 0 before each Find, and each Find is given its
                            // own start offset from findResults, which is 0 here.
                            txOneQuestionContent.SelStart = 0;
                            // Looks for the first line end. Both character 10 and character 11 are
                            // tried, and the smaller positive position becomes firstLineEnd. A marker
                            // counts only if it lies after offset 0 and before this first line
                            // end.
                            findResults[0] = txOneQuestionContent.Find(Convert.ToChar(10).ToString(), findResults[0], 0x10);
                            txOneQuestionContent.SelStart = 0;
                            findResults[1] = txOneQuestionContent.Find(Convert.ToChar(11).ToString(), findResults[1], 0x10);
                            // If neither line-end character is found, firstLineEnd stays 0. No marker can
                            // then satisfy firstLineEnd > position, so the question falls back to the
                            // defaults below.
                            if (findResults[0] > 0)
                            {
                                firstLineEnd = findResults[0];
                            }
                            // Example: character 10 at 40 and character 11 at 25 give firstLineEnd
                            // 25. Character 10 at 40 with character 11 not found gives 40.
                            if ((findResults[1] > 0) && ((firstLineEnd == 0) || (firstLineEnd > findResults[1])))
                            {
                                firstLineEnd = findResults[1];
                            }
                            txOneQuestionContent.SelStart = 0;
                            // The array is renewed so that each Find starts from offset 0 and not
                            // from the previous result.
                            findResults = new int[2];
                            // The segment begins with StartContentChar at offset 0, and a result
                            // must be greater than 0 to count, so markers are looked for after it.
                            findResults[0] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.LongQuesContentChar, findResults[0], 0x10);
                            int markerCount = 0;
                            if ((findResults[0] > 0) && (firstLineEnd > findResults[0]))
                            {
                                // markerCount counts how many structure markers appear on the first line.
                                // Exactly zero or one is accepted.
                                markerCount += 1;
                                // QuesType in the shared session is overwritten for each segment.
                                // After the loop it holds the value chosen for the last segment.
                                G_Session.OptionProperties.QuesType = QuestionType.LONG_QUESTION;
                                positionEngine.ItemReport.NumberOfLongQuestion += 1L;
                                // Type codes stored here are 2 for a long question, 0 for a
                                // sub-question and 1 for a short question.
                                item.TestFileContent.Type = (int)QuestionType.LONG_QUESTION;
                            }
                            txOneQuestionContent.SelStart = 0;
                            // findResults[1] is still 0 from the renewed array, so this search
                            // also starts at offset 0 of the segment.
                            findResults[1] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, findResults[1], 0x10);
                            // If both the long and the sub marker sit on the first line, both
                            // branches run and markerCount reaches 2, so the check below aborts.
                            // By then the long counter has already been increased.
                            if ((findResults[1] > 0) && (firstLineEnd > findResults[1]))
                            {
                                markerCount += 1;
                                G_Session.OptionProperties.QuesType = QuestionType.SUB_QUESTION;
                                item.TestFileContent.Type = (int)QuestionType.SUB_QUESTION;
                                positionEngine.ItemReport.NumberOfSubQuestion += 1L;
                            }
                            // No structure marker means a short question.
                            if (markerCount == 0)
                            {
                                G_Session.OptionProperties.QuesType = QuestionType.SHORT_QUESTION;
                                item.TestFileContent.Type = (int)QuestionType.SHORT_QUESTION;
                                positionEngine.ItemReport.NumberOfShortQuestion += 1L;
                            }
                            else if (markerCount != 1)
                            {
                                // The error carries the 1-based question number. The engine, with
                                // its partly filled Questions and counters, is not handed back.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, new Exception(string.Format(EncodedStrings.Get(2367), Convert.ToString(i + 1)))));
                                // Returning ends the whole run. The content-type checks, the clone
                                // and the progress event for this segment are skipped, and later
                                // segments are not looked at.
                                return;
                            }
                            // Content-type markers are checked the same way. The stored codes are
                            // 1 for TN, 3 for DK, 4 for CD and 2 for TL.
                            findResults = new int[4];
                            markerCount = 0;
                            txOneQuestionContent.SelStart = 0;
                            // The four content markers are searched independently, so their order
                            // on the first line does not matter. Only how many of them lie before
                            // firstLineEnd does.
                            findResults[0] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, findResults[0], 0x10);
                            if ((findResults[0] > 0) && (firstLineEnd > findResults[0]))
                            {
                                markerCount += 1;
                                G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TracNghiem;
                                positionEngine.ItemReport.NumberOfMCQuestion += 1L;
                                item.TestFileContent.ContentType = (int)QuestionContentTypeEnum.TracNghiem;
                            }
                            txOneQuestionContent.SelStart = 0;
                            findResults[1] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.DKQuesContentChar, findResults[1], 0x10);
                            if ((findResults[1] > 0) && (firstLineEnd > findResults[1]))
                            {
                                markerCount += 1;
                                G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.DienKhuyet;
                                positionEngine.ItemReport.NumberOfDKQuestion += 1L;
                                item.TestFileContent.ContentType = (int)QuestionContentTypeEnum.DienKhuyet;
                            }
                            txOneQuestionContent.SelStart = 0;
                            findResults[2] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.CDQuesContentChar, findResults[2], 0x10);
                            if ((findResults[2] > 0) && (firstLineEnd > findResults[2]))
                            {
                                markerCount += 1;
                                G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.CapDoi;
                                positionEngine.ItemReport.NumberOfCDQuestion += 1L;
                                item.TestFileContent.ContentType = (int)QuestionContentTypeEnum.CapDoi;
                            }
                            txOneQuestionContent.SelStart = 0;
                            findResults[3] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.TLQuesContentChar, findResults[3], 0x10);
                            // Each matching content branch increases its own counter and
                            // overwrites QuesContentType and ContentType. With two matches, the
                            // last one searched wins before the error below aborts the run.
                            if ((findResults[3] > 0) && (firstLineEnd > findResults[3]))
                            {
                                markerCount += 1;
                                G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TuLuan;
                                positionEngine.ItemReport.NumberOfUnMCQuestion += 1L;
                                item.TestFileContent.ContentType = (int)QuestionContentTypeEnum.TuLuan;
                            }
                            // No content marker means the question defaults to multiple choice
                            // (TracNghiem).
                            if (markerCount == 0)
                            {
                                G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TracNghiem;
                                positionEngine.ItemReport.NumberOfMCQuestion += 1L;
                                item.TestFileContent.ContentType = (int)QuestionContentTypeEnum.TracNghiem;
                            }
                            else if (markerCount != 1)
                            {
                                // A conflict of content markers is reported with the same message
                                // as a conflict of structure markers.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, new Exception(string.Format(EncodedStrings.Get(2367), Convert.ToString(i + 1)))));
                                return;
                            }
                        }
                        // A clone is stored, so the saved entry does not share state with item.
                        positionEngine.Questions.Add(ObjectCopier.Clone<QuestionDetail>(item));
                        // Progress is reported after every question, carrying the total count and
                        // the engine built so far.
                        this.OnTestFileEngineChanging(new RenralioChangedEventArgs(positionEngine.ItemReport.NumberOfQuestion, positionEngine));
                    }
                    // Reached only when every segment was classified without a conflict. Questions
                    // then has one entry per segment, in document order, matching Positions.
                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(positionEngine, null));
                }
            }
            catch (Exception exception)
            {
                // Exceptions from the controls or the session options end here, after any progress
                // already raised. The partial engine is not returned.
                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, exception));
            }
        }

        /// <summary>
        /// Returns at once. Extraction runs on a new thread and ends with QuestionCountCompleting.
        /// reportEngine must already hold Positions and Questions from a count with isSplitCategory
        /// set.
        /// </summary>
        public void GetQuestions(AxTXTextControl txMainQuestionContent, AxTXTextControl txOneQuestionContent, AxTXTextControl txAnswerQuestionContent, ReportEngine reportEngine)
        {
            // Same pattern as QuestionCount: a new unstored thread, with the arguments captured by
            // the delegate. The worker reads and rewrites the three controls while it runs.
            new Thread(delegate (object m_args) {
                this.GetQuestionList(txMainQuestionContent, txOneQuestionContent, txAnswerQuestionContent, reportEngine);
            }).Start();
        }

        /// <summary>
        /// Builds one TempQuestionTable per question, and one per sub-question of a long question.
        /// The rule kept throughout is that list index equals question index. Each branch calls
        /// rows.Add and then assigns rows[i], which works only while rows.Count equals i at that
        /// moment. Sub-question rows fill the following indexes, and i is advanced past them at the
        /// end of the loop.
        /// </summary>
        private void GetQuestionList(AxTXTextControl txMainQuestionContent, AxTXTextControl txOneQuestionContent, AxTXTextControl txAnswerQuestionContent, ReportEngine reportEngine)
        {
            try
            {
                // rows is the result. Its index must match the question index, and only a fully
                // successful pass hands it to the completion event.
                List<TempQuestionTable> rows = new List<TempQuestionTable>();
                // Hold the full match lists for TrueAnswerChar and AnswerFixedPosChar in the
                // current question. Only their counts are used afterwards.
                List<int> correctMarkPositions;
                List<int> fixedMarkPositions;
                // answerLabels holds the nine expected choice labels for the current StartAnswerChar
                // style. foundLabels records the labels actually found, so that a missing label can
                // be detected.
                string[] answerLabels = new string[9];
                string[] foundLabels = new string[9];
                // markerPositions is reused for several searches: choice labels or answer markers
                // in the question, then each label and marker inside the answer block.
                List<int> markerPositions = new List<int>();
                // labelPositions holds the start of each found choice label in the answer block,
                // followed by the block length as a sentinel.
                List<int> labelPositions;
                // splitPositions holds the second occurrence of each label. It is used only by the
                // matching branch and also ends with the block length.
                List<int> splitPositions;
                // correctFlags marks correct choices. fixAposFlags is true while a choice is not
                // position-fixed. Both are sized 9 because at most nine choices are handled.
                bool[] correctFlags = new bool[9];
                bool[] fixAposFlags = new bool[9];
                // correctMarkCount and fixedMarkCount gate the per-label searches below. When a
                // count is 0 that search is skipped, and every choice keeps its default flag.
                int correctMarkCount = 0;
                int fixedMarkCount = 0;
                // subQuestionCount is the number of sub-questions consumed by the current long question. It is
                // reset for every question, because the outer index is advanced by it.
                int subQuestionCount = 0;
                // correctLabels joins the labels of the correct choices in label order, for
                // CorrectPos.
                string correctLabels = "";
                // noCorrect stays true while no found choice has its correct flag set.
                bool noCorrect = true;
                string rtf = "";
                // num7 holds Find results and marker counts at different steps. Every use assigns
                // it first, so nothing carries over between steps.
                int num7 = 0;
                // Besides its own increment, i is advanced by subQuestionCount at the end of the
                // body, so one pass over a long question also consumes its sub-questions.
                for (int i = 0; i < reportEngine.Questions.Count; i++)
                {
                    // lineEnds and firstLineEnd belong to the current segment and start at 0 for
                    // each question.
                    int[] lineEnds = new int[2];
                    int firstLineEnd = 0;
                    subQuestionCount = 0;
                    // Reselects the range recorded by the classifying count. The main control must
                    // still hold the same text, or these offsets point at different content.
                    txMainQuestionContent.SelStart = reportEngine.Questions[i].StartPosition;
                    txMainQuestionContent.SelLength = reportEngine.Questions[i].LengthPosition;
                    rtf = txMainQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                    txOneQuestionContent.ResetContents();
                    txOneQuestionContent.LoadFromMemory(rtf, 5, false);
                    rtf = "";
                    // Repeats the first-line classification of QuestionCountProcess. Here it only
                    // sets the session QuesType and QuesContentType that choose the branch below.
                    // When AutoFindQuesContent is off, those session values are used as they
                    // already stand.
                    if (G_Session.OptionProperties.AutoFindQuesContent)
                    {
                        // findResults is local to this block and holds the marker searches. Line
                        // ends go into lineEnds instead.
                        int[] findResults = new int[2];
                        txOneQuestionContent.SelStart = 0;
                        lineEnds[0] = txOneQuestionContent.Find(Convert.ToChar(10).ToString(), lineEnds[0], 0x10);
                        txOneQuestionContent.SelStart = 0;
                        lineEnds[1] = txOneQuestionContent.Find(Convert.ToChar(11).ToString(), lineEnds[1], 0x10);
                        if (lineEnds[0] > 0)
                        {
                            firstLineEnd = lineEnds[0];
                        }
                        if ((lineEnds[1] > 0) && ((firstLineEnd == 0) || (firstLineEnd > lineEnds[1])))
                        {
                            firstLineEnd = lineEnds[1];
                        }
                        txOneQuestionContent.SelStart = 0;
                        findResults[0] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.LongQuesContentChar, findResults[0], 0x10);
                        // num7 here counts structure markers on the first line, the same way
                        // markerCount does in the counting pass.
                        num7 = 0;
                        if ((findResults[0] > 0) && (firstLineEnd > findResults[0]))
                        {
                            num7++;
                            G_Session.OptionProperties.QuesType = QuestionType.LONG_QUESTION;
                        }
                        txOneQuestionContent.SelStart = 0;
                        findResults[1] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, findResults[1], 0x10);
                        if ((findResults[1] > 0) && (firstLineEnd > findResults[1]))
                        {
                            num7++;
                            G_Session.OptionProperties.QuesType = QuestionType.SUB_QUESTION;
                        }
                        if (num7 == 0)
                        {
                            G_Session.OptionProperties.QuesType = QuestionType.SHORT_QUESTION;
                        }
                        else if (num7 != 1)
                        {
                            // Two structure markers abort the import. The completion event then
                            // carries an empty list, so no partial result is delivered.
                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(2488), Convert.ToString(i + 1))), true));
                            return;
                        }
                        findResults = new int[4];
                        num7 = 0;
                        txOneQuestionContent.SelStart = 0;
                        findResults[0] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, findResults[0], 0x10);
                        if ((findResults[0] > 0) && (firstLineEnd > findResults[0]))
                        {
                            num7++;
                            G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TracNghiem;
                        }
                        txOneQuestionContent.SelStart = 0;
                        findResults[1] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.DKQuesContentChar, findResults[1], 0x10);
                        if ((findResults[1] > 0) && (firstLineEnd > findResults[1]))
                        {
                            num7++;
                            G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.DienKhuyet;
                        }
                        txOneQuestionContent.SelStart = 0;
                        findResults[2] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.CDQuesContentChar, findResults[2], 0x10);
                        if ((findResults[2] > 0) && (firstLineEnd > findResults[2]))
                        {
                            num7++;
                            G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.CapDoi;
                        }
                        txOneQuestionContent.SelStart = 0;
                        findResults[3] = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.TLQuesContentChar, findResults[3], 0x10);
                        if ((findResults[3] > 0) && (firstLineEnd > findResults[3]))
                        {
                            num7++;
                            G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TuLuan;
                        }
                        if (num7 == 0)
                        {
                            G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TracNghiem;
                        }
                        else if (num7 != 1)
                        {
                            // Two or more content markers abort the import with the same message
                            // and empty list as two structure markers.
                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(2488), Convert.ToString(i + 1))), true));
                            return;
                        }
                    }
                    // The branch is chosen from the session-wide content type just set, or left
                    // from earlier, and not from values stored per question.
                    if (G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.TracNghiem)
                    {
                        // Only SHORT_QUESTION gets choices here. LONG_QUESTION and SUB_QUESTION
                        // both go to the long branch below, so a segment marked as a sub-question
                        // that no long parent consumed is handled as a long parent itself.
                        if (G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            // If the configured StartAnswerChar is missing from the question, two
                            // alternative label styles are tried in turn. The first one found is
                            // written back into the session, which changes the style used for the
                            // rest of the import.
                            if (G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                num7 = 0;
                                // A Find result of 0 or less counts as absent.
                                num7 = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.StartAnswerChar, 0, 0x10);
                                if (num7 <= 0)
                                {
                                    // The two alternatives are stored strings tried in a fixed
                                    // order. The configured style is kept when neither of them is
                                    // found either.
                                    num7 = txOneQuestionContent.Find(EncodedStrings.Get(2605), 0, 0x10);
                                    if (num7 <= 0)
                                    {
                                        num7 = txOneQuestionContent.Find(EncodedStrings.Get(2610), 0, 0x10);
                                        if (num7 > 0)
                                        {
                                            G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2610);
                                        }
                                    }
                                    else
                                    {
                                        G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2605);
                                    }
                                }
                            }
                            // Picks the nine labels that belong to the active style. If the style
                            // matches none of the three, answerLabels keeps the labels from the
                            // previous question.
                            string startAnswerChar = G_Session.OptionProperties.TextEditorChar.StartAnswerChar;
                            // Each table lists the nine labels of one style in the order the
                            // choices must appear. A choice's slot number is its index in the
                            // table plus one.
                            if (startAnswerChar == EncodedStrings.Get(2615))
                            {
                                answerLabels[0] = EncodedStrings.Get(2615);
                                answerLabels[1] = EncodedStrings.Get(2620);
                                answerLabels[2] = EncodedStrings.Get(2625);
                                answerLabels[3] = EncodedStrings.Get(2630);
                                answerLabels[4] = EncodedStrings.Get(2635);
                                answerLabels[5] = EncodedStrings.Get(2640);
                                answerLabels[6] = EncodedStrings.Get(2645);
                                answerLabels[7] = EncodedStrings.Get(2650);
                                answerLabels[8] = EncodedStrings.Get(2655);
                            }
                            else if (startAnswerChar == EncodedStrings.Get(2605))
                            {
                                answerLabels[0] = EncodedStrings.Get(2605);
                                answerLabels[1] = EncodedStrings.Get(2660);
                                answerLabels[2] = EncodedStrings.Get(2665);
                                answerLabels[3] = EncodedStrings.Get(2670);
                                answerLabels[4] = EncodedStrings.Get(2675);
                                answerLabels[5] = EncodedStrings.Get(2680);
                                answerLabels[6] = EncodedStrings.Get(2685);
                                answerLabels[7] = EncodedStrings.Get(2690);
                                answerLabels[8] = EncodedStrings.Get(2695);
                            }
                            else if (startAnswerChar == EncodedStrings.Get(2610))
                            {
                                answerLabels[0] = EncodedStrings.Get(2610);
                                answerLabels[1] = EncodedStrings.Get(2700);
                                answerLabels[2] = EncodedStrings.Get(2705);
                                answerLabels[3] = EncodedStrings.Get(2710);
                                answerLabels[4] = EncodedStrings.Get(2715);
                                answerLabels[5] = EncodedStrings.Get(2720);
                                answerLabels[6] = EncodedStrings.Get(2725);
                                answerLabels[7] = EncodedStrings.Get(2730);
                                answerLabels[8] = EncodedStrings.Get(2735);
                            }
                            // markerPositions is cleared before the blank check and filled again
                            // by the label search below.
                            markerPositions = new List<int>();
                            // A blank question segment is an error. The first question gets its
                            // own message, and later questions get one that names their number.
                            if (txOneQuestionContent.CtlText.Trim() == "")
                            {
                                if (i == 0)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(EncodedStrings.Get(2740)), true));
                                }
                                else
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(2815), Convert.ToString(i + 1))), true));
                                }
                                return;
                            }
                            correctMarkCount = 0;
                            // correctMarkCount is the number of TrueAnswerChar markers that begin a line. The
                            // sentinel is excluded, so 0 means no choice is marked as correct.
                            correctMarkPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar);
                            // null means GetCharPositions threw. That is an error for this
                            // question, not zero markers.
                            if (correctMarkPositions != null)
                            {
                                // An empty list has no sentinel, so the count is 0. Otherwise the
                                // sentinel is left out. Example: markers at 30 and 70 return [30,
                                // 70, 210], which gives 2.
                                if (correctMarkPositions.Count == 0)
                                {
                                    correctMarkCount = 0;
                                }
                                else
                                {
                                    correctMarkCount = correctMarkPositions.Count - 1;
                                }
                            }
                            else
                            {
                                // This message is shared with the failed label scan below.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(2884), Convert.ToString(i + 1))), true));
                                return;
                            }
                            fixedMarkCount = 0;
                            // fixedMarkCount is the count of line-start AnswerFixedPosChar markers, with the
                            // sentinel excluded in the same way.
                            fixedMarkPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar);
                            // A failed fixed-marker scan is its own error, with a different
                            // message from a failed correct-marker scan.
                            if (fixedMarkPositions != null)
                            {
                                if (fixedMarkPositions.Count == 0)
                                {
                                    fixedMarkCount = 0;
                                }
                                else
                                {
                                    fixedMarkCount = fixedMarkPositions.Count - 1;
                                }
                            }
                            else
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3036), Convert.ToString(i + 1))), true));
                                return;
                            }
                            // Matches of StartAnswerChar, the first label of the style, at line
                            // starts. With a single match, markerPositions[1] is the sentinel, and
                            // the answer block runs to just before the end of the question.
                            markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                            if (markerPositions == null)
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(2884), Convert.ToString(i + 1))), true));
                                return;
                            }
                            // If no choice label begins a line, a label preceded by a
                            // correct-answer marker is accepted. This is allowed only when at
                            // least one such marker exists.
                            if (markerPositions.Count == 0)
                            {
                                if (correctMarkCount == 0)
                                {
                                    // With no label and no correct marker found, the question has
                                    // no usable choices and is rejected.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3149), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                // The combined string is TrueAnswerChar followed by
                                // StartAnswerChar, so markerPositions[0] points at the correct
                                // marker, and that marker becomes the first character of the
                                // answer block.
                                markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                                if (markerPositions == null)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3258), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    // Nothing was found with the combined string either, so the
                                    // question is rejected.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3388), Convert.ToString(i + 1))), true));
                                    return;
                                }
                            }
                            // IncludeFirstAnswerMarks may lower markerPositions[0] in place. That
                            // moves both the start of the answer block and the end of the stem cut
                            // below.
                            IncludeFirstAnswerMarks(txOneQuestionContent, markerPositions);
                            // The answer block starts at the first label. Its length is taken as
                            // markerPositions[1] - (markerPositions[0] + 1), where markerPositions[1] is the next match or the
                            // end sentinel. Example: labels at 200 and 260 give a 59-character
                            // block.
                            txOneQuestionContent.SelStart = markerPositions[0];
                            txOneQuestionContent.SelLength = markerPositions[1] - (markerPositions[0] + 1);
                            // The answer block is copied into the third control, so every later
                            // label search uses offsets relative to that block.
                            rtf = txOneQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                            txAnswerQuestionContent.ResetContents();
                            txAnswerQuestionContent.LoadFromMemory(rtf, 5, false);
                            rtf = "";
                            // A block containing only whitespace stops the import for this
                            // question.
                            if (txAnswerQuestionContent.CtlText.Trim() == "")
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3511), Convert.ToString(i + 1))), true));
                                return;
                            }
                            // The question stem starts after the content marker, and after the
                            // type marker too if one is present. It ends before the first choice
                            // label.
                            if (G_Session.OptionProperties.AutoFindQuesContent && (txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, 0, 0x10) != -1))
                            {
                                // Example: a 1-character StartContentChar and a 2-character TN
                                // marker start the stem at 3. With the first label at 50, its
                                // length is 50 - 1 - 2 = 47.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                                txOneQuestionContent.SelLength = (markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length) - G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                            }
                            else
                            {
                                // Without a TN marker in the question, only StartContentChar is
                                // skipped. Example: a 1-character StartContentChar and a first
                                // label at 50 give start 1 and length 49.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                txOneQuestionContent.SelLength = markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                            }
                            // When AutoClearFisrtLine is set, the stem instead starts just after
                            // the first line end, and still ends at the first label.
                            if (G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                int lineEnd = 0;
                                int otherLineEnd = 0;
                                // Both searches start at offset 0 of the whole question, so they
                                // find the end of its first line.
                                lineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                otherLineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                // The Find results -1 and -2 are both treated as not found. The
                                // earlier of the two line-end strings wins.
                                if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                {
                                    lineEnd = otherLineEnd;
                                }
                                if ((lineEnd != -1) && (lineEnd != -2))
                                {
                                    // Adding 1 skips the line-end character itself. Example: a
                                    // line end at 20 and a first label at 50 give a stem from 21
                                    // of length 29.
                                    lineEnd = lineEnd + 1;
                                    txOneQuestionContent.SelStart = lineEnd;
                                    txOneQuestionContent.SelLength = markerPositions[0] - lineEnd;
                                    // An empty or negative stem means the question has only a
                                    // first line, which is reported as an error.
                                    if (txOneQuestionContent.SelLength <= 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3618), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            // These are recreated for each question, so no choice position or flag
                            // from the previous question remains. foundLabels is not recreated,
                            // but only its first labelPositions.Count entries are read, and this
                            // loop rewrites exactly those.
                            labelPositions = new List<int>();
                            correctFlags = new bool[9];
                            fixAposFlags = new bool[9];
                            correctLabels = "";
                            // Scans labels in order and stops at the first label that is absent.
                            // The number of choices is therefore the length of the unbroken run
                            // starting from label one.
                            for (int labelIndex = 0; labelIndex < answerLabels.Length; labelIndex++)
                            {
                                // Each label is searched in the answer block at line starts, or
                                // right after a correct or fixed marker. Text that merely contains
                                // the label inside a line is not taken as a choice.
                                markerPositions = this.GetCharPositions(txAnswerQuestionContent, answerLabels[labelIndex].ToString());
                                if (markerPositions == null)
                                {
                                    // A scan error inside the answer block aborts with a message
                                    // that names the question.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3854), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    // A missing label ends the scan. Labels after it are not
                                    // searched, even when they are present.
                                    break;
                                }
                                foundLabels[labelIndex] = answerLabels[labelIndex];
                                labelPositions.Add(0);
                                // labelPositions holds the start of each choice label in the answer block,
                                // and has the same index as the label.
                                labelPositions[labelIndex] = markerPositions[0];
                                // Defaults for this choice: not correct, and not fixed in
                                // position.
                                correctFlags[labelIndex] = false;
                                fixAposFlags[labelIndex] = true;
                                // The correct-marker scan runs only when the question-wide count
                                // above found at least one TrueAnswerChar.
                                if (correctMarkCount != 0)
                                {
                                    // The answer block is not edited inside this loop, so this
                                    // scan repeats with the same input for every label.
                                    markerPositions = this.GetCharPositions(txAnswerQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar);
                                    if (markerPositions != null)
                                    {
                                        for (int markerIndex = 0; markerIndex < markerPositions.Count; markerIndex++)
                                        {
                                            // A choice counts as correct when a TrueAnswerChar
                                            // lies at most 2 characters before its label. Example:
                                            // a marker at 10 with a label at 12 is correct, and
                                            // with a label at 13 it is not.
                                            if ((markerPositions[markerIndex] < labelPositions[labelIndex]) && ((markerPositions[markerIndex] + 2) >= labelPositions[labelIndex]))
                                            {
                                                correctFlags[labelIndex] = true;
                                                // correctLabels collects the labels of the correct choices in
                                                // order, and later becomes CorrectPos.
                                                correctLabels = correctLabels + answerLabels[labelIndex];
                                                // Only the first marker in the window is used, so
                                                // each label is added to correctLabels at most once.
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3957), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                                if (fixedMarkCount != 0)
                                {
                                    // Fixed markers are found in the block by the same line-start
                                    // rule as labels.
                                    markerPositions = this.GetCharPositions(txAnswerQuestionContent, G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar);
                                    if (markerPositions != null)
                                    {
                                        for (int markerIndex = 0; markerIndex < markerPositions.Count; markerIndex++)
                                        {
                                            // The same 2-character window marks a choice as fixed
                                            // in position. Fixed is stored as false in fixAposFlags.
                                            if ((markerPositions[markerIndex] < labelPositions[labelIndex]) && ((markerPositions[markerIndex] + 2) >= labelPositions[labelIndex]))
                                            {
                                                fixAposFlags[labelIndex] = false;
                                                break;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4066), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            // Only the flags of found choices are examined.
                            noCorrect = true;
                            for (int j = 0; j < labelPositions.Count; j++)
                            {
                                if (correctFlags[j])
                                {
                                    noCorrect = false;
                                    break;
                                }
                            }
                            // If no choice is marked as correct, the first choice is taken to be
                            // correct.
                            if (noCorrect)
                            {
                                // This sets only the flag. correctLabels is unchanged, and
                                // CorrectPos is decided separately from correctMarkCount further
                                // down.
                                correctFlags[0] = true;
                            }
                            for (int k = 0; k < labelPositions.Count; k++)
                            {
                                // Every label up to the count found must equal the expected label
                                // at its position. A mismatch names the label that was expected.
                                if (answerLabels[k] != foundLabels[k])
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4171), Convert.ToString(i + 1), answerLabels[k])), true));
                                    return;
                                }
                            }
                            if (labelPositions.Count > 0)
                            {
                                // Adds the answer-block length as an end sentinel, so the last
                                // choice has an end position. NAnswer is later taken as
                                // labelPositions.Count - 1.
                                labelPositions.Add(0);
                                // The sentinel is the block's plain-text length, so the last
                                // choice runs to the end of the block.
                                labelPositions[labelPositions.Count - 1] = txAnswerQuestionContent.CtlText.Length;
                            }
                            // Labels must appear in ascending order. Any later label sitting
                            // before an earlier one aborts the import.
                            for (int m = 0; m < (labelPositions.Count - 1); m++)
                            {
                                for (int n = m + 1; n < labelPositions.Count; n++)
                                {
                                    // Example: [10, 60, 40, 100] aborts at the pair 60 and 40.
                                    if (labelPositions[m] > labelPositions[n])
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4254), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            // One pass per found label. The sentinel only supplies the end of the
                            // last choice.
                            for (int answerIndex = 0; answerIndex < (labelPositions.Count - 1); answerIndex++)
                            {
                                // Each choice runs from just after its label to the start of the
                                // next label, or to the end sentinel.
                                txAnswerQuestionContent.SelStart = labelPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                // The label length is taken from StartAnswerChar for every choice.
                                // Example: a 1-character label at 60 and the next label at 100
                                // give start 61 and length 39.
                                txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                // The last choice ends at the sentinel, so there is no following
                                // marker to trim.
                                if (answerIndex < (labelPositions.Count - 2))
                                {
                                    // If the next choice carries a correct or fixed marker before
                                    // its label, that marker's length is trimmed off, so it does
                                    // not end up in this choice's text.
                                    if (correctFlags[answerIndex + 1])
                                    {
                                        // Example: with the length 39 above and a 1-character
                                        // TrueAnswerChar before the next label, the length becomes
                                        // 38.
                                        txAnswerQuestionContent.SelLength -= G_Session.OptionProperties.TextEditorChar.TrueAnswerChar.Length;
                                    }
                                    if (!fixAposFlags[answerIndex + 1])
                                    {
                                        txAnswerQuestionContent.SelLength -= G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar.Length;
                                    }
                                }
                                // Case 0 also creates the row, because the stem is still selected
                                // in txOneQuestionContent at this point. The stem is copied before
                                // the control is reused to check the choice text.
                                switch (answerIndex)
                                {
                                    case 0:
                                        string stemRtf = "";
                                        // The stem selected earlier in the scratch control is
                                        // saved before ResetContents clears it. It is then
                                        // reloaded alone, so CtlText shows only the stem.
                                        stemRtf = txOneQuestionContent.SaveToMemoryBuffer(stemRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(stemRtf, 5, false);
                                        // A stem of only whitespace is rejected before any row is
                                        // created, so rows is not extended for this question.
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4377), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                        rows.Add(new TempQuestionTable());
                                        Random random = new Random();
                                        rows[i] = new TempQuestionTable();
                                        // A new Random is created for each question. The QID falls
                                        // between 1 and (i + 1) * 199 + 1. Example: i = 2 gives 1
                                        // to 598.
                                        rows[i].QID = ((i + 1) * random.Next(200)) + 1;
                                        // QName is a stored prefix followed by the 1-based
                                        // question number. For example, i = 2 gives the prefix
                                        // followed by 3.
                                        rows[i].QName = EncodedStrings.Get(4460) + Convert.ToString(i + 1);
                                        // Complexity is 1 on single rows and 2 on long parent
                                        // rows.
                                        rows[i].Complexity = 1;
                                        if (correctMarkCount == 0)
                                        {
                                            // With no marked answer, CorrectPos is the first
                                            // character of the first label.
                                            rows[i].CorrectPos = answerLabels[0].ToString().Substring(0, 1);
                                        }
                                        else
                                        {
                                            // CorrectPos is the joined correct labels, with the
                                            // strings 4469 and 4472 removed.
                                            rows[i].CorrectPos = correctLabels.Replace(EncodedStrings.Get(4469), "").Replace(EncodedStrings.Get(4472), "");
                                        }
                                        if (G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.TracNghiem)
                                        {
                                            rows[i].ContentType = (short)QuestionContentTypeEnum.TracNghiem;
                                        }
                                        else
                                        {
                                            rows[i].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                                        }
                                        // Convert.ToByte throws OverflowException for a value
                                        // outside 0 to 255. That exception reaches the outer catch
                                        // and ends the run.
                                        rows[i].CategoryAnswer = Convert.ToByte(G_Session.OptionProperties.QuesCategoryContentType);
                                        rows[i].MCType = 2;
                                        rows[i].AType = 1;
                                        rows[i].NSubtask = 1;
                                        rows[i].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                                        // Content takes the stem saved above, and stemRtf is
                                        // cleared right after.
                                        rows[i].Content = stemRtf;
                                        stemRtf = "";
                                        rows[i].MCAnswer = 1;
                                        // Only LyThuyet is kept as it is. Every other session
                                        // value is stored as BaiTap.
                                        if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                                        {
                                            rows[i].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                        }
                                        else
                                        {
                                            rows[i].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                                        }
                                        // Timer copies the session TimeExcute for short questions.
                                        rows[i].Timer = G_Session.OptionProperties.TimeExcute;
                                        // Any Difficulty other than EASY or MEDIUM is stored as
                                        // DIFFICULT.
                                        if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.EASY;
                                        }
                                        else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.MEDIUM;
                                        }
                                        else
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.DIFFICULT;
                                        }
                                        rows[i].Answer = "";
                                        rows[i].Solution = "";
                                        rows[i].Dmax = 0f;
                                        rows[i].MediaFileName = "";
                                        rows[i].FixSubQuestion = false;
                                        rows[i].IsMedia = 0;
                                        // SkillID and CCMID are set only for non-zero session IDs.
                                        // Otherwise they keep what a new TempQuestionTable holds.
                                        if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                        {
                                            rows[i].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                                        }
                                        if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                        {
                                            rows[i].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                                        }
                                        // The choice text is stored in format 5. It is then
                                        // reloaded into the scratch control to check that it is
                                        // not blank.
                                        rows[i].Avalue1 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        // Slot 1 receives the first choice's correct and fixed
                                        // flags.
                                        rows[i].Acorrect1 = correctFlags[answerIndex];
                                        rows[i].FixApos1 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue1, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            // The message takes the 1-based question number and
                                            // the 1-based choice number.
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    // Cases 1 to 8 fill slots 2 to 9 the same way. rows[i] already
                                    // exists, because case 0 always runs first in this loop.
                                    case 1:
                                        rows[i].Avalue2 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect2 = correctFlags[answerIndex];
                                        rows[i].FixApos2 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue2, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 2:
                                        rows[i].Avalue3 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect3 = correctFlags[answerIndex];
                                        rows[i].FixApos3 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue3, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 3:
                                        rows[i].Avalue4 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect4 = correctFlags[answerIndex];
                                        rows[i].FixApos4 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue4, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 4:
                                        rows[i].Avalue5 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect5 = correctFlags[answerIndex];
                                        rows[i].FixApos5 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue5, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 5:
                                        rows[i].Avalue6 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect6 = correctFlags[answerIndex];
                                        rows[i].FixApos6 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue6, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 6:
                                        rows[i].Avalue7 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect7 = correctFlags[answerIndex];
                                        rows[i].FixApos7 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue7, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 7:
                                        rows[i].Avalue8 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect8 = correctFlags[answerIndex];
                                        rows[i].FixApos8 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue8, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    // Slot 9 is the last. answerLabels has nine entries, so there
                                    // is never a tenth choice.
                                    case 8:
                                        rows[i].Avalue9 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                        rows[i].Acorrect9 = correctFlags[answerIndex];
                                        rows[i].FixApos9 = fixAposFlags[answerIndex];
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue9, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4475), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;
                                }
                            }
                            // ChoiceNumber is set to 0 once all choices are stored.
                            rows[i].ChoiceNumber = 0;
                            // The number of choices excludes the end sentinel. Example: labels at
                            // 0, 40 and 90 plus a sentinel at 150 give 3 answers.
                            rows[i].NAnswer = (short)(labelPositions.Count - 1);
                        }
                        else
                        {
                            // A long multiple-choice question: the parent row holds everything
                            // after the content, long and TN markers. It has no choices of its
                            // own.
                            string contentRtf = "";
                            // The offset assumes the segment starts with StartContentChar,
                            // LongQuesContentChar and TNQuesContentChar in that order. Example:
                            // lengths 1, 2 and 2 start the parent content at 5.
                            txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.LongQuesContentChar.Length + G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                            // The selection runs to the end of the segment. Sub-questions are
                            // separate segments, so they are not included.
                            txOneQuestionContent.SelLength = txOneQuestionContent.CtlText.Length - txOneQuestionContent.SelStart;
                            // The content is loaded into the answer control, so the first-line
                            // trimming and the blank check work on it alone.
                            contentRtf = txOneQuestionContent.SaveToMemoryBuffer(contentRtf, 5, true).ToString();
                            txAnswerQuestionContent.ResetContents();
                            txAnswerQuestionContent.LoadFromMemory(contentRtf, 5, false);
                            if (G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                int lineEnd = 0;
                                int otherLineEnd = 0;
                                // Offsets here are relative to the parent content, not to the
                                // whole segment.
                                lineEnd = txAnswerQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                otherLineEnd = txAnswerQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                {
                                    lineEnd = otherLineEnd;
                                }
                                if ((lineEnd != -1) && (lineEnd != -2))
                                {
                                    lineEnd = lineEnd + 1;
                                    txAnswerQuestionContent.SelStart = lineEnd;
                                    // With AutoClearFisrtLine set, the parent content is cut down
                                    // to the text after the first line end.
                                    txAnswerQuestionContent.SelLength = txAnswerQuestionContent.CtlText.Length - txAnswerQuestionContent.SelStart;
                                    contentRtf = txAnswerQuestionContent.SaveToMemoryBuffer(contentRtf, 5, true).ToString();
                                    txAnswerQuestionContent.ResetContents();
                                    txAnswerQuestionContent.LoadFromMemory(contentRtf, 5, false);
                                }
                            }
                            if (txAnswerQuestionContent.CtlText.Trim() == "")
                            {
                                // An empty parent content is reported with the same message as an
                                // empty stem.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4377), Convert.ToString(i + 1))), true));
                                return;
                            }
                            rows.Add(new TempQuestionTable());
                            Random random = new Random();
                            rows[i] = new TempQuestionTable();
                            // Example: i = 0 gives a QID from 1 to 200.
                            rows[i].QID = ((i + 1) * random.Next(200)) + 1;
                            rows[i].QName = EncodedStrings.Get(4460) + Convert.ToString(i + 1);
                            rows[i].Complexity = 2;
                            // ContentType is fixed to TracNghiem for this parent.
                            rows[i].ContentType = (short)QuestionContentTypeEnum.TracNghiem;
                            rows[i].Content = contentRtf;
                            contentRtf = "";
                            rows[i].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                            if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                            {
                                rows[i].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                            }
                            else
                            {
                                rows[i].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                            }
                            // Long parent rows get Timer = 1 instead of the session TimeExcute.
                            rows[i].Timer = 1;
                            if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                            {
                                rows[i].DLevel = (short)DifficultyEnum.EASY;
                            }
                            else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                            {
                                rows[i].DLevel = (short)DifficultyEnum.MEDIUM;
                            }
                            else
                            {
                                rows[i].DLevel = (short)DifficultyEnum.DIFFICULT;
                            }
                            rows[i].Solution = "";
                            rows[i].Dmax = 0f;
                            rows[i].MediaFileName = "";
                            rows[i].FixSubQuestion = false;
                            rows[i].IsMedia = 0;
                            // The parent row has no choices, so every choice slot is empty, not
                            // correct and not shuffled.
                            rows[i].FixApos1 = true;
                            rows[i].FixApos2 = true;
                            rows[i].FixApos3 = true;
                            rows[i].FixApos4 = true;
                            rows[i].FixApos5 = true;
                            rows[i].FixApos6 = true;
                            rows[i].FixApos7 = true;
                            rows[i].FixApos8 = true;
                            rows[i].FixApos9 = true;
                            if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                            {
                                rows[i].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                            }
                            if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                            {
                                rows[i].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                            }
                            rows[i].Avalue1 = "";
                            rows[i].Avalue2 = "";
                            rows[i].Avalue3 = "";
                            rows[i].Avalue4 = "";
                            rows[i].Avalue5 = "";
                            rows[i].Avalue6 = "";
                            rows[i].Avalue7 = "";
                            rows[i].Avalue8 = "";
                            rows[i].Avalue9 = "";
                            rows[i].Acorrect1 = false;
                            rows[i].Acorrect2 = false;
                            rows[i].Acorrect3 = false;
                            rows[i].Acorrect4 = false;
                            rows[i].Acorrect5 = false;
                            rows[i].Acorrect6 = false;
                            rows[i].Acorrect7 = false;
                            rows[i].Acorrect8 = false;
                            rows[i].Acorrect9 = false;
                            // subIndex starts at the parent and is increased before each use, so
                            // the first candidate is the segment right after the parent.
                            int subIndex = i;
                            // reachedEnd becomes true only when the segments run out. A segment
                            // without a sub marker leaves through break, with reachedEnd still
                            // false.
                            bool reachedEnd = false;
                            subQuestionCount = 0;
                            // Consumes the following segments as sub-questions for as long as each
                            // one has SubQuesContentChar on its first line. The first segment
                            // without it ends the run and is processed normally on the next outer
                            // pass.
                            while (!reachedEnd)
                            {
                                subIndex++;
                                // Stops after the last question segment.
                                if (subIndex >= reportEngine.Questions.Count)
                                {
                                    reachedEnd = true;
                                    break;
                                }
                                // Each candidate segment replaces the parent text in the scratch
                                // control.
                                txMainQuestionContent.SelStart = reportEngine.Questions[subIndex].StartPosition;
                                txMainQuestionContent.SelLength = reportEngine.Questions[subIndex].LengthPosition;
                                rtf = txMainQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                txOneQuestionContent.ResetContents();
                                txOneQuestionContent.LoadFromMemory(rtf, 5, false);
                                rtf = "";
                                // lineEnds and firstLineEnd are renewed for each segment, so each Find
                                // starts from offset 0 and no line end is kept from the previous
                                // segment.
                                lineEnds = new int[2];
                                firstLineEnd = 0;
                                txOneQuestionContent.SelStart = 0;
                                lineEnds[0] = txOneQuestionContent.Find(Convert.ToChar(10).ToString(), lineEnds[0], 0x10);
                                txOneQuestionContent.SelStart = 0;
                                lineEnds[1] = txOneQuestionContent.Find(Convert.ToChar(11).ToString(), lineEnds[1], 0x10);
                                if (lineEnds[0] > 0)
                                {
                                    firstLineEnd = lineEnds[0];
                                }
                                if ((lineEnds[1] > 0) && ((firstLineEnd == 0) || (firstLineEnd > lineEnds[1])))
                                {
                                    firstLineEnd = lineEnds[1];
                                }
                                // This check runs even when AutoFindQuesContent is off, so
                                // sub-questions are always collected by their marker.
                                num7 = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, 0, 0x10);
                                // A marker at offset 0, or at or after the first line end, does
                                // not count. With no line end found, firstLineEnd is 0, so the run
                                // ends.
                                if ((num7 > 0) && (num7 < firstLineEnd))
                                {
                                    // The count rises before the content is checked. Any error
                                    // below returns from the method, so a counted segment that
                                    // fails is never stored.
                                    subQuestionCount++;
                                }
                                else
                                {
                                    reachedEnd = false;
                                    break;
                                }
                                // Style detection runs for each sub-question and can change the
                                // session style for the rest of the import.
                                if (G_Session.OptionProperties.AutoFindQuesContent)
                                {
                                    num7 = 0;
                                    num7 = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.StartAnswerChar, 0, 0x10);
                                    if (num7 <= 0)
                                    {
                                        num7 = txOneQuestionContent.Find(EncodedStrings.Get(2605), 0, 0x10);
                                        if (num7 <= 0)
                                        {
                                            num7 = txOneQuestionContent.Find(EncodedStrings.Get(2610), 0, 0x10);
                                            if (num7 > 0)
                                            {
                                                G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2610);
                                            }
                                        }
                                        else
                                        {
                                            G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2605);
                                        }
                                    }
                                }
                                // Picks the label table for the active style. An unmatched style
                                // leaves the previous table in place.
                                string subAnswerChar = G_Session.OptionProperties.TextEditorChar.StartAnswerChar;
                                if (subAnswerChar == EncodedStrings.Get(2615))
                                {
                                    answerLabels[0] = EncodedStrings.Get(2615);
                                    answerLabels[1] = EncodedStrings.Get(2620);
                                    answerLabels[2] = EncodedStrings.Get(2625);
                                    answerLabels[3] = EncodedStrings.Get(2630);
                                    answerLabels[4] = EncodedStrings.Get(2635);
                                    answerLabels[5] = EncodedStrings.Get(2640);
                                    answerLabels[6] = EncodedStrings.Get(2645);
                                    answerLabels[7] = EncodedStrings.Get(2650);
                                    answerLabels[8] = EncodedStrings.Get(2655);
                                }
                                else if (subAnswerChar == EncodedStrings.Get(2605))
                                {
                                    answerLabels[0] = EncodedStrings.Get(2605);
                                    answerLabels[1] = EncodedStrings.Get(2660);
                                    answerLabels[2] = EncodedStrings.Get(2665);
                                    answerLabels[3] = EncodedStrings.Get(2670);
                                    answerLabels[4] = EncodedStrings.Get(2675);
                                    answerLabels[5] = EncodedStrings.Get(2680);
                                    answerLabels[6] = EncodedStrings.Get(2685);
                                    answerLabels[7] = EncodedStrings.Get(2690);
                                    // This entry reads string 4598, where the matching
                                    // short-question table reads 2695.
                                    answerLabels[8] = EncodedStrings.Get(4598);
                                }
                                else if (subAnswerChar == EncodedStrings.Get(2610))
                                {
                                    answerLabels[0] = EncodedStrings.Get(2610);
                                    answerLabels[1] = EncodedStrings.Get(2700);
                                    answerLabels[2] = EncodedStrings.Get(2705);
                                    answerLabels[3] = EncodedStrings.Get(2710);
                                    answerLabels[4] = EncodedStrings.Get(2715);
                                    answerLabels[5] = EncodedStrings.Get(2720);
                                    answerLabels[6] = EncodedStrings.Get(2725);
                                    answerLabels[7] = EncodedStrings.Get(2730);
                                    answerLabels[8] = EncodedStrings.Get(2735);
                                }
                                markerPositions = new List<int>();
                                if (txOneQuestionContent.CtlText.Trim() == "")
                                {
                                    // subIndex is always at least i + 1 here, so this branch is
                                    // reached only when i is -1 or less.
                                    if (subIndex == 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4605), Convert.ToString(i + 1))), true));
                                    }
                                    else
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4726), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                    }
                                    return;
                                }
                                correctMarkCount = 0;
                                // Correct and fixed markers are counted for each sub-question on
                                // its own.
                                correctMarkPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar);
                                if (correctMarkPositions != null)
                                {
                                    if (correctMarkPositions.Count == 0)
                                    {
                                        correctMarkCount = 0;
                                    }
                                    else
                                    {
                                        correctMarkCount = correctMarkPositions.Count - 1;
                                    }
                                }
                                else
                                {
                                    // Sub-question errors pass the sub segment's index and the
                                    // parent's 1-based number.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(4849), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                fixedMarkCount = 0;
                                fixedMarkPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar);
                                if (fixedMarkPositions != null)
                                {
                                    if (fixedMarkPositions.Count == 0)
                                    {
                                        fixedMarkCount = 0;
                                    }
                                    else
                                    {
                                        fixedMarkCount = fixedMarkPositions.Count - 1;
                                    }
                                }
                                else
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(5043), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                // Line-start first labels in the sub-question, found as for short
                                // questions.
                                markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                                if (markerPositions == null)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(5209), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    if (correctMarkCount == 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(5413), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                    // The same fallback as for short questions: a label joined to
                                    // a correct-answer marker is accepted when no plain label
                                    // begins a line.
                                    markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                                    if (markerPositions == null)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(5575), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                    if (markerPositions.Count == 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(5747), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                                // Same adjustment as for short questions: correct or fixed markers
                                // just before the first label move into the answer block.
                                IncludeFirstAnswerMarks(txOneQuestionContent, markerPositions);
                                txOneQuestionContent.SelStart = markerPositions[0];
                                txOneQuestionContent.SelLength = markerPositions[1] - (markerPositions[0] + 1);
                                // The sub-question's answer block goes into the answer control,
                                // replacing the parent content held there.
                                rtf = txOneQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                txAnswerQuestionContent.ResetContents();
                                txAnswerQuestionContent.LoadFromMemory(rtf, 5, false);
                                rtf = "";
                                if (txAnswerQuestionContent.CtlText.Trim() == "")
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(5913), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                // The stem offset assumes StartContentChar and, when present, a TN
                                // marker at the start of the sub segment. SubQuesContentChar is
                                // removed afterwards by one of the two paths below.
                                if (G_Session.OptionProperties.AutoFindQuesContent && (txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, 0, 0x10) != -1))
                                {
                                    txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                                    txOneQuestionContent.SelLength = (markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length) - G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                                }
                                else
                                {
                                    txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                    txOneQuestionContent.SelLength = markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                }
                                if (G_Session.OptionProperties.AutoClearFisrtLine)
                                {
                                    int lineEnd = 0;
                                    int otherLineEnd = 0;
                                    lineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                    otherLineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                    if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                    {
                                        lineEnd = otherLineEnd;
                                    }
                                    if ((lineEnd != -1) && (lineEnd != -2))
                                    {
                                        lineEnd = lineEnd + 1;
                                        txOneQuestionContent.SelStart = lineEnd;
                                        txOneQuestionContent.SelLength = markerPositions[0] - lineEnd;
                                        // contentRtf was cleared after the previous row took it,
                                        // so it is empty when passed as the buffer.
                                        contentRtf = txOneQuestionContent.SaveToMemoryBuffer(contentRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(contentRtf, 5, false);
                                        // Only the raw length is tested here. The trimmed test
                                        // below covers both paths.
                                        if (txOneQuestionContent.CtlText.Length <= 0)
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6067), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // Example: a stem at 1 of length 49 and a 2-character
                                    // SubQuesContentChar become start 3 and length 47.
                                    txOneQuestionContent.SelStart += G_Session.OptionProperties.TextEditorChar.SubQuesContentChar.Length;
                                    txOneQuestionContent.SelLength -= G_Session.OptionProperties.TextEditorChar.SubQuesContentChar.Length;
                                    contentRtf = txOneQuestionContent.SaveToMemoryBuffer(contentRtf, 5, true).ToString();
                                    txOneQuestionContent.ResetContents();
                                    txOneQuestionContent.LoadFromMemory(contentRtf, 5, false);
                                }
                                // The stem was reloaded on its own above, so an empty result here
                                // means the sub-question has no text.
                                if (txOneQuestionContent.CtlText.Trim() == "")
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6067), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                // Per-sub-question reset, as for short questions.
                                labelPositions = new List<int>();
                                correctFlags = new bool[9];
                                fixAposFlags = new bool[9];
                                correctLabels = "";
                                for (int labelIndex = 0; labelIndex < answerLabels.Length; labelIndex++)
                                {
                                    markerPositions = this.GetCharPositions(txAnswerQuestionContent, answerLabels[labelIndex].ToString());
                                    if (markerPositions == null)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6355), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                    if (markerPositions.Count == 0)
                                    {
                                        break;
                                    }
                                    foundLabels[labelIndex] = answerLabels[labelIndex];
                                    labelPositions.Add(0);
                                    labelPositions[labelIndex] = markerPositions[0];
                                    correctFlags[labelIndex] = false;
                                    fixAposFlags[labelIndex] = true;
                                    if (correctMarkCount != 0)
                                    {
                                        markerPositions = this.GetCharPositions(txAnswerQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar);
                                        if (markerPositions != null)
                                        {
                                            for (int markerIndex = 0; markerIndex < markerPositions.Count; markerIndex++)
                                            {
                                                // The same 2-character window as for short
                                                // questions.
                                                if ((markerPositions[markerIndex] < labelPositions[labelIndex]) && ((markerPositions[markerIndex] + 2) >= labelPositions[labelIndex]))
                                                {
                                                    correctFlags[labelIndex] = true;
                                                    correctLabels = correctLabels + answerLabels[labelIndex];
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6355), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                    }
                                    if (fixedMarkCount != 0)
                                    {
                                        markerPositions = this.GetCharPositions(txAnswerQuestionContent, G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar);
                                        if (markerPositions != null)
                                        {
                                            for (int markerIndex = 0; markerIndex < markerPositions.Count; markerIndex++)
                                            {
                                                if ((markerPositions[markerIndex] < labelPositions[labelIndex]) && ((markerPositions[markerIndex] + 2) >= labelPositions[labelIndex]))
                                                {
                                                    fixAposFlags[labelIndex] = false;
                                                    break;
                                                }
                                            }
                                        }
                                        else
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6551), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                    }
                                }
                                noCorrect = true;
                                for (int j = 0; j < labelPositions.Count; j++)
                                {
                                    if (correctFlags[j])
                                    {
                                        noCorrect = false;
                                        break;
                                    }
                                }
                                if (noCorrect)
                                {
                                    correctFlags[0] = true;
                                }
                                for (int k = 0; k < labelPositions.Count; k++)
                                {
                                    if (answerLabels[k] != foundLabels[k])
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6755), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                                if (labelPositions.Count > 0)
                                {
                                    labelPositions.Add(0);
                                    labelPositions[labelPositions.Count - 1] = txAnswerQuestionContent.CtlText.Length;
                                }
                                for (int m = 0; m < (labelPositions.Count - 1); m++)
                                {
                                    for (int n = m + 1; n < labelPositions.Count; n++)
                                    {
                                        if (labelPositions[m] > labelPositions[n])
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(6897), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                    }
                                }
                                for (int answerIndex = 0; answerIndex < (labelPositions.Count - 1); answerIndex++)
                                {
                                    txAnswerQuestionContent.SelStart = labelPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                    txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                    if (answerIndex < (labelPositions.Count - 2))
                                    {
                                        if (correctFlags[answerIndex + 1])
                                        {
                                            txAnswerQuestionContent.SelLength -= G_Session.OptionProperties.TextEditorChar.TrueAnswerChar.Length;
                                        }
                                        if (!fixAposFlags[answerIndex + 1])
                                        {
                                            txAnswerQuestionContent.SelLength -= G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar.Length;
                                        }
                                    }
                                    switch (answerIndex)
                                    {
                                        case 0:
                                            // The list count equals subIndex at this point,
                                            // because the parent row and earlier sub rows were
                                            // added in order.
                                            rows.Add(new TempQuestionTable());
                                            Random subRandom = new Random();
                                            // Sub-question rows take the next indexes after the
                                            // parent, which keeps list index equal to question
                                            // index.
                                            rows[subIndex] = new TempQuestionTable();
                                            // Each sub row draws its own QID from a new Random,
                                            // while essay sub rows copy the parent's QID.
                                            rows[subIndex].QID = ((subIndex + 1) * subRandom.Next(200)) + 1;
                                            // Unlike the other rows, the sub-question name is
                                            // converted from Unicode to the user font charset.
                                            rows[subIndex].QName = Engine.convertString(EncodedStrings.Get(4460), TABLECODE.UniCode, G_Session.UserFont.CharSet) + Convert.ToString(subIndex + 1);
                                            if (correctMarkCount == 0)
                                            {
                                                rows[subIndex].CorrectPos = answerLabels[0].ToString().Substring(0, 1);
                                            }
                                            else
                                            {
                                                rows[subIndex].CorrectPos = correctLabels.Replace(EncodedStrings.Get(4469), "").Replace(EncodedStrings.Get(4472), "");
                                            }
                                            if (G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.TracNghiem)
                                            {
                                                rows[subIndex].ContentType = (short)QuestionContentTypeEnum.TracNghiem;
                                            }
                                            else
                                            {
                                                rows[subIndex].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                                            }
                                            rows[subIndex].MCType = 2;
                                            rows[subIndex].AType = 1;
                                            rows[subIndex].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                                            // Content is the sub stem kept in contentRtf, which is
                                            // cleared right after.
                                            rows[subIndex].Content = contentRtf;
                                            contentRtf = "";
                                            rows[subIndex].MCAnswer = 1;
                                            if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                                            {
                                                rows[subIndex].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                            }
                                            else
                                            {
                                                rows[subIndex].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                                            }
                                            // Sub rows take TimeExcute like short questions, while
                                            // their parent has Timer 1.
                                            rows[subIndex].Timer = G_Session.OptionProperties.TimeExcute;
                                            if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                            {
                                                rows[subIndex].DLevel = (short)DifficultyEnum.EASY;
                                            }
                                            else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                            {
                                                rows[subIndex].DLevel = (short)DifficultyEnum.MEDIUM;
                                            }
                                            else
                                            {
                                                rows[subIndex].DLevel = (short)DifficultyEnum.DIFFICULT;
                                            }
                                            rows[subIndex].Answer = "";
                                            rows[subIndex].Solution = "";
                                            rows[subIndex].Dmax = 0f;
                                            rows[subIndex].MediaFileName = "";
                                            rows[subIndex].FixSubQuestion = false;
                                            rows[subIndex].IsMedia = 0;
                                            if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                            {
                                                rows[subIndex].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                                            }
                                            if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                            {
                                                rows[subIndex].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                                            }
                                            // rtf is empty here, because it was cleared after the
                                            // answer block was loaded.
                                            rows[subIndex].Avalue1 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect1 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos1 = fixAposFlags[answerIndex];
                                            // NAnswer is set on the first choice and then set
                                            // again after the loop, with the same value.
                                            rows[subIndex].NAnswer = (short)(labelPositions.Count - 1);
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue1, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7081), Convert.ToString(subIndex), Convert.ToString(i + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 1:
                                            // Slot 2 and the following slots repeat slot 1,
                                            // without setting NAnswer.
                                            rows[subIndex].Avalue2 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect2 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos2 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue2, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                // This message passes i rather than i + 1 as the
                                                // parent number.
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 2:
                                            rows[subIndex].Avalue3 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect3 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos3 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue3, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 3:
                                            rows[subIndex].Avalue4 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect4 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos4 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue4, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 4:
                                            rows[subIndex].Avalue5 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect5 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos5 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue5, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 5:
                                            rows[subIndex].Avalue6 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect6 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos6 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue6, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 6:
                                            rows[subIndex].Avalue7 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect7 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos7 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue7, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 7:
                                            rows[subIndex].Avalue8 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect8 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos8 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue8, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;

                                        case 8:
                                            rows[subIndex].Avalue9 = txAnswerQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                            rows[subIndex].Acorrect9 = correctFlags[answerIndex];
                                            rows[subIndex].FixApos9 = fixAposFlags[answerIndex];
                                            txOneQuestionContent.ResetContents();
                                            txOneQuestionContent.LoadFromMemory(rows[subIndex].Avalue9, 5, false);
                                            if (txOneQuestionContent.CtlText.Trim() == "")
                                            {
                                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7247), Convert.ToString(subIndex), Convert.ToString(i), Convert.ToString(answerIndex + 1))), true));
                                                return;
                                            }
                                            break;
                                    }
                                }
                                // ChoiceNumber and NAnswer are set once all choices of the
                                // sub-question are stored.
                                rows[subIndex].ChoiceNumber = 0;
                                rows[subIndex].NAnswer = (short)(labelPositions.Count - 1);
                            }
                            // The parent records how many sub-questions follow it. The outer loop
                            // also skips that many.
                            rows[i].NSubtask = (short)subQuestionCount;
                        }
                    }
                    else if (G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.DienKhuyet)
                    {
                        if (G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            // Style detection differs from multiple choice. The first labels of
                            // the three styles are tried in a fixed order, each must begin a line,
                            // and the first one found wins even over the configured style.
                            if (G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                // A style counts as found when at least one of its first labels
                                // begins a line.
                                List<int> firstLabelPositions = new List<int>();
                                // A null result counts as not found here, so a failed scan falls
                                // through to the next style.
                                firstLabelPositions = this.GetCharPositions(txOneQuestionContent, EncodedStrings.Get(2615));
                                if ((firstLabelPositions == null) || (firstLabelPositions.Count == 0))
                                {
                                    firstLabelPositions = this.GetCharPositions(txOneQuestionContent, EncodedStrings.Get(2605));
                                    if ((firstLabelPositions == null) || (firstLabelPositions.Count == 0))
                                    {
                                        firstLabelPositions = this.GetCharPositions(txOneQuestionContent, EncodedStrings.Get(2610));
                                        if ((firstLabelPositions != null) && (firstLabelPositions.Count > 0))
                                        {
                                            G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2610);
                                        }
                                        else
                                        {
                                            // Finding no style is an error here, while multiple
                                            // choice keeps the current style.
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7415), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2605);
                                    }
                                }
                                else
                                {
                                    G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2615);
                                }
                            }
                            string startAnswerChar = G_Session.OptionProperties.TextEditorChar.StartAnswerChar;
                            if (startAnswerChar == EncodedStrings.Get(2615))
                            {
                                answerLabels[0] = EncodedStrings.Get(2615);
                                answerLabels[1] = EncodedStrings.Get(2620);
                                answerLabels[2] = EncodedStrings.Get(2625);
                                answerLabels[3] = EncodedStrings.Get(2630);
                                answerLabels[4] = EncodedStrings.Get(2635);
                                answerLabels[5] = EncodedStrings.Get(2640);
                                answerLabels[6] = EncodedStrings.Get(2645);
                                answerLabels[7] = EncodedStrings.Get(2650);
                                answerLabels[8] = EncodedStrings.Get(2655);
                            }
                            else if (startAnswerChar == EncodedStrings.Get(2605))
                            {
                                answerLabels[0] = EncodedStrings.Get(2605);
                                answerLabels[1] = EncodedStrings.Get(2660);
                                answerLabels[2] = EncodedStrings.Get(2665);
                                answerLabels[3] = EncodedStrings.Get(2670);
                                answerLabels[4] = EncodedStrings.Get(2675);
                                answerLabels[5] = EncodedStrings.Get(2680);
                                answerLabels[6] = EncodedStrings.Get(2685);
                                answerLabels[7] = EncodedStrings.Get(2690);
                                answerLabels[8] = EncodedStrings.Get(2695);
                            }
                            else if (startAnswerChar == EncodedStrings.Get(2610))
                            {
                                answerLabels[0] = EncodedStrings.Get(2610);
                                answerLabels[1] = EncodedStrings.Get(2700);
                                answerLabels[2] = EncodedStrings.Get(2705);
                                answerLabels[3] = EncodedStrings.Get(2710);
                                answerLabels[4] = EncodedStrings.Get(2715);
                                answerLabels[5] = EncodedStrings.Get(2720);
                                answerLabels[6] = EncodedStrings.Get(2725);
                                answerLabels[7] = EncodedStrings.Get(2730);
                                answerLabels[8] = EncodedStrings.Get(2735);
                            }
                            markerPositions = new List<int>();
                            if (txOneQuestionContent.CtlText.Trim() == "")
                            {
                                if (i == 0)
                                {
                                    // The first question gets a message without a number.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(EncodedStrings.Get(7551)), true));
                                }
                                else
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7628), Convert.ToString(i + 1))), true));
                                }
                                return;
                            }
                            // Fill-in questions also need label markers. These locate the answer
                            // block exactly as they do for multiple choice.
                            markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                            if (markerPositions == null)
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3388), Convert.ToString(i + 1))), true));
                                return;
                            }
                            // Unlike multiple choice, the combined-marker fallback does not first
                            // require a TrueAnswerChar in the question.
                            if (markerPositions.Count == 0)
                            {
                                markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                                if (markerPositions == null)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3388), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3388), Convert.ToString(i + 1))), true));
                                    return;
                                }
                            }
                            // No IncludeFirstAnswerMarks call here, so the block starts exactly at
                            // the first match.
                            txOneQuestionContent.SelStart = markerPositions[0];
                            txOneQuestionContent.SelLength = markerPositions[1] - (markerPositions[0] + 1);
                            rtf = txOneQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                            txAnswerQuestionContent.ResetContents();
                            txAnswerQuestionContent.LoadFromMemory(rtf, 5, false);
                            rtf = "";
                            if (txAnswerQuestionContent.CtlText.Trim() == "")
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7709), Convert.ToString(i + 1))), true));
                                return;
                            }
                            // The stem skips the DK marker when one is present, and ends before
                            // the first label.
                            if (G_Session.OptionProperties.AutoFindQuesContent && (txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.DKQuesContentChar, 0, 0x10) != -1))
                            {
                                // Example: a 1-character StartContentChar and a 2-character DK
                                // marker start the stem at 3. With the first label at 40, its
                                // length is 37.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.DKQuesContentChar.Length;
                                txOneQuestionContent.SelLength = (markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length) - G_Session.OptionProperties.TextEditorChar.DKQuesContentChar.Length;
                            }
                            else
                            {
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                txOneQuestionContent.SelLength = markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                            }
                            if (G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                int lineEnd = 0;
                                int otherLineEnd = 0;
                                lineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                otherLineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                {
                                    lineEnd = otherLineEnd;
                                }
                                if ((lineEnd != -1) && (lineEnd != -2))
                                {
                                    lineEnd = lineEnd + 1;
                                    txOneQuestionContent.SelStart = lineEnd;
                                    // Example: a line end at 12 and a first label at 40 give a
                                    // stem from 13 of length 27.
                                    txOneQuestionContent.SelLength = markerPositions[0] - lineEnd;
                                    if (txOneQuestionContent.SelLength <= 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3618), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            // correctFlags and fixAposFlags are not reset here, because fill-in
                            // rows store neither.
                            labelPositions = new List<int>();
                            correctLabels = "";
                            // Collects the positions of consecutive labels. There are no correct
                            // or fixed markers for fill-in items.
                            for (int labelIndex = 0; labelIndex < answerLabels.Length; labelIndex++)
                            {
                                markerPositions = this.GetCharPositions(txAnswerQuestionContent, answerLabels[labelIndex].ToString());
                                if (markerPositions == null)
                                {
                                    // The message takes the 1-based label number and the 1-based
                                    // question number.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7802), Convert.ToString(labelIndex + 1), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    break;
                                }
                                foundLabels[labelIndex] = answerLabels[labelIndex];
                                labelPositions.Add(0);
                                labelPositions[labelIndex] = markerPositions[0];
                            }
                            for (int n = 0; n < labelPositions.Count; n++)
                            {
                                if (answerLabels[n] != foundLabels[n])
                                {
                                    // The message names answerLabels[n + 1], the label after the one
                                    // that did not match.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7946), Convert.ToString(i + 1), answerLabels[n + 1])), true));
                                    return;
                                }
                            }
                            if (labelPositions.Count > 0)
                            {
                                // Adds the end sentinel, as for multiple choice.
                                labelPositions.Add(0);
                                labelPositions[labelPositions.Count - 1] = txAnswerQuestionContent.CtlText.Length;
                            }
                            for (int m = 0; m < (labelPositions.Count - 1); m++)
                            {
                                for (int n = m + 1; n < labelPositions.Count; n++)
                                {
                                    if (labelPositions[m] > labelPositions[n])
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8025), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            // Each blank's answer is the plain trimmed text between two labels.
                            // Formatting is not kept, unlike multiple-choice choices.
                            for (int answerIndex = 0; answerIndex < (labelPositions.Count - 1); answerIndex++)
                            {
                                // Example: a 1-character label at 5 and the next label at 30 give
                                // an answer from 6 of length 24.
                                txAnswerQuestionContent.SelStart = labelPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                string partRtf = "";
                                switch (answerIndex)
                                {
                                    case 0:
                                        partRtf = "";
                                        // Case 0 stores the stem that is still selected. It must
                                        // run before the control is reloaded with the first
                                        // answer.
                                        partRtf = txOneQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8136), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                        // rows[i] is created in case 0 only, so the later cases
                                        // rely on it existing.
                                        rows.Add(new TempQuestionTable());
                                        Random random = new Random();
                                        rows[i] = new TempQuestionTable();
                                        // Example: i = 1 gives a QID from 1 to 399.
                                        rows[i].QID = ((i + 1) * random.Next(200)) + 1;
                                        rows[i].QName = EncodedStrings.Get(4460) + Convert.ToString(i + 1);
                                        rows[i].Complexity = 1;
                                        rows[i].ContentType = (short)QuestionContentTypeEnum.DienKhuyet;
                                        rows[i].MCType = 2;
                                        rows[i].AType = 1;
                                        rows[i].NSubtask = 1;
                                        rows[i].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                                        rows[i].Content = partRtf;
                                        partRtf = "";
                                        rows[i].MCAnswer = 1;
                                        if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                                        {
                                            rows[i].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                        }
                                        else
                                        {
                                            rows[i].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                                        }
                                        rows[i].Timer = G_Session.OptionProperties.TimeExcute;
                                        if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.EASY;
                                        }
                                        else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.MEDIUM;
                                        }
                                        else
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.DIFFICULT;
                                        }
                                        rows[i].Answer = "";
                                        rows[i].Solution = "";
                                        rows[i].Dmax = 0f;
                                        rows[i].MediaFileName = "";
                                        rows[i].FixSubQuestion = false;
                                        rows[i].IsMedia = 0;
                                        if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                        {
                                            rows[i].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                                        }
                                        if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                        {
                                            rows[i].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                                        }
                                        partRtf = "";
                                        // Each answer is saved from the answer control and
                                        // reloaded into the scratch control, so CtlText yields its
                                        // plain text.
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue1 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue1 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 1:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue2 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue2 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 2:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue3 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue3 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 3:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue4 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue4 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 4:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue5 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue5 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 5:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue6 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue6 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 6:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue7 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue7 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 7:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue8 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue8 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 8:
                                        partRtf = "";
                                        partRtf = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        rows[i].Avalue9 = txOneQuestionContent.CtlText.Trim();
                                        if (rows[i].Avalue9 == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8207), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;
                                }
                            }
                            rows[i].ChoiceNumber = 0;
                            rows[i].NAnswer = (short)(labelPositions.Count - 1);
                        }
                        else
                        {
                            // Only short fill-in questions are supported. Any other type stops the
                            // import.
                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8316), Convert.ToString(i + 1))), true));
                            return;
                        }
                    }
                    else if (G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.CapDoi)
                    {
                        if (G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            if (G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                // Same style detection as for fill-in questions, with its own
                                // error message.
                                List<int> firstLabelPositions = this.GetCharPositions(txOneQuestionContent, EncodedStrings.Get(2615));
                                if ((firstLabelPositions == null) || (firstLabelPositions.Count == 0))
                                {
                                    firstLabelPositions = this.GetCharPositions(txOneQuestionContent, EncodedStrings.Get(2605));
                                    if ((firstLabelPositions == null) || (firstLabelPositions.Count == 0))
                                    {
                                        firstLabelPositions = this.GetCharPositions(txOneQuestionContent, EncodedStrings.Get(2610));
                                        if ((firstLabelPositions != null) && (firstLabelPositions.Count > 0))
                                        {
                                            G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2610);
                                        }
                                        else
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8437), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2605);
                                    }
                                }
                                else
                                {
                                    G_Session.OptionProperties.TextEditorChar.StartAnswerChar = EncodedStrings.Get(2615);
                                }
                            }
                            string startAnswerChar = G_Session.OptionProperties.TextEditorChar.StartAnswerChar;
                            if (startAnswerChar == EncodedStrings.Get(2615))
                            {
                                answerLabels[0] = EncodedStrings.Get(2615);
                                answerLabels[1] = EncodedStrings.Get(2620);
                                answerLabels[2] = EncodedStrings.Get(2625);
                                answerLabels[3] = EncodedStrings.Get(2630);
                                answerLabels[4] = EncodedStrings.Get(2635);
                                answerLabels[5] = EncodedStrings.Get(2640);
                                answerLabels[6] = EncodedStrings.Get(2645);
                                answerLabels[7] = EncodedStrings.Get(2650);
                                answerLabels[8] = EncodedStrings.Get(2655);
                            }
                            else if (startAnswerChar == EncodedStrings.Get(2605))
                            {
                                answerLabels[0] = EncodedStrings.Get(2605);
                                answerLabels[1] = EncodedStrings.Get(2660);
                                answerLabels[2] = EncodedStrings.Get(2665);
                                answerLabels[3] = EncodedStrings.Get(2670);
                                answerLabels[4] = EncodedStrings.Get(2675);
                                answerLabels[5] = EncodedStrings.Get(2680);
                                answerLabels[6] = EncodedStrings.Get(2685);
                                answerLabels[7] = EncodedStrings.Get(2690);
                                answerLabels[8] = EncodedStrings.Get(2695);
                            }
                            else if (startAnswerChar == EncodedStrings.Get(2610))
                            {
                                answerLabels[0] = EncodedStrings.Get(2610);
                                answerLabels[1] = EncodedStrings.Get(2700);
                                answerLabels[2] = EncodedStrings.Get(2705);
                                answerLabels[3] = EncodedStrings.Get(2710);
                                answerLabels[4] = EncodedStrings.Get(2715);
                                answerLabels[5] = EncodedStrings.Get(2720);
                                answerLabels[6] = EncodedStrings.Get(2725);
                                answerLabels[7] = EncodedStrings.Get(2730);
                                answerLabels[8] = EncodedStrings.Get(2735);
                            }
                            markerPositions = new List<int>();
                            if (txOneQuestionContent.CtlText.Trim() == "")
                            {
                                if (i == 0)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(EncodedStrings.Get(7551)), true));
                                }
                                else
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8136), Convert.ToString(i + 1))), true));
                                }
                                // rows is replaced before returning. The event already carries its
                                // own empty list.
                                rows = new List<TempQuestionTable>();
                                return;
                            }
                            markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                            if (markerPositions == null)
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8571), Convert.ToString(i + 1))), true));
                                return;
                            }
                            if (markerPositions.Count == 0)
                            {
                                markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + G_Session.OptionProperties.TextEditorChar.StartAnswerChar);
                                if (markerPositions == null)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8731), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8858), Convert.ToString(i + 1))), true));
                                    return;
                                }
                            }
                            // Example: label matches [100, 150, 200, 260] give a block from 100 of
                            // length 200 - 101 = 99.
                            txOneQuestionContent.SelStart = markerPositions[0];
                            // The matching block is cut to markerPositions[2], the third label match or the
                            // sentinel, not to markerPositions[1].
                            txOneQuestionContent.SelLength = markerPositions[2] - (markerPositions[0] + 1);
                            rtf = txOneQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                            txAnswerQuestionContent.ResetContents();
                            txAnswerQuestionContent.LoadFromMemory(rtf, 5, false);
                            rtf = "";
                            if (txAnswerQuestionContent.CtlText.Trim() == "")
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(8977), Convert.ToString(i + 1))), true));
                                return;
                            }
                            if (G_Session.OptionProperties.AutoFindQuesContent && (txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.CDQuesContentChar, 0, 0x10) != -1))
                            {
                                // Example: a 1-character StartContentChar and a 2-character CD
                                // marker start the stem at 3.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.CDQuesContentChar.Length;
                                txOneQuestionContent.SelLength = (markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length) - G_Session.OptionProperties.TextEditorChar.CDQuesContentChar.Length;
                            }
                            else
                            {
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                txOneQuestionContent.SelLength = markerPositions[0] - G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                            }
                            if (G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                int lineEnd = 0;
                                int otherLineEnd = 0;
                                lineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                otherLineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                {
                                    lineEnd = otherLineEnd;
                                }
                                if ((lineEnd != -1) && (lineEnd != -2))
                                {
                                    lineEnd = lineEnd + 1;
                                    txOneQuestionContent.SelStart = lineEnd;
                                    txOneQuestionContent.SelLength = markerPositions[0] - lineEnd;
                                    if (txOneQuestionContent.SelLength <= 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9076), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            labelPositions = new List<int>();
                            splitPositions = new List<int>();
                            correctLabels = "";
                            for (int labelIndex = 0; labelIndex < answerLabels.Length; labelIndex++)
                            {
                                markerPositions = this.GetCharPositions(txAnswerQuestionContent, answerLabels[labelIndex].ToString());
                                if (markerPositions == null)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(7802), Convert.ToString(labelIndex + 1), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    break;
                                }
                                foundLabels[labelIndex] = answerLabels[labelIndex];
                                labelPositions.Add(0);
                                labelPositions[labelIndex] = markerPositions[0];
                                // Each label must occur more than twice in the block. Its second
                                // occurrence, stored in splitPositions, splits the item into a left part
                                // (Avalue) and a matched part (Pvalue).
                                if (markerPositions.Count > 2)
                                {
                                    // Example: a label found at 10 and 80 returns [10, 80, 300].
                                    // The count 3 passes this check, and 80 becomes the split.
                                    splitPositions.Add(markerPositions[1]);
                                }
                            }
                            // Every label needs a split position. If any is missing the counts
                            // differ and the import stops.
                            if (labelPositions.Count != splitPositions.Count)
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9310), Convert.ToString(i + 1))), true));
                                return;
                            }
                            for (int k = 0; k < labelPositions.Count; k++)
                            {
                                if (answerLabels[k] != foundLabels[k])
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9405), Convert.ToString(i + 1), answerLabels[k])), true));
                                    return;
                                }
                            }
                            if (labelPositions.Count > 0)
                            {
                                // Both lists receive the block length, so the last pair has an
                                // end.
                                labelPositions.Add(txAnswerQuestionContent.CtlText.Length);
                                splitPositions.Add(txAnswerQuestionContent.CtlText.Length);
                            }
                            // The order check covers label starts only. Split positions are not
                            // checked.
                            for (int m = 0; m < (labelPositions.Count - 1); m++)
                            {
                                for (int n = m + 1; n < labelPositions.Count; n++)
                                {
                                    if (labelPositions[m] > labelPositions[n])
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9496), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            string partRtf = "";
                            for (int answerIndex = 0; answerIndex < (labelPositions.Count - 1); answerIndex++)
                            {
                                // Example: a 1-character label at 10, a split at 80 and the next
                                // label at 150 give a left side from 11 of length 69. The right
                                // side then runs from 81 with length 69.
                                txAnswerQuestionContent.SelStart = labelPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                // The left side runs from after the label to its second
                                // occurrence.
                                txAnswerQuestionContent.SelLength = splitPositions[answerIndex] - txAnswerQuestionContent.SelStart;
                                switch (answerIndex)
                                {
                                    case 0:
                                        partRtf = "";
                                        // In case 0 the stem is still selected in the scratch
                                        // control, so it is saved before that control is reused.
                                        partRtf = txOneQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(partRtf, 5, false);
                                        // The stem check trims the text, unlike the pair checks
                                        // below.
                                        if (txOneQuestionContent.CtlText.Trim() == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9623), Convert.ToString(i + 1))), true));
                                            return;
                                        }
                                        rows.Add(new TempQuestionTable());
                                        Random random = new Random();
                                        rows[i] = new TempQuestionTable();
                                        // Example: i = 3 gives a QID from 1 to 797.
                                        rows[i].QID = ((i + 1) * random.Next(200)) + 1;
                                        rows[i].QName = EncodedStrings.Get(4460) + Convert.ToString(i + 1);
                                        rows[i].Complexity = 1;
                                        rows[i].ContentType = (short)QuestionContentTypeEnum.CapDoi;
                                        rows[i].MCType = 2;
                                        rows[i].AType = 1;
                                        rows[i].NSubtask = 1;
                                        rows[i].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                                        // partRtf holds the stem here. It is set to empty before
                                        // its next use as a buffer.
                                        rows[i].Content = partRtf;
                                        rows[i].MCAnswer = 1;
                                        if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                                        {
                                            rows[i].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                        }
                                        else
                                        {
                                            rows[i].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                                        }
                                        rows[i].Timer = G_Session.OptionProperties.TimeExcute;
                                        if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.EASY;
                                        }
                                        else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.MEDIUM;
                                        }
                                        else
                                        {
                                            rows[i].DLevel = (short)DifficultyEnum.DIFFICULT;
                                        }
                                        rows[i].Answer = "";
                                        rows[i].Solution = "";
                                        rows[i].Dmax = 0f;
                                        rows[i].MediaFileName = "";
                                        rows[i].FixSubQuestion = false;
                                        rows[i].IsMedia = 0;
                                        if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                        {
                                            rows[i].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                                        }
                                        if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                        {
                                            rows[i].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                                        }
                                        partRtf = "";
                                        rows[i].Avalue1 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue1, 5, false);
                                        // This check uses the untrimmed text, so whitespace-only
                                        // parts are accepted here.
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        // The right side runs from after the second occurrence of
                                        // the label to the next label.
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        // Pvalue1 stores the right side of the first pair, beside
                                        // Avalue1 for the left side.
                                        rows[i].Pvalue1 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue1, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    // Cases 1 to 8 repeat case 0 for the next pair, storing left
                                    // and right sides in slots 2 to 9.
                                    case 1:
                                        partRtf = "";
                                        rows[i].Avalue2 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue2, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue2 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue2, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 2:
                                        partRtf = "";
                                        rows[i].Avalue3 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue3, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue3 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue3, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 3:
                                        partRtf = "";
                                        rows[i].Avalue4 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue4, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue4 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue4, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 4:
                                        partRtf = "";
                                        rows[i].Avalue5 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue5, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue5 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue5, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 5:
                                        partRtf = "";
                                        rows[i].Avalue6 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue6, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue6 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue6, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 6:
                                        partRtf = "";
                                        rows[i].Avalue7 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue7, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue7 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue7, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 7:
                                        partRtf = "";
                                        rows[i].Avalue8 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue8, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue8 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue8, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;

                                    case 8:
                                        partRtf = "";
                                        rows[i].Avalue9 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Avalue9, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        partRtf = "";
                                        txAnswerQuestionContent.SelStart = splitPositions[answerIndex] + G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        txAnswerQuestionContent.SelLength = labelPositions[answerIndex + 1] - txAnswerQuestionContent.SelStart;
                                        rows[i].Pvalue9 = txAnswerQuestionContent.SaveToMemoryBuffer(partRtf, 5, true).ToString();
                                        txOneQuestionContent.ResetContents();
                                        txOneQuestionContent.LoadFromMemory(rows[i].Pvalue9, 5, false);
                                        if (txOneQuestionContent.CtlText == "")
                                        {
                                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9704), Convert.ToString(i + 1), Convert.ToString(answerIndex + 1))), true));
                                            return;
                                        }
                                        break;
                                }
                            }
                            rows[i].ChoiceNumber = 0;
                            rows[i].NAnswer = (short)(labelPositions.Count - 1);
                        }
                        else
                        {
                            // Only short matching questions are supported.
                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9817), Convert.ToString(i + 1))), true));
                            return;
                        }
                    }
                    else if (G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.TuLuan)
                    {
                        // Essay questions do not use choice labels. StartQuesAnswerContentChar
                        // divides the stem from the model answer.
                        if (txOneQuestionContent.CtlText.Trim() == "")
                        {
                            this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9930), Convert.ToString(i + 1))), true));
                            return;
                        }
                        if (G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            string stemRtf = string.Empty;
                            // Line-start answer markers. markerPositions[0] divides stem from
                            // answer, and markerPositions[1], the next marker or the sentinel,
                            // ends the answer.
                            markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar);
                            if (markerPositions == null)
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(10003), Convert.ToString(i + 1))), true));
                                return;
                            }
                            if (markerPositions.Count == 0)
                            {
                                // An essay without a line-start answer marker cannot be split into
                                // stem and answer, so it is rejected.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(10112), Convert.ToString(i + 1))), true));
                                return;
                            }
                            if (G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                int lineEnd = 0;
                                int otherLineEnd = 0;
                                lineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                otherLineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                {
                                    lineEnd = otherLineEnd;
                                }
                                if ((lineEnd != -1) && (lineEnd != -2))
                                {
                                    lineEnd = lineEnd + 1;
                                    txOneQuestionContent.SelStart = lineEnd;
                                    // Example: a line end at 20 gives a stem start of 21. With the
                                    // answer marker at 80 and a 2-character marker, the length is
                                    // 80 - (2 + 21) = 57, so the stem stops 2 characters before
                                    // the marker.
                                    txOneQuestionContent.SelLength = markerPositions[0] - (G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length + lineEnd);
                                    if (txOneQuestionContent.SelLength <= 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3618), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Without AutoClearFisrtLine, the stem skips the content and TL
                                // markers and ends before the answer marker.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.TLQuesContentChar.Length;
                                // Example: lengths 1 and 2 start the stem at 3. A 2-character
                                // answer marker at 80 gives 80 - (3 + 2) = 75.
                                txOneQuestionContent.SelLength = markerPositions[0] - (txOneQuestionContent.SelStart + G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                            }
                            // The stem is loaded into the answer control for the blank check. The
                            // scratch control still holds the whole question for the answer cut
                            // below.
                            stemRtf = txOneQuestionContent.SaveToMemoryBuffer(stemRtf, 5, true).ToString();
                            txAnswerQuestionContent.ResetContents();
                            txAnswerQuestionContent.LoadFromMemory(stemRtf, 5, false);
                            if (txAnswerQuestionContent.CtlText.Trim() == "")
                            {
                                // Reuses the empty-stem message of the matching branch.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9623), Convert.ToString(i + 1))), true));
                                return;
                            }
                            rows.Add(new TempQuestionTable());
                            rows[i] = new TempQuestionTable();
                            // QID uses the shared qidRandom field, unlike the other branches, which
                            // create a fresh Random each time.
                            rows[i].QID = ((i + 1) * this.qidRandom.Next(200)) + 1;
                            rows[i].QName = EncodedStrings.Get(4460) + Convert.ToString(i + 1);
                            rows[i].Complexity = 1;
                            // CorrectPos is empty because essay rows have no choices.
                            rows[i].CorrectPos = "";
                            rows[i].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                            rows[i].MCType = 2;
                            // AType is 2 on essay rows and 1 on choice rows.
                            rows[i].AType = 2;
                            rows[i].NSubtask = 1;
                            rows[i].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                            rows[i].Content = stemRtf;
                            rows[i].MCAnswer = 1;
                            if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                            {
                                rows[i].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                            }
                            else
                            {
                                rows[i].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                            }
                            // Timer is 1 here instead of the session TimeExcute.
                            rows[i].Timer = 1;
                            if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                            {
                                rows[i].DLevel = (short)DifficultyEnum.EASY;
                            }
                            else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                            {
                                rows[i].DLevel = (short)DifficultyEnum.MEDIUM;
                            }
                            else
                            {
                                rows[i].DLevel = (short)DifficultyEnum.DIFFICULT;
                            }
                            // The model answer runs from after the first answer marker up to
                            // markerPositions[1], which is the next marker or the end sentinel.
                            int answerStart = markerPositions[0] + G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length;
                            int answerLength = markerPositions[1] - (markerPositions[0] + G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                            txOneQuestionContent.SelStart = answerStart;
                            txOneQuestionContent.SelLength = answerLength;
                            rtf = string.Empty;
                            // rtf was set to empty just above and is used as the buffer argument.
                            rows[i].Answer = txOneQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                            rows[i].Solution = "";
                            rows[i].Dmax = 0f;
                            rows[i].MediaFileName = "";
                            rows[i].FixSubQuestion = false;
                            rows[i].IsMedia = 0;
                            rows[i].FixApos1 = true;
                            rows[i].FixApos2 = true;
                            rows[i].FixApos3 = true;
                            rows[i].FixApos4 = true;
                            rows[i].FixApos5 = true;
                            rows[i].FixApos6 = true;
                            rows[i].FixApos7 = true;
                            rows[i].FixApos8 = true;
                            rows[i].FixApos9 = true;
                            if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                            {
                                rows[i].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                            }
                            if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                            {
                                rows[i].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                            }
                            rows[i].Avalue1 = "";
                            rows[i].Avalue2 = "";
                            rows[i].Avalue3 = "";
                            rows[i].Avalue4 = "";
                            rows[i].Avalue5 = "";
                            rows[i].Avalue6 = "";
                            rows[i].Avalue7 = "";
                            rows[i].Avalue8 = "";
                            rows[i].Avalue9 = "";
                            rows[i].Acorrect1 = false;
                            rows[i].Acorrect2 = false;
                            rows[i].Acorrect3 = false;
                            rows[i].Acorrect4 = false;
                            rows[i].Acorrect5 = false;
                            rows[i].Acorrect6 = false;
                            rows[i].Acorrect7 = false;
                            rows[i].Acorrect8 = false;
                            rows[i].Acorrect9 = false;
                            txOneQuestionContent.ResetContents();
                            // The stored answer is reloaded to confirm that it is not blank.
                            txOneQuestionContent.LoadFromMemory(rows[i].Answer, 5, false);
                            if (txOneQuestionContent.CtlText.Trim() == "")
                            {
                                // Reuses the empty-answer-block message of the multiple-choice
                                // branch.
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3511), Convert.ToString(i + 1))), true));
                                return;
                            }
                        }
                        else if (G_Session.OptionProperties.QuesType == QuestionType.LONG_QUESTION)
                        {
                            // contentRtf collects the parent content for the row.
                            string contentRtf = "";
                            // With AutoClearFisrtLine set, the parent content is everything after
                            // the first line end.
                            if (G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                int lineEnd = 0;
                                int otherLineEnd = 0;
                                lineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3612), lineEnd, 0x10);
                                otherLineEnd = txOneQuestionContent.Find(EncodedStrings.Get(3615), otherLineEnd, 0x10);
                                if (((otherLineEnd != -1) && (otherLineEnd != -2)) && (lineEnd > otherLineEnd))
                                {
                                    lineEnd = otherLineEnd;
                                }
                                if ((lineEnd != -1) && (lineEnd != -2))
                                {
                                    lineEnd = lineEnd + 1;
                                    txOneQuestionContent.SelStart = lineEnd;
                                    // Example: a line end at 20 in a 300-character question gives
                                    // content from 21 of length 279.
                                    txOneQuestionContent.SelLength = txOneQuestionContent.CtlText.Length - lineEnd;
                                    if (txOneQuestionContent.SelLength <= 0)
                                    {
                                        this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(3618), Convert.ToString(i + 1))), true));
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // Without AutoClearFisrtLine, the parent content is everything
                                // after the content, long and TL markers.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.LongQuesContentChar.Length + G_Session.OptionProperties.TextEditorChar.TLQuesContentChar.Length;
                                // Example: lengths 1, 2 and 2 start the content at 5, and it runs
                                // to the end of the segment.
                                txOneQuestionContent.SelLength = txOneQuestionContent.CtlText.Length - txOneQuestionContent.SelStart;
                            }
                            contentRtf = txOneQuestionContent.SaveToMemoryBuffer(contentRtf, 5, true).ToString();
                            txAnswerQuestionContent.ResetContents();
                            txAnswerQuestionContent.LoadFromMemory(contentRtf, 5, false);
                            if (txAnswerQuestionContent.CtlText.Trim() == "")
                            {
                                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(9623), Convert.ToString(i + 1))), true));
                                return;
                            }
                            rows.Add(new TempQuestionTable());
                            Random random = new Random();
                            rows[i] = new TempQuestionTable();
                            // Example: i = 4 gives a QID from 1 to 996.
                            rows[i].QID = ((i + 1) * random.Next(200)) + 1;
                            rows[i].QName = EncodedStrings.Get(4460) + Convert.ToString(i + 1);
                            rows[i].Complexity = 2;
                            rows[i].CorrectPos = "";
                            rows[i].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                            rows[i].MCType = 2;
                            rows[i].AType = 2;
                            // NSubtask starts at 1 and is replaced after the loop by the number of
                            // sub-questions found, which can be 0.
                            rows[i].NSubtask = 1;
                            rows[i].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                            rows[i].Content = contentRtf;
                            contentRtf = "";
                            rows[i].MCAnswer = 1;
                            if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                            {
                                rows[i].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                            }
                            else
                            {
                                rows[i].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                            }
                            rows[i].Timer = 1;
                            if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                            {
                                rows[i].DLevel = (short)DifficultyEnum.EASY;
                            }
                            else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                            {
                                rows[i].DLevel = (short)DifficultyEnum.MEDIUM;
                            }
                            else
                            {
                                rows[i].DLevel = (short)DifficultyEnum.DIFFICULT;
                            }
                            rows[i].Answer = "";
                            rows[i].Solution = "";
                            rows[i].Dmax = 0f;
                            rows[i].MediaFileName = "";
                            rows[i].FixSubQuestion = false;
                            rows[i].IsMedia = 0;
                            rows[i].FixApos1 = true;
                            rows[i].FixApos2 = true;
                            rows[i].FixApos3 = true;
                            rows[i].FixApos4 = true;
                            rows[i].FixApos5 = true;
                            rows[i].FixApos6 = true;
                            rows[i].FixApos7 = true;
                            rows[i].FixApos8 = true;
                            rows[i].FixApos9 = true;
                            if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                            {
                                rows[i].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                            }
                            if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                            {
                                rows[i].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                            }
                            rows[i].Avalue1 = "";
                            rows[i].Avalue2 = "";
                            rows[i].Avalue3 = "";
                            rows[i].Avalue4 = "";
                            rows[i].Avalue5 = "";
                            rows[i].Avalue6 = "";
                            rows[i].Avalue7 = "";
                            rows[i].Avalue8 = "";
                            rows[i].Avalue9 = "";
                            rows[i].Acorrect1 = false;
                            rows[i].Acorrect2 = false;
                            rows[i].Acorrect3 = false;
                            rows[i].Acorrect4 = false;
                            rows[i].Acorrect5 = false;
                            rows[i].Acorrect6 = false;
                            rows[i].Acorrect7 = false;
                            rows[i].Acorrect8 = false;
                            rows[i].Acorrect9 = false;
                            int subIndex = i;
                            bool reachedEnd = false;
                            subQuestionCount = 0;
                            // Consumes the following sub-question segments, exactly as in the long
                            // multiple-choice branch.
                            while (!reachedEnd)
                            {
                                subIndex++;
                                if (subIndex >= reportEngine.Questions.Count)
                                {
                                    reachedEnd = true;
                                    break;
                                }
                                txMainQuestionContent.SelStart = reportEngine.Questions[subIndex].StartPosition;
                                txMainQuestionContent.SelLength = reportEngine.Questions[subIndex].LengthPosition;
                                rtf = txMainQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                txOneQuestionContent.ResetContents();
                                txOneQuestionContent.LoadFromMemory(rtf, 5, false);
                                rtf = "";
                                lineEnds = new int[2];
                                firstLineEnd = 0;
                                txOneQuestionContent.SelStart = 0;
                                lineEnds[0] = txOneQuestionContent.Find(Convert.ToChar(10).ToString(), lineEnds[0], 0x10);
                                txOneQuestionContent.SelStart = 0;
                                lineEnds[1] = txOneQuestionContent.Find(Convert.ToChar(11).ToString(), lineEnds[1], 0x10);
                                if (lineEnds[0] > 0)
                                {
                                    firstLineEnd = lineEnds[0];
                                }
                                if ((lineEnds[1] > 0) && ((firstLineEnd == 0) || (firstLineEnd > lineEnds[1])))
                                {
                                    firstLineEnd = lineEnds[1];
                                }
                                // The sub marker must lie after offset 0 and before the first line
                                // end, and this check runs whatever AutoFindQuesContent is set to.
                                num7 = txOneQuestionContent.Find(G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, 0, 0x10);
                                if ((num7 > 0) && (num7 < firstLineEnd))
                                {
                                    subQuestionCount++;
                                }
                                else
                                {
                                    reachedEnd = false;
                                    break;
                                }
                                markerPositions = new List<int>();
                                contentRtf = "";
                                // Each essay sub-question needs its own line-start answer marker,
                                // or the import stops.
                                markerPositions = this.GetCharPositions(txOneQuestionContent, G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar);
                                if (markerPositions == null)
                                {
                                    // Essay sub-question errors name only the parent's 1-based
                                    // number.
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(10213), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                if (markerPositions.Count == 0)
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(10320), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                // The offset assumes the segment starts with StartContentChar
                                // followed by TLQuesContentChar.
                                txOneQuestionContent.SelStart = G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + G_Session.OptionProperties.TextEditorChar.TLQuesContentChar.Length;
                                // Example: lengths 1 and 2 with a 2-character answer marker at 60
                                // give a stem from 3 of length 60 - (3 + 2) = 55.
                                txOneQuestionContent.SelLength = markerPositions[0] - (txOneQuestionContent.SelStart + G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                                contentRtf = txOneQuestionContent.SaveToMemoryBuffer(contentRtf, 5, true).ToString();
                                txAnswerQuestionContent.ResetContents();
                                txAnswerQuestionContent.LoadFromMemory(contentRtf, 5, false);
                                if (txAnswerQuestionContent.CtlText.Trim() == "")
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(10419), Convert.ToString(i + 1))), true));
                                    return;
                                }
                                rows.Add(new TempQuestionTable());
                                rows[subIndex] = new TempQuestionTable();
                                // A sub-question copies the QID of the row just before it, so
                                // every sub-question shares the parent's QID.
                                rows[subIndex].QID = rows[subIndex - 1].QID;
                                // Sub-questions are numbered from 1 relative to their parent.
                                // Example: parent i = 4 and subIndex = 6 give 2.
                                rows[subIndex].QName = EncodedStrings.Get(4460) + Convert.ToString(subIndex - i);
                                rows[subIndex].Complexity = 1;
                                rows[subIndex].CorrectPos = "";
                                rows[subIndex].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                                rows[subIndex].MCType = 2;
                                rows[subIndex].AType = 2;
                                rows[subIndex].StoreType = (short)StoreTypeEnum.RTF_STORETYPE;
                                rows[subIndex].Content = contentRtf;
                                contentRtf = "";
                                rows[subIndex].MCAnswer = 1;
                                if (G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet)
                                {
                                    rows[subIndex].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                }
                                else
                                {
                                    rows[subIndex].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                                }
                                rows[subIndex].Timer = 1;
                                if (G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                {
                                    rows[subIndex].DLevel = (short)DifficultyEnum.EASY;
                                }
                                else if (G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                {
                                    rows[subIndex].DLevel = (short)DifficultyEnum.MEDIUM;
                                }
                                else
                                {
                                    rows[subIndex].DLevel = (short)DifficultyEnum.DIFFICULT;
                                }
                                txOneQuestionContent.SelStart = markerPositions[0] + G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length;
                                // Example: markers [60, 140] with a 2-character marker give an
                                // answer from 62 of length 78.
                                txOneQuestionContent.SelLength = markerPositions[1] - (markerPositions[0] + G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                                // rtf is the empty string here, because it was cleared after the
                                // last segment load.
                                rows[subIndex].Answer = txOneQuestionContent.SaveToMemoryBuffer(rtf, 5, true).ToString();
                                rows[subIndex].Solution = "";
                                rows[subIndex].Dmax = 0f;
                                rows[subIndex].MediaFileName = "";
                                rows[subIndex].FixSubQuestion = false;
                                rows[subIndex].IsMedia = 0;
                                rows[subIndex].FixApos1 = true;
                                rows[subIndex].FixApos2 = true;
                                rows[subIndex].FixApos3 = true;
                                rows[subIndex].FixApos4 = true;
                                rows[subIndex].FixApos5 = true;
                                rows[subIndex].FixApos6 = true;
                                rows[subIndex].FixApos7 = true;
                                rows[subIndex].FixApos8 = true;
                                rows[subIndex].FixApos9 = true;
                                if (G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                {
                                    rows[subIndex].SkillID = new int?(G_Session.OptionProperties.SkillList.IDSkillList);
                                }
                                if (G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                {
                                    rows[subIndex].CCMID = new int?(G_Session.OptionProperties.PhamViKienThuc.IDPvi);
                                }
                                rows[subIndex].Avalue1 = "";
                                rows[subIndex].Avalue2 = "";
                                rows[subIndex].Avalue3 = "";
                                rows[subIndex].Avalue4 = "";
                                rows[subIndex].Avalue5 = "";
                                rows[subIndex].Avalue6 = "";
                                rows[subIndex].Avalue7 = "";
                                rows[subIndex].Avalue8 = "";
                                rows[subIndex].Avalue9 = "";
                                rows[subIndex].Acorrect1 = false;
                                rows[subIndex].Acorrect2 = false;
                                rows[subIndex].Acorrect3 = false;
                                rows[subIndex].Acorrect4 = false;
                                rows[subIndex].Acorrect5 = false;
                                rows[subIndex].Acorrect6 = false;
                                rows[subIndex].Acorrect7 = false;
                                rows[subIndex].Acorrect8 = false;
                                rows[subIndex].Acorrect9 = false;
                                txOneQuestionContent.ResetContents();
                                txOneQuestionContent.LoadFromMemory(rows[subIndex].Answer, 5, false);
                                if (txOneQuestionContent.CtlText.Trim() == "")
                                {
                                    this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(new List<TempQuestionTable>(), new Exception(string.Format(EncodedStrings.Get(10498), Convert.ToString(i + 1))), true));
                                    return;
                                }
                            }
                            // Replaces the provisional NSubtask of 1 with the count of sub rows
                            // that follow the parent.
                            rows[i].NSubtask = (short)subQuestionCount;
                        }
                    }
                    // Skips the segments already used as sub-questions, so they are not imported
                    // again as standalone questions.
                    if (subQuestionCount > 0)
                    {
                        i += subQuestionCount;
                    }
                }
                // Success returns the full list. Every failure path above returns an empty list
                // instead.
                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(rows));
            }
            catch (Exception exception)
            {
                // The (true, exception) form carries no rows, unlike the other failures here,
                // which pass an empty list.
                this.OnQuestionCountCompleting(new RenralioCompletedEventArgs(true, exception));
            }
        }

        /// <summary>
        /// Picks numberTotal distinct segments at random from a position list that ends with a
        /// sentinel. Returns null if anything throws.
        /// </summary>
        public List<QuestionPosition> GetRandomQuestionList(List<int> posQuestionList, int numberTotal)
        {
            // picked becomes null on any exception, so callers get either the whole selection or
            // null.
            List<QuestionPosition> picked = new List<QuestionPosition>();
            try
            {
                // The list holds Count - 1 segments, so the request is capped at that number. A
                // request equal to Count is also lowered by one.
                if (posQuestionList.Count <= numberTotal)
                {
                    // Example: Count 4 (three segments plus the sentinel) with numberTotal 4 or
                    // more gives 3. An empty list gives -1 and a one-entry list gives 0, so
                    // nothing is picked and an empty result is returned.
                    numberTotal = posQuestionList.Count - 1;
                }
                QuestionPosition item;
                for (int i = 0; i < numberTotal; i++)
                {
                    int segmentIndex;
                    bool duplicate;
                    item = new QuestionPosition();
                    // Draws repeat until a start that is not yet picked comes up. With distinct
                    // starts, numberTotal never exceeds the segment count, so an unused segment is
                    // always left to draw.
                    do
                    {
                        duplicate = false;
                        // Next(Count - 1) yields 0 to Count - 2, so segmentIndex + 1 always indexes a
                        // valid end position.
                        segmentIndex = this.segmentRandom.Next(posQuestionList.Count - 1);
                        if (segmentIndex < posQuestionList.Count)
                        {
                            foreach (QuestionPosition earlier in picked)
                            {
                                // Duplicates are detected by start position. Equal start values in
                                // the input would therefore count as the same segment.
                                if (earlier.StartPos.Equals(posQuestionList[segmentIndex]))
                                {
                                    duplicate = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            duplicate = true;
                        }
                    }
                    while (duplicate);
                    // The start and length are taken only after a unique draw, so every entry in
                    // picked is a distinct segment.
                    item.StartPos = posQuestionList[segmentIndex];
                    // Segment length is the distance to the next entry. Example: [0, 120, 300,
                    // 450] with segmentIndex = 1 gives start 120 and length 180.
                    item.LengthPosition = posQuestionList[segmentIndex + 1] - posQuestionList[segmentIndex];
                    picked.Add(item);
                }
                while (picked.Count < numberTotal)
                {
                    int segmentIndex = this.segmentRandom.Next(posQuestionList.Count - 1);
                    bool duplicate = false;
                    if (segmentIndex < posQuestionList.Count)
                    {
                        item = new QuestionPosition();
                        foreach (QuestionPosition earlier in picked)
                        {
                            if (earlier.StartPos.Equals(posQuestionList[segmentIndex]))
                            {
                                duplicate = true;
                                break;
                            }
                        }
                        if (!duplicate)
                        {
                            picked.Add(item);
                        }
                    }
                }
            }
            catch (Exception)
            {
                picked = null;
            }
            return picked;
        }

        /// <summary>
        /// Replaces positionEngine.Questions with one QuestionDetail per given position. A null or
        /// empty list leaves Questions empty. A null engine returns null.
        /// </summary>
        public ReportEngine MappingPosition(ReportEngine positionEngine, List<QuestionPosition> questionPositions)
        {
            // A null engine returns null without touching anything.
            if (positionEngine == null)
            {
                return null;
            }
            if ((questionPositions == null) || (questionPositions.Count == 0))
            {
                positionEngine.Questions = new List<QuestionDetail>();
                return positionEngine;
            }
            positionEngine.Questions = new List<QuestionDetail>();
            foreach (QuestionPosition position in questionPositions)
            {
                // Each entry is built from its QuestionPosition. Positions and ItemReport are not
                // changed.
                positionEngine.Questions.Add(new QuestionDetail(position));
            }
            return positionEngine;
        }

        /// <summary>
        /// Moves the first label's position back over a correct or fixed mark just before it, so
        /// the mark belongs to the first answer and not to the question text.
        /// </summary>
        internal static void IncludeFirstAnswerMarks(AxTXTextControl txtEditor, IList<int> positions)
        {
            // Each step checks only the character just before the current start, and the loop
            // stops at 0. Example with 1-character markers: a label at 12, TrueAnswerChar at 11
            // and AnswerFixedPosChar at 10 move the start to 10. positions must hold at least one
            // entry.
            while ((positions[0] > 0) && ((txtEditor.Find(G_Session.OptionProperties.TextEditorChar.TrueAnswerChar, positions[0] - 1, 0x10) == (positions[0] - 1)) || (txtEditor.Find(G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar, positions[0] - 1, 0x10) == (positions[0] - 1))))
            {
                positions[0]--;
            }
        }

        /// <summary>
        /// Returns the positions of strFind wherever it begins a line, with the text length
        /// appended when at least one match exists. Returns an empty list when there is no match,
        /// and null if the control throws.
        /// </summary>
        private List<int> GetCharPositions(AxTXTextControl txtEditor, string strFind)
        {
            int position;
            try
            {
                // The scan starts at offset 0 with the caret at 0. Find is given the position to
                // search from.
                position = 0;
                bool searching = true;
                txtEditor.SelStart = 0;
                List<int> positions = new List<int>();
                while (searching)
                {
                    if (positions.Count > 0)
                    {
                        // Progress is raised with the running match count on every pass after the
                        // first.
                        this.OnTestFileEngineChanging(new RenralioChangedEventArgs(positions.Count));
                    }
                    // Searches forward from the last position. It advances by one after each hit,
                    // so overlapping occurrences are also visited.
                    position = txtEditor.Find(strFind, position, 0x10);
                    // Only -1 ends the loop. Any other result is handled as a match.
                    if (position != -1)
                    {
                        int precedingPosition;
                        // Steps backward over characters matching string 4472 to reach the real
                        // preceding character.
                        for (precedingPosition = position - 1; txtEditor.Find(EncodedStrings.Get(4472), precedingPosition, 0x10) == precedingPosition; precedingPosition--)
                        {
                        }
                        // Reaching the start of the text counts as a line start.
                        if ((precedingPosition == -1) || (precedingPosition == -2))
                        {
                            positions.Add(position);
                            // Advancing by one starts the next search just after this match's
                            // first character.
                            position++;
                        }
                        else
                        {
                            // The caret is saved here and restored before each further Find, so
                            // the line-end and marker tests start from the same state.
                            int selStart = txtEditor.SelStart;
                            // A match also counts when the preceding character is a line end
                            // (character 10 or 11).
                            if (txtEditor.Find(Convert.ToChar(10).ToString(), precedingPosition, 0x10) == precedingPosition)
                            {
                                positions.Add(position);
                            }
                            else
                            {
                                txtEditor.SelStart = selStart;
                                if (txtEditor.Find(Convert.ToChar(11).ToString(), precedingPosition, 0x10) == precedingPosition)
                                {
                                    positions.Add(position);
                                }
                                else if (strFind != MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartContentChar)
                                {
                                    txtEditor.SelStart = selStart;
                                    if (txtEditor.Find(MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.TrueAnswerChar, precedingPosition, 0x10) == precedingPosition)
                                    {
                                        positions.Add(position);
                                    }
                                    else
                                    {
                                        txtEditor.SelStart = selStart;
                                        if (txtEditor.Find(MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.AnswerFixedPosChar, precedingPosition, 0x10) == precedingPosition)
                                        {
                                            positions.Add(position);
                                        }
                                    }
                                }
                            }
                            // A match that fails every test is skipped the same way, without being
                            // added.
                            position++;
                        }
                    }
                    else
                    {
                        searching = false;
                    }
                }
                if (positions.Count != 0)
                {
                    // The text length is appended as an end sentinel, so callers can compute each
                    // segment length as next - current.
                    positions.Add(txtEditor.CtlText.Length);
                }
                // The list is either empty or holds line-start matches in ascending order followed
                // by the text length.
                return positions;
            }
            catch (Exception)
            {
                // null signals a control error. Most callers report it separately from an empty
                // list, while the style detection of fill-in and matching questions treats it as
                // not found.
                return null;
            }
        }

        /// <summary>
        /// Signature of the completion event. The args carry either a result or an exception.
        /// </summary>
        public delegate void QuestionCountCompleted(object sender, RenralioCompletedEventArgs e);
    }
}
