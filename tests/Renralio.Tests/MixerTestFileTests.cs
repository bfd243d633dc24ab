/*
 * Drives the MixerTestFile panel end to end. Each test writes a bank in its own temporary folder
 * and reads it through the panel's OpenFileEngine worker. It then sets fields found by name
 * through Screen.Find, clicks Express and checks the generated RTF tests and Excel answer key.
 * Generated files are read back as plain text through AxTXTextControl so regexes can match
 * question and answer lines. xUnit builds a new instance for every test, so the reset session,
 * folder and host form are not shared between tests.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using AxTx4oleLib;
using DevExpress.XtraEditors;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Renralio.Core.Common;
using Renralio.Core.Extra;
using Xunit;

namespace Renralio.Tests
{
    public class MixerTestFileTests : IDisposable
    {
        /// <summary>
        /// A fresh GUID per instance keeps the folders of separate tests apart; Dispose deletes the
        /// folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "mixer-" + Guid.NewGuid().ToString("N"));
        private readonly Form host = new Form();
        private readonly MixerTestFile panel = new MixerTestFile();
        private readonly Ui ui = new Ui();

        public MixerTestFileTests()
        {
            Session.Reset();
            // Set after Session.Reset, so the answer marker matches the lines that WriteBank and
            // the fill-in test write.
            MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial.StartAnswerChar = "2615";
            Directory.CreateDirectory(folder);
            host.Controls.Add(panel);
            // Showing the host creates the panel's window handles before any test clicks a button
            // or runs a worker.
            host.Show();
        }

        /// <summary>
        /// Six multiple-choice questions; answer "right Qn" is correct and "fixed Qn" keeps the last place.
        /// </summary>
        private string WriteBank()
        {
            // Each question takes five lines: the heading, then four answers, with the right one
            // third and the fixed one last. Before mixing, the right answer is therefore B and the
            // fixed one D.
            List<string> lines = new List<string>();
            for (int q = 1; q <= 6; q++)
            {
                lines.Add("#Question number " + q);
                lines.Add("2615. wrong one Q" + q);
                lines.Add("*2620. right Q" + q);
                lines.Add("2625. wrong two Q" + q);
                lines.Add("@2630. fixed Q" + q);
            }
            string path = Path.Combine(folder, "bank.rtf");
            File.WriteAllText(path, Bank.Rtf(lines.ToArray()));
            return path;
        }

        /// <summary>
        /// What choosing the bank in the open dialog does.
        /// </summary>
        private void Open(string path)
        {
            // Starts the worker directly with the path as its argument; the ui.Pump call after it
            // takes the read-done message as its condition.
            Screen.Find<ButtonEdit>(panel, "txtFileSource").Text = path;
            Screen.Find<ButtonEdit>(panel, "txtDestinationFolder").Text = folder;
            Screen.Find<BackgroundWorker>(panel, "OpenFileEngine").RunWorkerAsync(path);
            ui.Pump(() => ui.Said("Đã đọc xong"));
        }

        [Fact]
        public void OpeningABankCountsItsQuestions()
        {
            string bank = WriteBank();
            // The disabled source field and the missing path exercise the failure path first. The
            // first message must name the file, and the field must be enabled again afterwards.
            Screen.Find<ButtonEdit>(panel, "txtFileSource").Enabled = false;
            Screen.Find<BackgroundWorker>(panel, "OpenFileEngine").RunWorkerAsync(bank + ".missing");
            ui.Pump(() => ui.Messages.Count > 0, 10);
            Assert.Contains("bank.rtf.missing", ui.Messages[0]);
            Assert.True(Screen.Find<ButtonEdit>(panel, "txtFileSource").Enabled);

            Open(bank);

            // WriteBank wrote six questions, so both the message and the report count 6.
            Assert.Contains("Đã đọc xong ngân hàng đề thi, tổng số câu hỏi: 6", ui.Messages);
            Assert.Equal(6, panel.ReportEngine.ItemReport.NumberOfQuestion);
        }

        [Fact]
        public void ExpressWithoutABankSaysSo()
        {
            // No bank has been opened in this instance, so Express must stop at the first message.
            Screen.Find<SimpleButton>(panel, "btnExpress").PerformClick();

            ui.Pump(() => ui.Messages.Count > 0);
            Assert.Equal("Bạn chưa chọn ngân hàng đề thi nguồn.", ui.Messages[0]);
        }

        [Fact]
        public void AProgressTitleReachesTheStatusLabel()
        {
            // The private handler is found by name through reflection; renaming it makes GetMethod
            // return null, and this test then fails with a NullReferenceException.
            panel.GetType().GetMethod("engine_TestFileEngineChanged", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(panel, new object[] { panel, new Renralio.Core.Common.TestFile.EditorChangedEventArgs(0, "Đang tạo đề số 1") });

            Assert.Equal("Đang tạo đề số 1", Screen.Find<DevExpress.XtraLayout.SimpleLabelItem>(panel, "labelStatus").Text);
        }

        [Fact]
        public void ExpressWritesShuffledTestsAndTheAnswerKey()
        {
            Open(WriteBank());
            // Asks for three tests of four questions each from the six-question bank; the
            // single-digit regex groups below hold because question numbers never pass 6.
            Screen.Find<TextEdit>(panel, "txtTestFileNumber").Text = "3";
            Screen.Find<TextEdit>(panel, "txtMaxQuestionNum").Text = "4";
            ui.Answer = DialogResult.No;

            Screen.Find<SimpleButton>(panel, "btnExpress").PerformClick();
            ui.Pump(() => ui.Said("Đã tạo xong"));

            Assert.Contains("Đã tạo xong 3 đề thi. Bạn có muốn mở thư mục chứa không?", ui.Messages);
            HSSFWorkbook key;
            using (FileStream stream = File.OpenRead(Path.Combine(folder, "De_thi_DapAn.xls")))
            {
                key = new HSSFWorkbook(stream);
            }
            ISheet sheet = key.GetSheetAt(0);
            List<string> orders = new List<string>();
            for (int n = 1; n <= 3; n++)
            {
                // Row 2 of the key's first sheet names test n in column n; rows 3 to 6 give, in
                // the same column, the letter of the right answer to questions 1 to 4.
                Assert.Equal("De_thi_" + n + ".rtf", sheet.GetRow(2).GetCell(n).StringCellValue);
                string text = Read(Path.Combine(folder, "De_thi_" + n + ".rtf"));
                MatchCollection questions = Regex.Matches(text, @"Câu (\d)\. Question number (\d)");
                Assert.Equal(4, questions.Count);
                string order = "";
                for (int i = 0; i < 4; i++)
                {
                    string q = questions[i].Groups[2].Value;
                    order += q;
                    string right = Regex.Match(text, @"\n([A-D])\. right Q" + q + "\n").Groups[1].Value;
                    Assert.Equal(right, sheet.GetRow(i + 3).GetCell(n).StringCellValue);
                    // The fixed answer is last of four, so it must print as D in every test,
                    // however the answers are mixed.
                    Assert.Matches(@"\nD\. fixed Q" + q + "\n", text);
                }
                orders.Add(order);
            }
            // Fails only when tests 2 and 3 both have test 1's question order: the orders "1234",
            // "1234", "5312" pass.
            Assert.NotEqual(new[] { orders[0], orders[0] }, new[] { orders[1], orders[2] });
        }

        [Fact]
        public void WithoutTheAnswerKeyTheTestsCarryTheirAnswers()
        {
            Open(WriteBank());
            Screen.Find<TextEdit>(panel, "txtTestFileNumber").Text = "1";
            // EditValue false on cbMenuOut skips the Excel key; the answers then follow the
            // heading ĐÁP ÁN in the test file itself, one line per question.
            Screen.Find<RadioGroup>(panel, "cbMenuOut").EditValue = false;
            ui.Answer = DialogResult.No;

            Screen.Find<SimpleButton>(panel, "btnExpress").PerformClick();
            ui.Pump(() => ui.Said("Đã tạo xong"));

            Assert.False(File.Exists(Path.Combine(folder, "De_thi_DapAn.xls")));
            string text = Read(Path.Combine(folder, "De_thi_1.rtf"));
            string answers = text.Substring(text.IndexOf("ĐÁP ÁN", StringComparison.Ordinal));
            foreach (Match question in Regex.Matches(text, @"Câu (\d)\. Question number (\d)"))
            {
                string right = Regex.Match(text, @"\n([A-D])\. right Q" + question.Groups[2].Value + "\n").Groups[1].Value;
                Assert.Contains("Câu " + question.Groups[1].Value + ". " + right + "\n", answers);
            }
        }

        [Fact]
        public void WithoutShufflingQuestionsEveryTestKeepsOneOrderButShufflesItsAnswers()
        {
            Open(WriteBank());
            Screen.Find<TextEdit>(panel, "txtTestFileNumber").Text = "3";
            // With cbXaoTron false every test must keep one question order, while the answers are
            // still mixed.
            Screen.Find<RadioGroup>(panel, "cbXaoTron").EditValue = false;
            ui.Answer = DialogResult.No;

            Screen.Find<SimpleButton>(panel, "btnExpress").PerformClick();
            ui.Pump(() => ui.Said("Đã tạo xong"));

            HashSet<string> orders = new HashSet<string>();
            int moved = 0;
            for (int n = 1; n <= 3; n++)
            {
                string text = Read(Path.Combine(folder, "De_thi_" + n + ".rtf"));
                string order = "";
                foreach (Match question in Regex.Matches(text, @"Câu \d\. Question number (\d)"))
                {
                    order += question.Groups[1].Value;
                    // Counts questions whose right answer no longer prints as B, its place in the
                    // bank; moved > 0 shows that at least one answer list was mixed.
                    if (!Regex.IsMatch(text, @"\nB\. right Q" + question.Groups[1].Value + "\n")) moved++;
                }
                orders.Add(order);
            }
            Assert.Single(orders);
            Assert.True(moved > 0);
        }

        [Fact]
        public void FillInAndMatchingQuestionsArePrintedWithTheirAnswers()
        {
            string bank = Path.Combine(folder, "bank.rtf");
            // The first question is a fill-in with one answer; the second is a matching question
            // whose answer lines alternate between left and right items.
            File.WriteAllText(bank, Bank.Rtf("#`Hà Nội là ___ của Việt Nam.", "2615. thủ đô",
                "#|Nối cột", "2615. Hà Nội", "2615. thủ đô", "2620. Huế", "2620. cố đô"));
            Open(bank);
            Screen.Find<CheckEdit>(panel, "checkAutoColorText").Checked = false;
            Screen.Find<TextEdit>(panel, "txtTestFileNumber").Text = "1";
            Screen.Find<RadioGroup>(panel, "cbMenuOut").EditValue = false;
            ui.Answer = DialogResult.No;

            Screen.Find<SimpleButton>(panel, "btnExpress").PerformClick();
            ui.Pump(() => ui.Said("Đã tạo xong"));

            string text = Read(Path.Combine(folder, "De_thi_1.rtf"));
            int split = text.IndexOf("ĐÁP ÁN", StringComparison.Ordinal);
            string test = text.Substring(0, split), answers = text.Substring(split);
            string fillIn = Regex.Match(test, @"Câu (\d)\. Hà Nội là ___ của Việt Nam\.\n").Groups[1].Value;
            string matching = Regex.Match(test, @"Câu (\d)\. Nối cột\n").Groups[1].Value;
            // Question numbers are compared as a sorted pair because mixing may put either
            // question first; the right-column numbers are checked the same way.
            Assert.Equal(new[] { "1", "2" }, new[] { fillIn, matching }.OrderBy(x => x));
            Assert.Contains("\nA. Hà Nội\nB. Huế\n", test);
            string capital = Regex.Match(test, @"\n(\d)\. thủ đô\n").Groups[1].Value;
            string oldCapital = Regex.Match(test, @"\n(\d)\. cố đô\n").Groups[1].Value;
            Assert.Equal(new[] { "1", "2" }, new[] { capital, oldCapital }.OrderBy(x => x));
            // The key pairs each left letter with the number its partner printed under: A-1, B-2
            // when thủ đô came first.
            Assert.Contains("Câu " + matching + ". A-" + capital + ", B-" + oldCapital + "\n", answers);
            Assert.Contains("Câu " + fillIn + ". 1. thủ đô\n", answers);
        }

        /// <summary>
        /// Loads the file into an AxTXTextControl and returns CtlText, the plain text the
        /// assertions search.
        /// </summary>
        private static string Read(string path)
        {
            AxTXTextControl control = new AxTXTextControl();
            control.Load(path, 0, 5, false);
            return control.CtlText;
        }

        /// <summary>
        /// ui and host are disposed before the folder is deleted; disposing the form also disposes
        /// the panel on it.
        /// </summary>
        public void Dispose()
        {
            ui.Dispose();
            host.Dispose();
            Directory.Delete(folder, true);
        }
    }
}
