/*
 * Gathers name, school, e-mail, subject and message into a Contact and posts it through
 * Engine.UpdateData when Send is clicked. A failed post shows the error and leaves the dialog open
 * for another try. A successful post or Cancel sets the parent form's DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renralio.Core.Common.TestFile;

namespace Renralio.Core.Extra.UserControls
{
    /// <summary>
    /// Sends the user's contact to the maker's contact service; the dialog closes with OK once it
    /// is sent.
    /// </summary>
    public sealed class ContactUs : Renralio.Core.Components.UserControlBase
    {
        private TextEdit tbPersonName;
        private TextEdit tbSchoolName;
        private TextEdit tbEmail;
        private TextEdit tbSubject;
        private MemoEdit tbContent;
        private SimpleButton sendButton;
        private SimpleButton cancelButton;

        public ContactUs()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbPersonName = AddField("Họ và tên", new TextEdit(), 0, 20);
            this.tbSchoolName = AddField("Trường", new TextEdit(), 1, 20);
            this.tbEmail = AddField("E-mail", new TextEdit(), 2, 20);
            this.tbSubject = AddField("Tiêu đề", new TextEdit(), 3, 20);
            this.tbContent = AddField("Nội dung", new MemoEdit(), 4, 150);
            this.sendButton = new SimpleButton();
            this.sendButton.Location = new Point(390, 300);
            this.sendButton.Size = new Size(85, 24);
            this.sendButton.Text = "Gửi";
            this.sendButton.Click += new EventHandler(this.sendButton_Click);
            this.cancelButton = new SimpleButton();
            this.cancelButton.Location = new Point(483, 300);
            this.cancelButton.Size = new Size(85, 24);
            this.cancelButton.Text = "Hủy bỏ";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "ContactUs";
            this.Size = new Size(584, 340);
            this.Text = "Liên hệ";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a caption and the given editor on the given row, with rows 30 px apart, and returns
        /// the editor typed as passed, so the MemoEdit needs no cast. The message editor on row 4
        /// starts at y 130 and, at 150 px high, ends at 280, above the buttons at 300.
        /// </summary>
        private T AddField<T>(string caption, T edit, int row, int height) where T : Control
        {
            Label label = new Label();
            label.Location = new Point(10, 13 + row * 30);
            label.Size = new Size(90, 20);
            label.Text = caption;
            edit.Location = new Point(105, 10 + row * 30);
            edit.Size = new Size(463, height);
            this.Controls.Add(label);
            this.Controls.Add(edit);
            return edit;
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            Contact contact = new Contact();
            contact.PersonName = tbPersonName.Text;
            contact.SchoolName = tbSchoolName.Text;
            contact.Email = tbEmail.Text;
            contact.Subject = tbSubject.Text;
            contact.Content = tbContent.Text;
            try
            {
                // The post runs on the UI thread, so the window does not respond until it returns
                // or throws.
                Renralio.Core.Common.Engine.UpdateData(contact);
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show("Không gửi được thông tin liên hệ: " + ex.Message);
                return;
            }
            if (ParentForm != null)
            {
                ParentForm.DialogResult = DialogResult.OK;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                ParentForm.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
