/*
 * Tests that host dialogs in FormDialog, press their buttons and check what comes out. The
 * special-option dialog hands its edited markers back through its progress event and also stores
 * them in the shared session. A dialog can be asked to show on the taskbar. The contact form posts
 * its fields to an HTTP listener that the test runs on localhost.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renralio.Core.Common;
using Renralio.Core.Common.TestFile;
using Renralio.Core.Components;
using Renralio.Core.Extra;
using Renralio.Core.Extra.UserControls;
using Xunit;

namespace Renralio.Tests
{
    public class DialogTests
    {
        [Fact]
        public void SpecialOptionOkHandsTheMarkersBackAndMakesThemTheSessions()
        {
            // The session is shared state, so it is reset first; otherwise the session check below
            // could see values left by another test.
            Session.Reset();
            SpecialOption option = new SpecialOption();
            option.InitData(new EditorSpecial());
            EditorSpecial handedBack = null;
            // UserState is cast with "as", so anything other than an EditorSpecial leaves
            // handedBack null and the later assertions throw.
            option.OnProgressChanged += (sender, e) => handedBack = ((RenralioChangedEventArgs)e).UserState as EditorSpecial;
            using (FormDialog dialog = new FormDialog(option, DialogSize.Standard400x250))
            {
                dialog.Show();
                Screen.Find<TextEdit>(option, "tbStartContentChar").Text = "%";

                Screen.Find<SimpleButton>(option, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal("%", handedBack.StartContentChar);
            // Only the start marker is edited, so the true-answer marker must come back unchanged
            // as "*".
            Assert.Equal("*", handedBack.TrueAnswerChar);
            Assert.Equal("%", MainContexts.Info.G_Session.OptionProperties.TextEditorChar.StartContentChar);
            // The session must hold its own object, not the instance raised with the event.
            Assert.NotSame(handedBack, MainContexts.Info.G_Session.OptionProperties.TextEditorChar);
        }

        [Fact]
        public void ADialogAskedToShowOnTheTaskbarDoesSo()
        {
            using (FormDialog dialog = new FormDialog(new ContactUs(), DialogSize.Standard600x400, true))
            {
                Assert.True(dialog.ShowIconOnTaskbar);
                Assert.True(dialog.ShowInTaskbar);
            }
        }

        [Fact]
        public void ContactUsSendDeliversTheFieldsToTheContactService()
        {
            ContactUs contact = new ContactUs();
            using (HttpListener listener = new HttpListener())
            using (FormDialog dialog = new FormDialog(contact, DialogSize.Standard600x400))
            {
                listener.Prefixes.Add("http://localhost:8732/contact/");
                listener.Start();
                // GetContext blocks until a request arrives, so it runs on a worker task while the
                // dialog's send goes out on the test thread; closing the response lets that
                // request finish.
                Task<string> received = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                    context.Response.Close();
                    return body;
                });
                dialog.Show();
                Screen.Find<TextEdit>(contact, "tbPersonName").Text = "Nguyễn Văn An";
                Screen.Find<TextEdit>(contact, "tbSchoolName").Text = "THPT Hà Nội";
                Screen.Find<TextEdit>(contact, "tbEmail").Text = "an@example.org";
                Screen.Find<TextEdit>(contact, "tbSubject").Text = "Hỏi";
                Screen.Find<MemoEdit>(contact, "tbContent").Text = "Xin chào";

                Screen.Find<SimpleButton>(contact, "sendButton").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
                // The body is read as a URL-encoded form, and ParseQueryString decodes it as
                // UTF-8, so the Vietnamese text compares equal.
                NameValueCollection form = HttpUtility.ParseQueryString(received.Result);
                Assert.Equal("Nguyễn Văn An", form["PersonName"]);
                Assert.Equal("THPT Hà Nội", form["SchoolName"]);
                Assert.Equal("an@example.org", form["Email"]);
                Assert.Equal("Hỏi", form["Subject"]);
                Assert.Equal("Xin chào", form["Content"]);
                // The test never sets the OS name, so only its presence is checked.
                Assert.False(string.IsNullOrEmpty(form["OSName"]));
            }
        }
    }
}
