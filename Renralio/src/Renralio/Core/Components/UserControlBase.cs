/*
 * Provides a DevExpress user control base that sets font-based auto scaling and a default size
 * when constructed, releases its designer container on dispose, offers an overridable layout-save
 * hook, and adds static helpers converting between characters and their UTF-16 code values.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Renralio.Core.Components
{
    /// <summary>
    /// Hidden from the designer toolbox, so it is only used by inheriting from it.
    /// </summary>
    [ToolboxItem(false)]
    public class UserControlBase : XtraUserControl
    {
        #region 组件设计器生成的代码
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components;
        #endregion

        #region 构造函数
        public UserControlBase()
        {
            // 调用 InitializeComponent +
            InitializeComponent();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not from the
            // finalizer.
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
            // UserControlBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "UserControlBase";
            this.Size = new System.Drawing.Size(397, 499);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Subclasses override this to persist layout; the base saves nothing and reports success.
        /// </summary>
        public virtual bool SaveLayOut()
        {
            return true;
        }

        public static int intAsc(String str)
        {
            // Only the first character counts, so "AB" gives 65; an empty string throws.
            return Convert.ToInt32(Convert.ToChar(str[0]));
        }

        public static int intAsc(char _char)
        {
            return Convert.ToInt32(_char);
        }

        /// <summary>
        /// Codes outside 0 to 65535 make Convert.ToChar throw OverflowException.
        /// </summary>
        public static String strChr(int charCode)
        {
            return Convert.ToChar(charCode).ToString();
        }
        #endregion
    }
}
