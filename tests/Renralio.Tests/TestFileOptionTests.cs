/*
 * Shows TestFileOption in a FormDialog, fills its fields through Screen.Find and clicks OK, then
 * checks that the edited OptionInfo comes back through OnProgressChanged. Ui answers every message
 * box with No, and a local HttpListener shows that no request follows that answer.
 */
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renralio.Core.Common;
using Renralio.Core.Common.TestFile;
using Renralio.Core.Components;
using Renralio.Core.Extra;
using Xunit;

namespace Renralio.Tests
{
    public class TestFileOptionTests
    {
        [Fact]
        public void OkHandsTheEditedOptionInfoBack()
        {
            TestFileOption option = new TestFileOption();
            option.InitData(new OptionInfo());
            OptionInfo handedBack = null;
            option.OnProgressChanged += (sender, e) => handedBack = ((RenralioChangedEventArgs)e).UserState as OptionInfo;
            using (HttpListener listener = new HttpListener())
            using (Ui ui = new Ui { Answer = DialogResult.No })
            using (FormDialog dialog = new FormDialog(option, DialogSize.Standard600x400))
            {
                listener.Prefixes.Add("http://localhost:8732/contact/");
                listener.Start();
                // GetContext blocks until a request arrives, so received completes only if the
                // screen calls the listener.
                Task received = Task.Run(() => listener.GetContext().Response.Close());
                dialog.Show();
                Screen.Find<TextEdit>(option, "tbTestName").Text = "Kiểm tra 15 phút";
                Screen.Find<TextEdit>(option, "tbHeaderText").Text = "Năm học 2026";
                Screen.Find<TextEdit>(option, "txtGradeMax").Text = "20";
                Screen.Find<CheckEdit>(option, "cbHeaderPrint").Checked = true;

                Screen.Find<SimpleButton>(option, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                Assert.True(ui.Said("Gửi tên giáo viên"));
                // After the No answer to the prompt checked by Said, no request may arrive within
                // 500 ms.
                Assert.False(received.Wait(500));
            }
            Assert.Equal("Kiểm tra 15 phút", handedBack.TestName);
            Assert.Equal("Năm học 2026", handedBack.HeaderText);
            // GradeMax is parsed from the text '20'.
            Assert.Equal(20, handedBack.GradeMax);
            Assert.True(handedBack.isHeaderPrint);
        }
    }
}
