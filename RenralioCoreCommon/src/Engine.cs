/*
 * Sets up the configuration folder, posts contact data, and builds and mixes tests.
 * GenerateTestFile cuts the bank rows into question units with Units and keeps the first ones.
 * MixerTestFile cuts a test's rows the same way, shuffles whole units and flattens them back. It
 * then permutes the answer slots of each multiple-choice question through the Answer class and
 * rebuilds that question's CorrectPos. Every shuffle draws from one Random shared under a lock.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Net;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;
using Renralio.Core.Common.TestFile;
using RENRALIO.Utils;

namespace Renralio.Core.Common
{
    public static class Engine
    {
        /// <summary>
        /// Shared by every Shuffle call; Random is not thread-safe, so all draws go through the
        /// lock in Shuffle.
        /// </summary>
        private static readonly Random random = new Random();

        /// <summary>
        /// Sets the session up and creates the configuration folder, so the next start is not a
        /// new user's.
        /// </summary>
        public static bool InitProject()
        {
            // CreateDirectory does nothing if the folder already exists and throws on failure, so
            // the method never returns false.
            Directory.CreateDirectory(MainContexts.CurrentBatch.Settings.ConfigurationFolder);
            return true;
        }

        /// <summary>
        /// Sends the usage report, with no contact, to the maker's contact service.
        /// </summary>
        public static void UpdateData()
        {
            UpdateData(new Contact());
        }

        /// <summary>
        /// Posts the contact and the OS name as an HTTP form to the contact service whose address
        /// the program's settings (ContactServiceUrl) give.
        /// </summary>
        public static void UpdateData(Contact contact)
        {
            // These keys are the field names the service receives, so renaming one changes the
            // request.
            NameValueCollection form = new NameValueCollection();
            form["PersonName"] = contact.PersonName;
            form["SchoolName"] = contact.SchoolName;
            form["Subject"] = contact.Subject;
            form["Content"] = contact.Content;
            form["Email"] = contact.Email;
            form["OSName"] = RENRALIO.Utils.OSInfo.OSInfo.GetOSName();
            using (WebClient client = new WebClient())
            {
                // UploadValues blocks until the response arrives and throws a WebException when
                // the request fails, which callers such as ContactUs catch.
                client.UploadValues(ConfigurationManager.AppSettings["ContactServiceUrl"], "POST", form);
            }
        }

        public static Font getSystemfont()
        {
            return SystemFonts.DefaultFont;
        }

        public static Font getUserfont()
        {
            return SystemFonts.DefaultFont;
        }

        /// <summary>
        /// The base test: the questions in order, at most maxQuestions of them, a group question
        /// counting once and keeping its sub-questions.
        /// </summary>
        public static TestFileInfo GenerateTestFile(List<TempQuestionTable> questions, int maxQuestions)
        {
            TestFileInfo testFile = new TestFileInfo();
            List<List<TempQuestionTable>> units = Units(questions);
            // maxQuestions limits units, not rows: with a limit of 2 and a group of three
            // sub-questions first, the test gets 4 + 1 = 5 rows. A limit of zero or less gives an
            // empty test.
            for (int i = 0; i < units.Count && i < maxQuestions; i++)
            {
                testFile.Questions.AddRange(units[i]);
            }
            return testFile;
        }

        /// <summary>
        /// A shuffled copy of the test's questions. Each multiple-choice question's answers that
        /// are not fixed in place move, each keeping its correct flag and pair value; when
        /// mixCorrectAnswers (cbMoTron) is false the correct answers keep their places too.
        /// mixQuestions (cbXaoTron) shuffles the questions, a group moving with its sub-questions.
        /// </summary>
        public static List<TempQuestionTable> MixerTestFile(TestFileInfo testFile, bool mixCorrectAnswers, bool mixQuestions)
        {
            // Units are formed before shuffling, so a group parent and its sub-questions stay
            // adjacent in the result.
            List<List<TempQuestionTable>> units = Units(ObjectCopier.Clone(testFile.Questions));
            if (mixQuestions)
            {
                Shuffle(units);
            }
            List<TempQuestionTable> questions = new List<TempQuestionTable>();
            foreach (List<TempQuestionTable> unit in units)
            {
                questions.AddRange(unit);
            }
            foreach (TempQuestionTable question in questions)
            {
                // Only multiple-choice questions with two or more answers have their answers
                // mixed.
                if (question.ContentType == (int)QuestionContentTypeEnum.TracNghiem && question.NAnswer > 1)
                {
                    MixAnswers(question, mixCorrectAnswers);
                }
            }
            return questions;
        }

        /// <summary>
        /// Maps the extension, compared case-insensitively, to a format code: .rtf gives 5, .doc
        /// and .docx give 9, and any other extension or none gives 1.
        /// </summary>
        public static int GetFormatFromExtension(string fileName)
        {
            switch ((Path.GetExtension(fileName) ?? string.Empty).ToLowerInvariant())
            {
                case ".rtf":
                    return 5;
                case ".doc":
                case ".docx":
                    return 9;
                default:
                    return 1;
            }
        }

        public static string convertString(string text, TABLECODE source, TABLECODE destination)
        {
            return FontConvert.Convert(text, source, destination);
        }

        /// <summary>
        /// Splits the rows into questions: a group parent (Complexity 2) takes its NSubtask
        /// sub-question rows with it.
        /// </summary>
        private static List<List<TempQuestionTable>> Units(List<TempQuestionTable> questions)
        {
            List<List<TempQuestionTable>> units = new List<List<TempQuestionTable>>();
            for (int i = 0; i < questions.Count; i++)
            {
                // A parent with Complexity 2 and NSubtask 2 at index 3 forms the unit of rows 3 to
                // 5, and the loop resumes at 6; a null NSubtask makes a group of one row. Near the
                // end Math.Min cuts the unit to the rows that are left, so the last group may be
                // short.
                int size = questions[i].Complexity == 2 ? 1 + (questions[i].NSubtask ?? 0) : 1;
                units.Add(questions.GetRange(i, Math.Min(size, questions.Count - i)));
                i += size - 1;
            }
            return units;
        }

        /// <summary>
        /// Reads up to nine slots into Answer objects and collects the indices that may move into
        /// free. It shuffles a copy of free into order and writes answers[order[i]] to slot
        /// free[i], which permutes only those slots. With free = [0, 2] and order = [2, 0], slots 0
        /// and 2 trade answers and slot 1 is untouched.
        /// </summary>
        private static void MixAnswers(TempQuestionTable question, bool mixCorrectAnswers)
        {
            // Capped at nine, the number of slots Answer maps.
            int count = Math.Min((int)question.NAnswer, 9);
            List<Answer> answers = new List<Answer>();
            List<int> free = new List<int>();
            for (int i = 0; i < count; i++)
            {
                // answers holds copies read before any write, so writing the slots in any order
                // never picks up a value already moved.
                answers.Add(Answer.Read(question, i));
                if (answers[i].FixApos && (mixCorrectAnswers || !answers[i].Acorrect)) free.Add(i);
            }
            List<int> order = new List<int>(free);
            Shuffle(order);
            for (int i = 0; i < free.Count; i++)
            {
                answers[order[i]].Write(question, free[i]);
            }
            // CorrectPos is rebuilt from the slots as written: correct answers in slots 1 and 3
            // give "bd", and no correct answer gives an empty string.
            question.CorrectPos = string.Empty;
            for (int i = 0; i < count; i++)
            {
                if (Answer.Read(question, i).Acorrect) question.CorrectPos += (char)('a' + i);
            }
        }

        /// <summary>
        /// Fisher–Yates shuffle in place: going from the end, each position swaps with a random one
        /// at or before it. For three items, i = 2 draws j in 0..2 and i = 1 draws j in 0..1. Lists
        /// of zero or one item are left as they are.
        /// </summary>
        internal static void Shuffle<T>(List<T> items)
        {
            lock (random)
            {
                for (int i = items.Count - 1; i > 0; i--)
                {
                    int j = random.Next(i + 1);
                    T item = items[i];
                    items[i] = items[j];
                    items[j] = item;
                }
            }
        }

        /// <summary>
        /// One answer slot of a question: its text, correct flag, fixed flag and pair value.
        /// </summary>
        internal sealed class Answer
        {
            public string Avalue;
            public bool Acorrect;
            public bool FixApos;
            public string Pvalue;

            /// <summary>
            /// Slots 0 to 7 map to fields 1 to 8, and every other slot, a negative one included,
            /// maps to field 9; this is why callers keep slots below nine.
            /// </summary>
            public static Answer Read(TempQuestionTable q, int slot)
            {
                switch (slot)
                {
                    case 0: return new Answer { Avalue = q.Avalue1, Acorrect = q.Acorrect1, FixApos = q.FixApos1, Pvalue = q.Pvalue1 };
                    case 1: return new Answer { Avalue = q.Avalue2, Acorrect = q.Acorrect2, FixApos = q.FixApos2, Pvalue = q.Pvalue2 };
                    case 2: return new Answer { Avalue = q.Avalue3, Acorrect = q.Acorrect3, FixApos = q.FixApos3, Pvalue = q.Pvalue3 };
                    case 3: return new Answer { Avalue = q.Avalue4, Acorrect = q.Acorrect4, FixApos = q.FixApos4, Pvalue = q.Pvalue4 };
                    case 4: return new Answer { Avalue = q.Avalue5, Acorrect = q.Acorrect5, FixApos = q.FixApos5, Pvalue = q.Pvalue5 };
                    case 5: return new Answer { Avalue = q.Avalue6, Acorrect = q.Acorrect6, FixApos = q.FixApos6, Pvalue = q.Pvalue6 };
                    case 6: return new Answer { Avalue = q.Avalue7, Acorrect = q.Acorrect7, FixApos = q.FixApos7, Pvalue = q.Pvalue7 };
                    case 7: return new Answer { Avalue = q.Avalue8, Acorrect = q.Acorrect8, FixApos = q.FixApos8, Pvalue = q.Pvalue8 };
                    default: return new Answer { Avalue = q.Avalue9, Acorrect = q.Acorrect9, FixApos = q.FixApos9, Pvalue = q.Pvalue9 };
                }
            }

            /// <summary>
            /// Overwrites all four fields of a slot, using the same slot mapping as Read.
            /// </summary>
            public void Write(TempQuestionTable q, int slot)
            {
                switch (slot)
                {
                    case 0: q.Avalue1 = Avalue; q.Acorrect1 = Acorrect; q.FixApos1 = FixApos; q.Pvalue1 = Pvalue; break;
                    case 1: q.Avalue2 = Avalue; q.Acorrect2 = Acorrect; q.FixApos2 = FixApos; q.Pvalue2 = Pvalue; break;
                    case 2: q.Avalue3 = Avalue; q.Acorrect3 = Acorrect; q.FixApos3 = FixApos; q.Pvalue3 = Pvalue; break;
                    case 3: q.Avalue4 = Avalue; q.Acorrect4 = Acorrect; q.FixApos4 = FixApos; q.Pvalue4 = Pvalue; break;
                    case 4: q.Avalue5 = Avalue; q.Acorrect5 = Acorrect; q.FixApos5 = FixApos; q.Pvalue5 = Pvalue; break;
                    case 5: q.Avalue6 = Avalue; q.Acorrect6 = Acorrect; q.FixApos6 = FixApos; q.Pvalue6 = Pvalue; break;
                    case 6: q.Avalue7 = Avalue; q.Acorrect7 = Acorrect; q.FixApos7 = FixApos; q.Pvalue7 = Pvalue; break;
                    case 7: q.Avalue8 = Avalue; q.Acorrect8 = Acorrect; q.FixApos8 = FixApos; q.Pvalue8 = Pvalue; break;
                    default: q.Avalue9 = Avalue; q.Acorrect9 = Acorrect; q.FixApos9 = FixApos; q.Pvalue9 = Pvalue; break;
                }
            }
        }
    }
}
