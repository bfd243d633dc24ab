/*
 * Hosts one UserControlBase as a dialog window that fills its client area, takes its title from
 * that control and asks it to save its layout when the window closes. Every constructor first runs
 * InitializeComponent, which sets the font, the start position and the closing handler. It then
 * sets taskbar visibility and an optional size, adds and docks the control, and records it through
 * Initiate. DialogSize names fixed width and height pairs, and any value outside the enum falls
 * back to 800x600.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Renralio.Core.Components
{
    public sealed class FormDialog : FormBase
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Backing field for ShowIconOnTaskbar, false unless the last constructor overwrites it;
        /// the other constructors copy this default into ShowInTaskbar.
        /// </summary>
        private bool showIconOnTaskbar = false;

        /// <summary>
        /// Stays null when the parameterless constructor is used, which is why the closing handler
        /// checks it before calling SaveLayOut.
        /// </summary>
        UserControlBase _userControlBase;

        /// <summary>
        /// No control is hosted here, so the window keeps the 730x442 client size from
        /// InitializeComponent and closing does nothing extra.
        /// </summary>
        public FormDialog()
        {
            InitializeComponent();
            this.ShowInTaskbar = showIconOnTaskbar;
            this.StartPosition = FormStartPosition.CenterParent;
        }

        public FormDialog(UserControlBase userControl)
        {
            InitializeComponent();

            this.ShowInTaskbar = showIconOnTaskbar;
            this.Controls.Add(userControl);
            userControl.Dock = DockStyle.Fill;

            // Runs after the control is added so the window title is copied from the control's
            // Text.
            Initiate(userControl);

            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public FormDialog(UserControlBase userControl, System.Drawing.Size size)
        {
            InitializeComponent();

            this.ShowInTaskbar = showIconOnTaskbar;
            // Height and Width are the outer window size, so the area left for the docked control
            // is smaller by the borders and title bar.
            this.Height = size.Height;
            this.Width = size.Width;
            this.Controls.Add(userControl);
            userControl.Dock = DockStyle.Fill;

            Initiate(userControl);

            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public FormDialog(UserControlBase userControl, DialogSize dialogSize)
        {
            InitializeComponent();

            this.ShowInTaskbar = showIconOnTaskbar;
            // Each case sets Width to the first number in the name and Height to the second, e.g.
            // Standard250x400 gives a window 250 wide and 400 tall.
            switch (dialogSize)
            {
                case DialogSize.Standard400x250:
                    this.Width = 400;
                    this.Height = 250;
                    break;

                case DialogSize.Standard250x400:
                    this.Width = 250;
                    this.Height = 400;
                    break;

                case DialogSize.Standard600x400:
                    this.Width = 600;
                    this.Height = 400;
                    break;

                case DialogSize.Standard400x600:
                    this.Width = 400;
                    this.Height = 600;
                    break;

                case DialogSize.Standard400x500:
                    this.Width = 400;
                    this.Height = 500;
                    break;

                case DialogSize.Standard500x400:
                    this.Width = 500;
                    this.Height = 400;
                    break;

                case DialogSize.Standard800x600:
                    this.Width = 800;
                    this.Height = 600;
                    break;

                // Reached only by integers cast to DialogSize that match no named member, since
                // every named member has its own case.
                default:
                    this.Width = 800;
                    this.Height = 600;
                    break;
            }

            this.Controls.Add(userControl);
            userControl.Dock = DockStyle.Fill;
            Initiate(userControl);

            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        public FormDialog(UserControlBase userControl, DialogSize dialogSize, bool showIconOnTaskbar)
        {
            InitializeComponent();

            // The property and the field assignment write the same field; ShowInTaskbar is what
            // actually changes the window.
            ShowIconOnTaskbar = showIconOnTaskbar;
            this.showIconOnTaskbar = showIconOnTaskbar;
            this.ShowInTaskbar = showIconOnTaskbar;
            switch (dialogSize)
            {
                case DialogSize.Standard400x250:
                    this.Width = 400;
                    this.Height = 250;
                    break;

                case DialogSize.Standard250x400:
                    this.Width = 250;
                    this.Height = 400;
                    break;

                case DialogSize.Standard600x400:
                    this.Width = 600;
                    this.Height = 400;
                    break;

                case DialogSize.Standard400x600:
                    this.Width = 400;
                    this.Height = 600;
                    break;

                case DialogSize.Standard400x500:
                    this.Width = 400;
                    this.Height = 500;
                    break;

                case DialogSize.Standard500x400:
                    this.Width = 500;
                    this.Height = 400;
                    break;

                case DialogSize.Standard800x600:
                    this.Width = 800;
                    this.Height = 600;
                    break;

                default:
                    this.Width = 800;
                    this.Height = 600;
                    break;
            }

            this.Controls.Add(userControl);
            userControl.Dock = DockStyle.Fill;
            Initiate(userControl);

            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Nothing in this class assigns components, so in practice only the base disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every constructor calls this, so the FormClosing handler is attached exactly once per
        /// window.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // FormDialog
            //
            this.Appearance.Font = new System.Drawing.Font("Times New Roman", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(730, 442);
            this.MinimizeBox = false;
            this.Name = "FormDialog";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormDialog";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(FormDialog_FormClosing);
            this.ResumeLayout(false);
        }

        private UserControlBase UserControlBase
        {
            get { return _userControlBase; }
            set { _userControlBase = value; }
        }
        /// <summary>
        /// Setting this after construction changes only the stored flag, not the window's
        /// ShowInTaskbar.
        /// </summary>
        public bool ShowIconOnTaskbar
        {
            get { return showIconOnTaskbar; }
            set { showIconOnTaskbar = value; }
        }

        /// <summary>
        /// FormDialogの初期化を行います。
        /// </summary>
        private void Initiate(UserControlBase userControlBase)
        {
            this.UserControlBase = userControlBase;
            this.Text = userControlBase.Text;
        }

        /// <summary>
        /// Saves the hosted control's layout on every close attempt, whether the user or code
        /// closes the window.
        /// </summary>
        private void FormDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.UserControlBase == null)
            {
                return;
            }
            this.UserControlBase.SaveLayOut();
        }

    }
    /// <summary>
    /// Member order does not match the sizes; constructors switch on names, so the order does not
    /// affect any size.
    /// </summary>
    public enum DialogSize
    {
        Standard400x250,
        Standard250x400,
        Standard800x600,
        Standard600x400,
        Standard400x600,
        Standard400x500,
        Standard500x400
    }
}
