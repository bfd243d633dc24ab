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
            using (FormDialog dialog = new FormDialog(option, DialogSize.Standard600x400))
            {
                dialog.Show();
                Screen.Find<TextEdit>(option, "tbTestName").Text = "Kiểm tra 15 phút";
                Screen.Find<TextEdit>(option, "tbHeaderText").Text = "Năm học 2026";
                Screen.Find<TextEdit>(option, "txtGradeMax").Text = "20";
                Screen.Find<CheckEdit>(option, "cbHeaderPrint").Checked = true;

                Screen.Find<SimpleButton>(option, "okButton").PerformClick();

                Assert.Equal(DialogResult.OK, dialog.DialogResult);
            }
            Assert.Equal("Kiểm tra 15 phút", handedBack.TestName);
            Assert.Equal("Năm học 2026", handedBack.HeaderText);
            Assert.Equal(20, handedBack.GradeMax);
            Assert.True(handedBack.isHeaderPrint);
        }
    }
}
