/*
 * Gives the application's forms a common base: each instance takes the shared host icon, a Tahoma
 * 8.25 look and stays out of the taskbar. Static helpers in the VBUtility region copy Visual Basic
 * style string, character and path functions on top of string.Substring, Convert and Regex.
 * pbsub_SetMyInterface_Base restyles the direct children of a control, giving the user font to
 * controls whose names start with "lb" and the system font to the rest. set_myinterface walks down
 * through known container types before that restyling. The nested enums give record edit states
 * and access rights.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using DevExpress.XtraEditors;
using Servers.Core.ResxFramework;
using RENRALIO.Utils;
using System.Text.RegularExpressions;


namespace Renralio.Core.Components
{
    public class FormBase : DevExpress.XtraEditors.XtraForm
    {
        
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Backing field for LocalizationLanguage; it is stored and returned only, and this class
        /// does not read it.
        /// </summary>
        private LocalizationLanguage _LocalizationLanguage;
        public FormBase()
        {
            InitializeComponent();
            this.Icon = IconRoutines.HostIcon;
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
            // FormBase
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.ClientSize = new System.Drawing.Size(292, 273);
            this.Name = "FormBase";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormBase_Load);
            this.ResumeLayout(false);
        }
        #region VBUtility
        private void FormBase_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Null becomes an empty string through Convert.ToString, so it gives false.
        /// NumberStyles.Any with invariant culture lets signs, thousands separators and surrounding
        /// spaces through, so "1,000" gives true; "12.5" gives false because it is not a whole
        /// Int32.
        /// </summary>
        public static bool IsNumeric(object Expression)
        {
            int returnValue;
            return Int32.TryParse(System.Convert.ToString(Expression), System.Globalization.NumberStyles.Any, NumberFormatInfo.InvariantInfo, out returnValue);
        }

        /// <summary>
        /// Returns the last Length characters, or the whole string when it is not longer. For
        /// example ("abcdef", 2) gives "ef".
        /// </summary>
        public static string strRight(string str, int Length)
        {
            if (str.Length <= Length)
            {

                return str;
            }
            else
            {
                return str.Substring(str.Length - Length, Length);
            }
        }
        /// <summary>
        /// Returns the first Length characters, or the whole string when it is not longer. For
        /// example ("abcdef", 2) gives "ab".
        /// </summary>
        public static string strLeft(string str, int Length)
        {
            if (str.Length <= Length)
            {

                return str;
            }
            else
            {
                return str.Substring(0, Length);
            }
        }
        /// <summary>
        /// Convert.ToChar throws OverflowException for codes outside the char range 0 to 65535.
        /// </summary>
        public static string strChr(int charCode)
        {
            return Convert.ToChar(charCode).ToString();
        }
        /// <summary>
        /// Start is zero-based, as in string.Substring, and not one-based as in Visual Basic's Mid.
        /// </summary>
        public static string strMid(string str, int Start, int Length)
        {
            return str.Substring(Start, Length);
        }
        public static string strJoin(String[] strArray, String Delimiter)
        {
            return String.Join(Delimiter, strArray);
        }
        /// <summary>
        /// Takes only the first character, so an empty string throws when indexed.
        /// </summary>
        public static int intAsc(String str)
        {
            return System.Convert.ToInt32(System.Convert.ToChar(str[0]));
        }
        public static int intAsc(char _char)
        {
            return System.Convert.ToInt32(_char);
        }

        public static String strReplace(String Expression, String Find, String Replacement, int Start, int Count)
        {
            return Expression.Replace(Find, Replacement);
        }
        /// <summary>
        /// Scans back from the end for the last backslash and returns the text before it. For
        /// example @"C:\dir\a.txt" gives @"C:\dir". Positions below index 2 are not checked, and an
        /// input with no backslash comes back unchanged.
        /// </summary>
        public static string GetPathFromFileName(string FilePath)
        {
            for (int lenOfPath = FilePath.Length; lenOfPath >= 3; lenOfPath--)
            {
                if (strMid(FilePath.Trim(), lenOfPath - 1, 1) == @"\")
                {
                    return strLeft(FilePath.Trim(), lenOfPath - 1);
                }
            }
            return FilePath;
        }
        /// <summary>
        /// When FileName ends with strExtension, returns the text after the last backslash. For
        /// example (@"C:\dir\a.txt", ".txt") gives "a.txt". Gives "" when either argument is empty,
        /// when the extension does not match, or when there is no backslash after index 0.
        /// </summary>
        public static string GetFileTitle(string FileName, string strExtension)
        {
            if (FileName == "" || strExtension == "") { return ""; }

            if (FileName.Substring(FileName.Length - strExtension.Length) == strExtension)
            {
                for (int i = FileName.Length - 1; i > 0; i--)
                {
                    if (FileName.Substring(i, 1) == @"\")
                    {
                        return FileName.Substring(i + 1);
                    }
                }
            }
            return "";
        }
        /// <summary>
        /// Reads a leading optional minus sign and digits after trimming. The pattern is anchored
        /// with ^, so at most one match is added. For example "42abc" gives 42 and "-7 x" gives -7.
        /// Text with no leading number, or a number too large for Int32, makes TryParse fail and
        /// gives 0.
        /// </summary>
        public static int Val(string value)
        {
            string textval = string.Empty;
            int returnValue = 0;
            foreach (Match item in System.Text.RegularExpressions.Regex.Matches(value.Trim(), @"^-?[0-9]+"))
            {
                textval += item.ToString();
            }
            Int32.TryParse(textval, out returnValue);
            return returnValue;
        } 
        #endregion
        /// <summary>
        /// Only the direct children of thisControl are changed, and names of two characters or
        /// fewer are skipped. Any exception is shown in a message box and stops the rest of the
        /// loop.
        /// </summary>
        public static void pbsub_SetMyInterface_Base(Control thisControl)
        {
            try
            {
                float nfontsize;
                FontStyle nfontstyle;
                Font mSystemFont = Renralio.Core.Common.Engine.getSystemfont();
                Font muserFont = Renralio.Core.Common.Engine.getUserfont();

                foreach (Control ncontrolx in thisControl.Controls)
                {
                    if (ncontrolx.Name.Trim().Length > 2)
                    {
                        string[] tArr;
                        // Labels keep their size unless it has a fraction, which is cut off and
                        // raised by one. For example 8.25 splits into "8" and "25" and becomes 9.
                        // A whole size such as 9 gives no second part, so tArr[1] throws, the
                        // catch runs and the size stays 9.
                        if (ncontrolx.Name.Substring(0, 2).ToLower() == "lb")
                        {
                            nfontsize = ncontrolx.Font.Size;
                            try
                            {
                                tArr = ncontrolx.Font.Size.ToString().Split('.');
                                if (tArr[1].Trim() != "0")
                                {
                                    nfontsize = float.Parse(tArr[0].Trim()) + 1;
                                }
                            }
                            catch
                            {
                                nfontsize = ncontrolx.Font.Size;
                            }
                            nfontstyle = ncontrolx.Font.Style;
                            // Style is kept and only the family changes, so bold or italic labels
                            // stay that way.
                            ncontrolx.Font = new System.Drawing.Font(muserFont.Name, nfontsize, nfontstyle);
                        }
                        else
                        {
                            nfontsize = ncontrolx.Font.Size;
                            nfontstyle = ncontrolx.Font.Style;
                            ncontrolx.Font = new System.Drawing.Font(mSystemFont.Name, nfontsize, nfontstyle);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                XtraMessageBox.Show(ex.Message);
            }           
        }

        /// <summary>
        /// Recurses only into controls whose exact type is GroupBox, TabPage, TabControl, Panel or
        /// TableLayoutPanel, since GetType() is compared and subclasses do not match. For other
        /// children it restyles the current container.
        /// </summary>
        public void set_myinterface(Control thiscontrol)
        {
            foreach (Control ncontrolx in thiscontrol.Controls)
            {
                if ((ncontrolx.GetType() == typeof(System.Windows.Forms.GroupBox)) || (ncontrolx.GetType() == typeof(System.Windows.Forms.TabPage)) || (ncontrolx.GetType() == typeof(System.Windows.Forms.TabControl)) || (ncontrolx.GetType() == typeof(System.Windows.Forms.Panel)) || (ncontrolx.GetType() == typeof(System.Windows.Forms.TableLayoutPanel)))
                {

                    set_myinterface(ncontrolx);
                }
                else
                {
                    pbsub_SetMyInterface_Base(thiscontrol);
                }

            }
        }
        public LocalizationLanguage LocalizationLanguage
        {
            get
            {
                return _LocalizationLanguage;
            }
            set
            {
                _LocalizationLanguage = value;
            }
        }
        public enum StatusUpdateEnum : int
        {
            eNULL = 0,
            eNEW = 1,
            eEDIT = 2,
            eDEL = 3,
            eSAVE = 4
        }
        /// <summary>
        /// Values other than Full are distinct powers of two, so they can be combined with bitwise
        /// OR.
        /// </summary>
        public enum StatusAccessData : int
        {
            Full = 0,
            View = 1,
            Insert = 2,
            Edit = 4,
            Delete = 8,
            Print = 16,
            Import = 32,
            Export = 64,
            None = 128
        }
    }
}
