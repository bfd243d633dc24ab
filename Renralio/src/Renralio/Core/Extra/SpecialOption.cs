/*
 * Shows eleven marker fields in two columns, which InitData fills from an EditorSpecial. OK reads
 * every field into a new EditorSpecial and stores it as the current batch's setting. It then
 * raises OnProgressChanged with a separate EditorSpecial built from it and closes the parent
 * dialog with OK. Cancel closes the dialog with Cancel and changes nothing. Both buttons act only
 * when the control sits on a form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Renralio.Core.Common;
using Renralio.Core.Common.TestFile;

namespace Renralio.Core.Extra
{
    /// <summary>
    /// Edits the markers that the engines look for in a question bank. OK makes them the session's
    /// markers, which the next load and Express read, and hands a copy back through
    /// OnProgressChanged.
    /// </summary>
    public sealed class SpecialOption : Renralio.Core.Components.UserControlBase
    {
        private TextEdit tbStartContentChar;
        private TextEdit tbStartAnswerChar;
        private TextEdit tbTrueAnswerChar;
        private TextEdit tbAnswerFixedPosChar;
        private TextEdit tbStartQuesAnswerContentChar;
        private TextEdit tbLongQuesContentChar;
        private TextEdit tbSubQuesContentChar;
        private TextEdit tbTNQuesContentChar;
        private TextEdit tbTLQuesContentChar;
        private TextEdit tbDKQuesContentChar;
        private TextEdit tbCDQuesContentChar;
        private SimpleButton okButton;
        private SimpleButton cancelButton;

        public delegate void ProgressChange(Object sender, EditorChangedEventArgs e);
        /// <summary>
        /// Subscribers get this control as sender; on OK the args carry 0 and the new markers.
        /// </summary>
        public event ProgressChange OnProgressChanged;

        public SpecialOption()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbStartContentChar = AddField("Bắt đầu câu hỏi", 0, 0);
            this.tbStartAnswerChar = AddField("Đáp án đầu tiên", 0, 1);
            this.tbTrueAnswerChar = AddField("Đáp án đúng", 0, 2);
            this.tbAnswerFixedPosChar = AddField("Đáp án cố định", 0, 3);
            this.tbStartQuesAnswerContentChar = AddField("Đáp án tự luận", 0, 4);
            this.tbLongQuesContentChar = AddField("Câu hỏi nhóm", 1, 0);
            this.tbSubQuesContentChar = AddField("Câu hỏi con", 1, 1);
            this.tbTNQuesContentChar = AddField("Trắc nghiệm", 1, 2);
            this.tbTLQuesContentChar = AddField("Tự luận", 1, 3);
            this.tbDKQuesContentChar = AddField("Điền khuyết", 1, 4);
            this.tbCDQuesContentChar = AddField("Cặp đôi", 1, 5);
            this.okButton = new SimpleButton();
            this.okButton.Location = new Point(196, 172);
            this.okButton.Size = new Size(80, 24);
            this.okButton.Text = "Đồng ý";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton = new SimpleButton();
            this.cancelButton.Location = new Point(284, 172);
            this.cancelButton.Size = new Size(80, 24);
            this.cancelButton.Text = "Hủy bỏ";
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Name = "SpecialOption";
            this.Size = new Size(384, 212);
            this.Text = "Thiết lập bộ đề thi";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a caption and a narrow text box on a grid whose columns are 188 px apart and rows
        /// 26 px apart, adds both to the control and returns the box. For column 1, row 5 the label
        /// lands at (196, 140) and the box at (314, 138), 2 px higher than its caption.
        /// </summary>
        private TextEdit AddField(string caption, int column, int row)
        {
            Label label = new Label();
            label.Location = new Point(8 + column * 188, 10 + row * 26);
            label.Size = new Size(116, 20);
            label.Text = caption;
            TextEdit edit = new TextEdit();
            edit.Location = new Point(126 + column * 188, 8 + row * 26);
            edit.Size = new Size(56, 20);
            this.Controls.Add(label);
            this.Controls.Add(edit);
            return edit;
        }

        /// <summary>
        /// Copies each marker into its box, so editorSpecial must not be null; only the boxes
        /// change, and the session keeps its markers until OK.
        /// </summary>
        public void InitData(EditorSpecial editorSpecial)
        {
            tbStartContentChar.Text = editorSpecial.StartContentChar;
            tbStartAnswerChar.Text = editorSpecial.StartAnswerChar;
            tbTrueAnswerChar.Text = editorSpecial.TrueAnswerChar;
            tbAnswerFixedPosChar.Text = editorSpecial.AnswerFixedPosChar;
            tbStartQuesAnswerContentChar.Text = editorSpecial.StartQuesAnswerContentChar;
            tbLongQuesContentChar.Text = editorSpecial.LongQuesContentChar;
            tbSubQuesContentChar.Text = editorSpecial.SubQuesContentChar;
            tbTNQuesContentChar.Text = editorSpecial.TNQuesContentChar;
            tbTLQuesContentChar.Text = editorSpecial.TLQuesContentChar;
            tbDKQuesContentChar.Text = editorSpecial.DKQuesContentChar;
            tbCDQuesContentChar.Text = editorSpecial.CDQuesContentChar;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Without a parent form nothing is saved and no event fires.
            if (ParentForm != null)
            {
                EditorSpecial special = new EditorSpecial();
                special.StartContentChar = tbStartContentChar.Text;
                special.StartAnswerChar = tbStartAnswerChar.Text;
                special.TrueAnswerChar = tbTrueAnswerChar.Text;
                special.AnswerFixedPosChar = tbAnswerFixedPosChar.Text;
                special.StartQuesAnswerContentChar = tbStartQuesAnswerContentChar.Text;
                special.LongQuesContentChar = tbLongQuesContentChar.Text;
                special.SubQuesContentChar = tbSubQuesContentChar.Text;
                special.TNQuesContentChar = tbTNQuesContentChar.Text;
                special.TLQuesContentChar = tbTLQuesContentChar.Text;
                special.DKQuesContentChar = tbDKQuesContentChar.Text;
                special.CDQuesContentChar = tbCDQuesContentChar.Text;
                // The session keeps this object itself, while subscribers below get a separate
                // EditorSpecial object built from it.
                MainContexts.CurrentBatch.Settings.OptionSetting.EditorSpecial = special;
                if (OnProgressChanged != null)
                {
                    OnProgressChanged(this, new EditorChangedEventArgs(0, new EditorSpecial(special)));
                }
                // Setting DialogResult closes a form shown with ShowDialog; it comes last, so the
                // session and subscribers are updated first.
                ParentForm.DialogResult = DialogResult.OK;
            }
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                // Closes a modal parent without touching the session's markers.
                ParentForm.DialogResult = DialogResult.Cancel;
            }
        }
    }
}
