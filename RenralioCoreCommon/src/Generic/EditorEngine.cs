/*
 * Turns one question document, held whole in an AxTXTextControl, into TempQuestionTable records in
 * MainContexts.TempQuestionList. CountContent finds a marker that begins a line and returns its
 * offsets, closed by the text length. CheckLogicErrorFile uses those offsets to copy each question
 * into a scratch control, settle its layout and content type, copy its option block into a second
 * scratch control and fill one record. A group parent scans the questions after it for a sub
 * marker, records them, and the outer loop then skips them. Session marker settings, the _ArrFind
 * arrays and the controls' selections are shared and rewritten along the way.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.TestFile;
using Renralio.Utility;
using AxTx4oleLib;


namespace Renralio.Core.Common.Generic
{
    /// <summary>
    /// Parses a rich-text question document held in TX Text Control instances into
    /// MainContexts.TempQuestionList, checking layout as it goes. The background-worker style
    /// members below only keep flags; no work runs on another thread.
    /// </summary>
    public sealed class EditorEngine
    {
        public enum SaveTestFile
        {
            ListQuestionDetail,
            ListGroupQuestion,
            ListTempQuestion,
            ListNowTestFile
        }

        public event DoworkEvent Dowork;

        /// <summary>
        /// Copies the delegate to a local before the null test so a handler removed between the
        /// test and the call cannot cause a null invocation.
        /// </summary>
        private void OnDowork(EditorEventArgs e)
        {
            DoworkEvent handler = Dowork;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public event ProgressChangedEvent ProgressChanged;

        /// <summary>
        /// Same local-copy pattern as OnDowork, so an unsubscribe between test and call does no
        /// harm.
        /// </summary>
        private void OnProgressChanged(EditorChangedEventArgs e)
        {
            ProgressChangedEvent handler = ProgressChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Backing store for LogErr. It starts null, and CheckLogicErrorFile sets it back to null
        /// at the start of every run, so a message from an earlier run cannot be mistaken for one
        /// from the current parse once a new run has begun.
        /// </summary>
        private string logerr = null;
        /// <summary>
        /// A public field that starts as ListQuestionDetail, because an enum field defaults to 0
        /// and ListQuestionDetail is the first member listed in SaveTestFile.
        /// </summary>
        public SaveTestFile ExcuteSaveTestFile;

        /// <summary>
        /// Starts idle: not busy, no cancellation requested, progress reports off and cancellation
        /// accepted. Both cancel flags begin false, so CancelAsync is the only member of this class
        /// that can turn them on later.
        /// </summary>
        public EditorEngine()
        {
            IsBusy = false;
            CancellationPending = false;
            WorkerReportsProgress = false;
            WorkerSupportsCancellation = true;
            _cancel = false;
        }

        /// <summary>
        /// RunWorkerAsync sets this to true, and CancelAsync reads it to decide whether a request
        /// is kept. Apart from the constructor, only the public setter can make it false again, so
        /// a caller that ran the engine has to clear it before a later CancelAsync is ignored as
        /// idle.
        /// </summary>
        public bool IsBusy { get; set; }

        /// <summary>
        /// Set to true by CancelAsync while busy. No member of this class clears it after that, so
        /// a caller that runs the engine again has to reset it through the public setter, or it
        /// will still read as requested.
        /// </summary>
        public bool CancellationPending { get; set; }

        /// <summary>
        /// Starts true. CancelAsync does not read this flag: whether a request is kept depends only
        /// on IsBusy, so setting this to false does not stop a request from being recorded.
        /// </summary>
        public bool WorkerSupportsCancellation { get; set; }

        public bool WorkerReportsProgress { get; set; }

        /// <summary>
        /// Private twin of CancellationPending, set at the same moment by CancelAsync. Callers
        /// cannot reset it, so once set it stays true for the rest of this instance's life.
        /// </summary>
        private bool _cancel { get; set; }

        public event RunWorkerCompletedEvent RunWorkerCompleted;

        /// <summary>
        /// Same local-copy pattern as the other raisers.
        /// </summary>
        private void OnRunWorkerCompleted(EditorCompletedEventArgs e)
        {
            RunWorkerCompletedEvent handler = RunWorkerCompleted;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        /// <summary>
        /// Cancellation is recorded only while IsBusy is true. A request made before RunWorkerAsync
        /// is dropped, not queued.
        /// </summary>
        public void CancelAsync()
        {
            if (!IsBusy)
                return;
            // Sets the private flag first and the public one second. Both end true on every call
            // made while busy, and repeated calls change nothing further.
            _cancel = true;
            CancellationPending = true;
        }

        public void RunWorkerAsync()
        {
            // Forwards a null MixerTestModal. The one-argument overload does not read its
            // parameter, so passing null and passing a model behave the same.
            RunWorkerAsync(null);
        }

        /// <summary>
        /// Only marks the engine busy. Nothing here starts work, clears IsBusy or raises
        /// RunWorkerCompleted, so callers must reset IsBusy themselves.
        /// </summary>
        public void RunWorkerAsync(MixerTestModal mixerTestModal)
        {
            IsBusy = true;
        }

        public void ReportProgress(int percentProgress)
        {
        }

        public void ReportProgress(int percentProgress, object userState)
        {
        }

        /// <summary>
        /// The _ArrFind fields hold marker offsets from CountContent. When a field is non-empty its
        /// last slot is the document length, so N markers give N+1 entries.
        /// </summary>
        public int _NumSubQuestions = 0;
        /// <summary>
        /// Question start offsets for the whole source, closed by the source length, so Length - 1
        /// is the question count. The child scans read it again while their parent is still being
        /// processed, and no other CountContent call in a run writes to this field, so those reads
        /// stay valid.
        /// </summary>
        private int[] _ArrFind1 = new int[0];
        private int[] _ArrFind2 = new int[0];
        /// <summary>
        /// True-mark offsets for the question or child being parsed, replaced by each count. Only
        /// its length is used, to give the number of true marks found at line starts.
        /// </summary>
        private int[] _ArrFind3 = new int[0];
        /// <summary>
        /// Fixed-position mark offsets for the current question or child, replaced the same way.
        /// Only its length is used, as the count of such marks at line starts.
        /// </summary>
        private int[] _ArrFind4 = new int[0];
        private int[] _ArrFind9 = new int[0];
        /// <summary>
        /// Holds the last message written by CheckLogicErrorFile. Most messages begin with
        /// IGNOREERROR:, but the layout error and the matching-pair errors do not, so a test on
        /// that prefix separates those kinds. A later message replaces an earlier one, so only the
        /// last survives.
        /// </summary>
        public string LogErr
        {
            get { return logerr; }
            set { logerr = value; }
        }

        /// <summary>
        /// Fills _ArrFind with the start offset of every _sFind that sits at the start of a line or
        /// after spaces only. Example: markers at 0 and 40 in a 100-character text give {0, 40,
        /// 100}. Returns true, throws on control failure, and moves the control's SelStart.
        /// </summary>
        public bool CountContent(AxTXTextControl _AxTXTextControl, string _sFind, ref int[] _ArrFind)
        {
            // The array is passed by reference and replaced with new arrays, never filled in
            // place: both the reset and Array.Resize assign a fresh array, so an array object the
            // caller held before the call keeps its old contents.
            return _CountContent(_AxTXTextControl, _sFind, ref _ArrFind);
        }

        private bool _CountContent(AxTXTextControl _AxTXTextControl, string _sFind, ref int[] _ArrFind)
        {
            int topFind;
            int backFind;
            bool loop;
            int tempFind;
            bool result;
            try
            {
                // topFind is both the start of the next search and the last match. Each match
                // advances it by one, not by the marker length, so a marker of several characters
                // can match again starting inside itself; the line-start test then decides whether
                // that second match is kept.
                topFind = 0;
                backFind = 0;
                loop = true;
                // Find is called with flag 16 from SelStart, so the caret is reset to 0 before
                // each scan and results do not depend on where the last search left it.
                _AxTXTextControl.SelStart = 0;
                // The output starts empty on each call, so offsets from an earlier scan cannot
                // leak into this one even when the same field is passed again.
                _ArrFind = new int[0];
                while (loop == true)
                {
                    // A result of -1 means no further match and ends the scan through the else
                    // branch below. Any other result is a match offset that still has to pass the
                    // line-start test to be recorded.
                    topFind = _AxTXTextControl.Find(_sFind, topFind, 16);
                    if (topFind != -1)
                    {
                        // backFind is the position of the character just before the match. For a
                        // match at offset 0 it is -1, which the space walk below leaves at -1 or
                        // -2.
                        backFind = topFind - 1;
                        // Walks backward over spaces to the first non-space character before the
                        // match. Indented markers still count this way.
                        while (_AxTXTextControl.Find(" ", backFind, 16) == backFind)
                        {
                            backFind--;
                        }
                        // A result of -1 or -2 means nothing but spaces lies before the match, so
                        // it is at the document start and is accepted.
                        if (backFind == -1 || backFind == -2)
                        {
                            Array.Resize(ref _ArrFind, _ArrFind.Length + 1);
                            _ArrFind[_ArrFind.Length - 1] = topFind;
                            // Steps past the match so the next Find cannot return the same offset
                            // and loop forever.
                            topFind++;
                        }
                        else
                        {
                            // SelStart is saved because each probing Find below moves the caret.
                            // It is restored before each further probe.
                            tempFind = _AxTXTextControl.SelStart;
                            // Char 10 is a paragraph break. A marker right after it starts a new
                            // line.
                            if (_AxTXTextControl.Find(Convert.ToChar(10).ToString(), backFind, 16) == backFind)
                            {
                                // Example: a paragraph break at offset 9 followed by the marker at
                                // 10: backFind is 9, the probe for char 10 returns 9, and offset
                                // 10 is stored.
                                Array.Resize(ref _ArrFind, _ArrFind.Length + 1);
                                _ArrFind[_ArrFind.Length - 1] = topFind;
                            }
                            else
                            {
                                _AxTXTextControl.SelStart = tempFind;
                                // Char 11 is a soft line break. It also counts as a line start.
                                if (_AxTXTextControl.Find(Convert.ToChar(11).ToString(), backFind, 16) == backFind)
                                {
                                    // Example: a soft break at 14 followed by the marker at 15
                                    // stores 15, so a marker after a manual line break inside a
                                    // paragraph is accepted in the same way as one after a
                                    // paragraph break.
                                    Array.Resize(ref _ArrFind, _ArrFind.Length + 1);
                                    _ArrFind[_ArrFind.Length - 1] = topFind;
                                }
                                else
                                {
                                    // For markers other than the question start, a marker directly
                                    // after a true-answer mark or a fixed-position mark still
                                    // counts. Without this, a marked option such as "*a." would
                                    // not be found.
                                    if (_sFind != MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartContentChar)
                                    {
                                        _AxTXTextControl.SelStart = tempFind;
                                        // The mark strings here come from CurrentBatch settings
                                        // (EditorSpecial), while CheckLogicErrorFile passes its
                                        // markers from the session's TextEditorChar. This test
                                        // follows whatever the batch holds, whichever source the
                                        // searched marker came from.
                                        if (_AxTXTextControl.Find(MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.TrueAnswerChar, backFind, 16) == backFind)
                                        {
                                            // Example: with a one-character true mark at 19 and
                                            // the label letter at 20, backFind is 19, the probe
                                            // returns 19, and offset 20 is kept even though the
                                            // line itself begins with the mark.
                                            Array.Resize(ref _ArrFind, _ArrFind.Length + 1);
                                            _ArrFind[_ArrFind.Length - 1] = topFind;
                                        }
                                        else
                                        {
                                            _AxTXTextControl.SelStart = tempFind;
                                            // Only tried when no true mark sits right before the
                                            // match. A match preceded by anything else, such as a
                                            // letter inside a word, is dropped. Example: in "cat"
                                            // starting at 4, the letter at 5 has "c" at 4 before
                                            // it and is not stored.
                                            if (_AxTXTextControl.Find(MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.AnswerFixedPosChar, backFind, 16) == backFind)
                                            {
                                                Array.Resize(ref _ArrFind, _ArrFind.Length + 1);
                                                _ArrFind[_ArrFind.Length - 1] = topFind;
                                            }
                                        }
                                    }
                                }
                            }
                            // The accepted and the rejected paths both advance topFind, so each
                            // Find starts one past the last match, and the scan ends only when
                            // Find returns -1.
                            topFind++;
                        }
                    }
                    else
                    {
                        loop = false;
                    }

                }
                // Adds the text length as an end sentinel so each segment i spans [arr[i],
                // arr[i+1]). An empty result gets no sentinel, so callers test Length == 0 for
                // "none found".
                if (_ArrFind.Length != 0)
                {
                    Array.Resize(ref _ArrFind, _ArrFind.Length + 1);
                    _ArrFind[_ArrFind.Length - 1] = _AxTXTextControl.CtlText.Length;
                }
                // The method returns true here or leaves through the throw below. No path returns
                // false, so callers that branch on a false result from CountContent only act on
                // the Length of the array.
                result = true;
            }
            catch (Exception ex)
            {
                // Clears the out array before rethrowing so a caller that catches the error does
                // not read partial offsets.
                _ArrFind = new int[0];
                // The new exception carries only the original message with a prefix, not the
                // original exception, so its type and stack trace are not passed on to callers.
                throw new Exception("AncDllEditor Error : " + ex.Message);
            }
            return result;
        }

        /// <summary>
        /// Splits the source into questions, works out each one's layout and type, and builds one
        /// TempQuestionTable per question or sub-question. Returns false with LogErr set on a
        /// format error. Every detailed failure path resets TempQuestionList to empty, so callers
        /// never see a partial list.
        /// </summary>
        public bool CheckLogicErrorFile(AxTXTextControl _txSourceAllQuestion, AxTXTextControl _txContentOneQuestion, AxTXTextControl _txContentOneAnswer, int questionMaxNumber)
        {
            return _CheckLogicErrorFile(_txSourceAllQuestion, _txContentOneQuestion, _txContentOneAnswer, questionMaxNumber);
        }

        private bool _CheckLogicErrorFile(AxTXTextControl _txSourceAllQuestion, AxTXTextControl _txContentOneQuestion, AxTXTextControl _txContentOneAnswer, int questionMaxNumber)
        {
            try
            {
                // Clears LogErr first. A null LogErr together with a true result then means
                // success with no warning.
                LogErr = null;
                // arrListChar holds the nine option labels of the current letter set. arrListChar2
                // records each label as it is found, and the two are compared before any option is
                // saved.
                String[] arrListChar = new String[9];
                String[] arrListChar2 = new String[9];
                // arrLocation is reused in turn: first for the line-start hits of the first label
                // in a question, then for the offsets of each option label in the option block.
                // Each use is closed by a length sentinel.
                Int32[] arrLocation = new Int32[0];
                // arrLocationSub receives each per-label or per-mark scan of the option block.
                // Only its first entry is kept for option offsets, or also its second entry for
                // matching pairs.
                Int32[] arrLocationSub = new Int32[0];
                // Used only by matching pairs: the offset of each label's second hit, where the
                // paired text begins.
                Int32[] arrLocationSub2 = new Int32[0];
                // Per option: true when a true mark sits within two characters before its label.
                // Index i matches option i and record slot i + 1.
                bool[] arrLocationSub3 = new bool[9];
                // Per option: true when no fixed-position mark sits within two characters before
                // its label, false when one does. The record's FixApos slots receive these values
                // unchanged.
                bool[] arrLocationSub4 = new bool[9];
                // Offset of the first line break in the current question or child. Layout, type
                // and sub markers count only when they sit before it; 0 means no break was found.
                Int32 FirstLineEnd = 0;
                // A reused counter: layout markers found, then content-type markers found, then a
                // Find result during letter detection and the sub-marker test, then the number of
                // true marks at line starts.
                Int32 NumSubTask = 0;
                // Children counted for the current group. After the type branches it also moves
                // idQuestion past those children.
                Int32 NumLineChilrent = 0;
                // Number of fixed-position marks at line starts in the current question or child;
                // 0 skips the per-option fixed-mark scan entirely.
                Int32 NumFixedPos = 0;
                // Labels of options marked true, appended in label order. Example: marks before a
                // and c give "ac".
                String arrPos = "";
                // Reset to true before each check and cleared as soon as any option is found
                // marked correct.
                bool noCorrect = true;
                // The list is rebuilt from scratch on every call. Entry index equals question
                // index, which the indexed writes below rely on.
                MainContexts.TempQuestionList = new List<TempQuestionTable>();
                // Whitespace-only text counts as empty: the method returns false before any marker
                // search, with TempQuestionList already empty.
                if (_txSourceAllQuestion.CtlText.Trim() == "")
                {
                    LogErr = "IGNOREERROR: Fail to create file because content of file is empty!!!";

                    return false;
                }
                // Collects every question start. Because of the end sentinel, _ArrFind1.Length - 1
                // is the question count.
                if (CountContent(_txSourceAllQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar, ref _ArrFind1))
                {
                    // CountContent returns true or throws, so only this Length test decides. No
                    // start marker at a line start leaves nothing to parse.
                    if (_ArrFind1.Length == 0)
                    {
                        LogErr = "IGNOREERROR: Fail to create file because your file is wrong content!!!";
                        return false;
                    }
                }
                // A questionMaxNumber of 0 means process every question found. A larger value than
                // the count would read past the sentinel.
                if (questionMaxNumber == 0)
                {
                    // Example: start markers at 0, 80 and 200 in a 300-character source give
                    // _ArrFind1 {0, 80, 200, 300} and questionMaxNumber 3.
                    questionMaxNumber = _ArrFind1.Length - 1;
                }
                String strUnicode = "";
                // idQuestion is also advanced inside the body past group children, so one pass of
                // this loop can consume several questions from the source.
                for (int idQuestion = 0; idQuestion < questionMaxNumber; idQuestion++)
                {
                    // arrPos2 holds the offsets of the first hard and the first soft break; the
                    // child scans below reuse it for each child.
                    int[] arrPos2 = new int[2];    //position Long and Other
                    // Both counters are reset for each question so that a previous group's child
                    // count does not move idQuestion again.
                    FirstLineEnd = 0;
                    NumLineChilrent = 0;
                    //GET 1 QUESTION FROM LIST QUESTION
                    _txSourceAllQuestion.SelStart = _ArrFind1[idQuestion];
                    // Each question runs from its own marker to the next marker, or to the
                    // sentinel for the last one.
                    _txSourceAllQuestion.SelLength = _ArrFind1[idQuestion + 1] - _ArrFind1[idQuestion];
                    // Format 5 with SaveToMemoryBuffer copies only the selection, keeping
                    // formatting. Loading it into _txContentOneQuestion lets later offsets start
                    // at 0 for this question alone.
                    strUnicode = _txSourceAllQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                    // _txContentOneQuestion is a scratch control: it holds the current question,
                    // later its stem and then each saved option in turn, so its content is valid
                    // only until the next load into it.
                    _txContentOneQuestion.ResetContents();
                    _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                    strUnicode = "";
                    //CHECK QUESTION_TYPE
                    if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                    {
                        int[] arrPos3 = new int[2];     //function check Long
                        _txContentOneQuestion.SelStart = 0;
                        // SelStart is reset before each Find so the search does not depend on
                        // where the last Find left the caret. arrPos2[0] is 0 here, so the search
                        // starts at the top of the question.
                        arrPos2[0] = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), arrPos2[0], 16);
                        _txContentOneQuestion.SelStart = 0;
                        arrPos2[1] = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), arrPos2[1], 16);
                        // FirstLineEnd is the end of the first line: the earlier of the first hard and
                        // first soft break. It stays 0 when there is no break, so no type marker
                        // can qualify.
                        if (arrPos2[0] > 0)
                        {
                            FirstLineEnd = arrPos2[0];
                        }
                        // Example: a hard break at 30 and a soft break at 18 give FirstLineEnd 18;
                        // a hard break at 30 with no soft break gives 30.
                        if (arrPos2[1] > 0 && (FirstLineEnd == 0 || FirstLineEnd > arrPos2[1]))
                        {
                            FirstLineEnd = arrPos2[1];
                        }
                        _txContentOneQuestion.SelStart = 0;
                        arrPos3[0] = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.LongQuesContentChar, arrPos3[0], 16);
                        NumSubTask = 0;
                        // Offset 0 is excluded, because the question start marker itself occupies
                        // it.
                        if (arrPos3[0] > 0 && FirstLineEnd > arrPos3[0])
                        {
                            NumSubTask++;
                            // QuesType is written to the shared session settings, so it steers the
                            // branches below and keeps its value after the call returns.
                            MainContexts.Info.G_Session.OptionProperties.QuesType = QuestionType.LONG_QUESTION;
                        }
                        _txContentOneQuestion.SelStart = 0;
                        arrPos3[1] = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, arrPos3[1], 16);
                        if (arrPos3[1] > 0 && FirstLineEnd > arrPos3[1])
                        {
                            NumSubTask++;
                            // If both markers are on the first line, QuesType ends as SUB_QUESTION
                            // here, but NumSubTask is 2 and the question is rejected just below.
                            MainContexts.Info.G_Session.OptionProperties.QuesType = QuestionType.SUB_QUESTION;
                        }
                        // No layout marker means a short question. Both the long and the sub
                        // marker on one line is a format error.
                        if (NumSubTask == 0)
                        {
                            MainContexts.Info.G_Session.OptionProperties.QuesType = QuestionType.SHORT_QUESTION;
                        }
                        else if (NumSubTask != 1)
                        {
                            // This returns without resetting TempQuestionList, so records already
                            // added for earlier questions stay in it, and the message carries no
                            // IGNOREERROR: prefix.
                            LogErr = "Error type file in question number " +
                                    Convert.ToString(idQuestion + 1) + ". Wrong line content!!";
                            return false;
                        }

                        int[] arrPos4 = new int[4];     //function check content type of question
                        NumSubTask = 0;
                        _txContentOneQuestion.SelStart = 0;
                        arrPos4[0] = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, arrPos4[0], 16);
                        // A type marker counts only after offset 0 and before FirstLineEnd; the
                        // same text further down the question is ignored. Example: FirstLineEnd 12
                        // accepts a marker at 5 and ignores one at 40.
                        if (arrPos4[0] > 0 && FirstLineEnd > arrPos4[0])
                        {
                            NumSubTask++;
                            MainContexts.Info.G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TracNghiem;
                        }
                        _txContentOneQuestion.SelStart = 0;
                        arrPos4[1] = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.DKQuesContentChar, arrPos4[1], 16);
                        if (arrPos4[1] > 0 && FirstLineEnd > arrPos4[1])
                        {
                            NumSubTask++;
                            MainContexts.Info.G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.DienKhuyet;
                        }
                        _txContentOneQuestion.SelStart = 0;
                        arrPos4[2] = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.CDQuesContentChar, arrPos4[2], 16);
                        if (arrPos4[2] > 0 && FirstLineEnd > arrPos4[2])
                        {
                            NumSubTask++;
                            MainContexts.Info.G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.CapDoi;
                        }
                        _txContentOneQuestion.SelStart = 0;
                        arrPos4[3] = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TLQuesContentChar, arrPos4[3], 16);
                        if (arrPos4[3] > 0 && FirstLineEnd > arrPos4[3])
                        {
                            NumSubTask++;
                            // Each hit overwrites QuesContentType, but more than one hit is
                            // rejected below, so only a lone marker decides the content type.
                            MainContexts.Info.G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TuLuan;
                        }
                        // No content-type marker defaults to multiple choice (TracNghiem). More
                        // than one is a format error.
                        if (NumSubTask == 0)
                        {
                            // The default is written to the session as well, so every branch test
                            // below reads TracNghiem for this question.
                            MainContexts.Info.G_Session.OptionProperties.QuesContentType = QuestionContentTypeEnum.TracNghiem;
                        }
                        else if (NumSubTask != 1)
                        {
                            // Same early return as the layout error: no IGNOREERROR: prefix, and
                            // the list keeps the records built so far.
                            LogErr = "Error type file in question number " +
                                    Convert.ToString(idQuestion + 1) + ". Wrong line content!!";
                            return false;
                        }
                    }

                    //Check noi dung cau hoi
                    //---------------------------------------------------------------------------------
                    //						CAU HOI TRAC NGHIEM
                    //---------------------------------------------------------------------------------
                    if (MainContexts.Info.G_Session.OptionProperties.QuesContentType ==
                        QuestionContentTypeEnum.TracNghiem)
                    {
                        //CAU HOI TRAC NGHIEM THUONG/CAU HOI TRAC NGHIEM CON
                        if (MainContexts.Info.G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            //CAU HOI TRAC NGHIEM THUONG
                            if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                //XAC DINH VA PHAN CHIA LINE CUA CAU HOI TRAC NGHIEM LA CHU THUONG/CHU HOA/KY TU
                                NumSubTask = 0;
                                // Guesses the option-letter style from the first hit: the
                                // configured letter, then "A", then "b". The guess is written back
                                // to the shared settings, so it carries over to later questions.
                                NumSubTask =
                                    _txContentOneQuestion.Find(
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, 0, 16);
                                // This Find is not limited to line starts, so any later occurrence
                                // of the configured letter keeps it; with "a" configured, a stem
                                // containing "what" is enough. A result of 0 also counts as not
                                // found, since offset 0 holds the start marker.
                                if (NumSubTask <= 0)
                                {
                                    NumSubTask = _txContentOneQuestion.Find("A", 0, 16);
                                    if (NumSubTask <= 0)
                                    {
                                        NumSubTask = _txContentOneQuestion.Find("b", 0, 16);
                                        if (NumSubTask > 0)
                                        {
                                            // When none of the three letters is found,
                                            // StartAnswerChar keeps its previous value and the
                                            // switch below uses that.
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "b";
                                        }
                                    }
                                    else
                                    {
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "A";
                                    }
                                }
                            }
                            // Builds the nine labels from the start letter. Example: "b" yields b
                            // through j. Any other value leaves arrListChar as an earlier question
                            // in this call set it, or nine nulls before any question set it.
                            switch (MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar)
                            {
                                case "a":

                                    arrListChar[0] = "a";
                                    arrListChar[1] = "b";
                                    arrListChar[2] = "c";
                                    arrListChar[3] = "d";
                                    arrListChar[4] = "e";
                                    arrListChar[5] = "f";
                                    arrListChar[6] = "g";
                                    arrListChar[7] = "h";
                                    arrListChar[8] = "i";
                                    break;
                                case "A":

                                    arrListChar[0] = "A";
                                    arrListChar[1] = "B";
                                    arrListChar[2] = "C";
                                    arrListChar[3] = "D";
                                    arrListChar[4] = "E";
                                    arrListChar[5] = "F";
                                    arrListChar[6] = "G";
                                    arrListChar[7] = "H";
                                    arrListChar[8] = "I";
                                    break;
                                case "b":

                                    arrListChar[0] = "b";
                                    arrListChar[1] = "c";
                                    arrListChar[2] = "d";
                                    arrListChar[3] = "e";
                                    arrListChar[4] = "f";
                                    arrListChar[5] = "g";
                                    arrListChar[6] = "h";
                                    arrListChar[7] = "i";
                                    arrListChar[8] = "j";
                                    break;
                            }
                            arrLocation = new int[0];
                            //Check noi dung cau hoi: check bat dau noi dung cau hoi (#5)
                            if (_txContentOneQuestion.CtlText.Trim() == "")
                            {
                                // Question numbers in messages are 1-based: idQuestion 4 is
                                // reported as question number 5.
                                if (idQuestion == 0)
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because First question is empty!!";
                                }
                                else
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is empty!!!";
                                }
                                MainContexts.TempQuestionList =
                                new List<TempQuestionTable>();
                                return false;
                            }
                            NumSubTask = 0;
                            // NumSubTask here counts true-answer marks. The -1 drops
                            // CountContent's end sentinel.
                            if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar, ref _ArrFind3))
                            {
                                // An empty result means no true mark at a line start. Example:
                                // hits {12, 40, 90} give NumSubTask 2.
                                if (_ArrFind3.Length == 0)
                                {
                                    NumSubTask = 0;
                                }
                                else
                                {
                                    NumSubTask = _ArrFind3.Length - 1;
                                }
                            }
                            else
                            {
                                LogErr = "IGNOREERROR: Wrong type of content is True answers in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                                 new List<TempQuestionTable>();
                                return false;
                            }
                            NumFixedPos = 0;
                            // NumFixedPos here counts fixed-position (locked) marks, not correct
                            // answers.
                            if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar, ref _ArrFind4))
                            {
                                if (_ArrFind4.Length == 0)
                                {
                                    NumFixedPos = 0;
                                }
                                else
                                {
                                    // Example: one fixed mark at 25 in a 90-character question
                                    // gives {25, 90} and NumFixedPos 1.
                                    NumFixedPos = _ArrFind4.Length - 1;
                                }
                            }
                            else
                            {
                                LogErr = "IGNOREERROR: Wrong type of content is Locked answers in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                                 new List<TempQuestionTable>();
                                return false;
                            }
                            // arrLocation receives the line-start hits of the first label in the
                            // whole question, closed by its length; the first hit is taken as the
                            // start of the first option.
                            if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                            {
                                LogErr = "IGNOREERROR: Wrong type of content is True answers in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                    new List<TempQuestionTable>();
                                return false;
                            }

                            // If no option label starts a line, the first option may carry a true
                            // mark directly before its letter, so the joined mark plus letter is
                            // searched. With no true marks at all the question is rejected.
                            if (arrLocation.Length == 0)
                            {

                                // With no true marks at all, the joined mark-and-label form cannot
                                // exist either, so the question fails here without a second
                                // search.
                                if (NumSubTask == 0)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers in question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             ". Please you check format true_answer!!!";
                                    MainContexts.TempQuestionList =
                                    new List<TempQuestionTable>();
                                    return false;
                                }
                                // Example: with a one-character mark, the two-character joined
                                // string is searched; a hit is a first option written with its
                                // true mark in front of the label.
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is answers in question number " +
                                             Convert.ToString(idQuestion + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }


                                if (arrLocation.Length == 0)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers in question number " +
                                             Convert.ToString(idQuestion + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }
                            }

                            // A true or fixed mark just before the first label belongs to the first
                            // option, not to the stem.
                            TestFileEngine.IncludeFirstAnswerMarks(_txContentOneQuestion, arrLocation);
                            // The answer block runs from the first option and its marks to just
                            // before the second label hit (arrLocation[1]). When only one label
                            // exists, arrLocation[1] is the sentinel.
                            _txContentOneQuestion.SelStart = arrLocation[0];
                            // Example: {40, 100} gives SelLength 59, covering 40 through 98; the
                            // character at 99, just before the sentinel, is left out of the block.
                            _txContentOneQuestion.SelLength = (arrLocation[1] - (arrLocation[0] + 1));
                            // Loading the cut into the second scratch control makes the label
                            // offsets found below relative to the block, which begins at 0.
                            strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                            _txContentOneAnswer.ResetContents();
                            _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                            strUnicode = "";

                            //Neu check noi dung ra noi dung thi ngay bat dau phan noi dung
                            if (_txContentOneAnswer.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong type of content question!!!";
                            }

                            //Neu la cau hoi tracnghiem thuong
                            if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                // Sets the stem selection: it skips the start marker and any
                                // content-type marker, then ends before the first option label.
                                if (_txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, 0, 16) != -1)
                                {
                                    // Example: StartContentChar, TN marker and StartAnswerChar
                                    // lengths 1, 2 and 1 with the first label at 30 give SelStart
                                    // 3 and SelLength 27, ending just before 30. Every branch ends
                                    // the stem at arrLocation[0] + StartContentChar.Length -
                                    // StartAnswerChar.Length.
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length -
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                                }
                                else
                                {
                                    // Without a TN marker only the start marker is skipped.
                                    // Example: lengths 1 and 1 with the label at 30 give SelStart
                                    // 1 and SelLength 29.
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                }
                            }
                            else
                            {
                                // With auto-detection off, no TN marker is looked for, so any TN
                                // marker text at the top stays inside the stem.
                                _txContentOneQuestion.SelStart =
                                    MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                _txContentOneQuestion.SelLength =
                                    arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                            }

                            //Check huy bo noi dung 4 hang logic phan dau cau hoi
                            if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                Int32 LocationPos1 = 0;
                                Int32 LocationPos2 = 0;
                                // Both searches start at offset 0 and find the first hard and the
                                // first soft break of the question.
                                LocationPos1 = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                LocationPos2 = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                // The soft break replaces the hard one only when the hard-break
                                // result is larger. With no hard break LocationPos1 stays -1 and
                                // nothing is cleared, even if a soft break exists.
                                if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                {
                                    LocationPos1 = LocationPos2;
                                }
                                if (LocationPos1 != -1 && LocationPos1 != -2)
                                {
                                    // Example: first break at 12 and label at 30 with both marker
                                    // lengths 1: SelStart 13 and SelLength 30 - 1 - 13 + 1 = 17,
                                    // covering 13 through 29, the same stem end as before.
                                    LocationPos1 = LocationPos1 + 1;
                                    _txContentOneQuestion.SelStart = LocationPos1;
                                    _txContentOneQuestion.SelLength = arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length - LocationPos1 +
                                                                      MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                    // Zero or less means the first label sits on the first line or
                                    // right after it, so no stem text is left once that line is
                                    // dropped.
                                    if (_txContentOneQuestion.SelLength <= 0)
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " Wrong content!!!";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;

                                    }
                                }
                            }

                            //Check noi dung ten phan cau tra loi
                            arrLocation = new int[9];   //line starts of answer
                            arrLocationSub3 = new bool[9];    //true answer
                            arrLocationSub4 = new bool[9];  //fix pos answer
                            arrPos = "";
                            // Labels must appear in order from the first one. The scan stops at
                            // the first missing label, so "a, b, d" gives two options. At most
                            // nine are read.
                            for (int i = 0; i < arrListChar.Length; i++)
                            {
                                // Each pass rescans the whole option block for one label and keeps
                                // only its first line-start hit, arrLocationSub[0]. Example: label
                                // "b" hit at 25 and again at 60 keeps 25.
                                if (CountContent(_txContentOneAnswer, arrListChar[i], ref arrLocationSub) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers - Answers " + Convert.ToString(i + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }
                                else
                                {
                                    if (arrLocationSub.Length == 0)
                                    {
                                        break;
                                    }
                                    // Resize to i + 1 trims the nine preset slots, so after label
                                    // i arrLocation holds exactly one offset for each label found
                                    // so far.
                                    arrListChar2[i] = arrListChar[i];
                                    Array.Resize(ref arrLocation, i + 1);
                                    arrLocation[i] = arrLocationSub[0];    //gan vi tri chu cai
                                    arrLocationSub3[i] = false;     //gan dap an sai

                                    arrLocationSub4[i] = true;      //gan vi tri khong bi khoa

                                    // Runs only when the question has true marks at line starts;
                                    // otherwise every option keeps the false set just above and
                                    // only the first-option rule below can mark one correct.
                                    if (NumSubTask != 0)      //kiem tra xem co phai dang noi dung dap an true/false ko
                                    {
                                        // The true-mark scan is repeated over the whole block for
                                        // every label, and arrPos gains the label at most once per
                                        // option because of the break below.
                                        if (CountContent(_txContentOneAnswer, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar, ref arrLocationSub))
                                        {

                                            if (arrLocationSub.Length != 0)
                                            {
                                                // The last entry of arrLocationSub is the block
                                                // length, which lies past every label, so the
                                                // sentinel cannot satisfy the proximity test.
                                                for (int k = 0; k < arrLocationSub.Length; k++)
                                                {
                                                    // An option is marked correct or locked when a mark
                                                    // starts within two characters before its label.
                                                    // This allows a mark directly before the letter, or
                                                    // with one space between.
                                                    if (arrLocationSub[k] < arrLocation[i] && (arrLocationSub[k] + 2) >= arrLocation[i])
                                                    {
                                                        arrLocationSub3[i] = true;
                                                        arrPos += arrListChar[i];
                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogErr = "IGNOREERROR: Wrong type of content is True answers";
                                            MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                            return false;
                                        }
                                    }

                                    // Runs only when the question has fixed-position marks at line
                                    // starts; otherwise every option keeps true in
                                    // arrLocationSub4.
                                    if (NumFixedPos != 0)
                                    {
                                        if (CountContent(_txContentOneAnswer, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar, ref arrLocationSub))
                                        {
                                            if (arrLocationSub.Length != 0 && arrLocationSub.Length != 0)
                                            {
                                                for (int k = 0; k < arrLocationSub.Length; k++)
                                                {
                                                    // Example: a fixed mark at 40 with the label at 41
                                                    // or 42 matches; with the label at 43 it does not.
                                                    if (arrLocationSub[k] < arrLocation[i] && (arrLocationSub[k] + 2) >= arrLocation[i])
                                                    {
                                                        // false here is the value the record's FixApos slot
                                                        // receives for a marked option.
                                                        arrLocationSub4[i] = false;

                                                        break;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            LogErr = "IGNOREERROR: Wrong type of content is True answers";
                                            MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                            return false;
                                        }
                                    }
                                }
                            }

                            // With no option marked correct, the first option becomes the correct
                            // one.
                            noCorrect = true;
                            for (int i = 0; i < arrLocation.Length; i++)
                            {

                                if (arrLocationSub3[i])
                                {
                                    noCorrect = false;
                                    break;
                                }
                            }
                            if (noCorrect)
                            {
                                arrLocationSub3[0] = true;
                            }

                            // arrListChar2 holds the labels found in this pass. A mismatch can
                            // only come from stale entries left by an earlier question with more
                            // options.
                            for (int i = 0; i < arrLocation.Length; i++)
                            {
                                if (arrListChar[i] != arrListChar2[i])
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is wrong content of character answer" +
                                             arrListChar[i];
                                    MainContexts.TempQuestionList =
                                    new List<TempQuestionTable>();
                                    return false;
                                }
                            }

                            //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                            if (arrLocation.Length > 0)
                            {
                                Array.Resize(ref arrLocation, arrLocation.Length + 1);
                                arrLocation[arrLocation.Length - 1] = _txContentOneAnswer.CtlText.Length;
                            }

                            //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                            for (int i = 0; i < arrLocation.Length - 1; i++)
                            {
                                for (int j = i + 1; j < arrLocation.Length; j++)
                                {
                                    if (arrLocation[i] > arrLocation[j])
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " is wrong content of location answer";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;
                                    }
                                }
                            }
                            //Xac dinh vi tri cau hoi con trong cau hoi cha
                            for (int i = 0; i < arrLocation.Length - 1; i++)
                            {
                                // The option text starts after its label. A true or fixed mark
                                // belonging to the next option is cut off the end so it does not
                                // leak into this option's text.
                                _txContentOneAnswer.SelStart = arrLocation[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                // i < Length - 2 means the next entry is a real label. The last
                                // option runs to the sentinel and is not trimmed.
                                if (i < arrLocation.Length - 2)
                                {
                                    if (arrLocationSub3[i + 1] == true)
                                    {
                                        _txContentOneAnswer.SelLength = _txContentOneAnswer.SelLength - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar.Length;
                                    }
                                    if (arrLocationSub4[i + 1] == false)
                                    {
                                        _txContentOneAnswer.SelLength = _txContentOneAnswer.SelLength - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar.Length;
                                    }
                                }

                                switch (i)
                                {
                                    // The first option also creates the record, saving the stem
                                    // selection that was set above. The Add and the indexed write
                                    // that follows keep list index equal to idQuestion.
                                    case 0:
                                        // The stem selection set above is still on
                                        // _txContentOneQuestion; this save has to come before the
                                        // control is reused for the option checks below, which
                                        // replace its content.
                                        String strQuestionContent = "";
                                        strQuestionContent = _txContentOneQuestion.SaveToMemoryBuffer(strQuestionContent, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strQuestionContent, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is wrong content of line 1!!!";
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        MainContexts.TempQuestionList.Add(new TempQuestionTable());
                                        Random random = new Random();
                                        MainContexts.TempQuestionList[idQuestion] = new TempQuestionTable();
                                        // The QID is a random value, so it is not unique or
                                        // stable. Example: question 3 with Next returning 50 gives
                                        // 3*50+1 = 151.
                                        MainContexts.TempQuestionList[idQuestion].QID = (idQuestion + 1) * random.Next(200) + 1;
                                        MainContexts.TempQuestionList[idQuestion].QName = "Question_" + Convert.ToString(idQuestion + 1);
                                        MainContexts.TempQuestionList[idQuestion].Complexity = 1;

                                        if (NumSubTask == 0)
                                        {
                                            // With no true marks in the question, CorrectPos is
                                            // the first label itself: "a", "A" or "b" for the
                                            // three letter sets.
                                            MainContexts.TempQuestionList[idQuestion].CorrectPos = arrListChar[0]
                                                .Substring(0, 1);
                                        }
                                        else
                                        {
                                            // CorrectPos is the run of correct labels, such as
                                            // "ac".
                                            MainContexts.TempQuestionList[idQuestion].CorrectPos = arrPos.Replace(" ", "");
                                        }

                                        if (MainContexts.Info.G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.TracNghiem)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.TracNghiem;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                                        }

                                        // Convert.ToByte throws OverflowException for values
                                        // outside 0 to 255, and the outer catch wraps it into the
                                        // method's own exception.
                                        MainContexts.TempQuestionList[idQuestion].CategoryAnswer = Convert.ToByte(MainContexts.Info.G_Session.OptionProperties.QuesCategoryContentType);

                                        // MCType 2 and AType 1 are shared by every choice, fill-in
                                        // and matching record here. NSubtask 1 is the short-record
                                        // value; a group parent instead gets its child count after
                                        // its children are read.
                                        MainContexts.TempQuestionList[idQuestion].MCType = 2;
                                        MainContexts.TempQuestionList[idQuestion].AType = 1;
                                        MainContexts.TempQuestionList[idQuestion].NSubtask = 1;
                                        MainContexts.TempQuestionList[idQuestion].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                                        // Content is the stem RTF saved above, not the whole
                                        // question with its options.
                                        MainContexts.TempQuestionList[idQuestion].Content = strQuestionContent;
                                        strQuestionContent = "";
                                        MainContexts.TempQuestionList[idQuestion].MCAnswer = 1;
                                        if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                                        {
                                            MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                                        }
                                        // Choice, fill-in and matching records take the session's
                                        // TimeExcute, while group parents and every essay record
                                        // get 1.
                                        MainContexts.TempQuestionList[idQuestion].Timer = MainContexts.Info.G_Session.OptionProperties.TimeExcute;
                                        // Any Difficulty other than EASY or MEDIUM is stored as
                                        // DIFFICULT.
                                        if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.EASY;
                                        }
                                        else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.MEDIUM;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.DIFFICULT;
                                        }

                                        MainContexts.TempQuestionList[idQuestion].Answer = "";
                                        MainContexts.TempQuestionList[idQuestion].Solution = "";
                                        MainContexts.TempQuestionList[idQuestion].Dmax = 0;
                                        MainContexts.TempQuestionList[idQuestion].MediaFileName = "";
                                        MainContexts.TempQuestionList[idQuestion].FixSubQuestion = false;
                                        MainContexts.TempQuestionList[idQuestion].IsMedia = 0;
                                        // SkillID and CCMID are written only when the session
                                        // value is not 0; otherwise they stay as the new record
                                        // holds them.
                                        if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                                        }

                                        if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                                        }
                                        //Gan gia tri dap an 1
                                        MainContexts.TempQuestionList[idQuestion].Avalue1 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        // The flags copy index 0 of the per-option arrays, so
                                        // Acorrect1 is also true when no option carried a mark and
                                        // the first-option rule applied.
                                        MainContexts.TempQuestionList[idQuestion].Acorrect1 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos1 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        // Each option is loaded back into a control so its plain
                                        // text can be tested. An option that is blank once trimmed
                                        // rejects the whole file.
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue1, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Second option, label b, B or c by letter set. Slots are
                                    // filled by index, so this case runs only if the first label
                                    // was found before it.
                                    case 1:
                                        MainContexts.TempQuestionList[idQuestion].Avalue2 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect2 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos2 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue2, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Third option: c, C or d. Each case stores the RTF first and
                                    // then checks it, and a failed check discards the whole list,
                                    // not only this record.
                                    case 2:
                                        MainContexts.TempQuestionList[idQuestion].Avalue3 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect3 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos3 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue3, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Fourth option: d, D or e. The check reloads the saved RTF
                                    // into _txContentOneQuestion, which no longer holds the stem
                                    // after case 0.
                                    case 3:
                                        MainContexts.TempQuestionList[idQuestion].Avalue4 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect4 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos4 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue4, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Fifth option: e, E or f. Its text runs from one past its
                                    // label to the next label, minus any mark that belongs to the
                                    // next option.
                                    case 4:
                                        MainContexts.TempQuestionList[idQuestion].Avalue5 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect5 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos5 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue5, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Sixth option: f, F or g; reached only after the five labels
                                    // before it were found in order.
                                    case 5:
                                        MainContexts.TempQuestionList[idQuestion].Avalue6 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect6 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos6 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue6, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Seventh option: g, G or h. Acorrect7 and FixApos7 come from
                                    // index 6 of the flag arrays.
                                    case 6:
                                        MainContexts.TempQuestionList[idQuestion].Avalue7 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect7 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos7 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue7, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Eighth option: h, H or i. A blank option here still discards
                                    // the seven options already stored.
                                    case 7:
                                        MainContexts.TempQuestionList[idQuestion].Avalue8 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect8 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos8 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue8, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    case 8:
                                        MainContexts.TempQuestionList[idQuestion].Avalue9 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        MainContexts.TempQuestionList[idQuestion].Acorrect9 = arrLocationSub3[i];
                                        MainContexts.TempQuestionList[idQuestion].FixApos9 = arrLocationSub4[i];
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue9, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                }
                            }
                            // ChoiceNumber is 0 on every short choice, fill-in and matching record
                            // this method writes.
                            MainContexts.TempQuestionList[idQuestion].ChoiceNumber = 0;
                            // NAnswer is the option count. It excludes the end sentinel.
                            MainContexts.TempQuestionList[idQuestion].NAnswer = (short)(arrLocation.Length - 1);
                        }
                        //CAU HOI TRAC NGHIEM CON
                        else
                        {
                            // Parent of a multiple-choice group: everything after the start, long
                            // and TN markers is the shared stem. The answer slots are left empty
                            // and the children become their own records.
                            strUnicode = "";
                            // Example: start, long and TN marker lengths 1, 2 and 2 give SelStart
                            // 5 and SelLength CtlText.Length - 5. The skip counts marker lengths
                            // only, so the stem starts cleanly after them when they stand together
                            // at the top.
                            _txContentOneQuestion.SelStart = MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.LongQuesContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                            _txContentOneQuestion.SelLength = _txContentOneQuestion.CtlText.Length - _txContentOneQuestion.SelStart;
                            strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                            _txContentOneAnswer.ResetContents();
                            // _txContentOneAnswer serves as scratch here: it holds the parent's
                            // shared stem, not an option block.
                            _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);

                            if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                Int32 LocationPos1 = 0;
                                Int32 LocationPos2 = 0;
                                Int32 LocationPos3 = _txContentOneAnswer.SelStart;
                                LocationPos1 = _txContentOneAnswer.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                LocationPos2 = _txContentOneAnswer.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                {
                                    LocationPos1 = LocationPos2;
                                }
                                // With a break found, only the text after it is kept and reloaded,
                                // and strUnicode, later stored as Content, holds that cleared
                                // text; without a break it keeps the first cut.
                                if (LocationPos1 != -1 && LocationPos1 != -2)
                                {
                                    LocationPos1 = LocationPos1 + 1;
                                    _txContentOneAnswer.SelStart = LocationPos1;
                                    _txContentOneAnswer.SelLength = _txContentOneAnswer.CtlText.Length - _txContentOneAnswer.SelStart;

                                    strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                    _txContentOneAnswer.ResetContents();
                                    _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                                }
                            }
                            // Checked after any clearing, so a parent whose text is only its first
                            // line fails here.
                            if (_txContentOneAnswer.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Wrong Content of line 4 in question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong content of line 1!!!";
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            // The list holds idQuestion entries before this Add, so the new entry
                            // lands at idQuestion.
                            MainContexts.TempQuestionList.Add(new TempQuestionTable());
                            Random random = new Random();
                            MainContexts.TempQuestionList[idQuestion] = new TempQuestionTable();
                            MainContexts.TempQuestionList[idQuestion].QID = (idQuestion + 1) * random.Next(200) + 1;
                            MainContexts.TempQuestionList[idQuestion].QName = "Question_" + Convert.ToString(idQuestion + 1);
                            // Group parents and long essays get Complexity 2; short records and
                            // essay children get 1.
                            MainContexts.TempQuestionList[idQuestion].Complexity = 2;
                            MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.TracNghiem;
                            // Content is the stem RTF left in strUnicode by the cut above.
                            MainContexts.TempQuestionList[idQuestion].Content = strUnicode;
                            strUnicode = "";
                            MainContexts.TempQuestionList[idQuestion].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                            if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                            {
                                MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                            }
                            else
                            {
                                MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                            }
                            // Timer is 1 here rather than the session's TimeExcute.
                            MainContexts.TempQuestionList[idQuestion].Timer = 1;
                            if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.EASY;
                            }
                            else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.MEDIUM;
                            }
                            else
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.DIFFICULT;
                            }
                            MainContexts.TempQuestionList[idQuestion].Solution = "";
                            MainContexts.TempQuestionList[idQuestion].Dmax = 0;
                            MainContexts.TempQuestionList[idQuestion].MediaFileName = "";
                            MainContexts.TempQuestionList[idQuestion].FixSubQuestion = false;
                            MainContexts.TempQuestionList[idQuestion].IsMedia = 0;
                            // The parent holds no options: all nine FixApos slots are true, and
                            // the Avalue and Acorrect slots below are blank and false.
                            MainContexts.TempQuestionList[idQuestion].FixApos1 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos2 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos3 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos4 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos5 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos6 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos7 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos8 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos9 = true;
                            if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                            {
                                MainContexts.TempQuestionList[idQuestion].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                            }

                            if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                            {
                                MainContexts.TempQuestionList[idQuestion].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                            }
                            MainContexts.TempQuestionList[idQuestion].Avalue1 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue2 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue3 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue4 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue5 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue6 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue7 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue8 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue9 = "";
                            MainContexts.TempQuestionList[idQuestion].Acorrect1 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect2 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect3 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect4 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect5 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect6 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect7 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect8 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect9 = false;
                            // A starts at the parent and moves one question forward per pass; each
                            // child found is written at its own index A.
                            Int32 A = idQuestion;
                            bool reachedEnd = false;
                            NumLineChilrent = 0;
                            // Scans the following questions and counts those whose first line
                            // carries the sub-question marker. The first question without it ends
                            // the group.
                            while (reachedEnd == false)    //thuc hien so sanh de xac dinh so cau hoi con trong cau hoi cha
                            {
                                A++;
                                // A is the child's index. Stopping at Length - 1 keeps _ArrFind1[A
                                // + 1] within the sentinel.
                                if (A >= _ArrFind1.Length - 1)
                                {
                                    reachedEnd = true;
                                    break;
                                }
                                // Re-cuts the next question from the source control into the
                                // scratch control, replacing the parent's text, which is no longer
                                // needed once its record is filled.
                                _txSourceAllQuestion.SelStart = _ArrFind1[A];
                                _txSourceAllQuestion.SelLength = _ArrFind1[A + 1] - _ArrFind1[A];
                                strUnicode = _txSourceAllQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                _txContentOneQuestion.ResetContents();
                                _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                strUnicode = "";

                                //Check loai cau hoi
                                _txContentOneQuestion.SelStart = 0;
                                // FirstLineEnd is renewed for each segment, so no line end is kept
                                // from the previous one.
                                FirstLineEnd = 0;
                                // Same first-line rule as for the parent, recomputed from offset 0
                                // of this segment.
                                arrPos2[0] = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), 0, 16);
                                _txContentOneQuestion.SelStart = 0;
                                arrPos2[1] = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), 0, 16);
                                if (arrPos2[0] > 0)
                                {
                                    FirstLineEnd = arrPos2[0];
                                }
                                if (arrPos2[1] > 0 && (FirstLineEnd == 0 || FirstLineEnd > arrPos2[1]))
                                {
                                    FirstLineEnd = arrPos2[1];
                                }
                                // NumSubTask briefly holds the sub marker's offset. A marker at 0
                                // or on a later line does not count, and with no line break
                                // FirstLineEnd is 0, so nothing qualifies.
                                NumSubTask = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, 0, 16);
                                if (NumSubTask > 0 && NumSubTask < FirstLineEnd)  //neu la cau hoi con
                                {
                                    NumLineChilrent++;
                                }
                                else
                                {
                                    // The flag value does not matter since break leaves the loop
                                    // at once. The segment that ended the group is handled by the
                                    // outer loop on a later pass.
                                    reachedEnd = false;
                                    break;
                                }
                                //Xac dinh bat dau noi dung cau trac nghiem cha

                                if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                                {
                                    //XAC DINH VA PHAN CHIA LINE CUA CAU HOI TRAC NGHIEM LA CHU THUONG/CHU HOA/KY TU
                                    NumSubTask = 0;
                                    NumSubTask =
                                        _txContentOneQuestion.Find(
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, 0, 16);
                                    if (NumSubTask <= 0)
                                    {
                                        NumSubTask = _txContentOneQuestion.Find("A", 0, 16);
                                        if (NumSubTask <= 0)
                                        {
                                            NumSubTask = _txContentOneQuestion.Find("b", 0, 16);
                                            if (NumSubTask > 0)
                                            {
                                                MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "b";
                                            }
                                        }
                                        else
                                        {
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "A";
                                        }
                                    }
                                }
                                // Same label table as for a short question, rebuilt for the
                                // child's letter set.
                                switch (MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar)
                                {
                                    case "a":

                                        arrListChar[0] = "a";
                                        arrListChar[1] = "b";
                                        arrListChar[2] = "c";
                                        arrListChar[3] = "d";
                                        arrListChar[4] = "e";
                                        arrListChar[5] = "f";
                                        arrListChar[6] = "g";
                                        arrListChar[7] = "h";
                                        arrListChar[8] = "i";
                                        break;
                                    case "A":

                                        arrListChar[0] = "A";
                                        arrListChar[1] = "B";
                                        arrListChar[2] = "C";
                                        arrListChar[3] = "D";
                                        arrListChar[4] = "E";
                                        arrListChar[5] = "F";
                                        arrListChar[6] = "G";
                                        arrListChar[7] = "H";
                                        arrListChar[8] = "I";
                                        break;
                                    case "b":

                                        arrListChar[0] = "b";
                                        arrListChar[1] = "c";
                                        arrListChar[2] = "d";
                                        arrListChar[3] = "e";
                                        arrListChar[4] = "f";
                                        arrListChar[5] = "g";
                                        arrListChar[6] = "h";
                                        arrListChar[7] = "i";
                                        arrListChar[8] = "j";
                                        break;
                                }
                                arrLocation = new int[0];
                                //Check noi dung cau hoi: check bat dau noi dung cau hoi (#5)
                                if (_txContentOneQuestion.CtlText.Trim() == "")
                                {
                                    if (A == 0)
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because First question is empty!!";
                                    }
                                    else
                                    {
                                        // Child messages report A + 1, the child's own 1-based
                                        // position in the source.
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(A + 1) +
                                                 " is empty!!!";
                                    }
                                    MainContexts.TempQuestionList =
                                    new List<TempQuestionTable>();
                                    return false;
                                }
                                NumSubTask = 0;
                                // Counts true marks in the child alone; the count decides whether
                                // the child's options are scanned for marks.
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar, ref _ArrFind3))
                                {
                                    if (_ArrFind3.Length == 0)
                                    {
                                        NumSubTask = 0;
                                    }
                                    else
                                    {
                                        NumSubTask = _ArrFind3.Length - 1;
                                    }
                                }
                                else
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is True answers in question number " +
                                             Convert.ToString(A + 1);
                                    MainContexts.TempQuestionList =
                                                     new List<TempQuestionTable>();
                                    return false;
                                }
                                NumFixedPos = 0;
                                // Same fixed-mark count as for a short question, taken over the
                                // child's text.
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar, ref _ArrFind4))
                                {
                                    if (_ArrFind4.Length == 0)
                                    {
                                        NumFixedPos = 0;
                                    }
                                    else
                                    {
                                        NumFixedPos = _ArrFind4.Length - 1;
                                    }
                                }
                                else
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is Locked answers in question number " +
                                             Convert.ToString(A + 1);
                                    MainContexts.TempQuestionList =
                                                     new List<TempQuestionTable>();
                                    return false;
                                }
                                // First-label hits within the child, closed by the child's length.
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is True answers in question number " +
                                             Convert.ToString(A + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }

                                if (arrLocation.Length == 0)
                                {

                                    if (NumSubTask == 0)
                                    {
                                        LogErr = "IGNOREERROR: Wrong content of answers in question number " +
                                                 Convert.ToString(A + 1) +
                                                 ". Please you check format true_answer!!!";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;
                                    }
                                    if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                                    {
                                        LogErr = "IGNOREERROR: Wrong type of content is answers in question number " +
                                                 Convert.ToString(A + 1);
                                        MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                        return false;
                                    }


                                    if (arrLocation.Length == 0)
                                    {
                                        LogErr = "IGNOREERROR: Wrong content of answers in question number " +
                                                 Convert.ToString(A + 1);
                                        MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                        return false;
                                    }
                                }

                                TestFileEngine.IncludeFirstAnswerMarks(_txContentOneQuestion, arrLocation);
                                // Same option-block cut as the short path, made on the child's
                                // text.
                                _txContentOneQuestion.SelStart = arrLocation[0];
                                _txContentOneQuestion.SelLength = (arrLocation[1] - (arrLocation[0] + 1));
                                strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                _txContentOneAnswer.ResetContents();
                                _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                                strUnicode = "";

                                //Neu check noi dung ra noi dung thi ngay bat dau phan noi dung
                                if (_txContentOneAnswer.CtlText.Trim() == "")
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(A + 1) +
                                             " is wrong type of content question!!!";
                                }

                                //Neu la cau hoi tracnghiem thuong
                                if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                                {
                                    // A TN marker in the child is skipped as in a short question;
                                    // the sub marker is not part of this skip.
                                    if (_txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar, 0, 16) != -1)
                                    {
                                        _txContentOneQuestion.SelStart =
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;

                                        _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TNQuesContentChar.Length;
                                    }
                                    else
                                    {
                                        _txContentOneQuestion.SelStart =
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                        _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                    }
                                }
                                else
                                {
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                    arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                }

                                //Check huy bo noi dung 4 hang logic phan dau cau hoi
                                if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                                {
                                    Int32 LocationPos1 = 0;
                                    Int32 LocationPos2 = 0;
                                    LocationPos1 = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                    LocationPos2 = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                    if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                    {
                                        LocationPos1 = LocationPos2;
                                    }
                                    // Unlike the parent, the child's stem is cut out and reloaded
                                    // here, so its text is tested directly instead of through the
                                    // selection length.
                                    if (LocationPos1 != -1 && LocationPos1 != -2)
                                    {
                                        // Example: break at 10 and label at 40 with both marker
                                        // lengths 1: SelStart 11 and SelLength 40 - 1 - 11 + 1 =
                                        // 29.
                                        LocationPos1 = LocationPos1 + 1;
                                        _txContentOneQuestion.SelStart = LocationPos1;
                                        _txContentOneQuestion.SelLength = arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length - LocationPos1 +
                                                                          MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;
                                        strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                        // The raw length is tested here; the trimmed test after
                                        // both branches also catches a whitespace-only stem.
                                        if (_txContentOneQuestion.CtlText.Length <= 0)
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(A + 1) +
                                                     " Wrong content!!!";
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;

                                        }
                                    }
                                }
                                else
                                {
                                    // Without first-line clearing, only the sub-question marker's
                                    // length is skipped past the current selection start.
                                    _txContentOneQuestion.SelStart =
                                        _txContentOneQuestion.SelStart +
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.SubQuesContentChar.Length;
                                    _txContentOneQuestion.SelLength =
                                        _txContentOneQuestion.SelLength -
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.SubQuesContentChar.Length;
                                    strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                    _txContentOneQuestion.ResetContents();
                                    _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                }
                                // In both branches strUnicode now holds the child's stem RTF; case
                                // 0 below stores it as Content without saving the stem a second
                                // time.
                                if (_txContentOneQuestion.CtlText.Trim() == "")
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(A + 1) +
                                             " is wrong content of line 1!!!";
                                    MainContexts.TempQuestionList =
                                                   new List<TempQuestionTable>();
                                    return false;
                                }


                                //Check noi dung ten phan cau tra loi
                                arrLocation = new int[9];   //line starts of answer
                                arrLocationSub3 = new bool[9];    //true answer
                                arrLocationSub4 = new bool[9];  //fix pos answer
                                arrPos = "";
                                // Same label scan as the short path, over the child's option block
                                // in _txContentOneAnswer.
                                for (int i = 0; i < arrListChar.Length; i++)
                                {
                                    if (CountContent(_txContentOneAnswer, arrListChar[i], ref arrLocationSub) == false)
                                    {
                                        LogErr = "IGNOREERROR: Wrong content of answers - Answers " + Convert.ToString(i + 1);
                                        MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                        return false;
                                    }
                                    else
                                    {
                                        if (arrLocationSub.Length == 0)
                                        {
                                            break;
                                        }
                                        arrListChar2[i] = arrListChar[i];
                                        Array.Resize(ref arrLocation, i + 1);
                                        arrLocation[i] = arrLocationSub[0];    //gan vi tri chu cai
                                        arrLocationSub3[i] = false;     //gan dap an sai

                                        arrLocationSub4[i] = true;      //gan vi tri khong bi khoa

                                        if (NumSubTask != 0)      //kiem tra xem co phai dang noi dung dap an true/false ko
                                        {
                                            if (CountContent(_txContentOneAnswer, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar, ref arrLocationSub))
                                            {

                                                if (arrLocationSub.Length != 0)
                                                {
                                                    for (int k = 0; k < arrLocationSub.Length; k++)
                                                    {
                                                        if (arrLocationSub[k] < arrLocation[i] && (arrLocationSub[k] + 2) >= arrLocation[i])
                                                        {
                                                            arrLocationSub3[i] = true;
                                                            arrPos += arrListChar[i];
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                LogErr = "IGNOREERROR: Wrong type of content is True answers";
                                                MainContexts.TempQuestionList =
                                                    new List<TempQuestionTable>();
                                                return false;
                                            }
                                        }

                                        if (NumFixedPos != 0)
                                        {
                                            if (CountContent(_txContentOneAnswer, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar, ref arrLocationSub))
                                            {
                                                if (arrLocationSub.Length != 0 && arrLocationSub.Length != 0)
                                                {
                                                    for (int k = 0; k < arrLocationSub.Length; k++)
                                                    {
                                                        if (arrLocationSub[k] < arrLocation[i] && (arrLocationSub[k] + 2) >= arrLocation[i])
                                                        {
                                                            arrLocationSub4[i] = false;

                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                LogErr = "IGNOREERROR: Wrong type of content is True answers";
                                                MainContexts.TempQuestionList =
                                                    new List<TempQuestionTable>();
                                                return false;
                                            }
                                        }
                                    }
                                }

                                // A child with no option marked correct gets its first option as
                                // correct, as short questions do.
                                noCorrect = true;
                                for (int i = 0; i < arrLocation.Length; i++)
                                {

                                    if (arrLocationSub3[i])
                                    {
                                        noCorrect = false;
                                        break;
                                    }
                                }
                                if (noCorrect)
                                {
                                    arrLocationSub3[0] = true;
                                }

                                // Labels must match in order, as for short questions.
                                for (int i = 0; i < arrLocation.Length; i++)
                                {
                                    if (arrListChar[i] != arrListChar2[i])
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(A + 1) +
                                                 " is wrong content of character answer" +
                                                 arrListChar[i];
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;
                                    }
                                }

                                //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                                if (arrLocation.Length > 0)
                                {
                                    Array.Resize(ref arrLocation, arrLocation.Length + 1);
                                    arrLocation[arrLocation.Length - 1] = _txContentOneAnswer.CtlText.Length;
                                }

                                //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                                for (int i = 0; i < arrLocation.Length - 1; i++)
                                {
                                    for (int j = i + 1; j < arrLocation.Length; j++)
                                    {
                                        if (arrLocation[i] > arrLocation[j])
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(A + 1) +
                                                     " is wrong content of location answer";
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                    }
                                }
                                //Xac dinh vi tri cau hoi con trong cau hoi cha
                                for (int i = 0; i < arrLocation.Length - 1; i++)
                                {
                                    // Each option is cut and trimmed of the next option's marks,
                                    // as in the short path.
                                    _txContentOneAnswer.SelStart = arrLocation[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                    _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                    if (i < arrLocation.Length - 2)
                                    {
                                        if (arrLocationSub3[i + 1] == true)
                                        {
                                            _txContentOneAnswer.SelLength = _txContentOneAnswer.SelLength - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar.Length;
                                        }
                                        if (arrLocationSub4[i + 1] == false)
                                        {
                                            _txContentOneAnswer.SelLength = _txContentOneAnswer.SelLength - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.AnswerFixedPosChar.Length;
                                        }
                                    }

                                    switch (i)
                                    {
                                        case 0:

                                            // Each child gets its own record at index A, so list
                                            // index still equals question number.
                                            MainContexts.TempQuestionList.Add(new TempQuestionTable());
                                            random = new Random();
                                            MainContexts.TempQuestionList[A] = new TempQuestionTable();
                                            MainContexts.TempQuestionList[A].QID = (A + 1) * random.Next(200) + 1;
                                            // Unlike other records, the QName prefix goes through
                                            // Engine.convertString with the session font's CharSet
                                            // before the number is appended.
                                            MainContexts.TempQuestionList[A].QName = Engine.convertString
                                                ("Question_",
                                                TABLECODE.UniCode,
                                                MainContexts.Info.G_Session.UserFont.CharSet) + Convert.ToString(A + 1);
                                            // Same CorrectPos rule as short questions, from the
                                            // child's own marks.
                                            if (NumSubTask == 0)
                                            {
                                                MainContexts.TempQuestionList[A].CorrectPos =
                                                    arrListChar[0]
                                                    .Substring(0, 1);
                                            }
                                            else
                                            {
                                                MainContexts.TempQuestionList[A].CorrectPos =
                                                    arrPos
                                                         .Replace(" ", "");
                                            }

                                            if (MainContexts.Info.G_Session.OptionProperties.QuesContentType ==
                                                QuestionContentTypeEnum.TracNghiem)
                                            {
                                                MainContexts.TempQuestionList[A].ContentType = (short)QuestionContentTypeEnum.TracNghiem;
                                            }
                                            else
                                            {
                                                MainContexts.TempQuestionList[A].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                                            }
                                            // Children get the same MCType and AType as short
                                            // records, but Complexity, NSubtask and CategoryAnswer
                                            // are not set here.
                                            MainContexts.TempQuestionList[A].MCType = 2;
                                            MainContexts.TempQuestionList[A].AType = 1;
                                            MainContexts.TempQuestionList[A].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                                            // Content is the child's stem held in strUnicode since
                                            // the stem cut above.
                                            MainContexts.TempQuestionList[A].Content = strUnicode;
                                            strUnicode = "";
                                            MainContexts.TempQuestionList[A].MCAnswer = 1;
                                            if (MainContexts.Info.G_Session.OptionProperties.QuesQType ==
                                                QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                                            {
                                                MainContexts.TempQuestionList[A].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                            }
                                            else
                                            {
                                                MainContexts.TempQuestionList[A].QuestionType = (short)QuestionQTypeEnum.BaiTap;
                                                //mac dinh la kieu thực hành
                                            }
                                            // Children take TimeExcute like short records, unlike
                                            // their parent's fixed 1.
                                            MainContexts.TempQuestionList[A].Timer =
                                                MainContexts.Info.G_Session.OptionProperties.TimeExcute;
                                            if (MainContexts.Info.G_Session.OptionProperties.Difficulty ==
                                                DifficultyEnum.EASY)
                                            {
                                                MainContexts.TempQuestionList[A].DLevel = (short)DifficultyEnum.EASY;
                                            }
                                            else if (MainContexts.Info.G_Session.OptionProperties.Difficulty ==
                                                     DifficultyEnum.MEDIUM)
                                            {
                                                MainContexts.TempQuestionList[A].DLevel = (short)DifficultyEnum.MEDIUM;
                                            }
                                            else
                                            {
                                                MainContexts.TempQuestionList[A].DLevel = (short)DifficultyEnum.DIFFICULT;
                                            }

                                            MainContexts.TempQuestionList[A].Answer = "";
                                            MainContexts.TempQuestionList[A].Solution = "";
                                            MainContexts.TempQuestionList[A].Dmax = 0;
                                            MainContexts.TempQuestionList[A].MediaFileName = "";
                                            MainContexts.TempQuestionList[A].FixSubQuestion = false;
                                            MainContexts.TempQuestionList[A].IsMedia = 0;
                                            if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                            {
                                                MainContexts.TempQuestionList[A].SkillID =
                                                    MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                                            }

                                            if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                            {
                                                MainContexts.TempQuestionList[A].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                                            }
                                            //Gan gia tri dap an 1
                                            MainContexts.TempQuestionList[A].Avalue1 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect1 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos1 = arrLocationSub4[i];
                                            // NAnswer is set with the first option and again after
                                            // the loop, both times as the option count.
                                            MainContexts.TempQuestionList[A].NAnswer = (short)(arrLocation.Length - 1);
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue1, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Second option of the child: b, B or c. The check after
                                        // saving reloads the option into _txContentOneQuestion,
                                        // which no longer holds the child's stem.
                                        case 1:
                                            MainContexts.TempQuestionList[A].Avalue2 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect2 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos2 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue2, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Third option of the child: c, C or d. A blank option
                                        // discards every record built so far, the parent's
                                        // included.
                                        case 2:
                                            MainContexts.TempQuestionList[A].Avalue3 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect3 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos3 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue3, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Fourth option: d, D or e, from index 3 of the flag
                                        // arrays.
                                        case 3:
                                            MainContexts.TempQuestionList[A].Avalue4 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect4 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos4 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue4, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Fifth option: e, E or f. A missing earlier label ends
                                        // the scan before this index, so this case runs only after
                                        // four options.
                                        case 4:
                                            MainContexts.TempQuestionList[A].Avalue5 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect5 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos5 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue5, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Sixth option: f, F or g; its slot is written by index 5
                                        // of the flag arrays.
                                        case 5:
                                            MainContexts.TempQuestionList[A].Avalue6 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect6 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos6 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue6, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Seventh option: g, G or h, trimmed of the eighth
                                        // option's marks when there is one.
                                        case 6:
                                            MainContexts.TempQuestionList[A].Avalue7 =
                                                _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect7 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos7 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue7, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        // Eighth option: h, H or i.
                                        case 7:
                                            MainContexts.TempQuestionList[A].Avalue8 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect8 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos8 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue8, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                        case 8:
                                            MainContexts.TempQuestionList[A].Avalue9 = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                            MainContexts.TempQuestionList[A].Acorrect9 = arrLocationSub3[i];
                                            MainContexts.TempQuestionList[A].FixApos9 = arrLocationSub4[i];
                                            _txContentOneQuestion.ResetContents();
                                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Avalue9, 5, false);
                                            if (_txContentOneQuestion.CtlText.Trim() == "")
                                            {
                                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                         Convert.ToString(A + 1) +
                                                         " is empty content in answer " + Convert.ToString(i + 1);
                                                MainContexts.TempQuestionList =
                                                new List<TempQuestionTable>();
                                                return false;
                                            }
                                            break;
                                    }
                                }
                                MainContexts.TempQuestionList[A].ChoiceNumber = 0;
                                MainContexts.TempQuestionList[A].NAnswer = (short)(arrLocation.Length - 1);

                            }
                            // NSubtask on the parent holds how many children followed it.
                            MainContexts.TempQuestionList[idQuestion].NSubtask = (short)NumLineChilrent;
                        }
                    }
                    //---------------------------------------------------------------------------------
                    //						CAU HOI DIEN KHUYET
                    //---------------------------------------------------------------------------------
                    else if (MainContexts.Info.G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.DienKhuyet)
                    {
                        //CAU HOI DIEN KHUYET THUONG
                        if (MainContexts.Info.G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            // For fill-in and matching, detection counts line-start labels instead
                            // of using Find. It falls back from "a" to "A" to "b", and fails when
                            // none is present.
                            if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                //XAC DINH VA PHAN CHIA LINE CUA CAU HOI LA CHU THUONG/CHU HOA/KY TU

                                int[] arrFindTemp = new int[0];
                                // CountContent is used for its array only, as it returns true or
                                // throws. A line-start "a" anywhere in the question, stem
                                // included, selects the lowercase set.
                                CountContent(_txContentOneQuestion, "a", ref arrFindTemp);
                                if (arrFindTemp.Length <= 0)
                                {
                                    arrFindTemp = new int[0];
                                    CountContent(_txContentOneQuestion, "A", ref arrFindTemp);
                                    if (arrFindTemp.Length <= 0)
                                    {
                                        arrFindTemp = new int[0];
                                        CountContent(_txContentOneQuestion, "b", ref arrFindTemp);
                                        // Length above 0 means at least one hit plus the sentinel.
                                        if (arrFindTemp.Length > 0)
                                        {
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "b";
                                        }
                                        else
                                        {
                                            // When none of "a", "A" or "b" starts a line the file
                                            // is refused; the list is not reset on this path.
                                            LogErr = "IGNOREERROR . Cannot handle file! Cannot find chars -> or A";
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "A";

                                    }

                                }
                                else
                                {
                                    // Unlike multiple-choice detection, "a" is written back
                                    // explicitly, replacing any other configured start.
                                    MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "a";
                                }
                            }
                            // Same label table as multiple choice.
                            switch (MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar)
                            {
                                case "a":

                                    arrListChar[0] = "a";
                                    arrListChar[1] = "b";
                                    arrListChar[2] = "c";
                                    arrListChar[3] = "d";
                                    arrListChar[4] = "e";
                                    arrListChar[5] = "f";
                                    arrListChar[6] = "g";
                                    arrListChar[7] = "h";
                                    arrListChar[8] = "i";
                                    break;
                                case "A":

                                    arrListChar[0] = "A";
                                    arrListChar[1] = "B";
                                    arrListChar[2] = "C";
                                    arrListChar[3] = "D";
                                    arrListChar[4] = "E";
                                    arrListChar[5] = "F";
                                    arrListChar[6] = "G";
                                    arrListChar[7] = "H";
                                    arrListChar[8] = "I";
                                    break;
                                case "b":

                                    arrListChar[0] = "b";
                                    arrListChar[1] = "c";
                                    arrListChar[2] = "d";
                                    arrListChar[3] = "e";
                                    arrListChar[4] = "f";
                                    arrListChar[5] = "g";
                                    arrListChar[6] = "h";
                                    arrListChar[7] = "i";
                                    arrListChar[8] = "j";
                                    break;
                            }

                            //Check noi dung cau hoi: check bat dau noi dung cau hoi (#5)
                            if (_txContentOneQuestion.CtlText.Trim() == "")
                            {
                                if (idQuestion == 0)
                                {
                                    LogErr = "IGNOREERROR: Wrong Content of line 5 in First question";
                                }
                                else
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is empty!!!";
                                }
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            arrLocation = new int[0];
                            // First-label hits in the whole question, closed by its length; the
                            // first hit is taken as the first option.
                            if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                            {
                                LogErr = "IGNOREERROR: Wrong type of content is True answers in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }

                            // Unlike multiple choice, the joined mark-and-label search runs even
                            // when the question has no true marks.
                            if (arrLocation.Length == 0)
                            {
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is answers in question number " +
                                             Convert.ToString(idQuestion + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }

                                if (arrLocation.Length == 0)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers in question number " +
                                             Convert.ToString(idQuestion + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }
                            }

                            // No IncludeFirstAnswerMarks call precedes this cut, so the block
                            // starts exactly at the first label hit. Example: {30, 90} gives
                            // SelLength 59, covering 30 through 88.
                            _txContentOneQuestion.SelStart = arrLocation[0];
                            _txContentOneQuestion.SelLength = (arrLocation[1] - (arrLocation[0] + 1));
                            strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                            _txContentOneAnswer.ResetContents();
                            _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                            strUnicode = "";

                            //Neu check noi dung ra noi dung thi ngay bat dau phan noi dung
                            if (_txContentOneAnswer.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong type of content question!!!";
                            }

                            if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                // The DK marker is skipped as the TN marker is for multiple
                                // choice; the stem still ends at arrLocation[0] +
                                // StartContentChar.Length - StartAnswerChar.Length in every
                                // branch.
                                if (_txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.DKQuesContentChar, 0, 16) != -1)
                                {
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.DKQuesContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length -
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.DKQuesContentChar.Length;
                                }
                                else
                                {
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                }
                            }
                            else
                            {
                                _txContentOneQuestion.SelStart =
                                    MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                _txContentOneQuestion.SelLength =
                                    arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                            }

                            //Check huy bo noi dung 4 hang logic phan dau cau hoi
                            if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                Int32 LocationPos1 = 0;
                                Int32 LocationPos2 = 0;
                                LocationPos1 = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                LocationPos2 = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                {
                                    LocationPos1 = LocationPos2;
                                }
                                if (LocationPos1 != -1 && LocationPos1 != -2)
                                {
                                    LocationPos1 = LocationPos1 + 1;
                                    _txContentOneQuestion.SelStart = LocationPos1;
                                    _txContentOneQuestion.SelLength = arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length - LocationPos1 +
                                                                      MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                    // Zero or less means no stem is left once the first line is
                                    // dropped.
                                    if (_txContentOneQuestion.SelLength <= 0)
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " Wrong content!!!";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;

                                    }
                                }
                            }


                            // Fill-in options have no true or locked marks, so only their labels
                            // are collected.
                            arrLocation = new int[9];
                            arrPos = "";
                            //check noi dung da hay khong
                            for (int i = 0; i < arrListChar.Length; i++)
                            {
                                if (CountContent(_txContentOneAnswer, arrListChar[i], ref arrLocationSub) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers - Answers " + Convert.ToString(i + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }
                                else
                                {
                                    if (arrLocationSub.Length == 0)
                                    {
                                        break;
                                    }
                                    // Records the label and keeps its first hit; resizing to i + 1
                                    // trims the nine preset slots.
                                    arrListChar2[i] = arrListChar[i];
                                    Array.Resize(ref arrLocation, i + 1);
                                    arrLocation[i] = arrLocationSub[0];    //gan vi tri chu cai
                                }
                            }

                            // Same in-order label check as for multiple choice.
                            for (int i = 0; i < arrLocation.Length; i++)
                            {
                                if (arrListChar[i] != arrListChar2[i])
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is wrong content of character answer" +
                                             arrListChar[i];
                                    MainContexts.TempQuestionList =
                                    new List<TempQuestionTable>();
                                    return false;
                                }
                            }

                            //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                            if (arrLocation.Length > 0)
                            {
                                Array.Resize(ref arrLocation, arrLocation.Length + 1);
                                arrLocation[arrLocation.Length - 1] = _txContentOneAnswer.CtlText.Length;
                            }

                            //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                            for (int i = 0; i < arrLocation.Length - 1; i++)
                            {
                                for (int j = i + 1; j < arrLocation.Length; j++)
                                {
                                    if (arrLocation[i] > arrLocation[j])
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " is wrong content of location answer";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;
                                    }
                                }
                            }
                            //Xac dinh vi tri cau hoi con trong cau hoi cha
                            for (int i = 0; i < arrLocation.Length - 1; i++)
                            {
                                // Options run from one past the label to the next label, with no
                                // mark trimming. Example: {0, 30, 55} gives 1 through 29 and 31
                                // through 54.
                                _txContentOneAnswer.SelStart = arrLocation[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                switch (i)
                                {
                                    // As in multiple choice, the stem has to be saved before
                                    // _txContentOneQuestion is reused for the option checks below.
                                    case 0:
                                        strUnicode = "";
                                        strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is wrong content of line 1!!!";
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        // The list holds idQuestion entries before this Add.
                                        MainContexts.TempQuestionList.Add(new TempQuestionTable());
                                        Random random = new Random();
                                        MainContexts.TempQuestionList[idQuestion] = new TempQuestionTable();
                                        MainContexts.TempQuestionList[idQuestion].QID = (idQuestion + 1) * random.Next(200) + 1;
                                        MainContexts.TempQuestionList[idQuestion].QName = "Question_" + Convert.ToString(idQuestion + 1);
                                        MainContexts.TempQuestionList[idQuestion].Complexity = 1;
                                        // ContentType is fixed to DienKhuyet; no CorrectPos,
                                        // Acorrect or FixApos slots are written for fill-in
                                        // records.
                                        MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.DienKhuyet;
                                        MainContexts.TempQuestionList[idQuestion].MCType = 2;
                                        MainContexts.TempQuestionList[idQuestion].AType = 1;
                                        MainContexts.TempQuestionList[idQuestion].NSubtask = 1;
                                        MainContexts.TempQuestionList[idQuestion].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                                        // Content is the stem RTF just saved into strUnicode.
                                        MainContexts.TempQuestionList[idQuestion].Content = strUnicode;
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].MCAnswer = 1;
                                        if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                                        {
                                            MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                                        }
                                        MainContexts.TempQuestionList[idQuestion].Timer = MainContexts.Info.G_Session.OptionProperties.TimeExcute;
                                        if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.EASY;
                                        }
                                        else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.MEDIUM;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.DIFFICULT;
                                        }

                                        MainContexts.TempQuestionList[idQuestion].Answer = "";
                                        MainContexts.TempQuestionList[idQuestion].Solution = "";
                                        MainContexts.TempQuestionList[idQuestion].Dmax = 0;
                                        MainContexts.TempQuestionList[idQuestion].MediaFileName = "";
                                        MainContexts.TempQuestionList[idQuestion].FixSubQuestion = false;
                                        MainContexts.TempQuestionList[idQuestion].IsMedia = 0;
                                        if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                                        }

                                        if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                                        }
                                        // The option's RTF goes through _txContentOneQuestion only
                                        // to get its plain text; the RTF itself is not kept.
                                        strUnicode = "";
                                        strUnicode =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                        // Fill-in options are kept as trimmed plain text, not RTF.
                                        MainContexts.TempQuestionList[idQuestion].Avalue1 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        // The trimmed plain text is tested directly, so a
                                        // whitespace-only option fails.
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue1 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Second fill-in option: b, B or c, stored as trimmed plain
                                    // text like the first.
                                    case 1:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue2 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue2 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Third fill-in option: c, C or d. Its RTF replaces the
                                    // previous option in the scratch control before the text is
                                    // read.
                                    case 2:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue3 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue3 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Fourth fill-in option: d, D or e. A blank one discards every
                                    // record built so far in this call.
                                    case 3:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                        MainContexts.TempQuestionList[idQuestion].Avalue4 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue4 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Fifth fill-in option: e, E or f; reached only after four
                                    // labels were found in order.
                                    case 4:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue5 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue5 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Sixth fill-in option: f, F or g, cut from its label to the
                                    // seventh label or the block end.
                                    case 5:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue6 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue6 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Seventh fill-in option: g, G or h.
                                    case 6:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue7 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue7 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Eighth fill-in option: h, H or i.
                                    case 7:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue8 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue8 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    case 8:
                                        strUnicode = "";
                                        strUnicode = _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);

                                        MainContexts.TempQuestionList[idQuestion].Avalue9 =
                                            _txContentOneQuestion.CtlText.Trim();
                                        if (MainContexts.TempQuestionList[idQuestion].Avalue9 == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                }
                            }
                            // NAnswer is the count of labels found, excluding the sentinel.
                            MainContexts.TempQuestionList[idQuestion].ChoiceNumber = 0;
                            MainContexts.TempQuestionList[idQuestion].NAnswer = (short)(arrLocation.Length - 1);
                        }
                        else
                        {
                            // Only the short layout is accepted for fill-in questions.
                            LogErr = "IGNOREERROR: Wrong Content of line 5";
                            // Returns without adding a record or resetting the list.
                            return false;
                        }
                    }
                    else if (MainContexts.Info.G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.CapDoi)
                    {
                        // Matching pairs accept only the short layout.
                        if (MainContexts.Info.G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            //Neu tu dong tu tim ten cac tac chu
                            if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                //XAC DINH VA PHAN CHIA LINE CUA CAU HOI LA CHU THUONG/CHU HOA/KY TU
                                int[] arrFindTemp = new int[0];
                                // Same three-step letter detection as fill-in, over the whole
                                // question.
                                CountContent(_txContentOneQuestion, "a", ref arrFindTemp);
                                if (arrFindTemp.Length <= 0)
                                {
                                    arrFindTemp = new int[0];
                                    CountContent(_txContentOneQuestion, "A", ref arrFindTemp);
                                    if (arrFindTemp.Length <= 0)
                                    {
                                        arrFindTemp = new int[0];
                                        CountContent(_txContentOneQuestion, "b", ref arrFindTemp);
                                        if (arrFindTemp.Length > 0)
                                        {
                                            MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "b";
                                        }
                                        else
                                        {
                                            LogErr = "IGNOREERROR . Cannot handle file! Cannot find chars -> or A";
                                            return false;
                                        }
                                    }
                                    else
                                    {
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "A";

                                    }

                                }
                                else
                                {
                                    MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar = "a";
                                }
                            }

                            //Thiet lap ban dau ten cac tac chu
                            switch (MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar)
                            {
                                case "a":

                                    arrListChar[0] = "a";
                                    arrListChar[1] = "b";
                                    arrListChar[2] = "c";
                                    arrListChar[3] = "d";
                                    arrListChar[4] = "e";
                                    arrListChar[5] = "f";
                                    arrListChar[6] = "g";
                                    arrListChar[7] = "h";
                                    arrListChar[8] = "i";
                                    break;
                                case "A":

                                    arrListChar[0] = "A";
                                    arrListChar[1] = "B";
                                    arrListChar[2] = "C";
                                    arrListChar[3] = "D";
                                    arrListChar[4] = "E";
                                    arrListChar[5] = "F";
                                    arrListChar[6] = "G";
                                    arrListChar[7] = "H";
                                    arrListChar[8] = "I";
                                    break;
                                case "b":

                                    arrListChar[0] = "b";
                                    arrListChar[1] = "c";
                                    arrListChar[2] = "d";
                                    arrListChar[3] = "e";
                                    arrListChar[4] = "f";
                                    arrListChar[5] = "g";
                                    arrListChar[6] = "h";
                                    arrListChar[7] = "i";
                                    arrListChar[8] = "j";
                                    break;
                            }

                            //Check noi dung cau hoi: check bat dau noi dung cau hoi (#5)
                            if (_txContentOneQuestion.CtlText.Trim() == "")
                            {
                                if (idQuestion == 0)
                                {
                                    LogErr = "IGNOREERROR: Wrong Content of line 5 in First question";
                                }
                                else
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is empty!!!";
                                }
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            arrLocation = new int[0];
                            //phan tach noi dung tung dap an dua vao noi dung
                            if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                            {
                                LogErr = "IGNOREERROR: Wrong type of content is True answers in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }

                            if (arrLocation.Length == 0)
                            {
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TrueAnswerChar + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar, ref arrLocation) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is answers in question number " +
                                             Convert.ToString(idQuestion + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }

                                if (arrLocation.Length == 0)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers in question number " +
                                             Convert.ToString(idQuestion + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }
                            }

                            // A question with only one hit of the first label has no pair for
                            // it and is rejected.
                            if (arrLocation.Length < 3)
                            {
                                LogErr = "Error CapDoi file in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                return false;
                            }
                            // Example: {10, 60, 120} gives SelLength 109, covering 10 through 118,
                            // so both first-label items and everything up to the third hit or the
                            // end are in the block.
                            _txContentOneQuestion.SelStart = arrLocation[0];
                            // Matching pairs use arrLocation[2] as the block end, so the block
                            // covers the first two label hits.
                            _txContentOneQuestion.SelLength = (arrLocation[2] - (arrLocation[0] + 1));
                            strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                            _txContentOneAnswer.ResetContents();
                            _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                            strUnicode = "";

                            //Neu check noi dung ra noi dung thi ngay bat dau phan noi dung
                            if (_txContentOneAnswer.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong type of content question!!!";
                            }

                            if (MainContexts.Info.G_Session.OptionProperties.AutoFindQuesContent)
                            {
                                // The CD marker is skipped as the TN marker is for multiple
                                // choice.
                                if (_txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.CDQuesContentChar, 0, 16) != -1)
                                {
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.CDQuesContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length -
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.CDQuesContentChar.Length;
                                }
                                else
                                {
                                    _txContentOneQuestion.SelStart =
                                        MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                    _txContentOneQuestion.SelLength =
                                        arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                }
                            }
                            else
                            {
                                _txContentOneQuestion.SelStart =
                                    MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                _txContentOneQuestion.SelLength =
                                    arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                            }

                            //Check huy bo noi dung 4 hang logic phan dau cau hoi
                            if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                Int32 LocationPos1 = 0;
                                Int32 LocationPos2 = 0;
                                LocationPos1 = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                LocationPos2 = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                {
                                    LocationPos1 = LocationPos2;
                                }
                                if (LocationPos1 != -1 && LocationPos1 != -2)
                                {
                                    LocationPos1 = LocationPos1 + 1;
                                    _txContentOneQuestion.SelStart = LocationPos1;
                                    _txContentOneQuestion.SelLength = arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length - LocationPos1 +
                                                                      MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length;

                                    if (_txContentOneQuestion.SelLength <= 0)
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " Wrong content!!!";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;

                                    }
                                }
                            }

                            //Check noi dung co dung logic khong
                            arrLocation = new int[9];
                            // Starts with nine zero slots and is trimmed only when a label has a
                            // second hit, so a label with a single hit leaves its length out of
                            // step with arrLocation.
                            arrLocationSub2 = new int[9];
                            arrPos = "";

                            //check noi dung da hay khong
                            for (int i = 0; i < arrListChar.Length; i++)
                            {
                                // Each pass rescans the block for one label and keeps its first
                                // two line-start hits.
                                if (CountContent(_txContentOneAnswer, arrListChar[i], ref arrLocationSub) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong content of answers - Answers " + Convert.ToString(i + 1);
                                    MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                    return false;
                                }
                                else
                                {
                                    if (arrLocationSub.Length == 0)
                                    {
                                        break;
                                    }
                                    arrListChar2[i] = arrListChar[i];
                                    Array.Resize(ref arrLocation, i + 1);
                                    arrLocation[i] = arrLocationSub[0];    //gan vi tri bat dau chu cai
                                    // Each label is expected twice: once for the left item and
                                    // once for its pair. The second hit is kept in
                                    // arrLocationSub2. Length > 2 counts the sentinel, so it means
                                    // at least two real hits.
                                    if (arrLocationSub.Length > 2)
                                    {
                                        Array.Resize(ref arrLocationSub2, i + 1);
                                        arrLocationSub2[i] = arrLocationSub[1];    //gan vi tri bat dau chu cai pv
                                    }
                                }
                            }
                            // Every left item needs a matching pair. Counts that differ reject the
                            // question.
                            if (arrLocation.Length != arrLocationSub2.Length)
                            {
                                LogErr = "Error CapDoi file in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                return false;
                            }

                            // Same in-order label check as for the other types.
                            for (int i = 0; i < arrLocation.Length; i++)
                            {
                                if (arrListChar[i] != arrListChar2[i])
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is wrong content of character answer" +
                                             arrListChar[i];
                                    MainContexts.TempQuestionList =
                                    new List<TempQuestionTable>();
                                    return false;
                                }
                            }
                            //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                            if (arrLocation.Length > 0)
                            {
                                Array.Resize(ref arrLocation, arrLocation.Length + 1);
                                arrLocation[arrLocation.Length - 1] = _txContentOneAnswer.CtlText.Length;
                                Array.Resize(ref arrLocationSub2, arrLocationSub2.Length + 1);
                                arrLocationSub2[arrLocationSub2.Length - 1] = _txContentOneAnswer.CtlText.Length;
                            }

                            //Check  vi tri bat dau ra dap an trong noi dung cau hoi
                            for (int i = 0; i < arrLocation.Length - 1; i++)
                            {
                                for (int j = i + 1; j < arrLocation.Length; j++)
                                {
                                    if (arrLocation[i] > arrLocation[j])
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " is wrong content of location answer";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;
                                    }
                                }
                            }
                            //Xac dinh vi tri cau hoi con trong cau hoi cha
                            for (int i = 0; i < arrLocation.Length - 1; i++)
                            {
                                // Example: a at 0, second a at 8, b at 16, second b at 24 in a
                                // 32-character block: left a is 1 to 7, its pair 9 to 15, left b
                                // 17 to 23 and its pair 25 to 31.
                                _txContentOneAnswer.SelStart = arrLocation[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                // The left text ends where the same label appears again. The pair
                                // text then runs from there to the next label's first hit.
                                _txContentOneAnswer.SelLength = arrLocationSub2[i] - _txContentOneAnswer.SelStart;
                                switch (i)
                                {
                                    // The stem is saved first, before the scratch control is
                                    // reused for the item checks.
                                    case 0:
                                        strUnicode = "";
                                        strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                        if (_txContentOneQuestion.CtlText.Trim() == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is wrong content of line 1!!!";
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        MainContexts.TempQuestionList.Add(new TempQuestionTable());
                                        Random random = new Random();
                                        MainContexts.TempQuestionList[idQuestion] = new TempQuestionTable();
                                        MainContexts.TempQuestionList[idQuestion].QID = (idQuestion + 1) * random.Next(200) + 1;
                                        MainContexts.TempQuestionList[idQuestion].QName = "Question_" + Convert.ToString(idQuestion + 1);
                                        MainContexts.TempQuestionList[idQuestion].Complexity = 1;
                                        // ContentType is fixed to CapDoi; no CorrectPos, Acorrect
                                        // or FixApos slots are written for matching records.
                                        MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.CapDoi;
                                        MainContexts.TempQuestionList[idQuestion].MCType = 2;
                                        MainContexts.TempQuestionList[idQuestion].AType = 1;
                                        MainContexts.TempQuestionList[idQuestion].NSubtask = 1;
                                        MainContexts.TempQuestionList[idQuestion].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                                        MainContexts.TempQuestionList[idQuestion].Content = strUnicode;
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].MCAnswer = 1;
                                        if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                                        {
                                            MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                                        }
                                        MainContexts.TempQuestionList[idQuestion].Timer = MainContexts.Info.G_Session.OptionProperties.TimeExcute;
                                        if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.EASY;
                                        }
                                        else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.MEDIUM;
                                        }
                                        else
                                        {
                                            MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.DIFFICULT;
                                        }

                                        MainContexts.TempQuestionList[idQuestion].Answer = "";
                                        MainContexts.TempQuestionList[idQuestion].Solution = "";
                                        MainContexts.TempQuestionList[idQuestion].Dmax = 0;
                                        MainContexts.TempQuestionList[idQuestion].MediaFileName = "";
                                        MainContexts.TempQuestionList[idQuestion].FixSubQuestion = false;
                                        MainContexts.TempQuestionList[idQuestion].IsMedia = 0;
                                        if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                                        }

                                        if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                        {
                                            MainContexts.TempQuestionList[idQuestion].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                                        }
                                        strUnicode = "";
                                        // Avalue holds the left item's RTF and Pvalue its pair's.
                                        MainContexts.TempQuestionList[idQuestion].Avalue1 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue1, 5, false);
                                        // Unlike the other types, matching compares without Trim,
                                        // so whitespace-only text passes.
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        // The pair starts one past the label's second hit and runs
                                        // to the next label's first hit, or to the block end for
                                        // the last pair.
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue1 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue1,
                                            5, false);
                                        // Like the left item, the pair is tested without Trim.
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Second pair: b, B or c. Left item and pair each get their
                                    // own emptiness check.
                                    case 1:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue2 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue2, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue2 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue2,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Third pair: c, C or d; the selection is set twice, once for
                                    // each side.
                                    case 2:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue3 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue3, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue3 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue3,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Fourth pair: d, D or e.
                                    case 3:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue4 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue4, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue4 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue4,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Fifth pair: e, E or f.
                                    case 4:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue5 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue5, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue5 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue5,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Sixth pair: f, F or g.
                                    case 5:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue6 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue6, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue6 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue6,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Seventh pair: g, G or h.
                                    case 6:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue7 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue7, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue7 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue7,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    // Eighth pair: h, H or i.
                                    case 7:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue8 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue8, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue8 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue8,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                    case 8:
                                        strUnicode = "";
                                        MainContexts.TempQuestionList[idQuestion].Avalue9 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Avalue9, 5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        strUnicode = "";
                                        _txContentOneAnswer.SelStart = arrLocationSub2[i] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartAnswerChar.Length;
                                        _txContentOneAnswer.SelLength = arrLocation[i + 1] - _txContentOneAnswer.SelStart;
                                        MainContexts.TempQuestionList[idQuestion].Pvalue9 =
                                            _txContentOneAnswer.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                        _txContentOneQuestion.ResetContents();
                                        _txContentOneQuestion.LoadFromMemory(
                                            MainContexts.TempQuestionList[idQuestion].Pvalue9,
                                            5, false);
                                        if (_txContentOneQuestion.CtlText == "")
                                        {
                                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                     Convert.ToString(idQuestion + 1) +
                                                     " is empty content in answer " + Convert.ToString(i + 1);
                                            MainContexts.TempQuestionList =
                                            new List<TempQuestionTable>();
                                            return false;
                                        }
                                        break;
                                }
                            }
                            MainContexts.TempQuestionList[idQuestion].ChoiceNumber = 0;
                            // NAnswer is the number of pairs.
                            MainContexts.TempQuestionList[idQuestion].NAnswer = (short)(arrLocation.Length - 1);
                        }
                        else
                        {
                            // Only the short layout is accepted for matching questions.
                            LogErr = "IGNOREERROR: Wrong Content of line 5";
                            return false;
                        }
                    }
                    //---------------------------------------------------------------------------------
                    //                   CAU HOI TU LUAN
                    //---------------------------------------------------------------------------------
                    else if (MainContexts.Info.G_Session.OptionProperties.QuesContentType == QuestionContentTypeEnum.TuLuan)
                    {
                        // Essay questions check the whole cut question first, before the layout
                        // decides how it is split.
                        if (_txContentOneQuestion.CtlText.Trim() == "")
                        {
                            LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                     Convert.ToString(idQuestion + 1) +
                                     " is empty content in part 5!!!";
                            MainContexts.TempQuestionList =
                            new List<TempQuestionTable>();
                            return false;
                        }
                        // A short essay splits stem and model answer on
                        // StartQuesAnswerContentChar; a long one keeps all its text as the stem
                        // and reads children.
                        if (MainContexts.Info.G_Session.OptionProperties.QuesType == QuestionType.SHORT_QUESTION)
                        {
                            arrLocation = new int[0];
                            strUnicode = "";
                            // Essay: StartQuesAnswerContentChar splits the stem from the model
                            // answer. Without it the question is rejected.
                            if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar, ref arrLocation) == false)
                            {
                                LogErr = "IGNOREERROR: Wrong type of content is answers in question number " +
                                         Convert.ToString(idQuestion + 1);
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            // No answer marker at a line start: the short essay fails.
                            if (arrLocation.Length == 0)
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong content of line 5!!!";
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            // Same first-line clearing as the other types, but the stem ends
                            // before the answer marker.
                            if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                Int32 LocationPos1 = 0;
                                Int32 LocationPos2 = 0;
                                LocationPos1 = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                LocationPos2 = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                {
                                    LocationPos1 = LocationPos2;
                                }
                                if (LocationPos1 != -1 && LocationPos1 != -2)
                                {
                                    LocationPos1 = LocationPos1 + 1;
                                    _txContentOneQuestion.SelStart = LocationPos1;
                                    // Example: break at 12 and an answer marker of length 2 at 60:
                                    // SelStart 13 and SelLength 60 - 2 - 13 = 45, covering 13
                                    // through 57. Both branches end the stem at arrLocation[0] -
                                    // StartQuesAnswerContentChar.Length.
                                    _txContentOneQuestion.SelLength = arrLocation[0] - MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length - LocationPos1;
                                    if (_txContentOneQuestion.SelLength <= 0)
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " Wrong content!!!";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;

                                    }
                                }
                            }
                            else
                            {
                                // Skips the start and TL marker lengths. Example: lengths 1 and 2,
                                // marker of length 2 at 60: SelStart 3 and SelLength 60 - (3 + 2)
                                // = 55, covering 3 through 57.
                                _txContentOneQuestion.SelStart = MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TLQuesContentChar.Length;
                                _txContentOneQuestion.SelLength = arrLocation[0] - (_txContentOneQuestion.SelStart + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                            }
                            // The stem is saved from the selection the branch set and checked in
                            // the answer control.
                            strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                            _txContentOneAnswer.ResetContents();
                            _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                            if (_txContentOneAnswer.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong content of line 1!!!";
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            // The list holds idQuestion entries before this Add.
                            MainContexts.TempQuestionList.Add(new TempQuestionTable());
                            Random random = new Random();
                            MainContexts.TempQuestionList[idQuestion] = new TempQuestionTable();
                            MainContexts.TempQuestionList[idQuestion].QID = (idQuestion + 1) * random.Next(200) + 1;
                            MainContexts.TempQuestionList[idQuestion].QName = "Question_" + Convert.ToString(idQuestion + 1);
                            MainContexts.TempQuestionList[idQuestion].Complexity = 1;
                            MainContexts.TempQuestionList[idQuestion].CorrectPos = "";
                            MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                            MainContexts.TempQuestionList[idQuestion].MCType = 2;
                            // Essay records use AType 2 where choice records use 1; CorrectPos is
                            // empty.
                            MainContexts.TempQuestionList[idQuestion].AType = 2;
                            MainContexts.TempQuestionList[idQuestion].NSubtask = 1;
                            MainContexts.TempQuestionList[idQuestion].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                            MainContexts.TempQuestionList[idQuestion].Content = strUnicode;
                            strUnicode = "";
                            MainContexts.TempQuestionList[idQuestion].MCAnswer = 1;
                            if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                            {
                                MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                            }
                            else
                            {
                                MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                            }
                            // Essay records get Timer 1 rather than TimeExcute.
                            MainContexts.TempQuestionList[idQuestion].Timer = 1;
                            if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.EASY;
                            }
                            else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.MEDIUM;
                            }
                            else
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.DIFFICULT;
                            }

                            // The model answer runs from after its marker to the next marker hit,
                            // or to the sentinel.
                            _txContentOneQuestion.SelStart = arrLocation[0] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length;
                            // Example: marker of length 2 at 60 and a sentinel of 150: SelStart 62
                            // and SelLength 88, covering 62 through 149. A second answer marker at
                            // a line start would end the answer there instead.
                            _txContentOneQuestion.SelLength = arrLocation[1] - (arrLocation[0] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                            // Answer holds the model answer RTF; Solution stays empty.
                            MainContexts.TempQuestionList[idQuestion].Answer = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();

                            MainContexts.TempQuestionList[idQuestion].Solution = "";
                            MainContexts.TempQuestionList[idQuestion].Dmax = 0;
                            MainContexts.TempQuestionList[idQuestion].MediaFileName = "";
                            MainContexts.TempQuestionList[idQuestion].FixSubQuestion = false;
                            MainContexts.TempQuestionList[idQuestion].IsMedia = 0;
                            // An essay holds no options: every FixApos slot is true, and the
                            // Avalue and Acorrect slots are blank and false.
                            MainContexts.TempQuestionList[idQuestion].FixApos1 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos2 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos3 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos4 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos5 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos6 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos7 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos8 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos9 = true;
                            if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                            {
                                MainContexts.TempQuestionList[idQuestion].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                            }

                            if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                            {
                                MainContexts.TempQuestionList[idQuestion].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                            }
                            MainContexts.TempQuestionList[idQuestion].Avalue1 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue2 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue3 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue4 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue5 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue6 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue7 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue8 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue9 = "";
                            MainContexts.TempQuestionList[idQuestion].Acorrect1 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect2 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect3 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect4 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect5 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect6 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect7 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect8 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect9 = false;
                            // Reloads the saved answer so its plain text can be tested; a blank
                            // model answer rejects the file.
                            _txContentOneQuestion.ResetContents();
                            _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[idQuestion].Answer, 5, false);
                            if (_txContentOneQuestion.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong type of content question!!!";
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                        }
                        else if (MainContexts.Info.G_Session.OptionProperties.QuesType == QuestionType.LONG_QUESTION)
                        {
                            strUnicode = "";
                            //Check huy bo noi dung 4 hang logic phan dau cau hoi
                            if (MainContexts.Info.G_Session.OptionProperties.AutoClearFisrtLine)
                            {
                                Int32 LocationPos1 = 0;
                                Int32 LocationPos2 = 0;
                                Int32 LocationPos3 = _txContentOneQuestion.SelStart;
                                LocationPos1 = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), LocationPos1, 16);
                                LocationPos2 = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), LocationPos2, 16);
                                if (LocationPos2 != -1 && LocationPos2 != -2 && LocationPos1 > LocationPos2)
                                {
                                    LocationPos1 = LocationPos2;
                                }
                                if (LocationPos1 != -1 && LocationPos1 != -2)
                                {
                                    LocationPos1 = LocationPos1 + 1;
                                    _txContentOneQuestion.SelStart = LocationPos1;
                                    // Keeps everything after the first line to the end, so no
                                    // answer marker is needed in the parent.
                                    _txContentOneQuestion.SelLength = _txContentOneQuestion.CtlText.Length - _txContentOneQuestion.SelStart;
                                    if (_txContentOneQuestion.SelLength <= 0)
                                    {
                                        LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                                 Convert.ToString(idQuestion + 1) +
                                                 " Wrong content!!!";
                                        MainContexts.TempQuestionList =
                                        new List<TempQuestionTable>();
                                        return false;

                                    }
                                }
                            }
                            else
                            {
                                // Example: start, long and TL marker lengths 1, 2 and 2 give
                                // SelStart 5 and the rest of the text.
                                _txContentOneQuestion.SelStart = MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.LongQuesContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TLQuesContentChar.Length;
                                _txContentOneQuestion.SelLength = _txContentOneQuestion.CtlText.Length - _txContentOneQuestion.SelStart;
                            }
                            // The stem is saved from the selection just set and checked in the
                            // answer control.
                            strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                            _txContentOneAnswer.ResetContents();
                            _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                            if (_txContentOneAnswer.CtlText.Trim() == "")
                            {
                                LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                         Convert.ToString(idQuestion + 1) +
                                         " is wrong content of line 1!!!";
                                MainContexts.TempQuestionList =
                                               new List<TempQuestionTable>();
                                return false;
                            }
                            MainContexts.TempQuestionList.Add(new TempQuestionTable());
                            Random random = new Random();
                            MainContexts.TempQuestionList[idQuestion] = new TempQuestionTable();
                            MainContexts.TempQuestionList[idQuestion].QID = (idQuestion + 1) * random.Next(200) + 1;
                            MainContexts.TempQuestionList[idQuestion].QName = "Question_" + Convert.ToString(idQuestion + 1);
                            // Long essays get Complexity 2, like multiple-choice group parents.
                            MainContexts.TempQuestionList[idQuestion].Complexity = 2;
                            MainContexts.TempQuestionList[idQuestion].CorrectPos = "";
                            MainContexts.TempQuestionList[idQuestion].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                            MainContexts.TempQuestionList[idQuestion].MCType = 2;
                            MainContexts.TempQuestionList[idQuestion].AType = 2;
                            MainContexts.TempQuestionList[idQuestion].NSubtask = 1;
                            MainContexts.TempQuestionList[idQuestion].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                            MainContexts.TempQuestionList[idQuestion].Content = strUnicode;
                            strUnicode = "";
                            MainContexts.TempQuestionList[idQuestion].MCAnswer = 1;
                            if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                            {
                                MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                            }
                            else
                            {
                                MainContexts.TempQuestionList[idQuestion].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                            }
                            MainContexts.TempQuestionList[idQuestion].Timer = 1;
                            if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.EASY;
                            }
                            else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.MEDIUM;
                            }
                            else
                            {
                                MainContexts.TempQuestionList[idQuestion].DLevel = (short)DifficultyEnum.DIFFICULT;
                            }
                            // The parent has no model answer; each child carries its own.
                            MainContexts.TempQuestionList[idQuestion].Answer = "";
                            MainContexts.TempQuestionList[idQuestion].Solution = "";
                            MainContexts.TempQuestionList[idQuestion].Dmax = 0;
                            MainContexts.TempQuestionList[idQuestion].MediaFileName = "";
                            MainContexts.TempQuestionList[idQuestion].FixSubQuestion = false;
                            MainContexts.TempQuestionList[idQuestion].IsMedia = 0;
                            MainContexts.TempQuestionList[idQuestion].FixApos1 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos2 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos3 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos4 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos5 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos6 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos7 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos8 = true;
                            MainContexts.TempQuestionList[idQuestion].FixApos9 = true;
                            if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                            {
                                MainContexts.TempQuestionList[idQuestion].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                            }

                            if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                            {
                                MainContexts.TempQuestionList[idQuestion].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                            }
                            MainContexts.TempQuestionList[idQuestion].Avalue1 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue2 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue3 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue4 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue5 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue6 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue7 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue8 = "";
                            MainContexts.TempQuestionList[idQuestion].Avalue9 = "";
                            MainContexts.TempQuestionList[idQuestion].Acorrect1 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect2 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect3 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect4 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect5 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect6 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect7 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect8 = false;
                            MainContexts.TempQuestionList[idQuestion].Acorrect9 = false;
                            // Counts essay sub-questions the same way as the multiple-choice
                            // group, by checking for the sub marker on each following question's
                            // first line.
                            Int32 A = idQuestion;
                            bool reachedEnd = false;
                            NumLineChilrent = 0;
                            while (reachedEnd == false)    //thuc hien so sanh de xac dinh so cau hoi con trong cau hoi cha
                            {
                                A = A + 1;
                                // Same bound as the multiple-choice group: the scan stops at the
                                // last question in the source, whatever questionMaxNumber is.
                                if (A >= _ArrFind1.Length - 1)
                                {
                                    reachedEnd = true;
                                    break;
                                }
                                _txSourceAllQuestion.SelStart = _ArrFind1[A];
                                _txSourceAllQuestion.SelLength = _ArrFind1[A + 1] - _ArrFind1[A];
                                strUnicode = _txSourceAllQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                _txContentOneQuestion.ResetContents();
                                _txContentOneQuestion.LoadFromMemory(strUnicode, 5, false);
                                strUnicode = "";

                                //Check loai cau hoi
                                _txContentOneQuestion.SelStart = 0;
                                FirstLineEnd = 0;
                                arrPos2[0] = _txContentOneQuestion.Find(Convert.ToChar(10).ToString(), 0, 16);
                                _txContentOneQuestion.SelStart = 0;
                                arrPos2[1] = _txContentOneQuestion.Find(Convert.ToChar(11).ToString(), 0, 16);
                                if (arrPos2[0] > 0)
                                {
                                    FirstLineEnd = arrPos2[0];
                                }
                                if (arrPos2[1] > 0 && (FirstLineEnd == 0 || FirstLineEnd > arrPos2[1]))
                                {
                                    FirstLineEnd = arrPos2[1];
                                }
                                // Same sub-marker test as the multiple-choice group.
                                NumSubTask = _txContentOneQuestion.Find(MainContexts.Info.G_Session.OptionProperties.TextEditorChar.SubQuesContentChar, 0, 16);
                                if (NumSubTask > 0 && NumSubTask < FirstLineEnd)  //neu la cau hoi con
                                {
                                    NumLineChilrent++;
                                }
                                else
                                {
                                    reachedEnd = false;
                                    break;
                                }
                                //Xac dinh bat dau noi dung
                                arrLocation = new int[0];
                                strUnicode = "";
                                // Each child needs its own answer marker at a line start.
                                if (CountContent(_txContentOneQuestion, MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar, ref arrLocation) == false)
                                {
                                    LogErr = "IGNOREERROR: Wrong type of content is answers in question number " +
                                             Convert.ToString(A + 1);
                                    MainContexts.TempQuestionList =
                                                   new List<TempQuestionTable>();
                                    return false;
                                }
                                if (arrLocation.Length == 0)
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(A + 1) +
                                             " is wrong content of line 5!!!";
                                    MainContexts.TempQuestionList =
                                                   new List<TempQuestionTable>();
                                    return false;
                                }
                                //Cat noi dung phan cau hoi
                                _txContentOneQuestion.SelStart = MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar.Length + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.TLQuesContentChar.Length;
                                _txContentOneQuestion.SelLength = arrLocation[0] - (_txContentOneQuestion.SelStart + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                                strUnicode = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();
                                _txContentOneAnswer.ResetContents();
                                _txContentOneAnswer.LoadFromMemory(strUnicode, 5, false);
                                if (_txContentOneAnswer.CtlText.Trim() == "")
                                {
                                    // This message reports idQuestion + 1, the parent's number,
                                    // while the two before it report A + 1.
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is wrong content of line 1!!!";
                                    MainContexts.TempQuestionList =
                                                   new List<TempQuestionTable>();
                                    return false;
                                }
                                // The list holds A entries before this Add, so the child lands at
                                // A.
                                MainContexts.TempQuestionList.Add(new TempQuestionTable());
                                MainContexts.TempQuestionList[A] = new TempQuestionTable();
                                // A child reuses the QID of the record just before it, so every
                                // child carries the parent's QID. QName numbers children from 1
                                // within the group.
                                MainContexts.TempQuestionList[A].QID = MainContexts.TempQuestionList[A - 1].QID;
                                MainContexts.TempQuestionList[A].QName = "Question_" + Convert.ToString(A - idQuestion);
                                // Essay children get Complexity 1.
                                MainContexts.TempQuestionList[A].Complexity = 1;
                                MainContexts.TempQuestionList[A].CorrectPos = "";
                                MainContexts.TempQuestionList[A].ContentType = (short)QuestionContentTypeEnum.TuLuan;
                                MainContexts.TempQuestionList[A].MCType = 2;
                                MainContexts.TempQuestionList[A].AType = 2;
                                MainContexts.TempQuestionList[A].StoreType = (short)StoreTypeEnum.RTF_STORETYPE; //kieu RTF
                                MainContexts.TempQuestionList[A].Content = strUnicode;
                                strUnicode = "";
                                MainContexts.TempQuestionList[A].MCAnswer = 1;
                                if (MainContexts.Info.G_Session.OptionProperties.QuesQType == QuestionQTypeEnum.LyThuyet) //mac dinh la kieu ly thuyet
                                {
                                    MainContexts.TempQuestionList[A].QuestionType = (short)QuestionQTypeEnum.LyThuyet;
                                }
                                else
                                {
                                    MainContexts.TempQuestionList[A].QuestionType = (short)QuestionQTypeEnum.BaiTap; //mac dinh la kieu thực hành
                                }
                                MainContexts.TempQuestionList[A].Timer = 1;
                                if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.EASY)
                                {
                                    MainContexts.TempQuestionList[A].DLevel = (short)DifficultyEnum.EASY;
                                }
                                else if (MainContexts.Info.G_Session.OptionProperties.Difficulty == DifficultyEnum.MEDIUM)
                                {
                                    MainContexts.TempQuestionList[A].DLevel = (short)DifficultyEnum.MEDIUM;
                                }
                                else
                                {
                                    MainContexts.TempQuestionList[A].DLevel = (short)DifficultyEnum.DIFFICULT;
                                }

                                //Ghi noi dung cau hoi
                                _txContentOneQuestion.SelStart = arrLocation[0] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length;
                                _txContentOneQuestion.SelLength = arrLocation[1] - (arrLocation[0] + MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartQuesAnswerContentChar.Length);
                                MainContexts.TempQuestionList[A].Answer = _txContentOneQuestion.SaveToMemoryBuffer(strUnicode, 5, true).ToString();

                                MainContexts.TempQuestionList[A].Solution = "";
                                MainContexts.TempQuestionList[A].Dmax = 0;
                                MainContexts.TempQuestionList[A].MediaFileName = "";
                                MainContexts.TempQuestionList[A].FixSubQuestion = false;
                                MainContexts.TempQuestionList[A].IsMedia = 0;
                                MainContexts.TempQuestionList[A].FixApos1 = true;
                                MainContexts.TempQuestionList[A].FixApos2 = true;
                                MainContexts.TempQuestionList[A].FixApos3 = true;
                                MainContexts.TempQuestionList[A].FixApos4 = true;
                                MainContexts.TempQuestionList[A].FixApos5 = true;
                                MainContexts.TempQuestionList[A].FixApos6 = true;
                                MainContexts.TempQuestionList[A].FixApos7 = true;
                                MainContexts.TempQuestionList[A].FixApos8 = true;
                                MainContexts.TempQuestionList[A].FixApos9 = true;
                                if (MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList != 0)
                                {
                                    MainContexts.TempQuestionList[A].SkillID = MainContexts.Info.G_Session.OptionProperties.SkillList.IDSkillList;
                                }

                                if (MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi != 0)
                                {
                                    MainContexts.TempQuestionList[A].CCMID = MainContexts.Info.G_Session.OptionProperties.PhamViKienThuc.IDPvi;
                                }

                                MainContexts.TempQuestionList[A].Avalue1 = "";
                                MainContexts.TempQuestionList[A].Avalue2 = "";
                                MainContexts.TempQuestionList[A].Avalue3 = "";
                                MainContexts.TempQuestionList[A].Avalue4 = "";
                                MainContexts.TempQuestionList[A].Avalue5 = "";
                                MainContexts.TempQuestionList[A].Avalue6 = "";
                                MainContexts.TempQuestionList[A].Avalue7 = "";
                                MainContexts.TempQuestionList[A].Avalue8 = "";
                                MainContexts.TempQuestionList[A].Avalue9 = "";
                                MainContexts.TempQuestionList[A].Acorrect1 = false;
                                MainContexts.TempQuestionList[A].Acorrect2 = false;
                                MainContexts.TempQuestionList[A].Acorrect3 = false;
                                MainContexts.TempQuestionList[A].Acorrect4 = false;
                                MainContexts.TempQuestionList[A].Acorrect5 = false;
                                MainContexts.TempQuestionList[A].Acorrect6 = false;
                                MainContexts.TempQuestionList[A].Acorrect7 = false;
                                MainContexts.TempQuestionList[A].Acorrect8 = false;
                                MainContexts.TempQuestionList[A].Acorrect9 = false;
                                _txContentOneQuestion.ResetContents();
                                _txContentOneQuestion.LoadFromMemory(MainContexts.TempQuestionList[A].Answer, 5, false);
                                // This message also reports the parent's number.
                                if (_txContentOneQuestion.CtlText.Trim() == "")
                                {
                                    LogErr = "IGNOREERROR: Fail to create file because Question number " +
                                             Convert.ToString(idQuestion + 1) +
                                             " is wrong type of content question!!!";
                                    MainContexts.TempQuestionList =
                                                   new List<TempQuestionTable>();
                                    return false;
                                }
                            }
                            // The parent's NSubtask becomes its child count.
                            MainContexts.TempQuestionList[idQuestion].NSubtask = (short)NumLineChilrent;
                        }
                    }
                    // Skips over the children already handled, so the for loop's increment moves
                    // to the next parent.
                    if (NumLineChilrent > 0)
                    {
                        // Example: a parent at 2 with 3 children sets idQuestion to 5, and the
                        // loop's increment then moves to 6.
                        idQuestion = idQuestion + NumLineChilrent;
                    }
                }
                // Reaching this line means no check returned false; LogErr may still hold a
                // message that was set without returning, such as a blank option block.
                return true;
            }
            catch (Exception ex)
            {
                // Wraps every failure, including errors from CountContent, into one exception type
                // and keeps only the message.
                throw new Exception("CheckInportFile with Exception: " + ex.Message);
            }
        }

        /// <summary>
        /// Adds the content of test file entries to the end of the control. Only multiple-choice
        /// entries are added, and only when the editor is set to multiple choice. Always returns 0.
        /// </summary>
        public int CheckImportFileqbtToTextEditor(AxTXTextControl _AxTXTextControl, List<TestFileContent> _testFileContents)
        {
            return _CheckImportFileqbtToTextEditor(_AxTXTextControl, _testFileContents);
        }

        private int _CheckImportFileqbtToTextEditor(AxTXTextControl _AxTXTextControl, List<TestFileContent> _testFileContents)
        {
            // Puts the caret past the end, so each LoadFromMemory with true inserts at the
            // selection and appends instead of replacing.
            _AxTXTextControl.SelStart = _AxTXTextControl.CtlText.Length + 1;
            // The filter reads CurrentBatch's EditorSetting, not the session OptionProperties that
            // CheckLogicErrorFile uses.
            if (MainContexts.CurrentBatch.Settings.OptionSetting.EditorSetting.QuesContentType == QuestionContentTypeEnum.TracNghiem)
            {
                // Entries are appended in list order. A null list throws NullReferenceException
                // here when the batch is set to multiple choice.
                for (int i = 0; i < _testFileContents.Count; i++)
                {
                    // Only multiple-choice entries are considered; entries of other content types
                    // are skipped.
                    if (_testFileContents[i].ContentType == (int)QuestionContentTypeEnum.TracNghiem)
                    {
                        // An entry with MCType 1 is added only when AType is also 1. Any other
                        // MCType is always added.
                        if (_testFileContents[i].MCType == 1)
                        {
                            if (_testFileContents[i].AType == 1)
                            {
                                _AxTXTextControl.LoadFromMemory(
                                    _testFileContents[i].Content,
                                    5,
                                    true);
                            }
                        }
                        else
                        {
                            _AxTXTextControl.LoadFromMemory(
                                _testFileContents[i].Content,
                                5,
                                true);

                        }
                    }
                }
            }
            // The return value carries no count or status; it is 0 on every path that returns.
            return 0;
        }
    }
}
