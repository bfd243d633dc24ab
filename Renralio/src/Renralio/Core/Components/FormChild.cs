/*
 * Hosts a UserControl as a maximized child form that opens centered on its parent. The form takes
 * its title from the control's Text and its Name from the control's name without the first
 * character. For example a control named "ucOrders" gives a form named "cOrders".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Renralio.Core.Components
{
    public sealed class FormChild : FormBase
    {
        private System.ComponentModel.IContainer components;
        public FormChild()
        {
            InitializeComponent();
        }
        public FormChild(UserControl userControl)
        {
            InitializeComponent();
            this.Name = userControl.Name.Substring(1);
            this.Text = userControl.Text;
            this.Controls.Add(userControl);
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
            // FormChild
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FormChild";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FormChild";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FormChild_Load);
            this.ResumeLayout(false);
        }
        private void FormChild_Load(object sender, EventArgs e)
        {
        }
    }
}
