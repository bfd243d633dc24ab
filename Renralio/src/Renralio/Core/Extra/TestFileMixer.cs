/*
 * Main window of the test file mixer, with a taskbar entry and centered on screen. The constructor
 * checks whether the Batch settings folder exists before Engine.InitProject runs. The Load handler
 * fills the client area with a MixerTestFile panel. The Shown handler decides from that check
 * whether a ContactUs dialog comes before Engine.UpdateData.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Renralio.Core.Common;
using Renralio.Core.Components;
using Renralio.Core.Extra.UserControls;
using Renralio.Core.Extra;

namespace Renralio.Core.Extra
{
    public sealed class TestFileMixer : FormBase
    {
        /// <summary>
        /// Set once in the constructor and read in the Shown handler.
        /// </summary>
        private bool isNewUser = false;
        private System.ComponentModel.IContainer components;
        
        public TestFileMixer()
        {
            InitializeComponent();
            Batch _batch = new Batch();
            // The folder check is taken before Engine.InitProject is called, so it shows how
            // things stood before that call.
            if (!Directory.Exists(_batch.Settings.ConfigurationFolder)) isNewUser = true;
            Engine.InitProject();
        }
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
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TestFileMixer
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(734, 462);
            this.Name = "TestFileMixer";
            this.ShowInTaskbar = true;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Test File Mixer";
            this.Load += new System.EventHandler(this.TestFileMixer_Load);
            this.Shown += new System.EventHandler(this.TestFileMixer_Shown);
            this.ResumeLayout(false);
        }
        #region forms
        private void TestFileMixer_Load(object sender, EventArgs e)
        {
            try
            {
                // Docking with Fill lets the panel resize with the window. Any exception is shown
                // in a message box, and the form stays open.
                MixerTestFile mixerPanel = new MixerTestFile();
                mixerPanel.Dock = DockStyle.Fill;
                this.Controls.Add(mixerPanel);
            }
            catch (Exception ex)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(ex.Message);
            }
            
        }
        private void TestFileMixer_Shown(Object sender, EventArgs e)
        {
            try
            {
                // New users see the ContactUs dialog first, and UpdateData runs only when it
                // closes with a result other than OK. Existing users go straight to UpdateData.
                // Exceptions from either path are discarded.
                if (isNewUser)
                {
                    using (FormDialog contactDialog = new FormDialog(new ContactUs(), DialogSize.Standard600x400))
                    {
                        if (contactDialog.ShowDialog() != DialogResult.OK)
                        {
                            Common.Engine.UpdateData();
                        }
                    }
                }
                else
                {
                    Common.Engine.UpdateData();
                }
            }
            catch (Exception)
            {
                
            }
        }
        #endregion
    }
}
