/*
 * Specialises the change notification for an editor and adds only a Title property. Every
 * constructor forwards the progress value, and the user state if given, to a base constructor that
 * sets Title to empty, then assigns Title itself. None of them sets MaxPercent, so it stays 0.
 */
using Renralio.Core.Common;

namespace Renralio.Core.Common.TestFile
{
    public sealed class EditorChangedEventArgs : RenralioChangedEventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public EditorChangedEventArgs() : base(0)
        {
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditorChangedEventArgs(int percentProress) : base(percentProress)
        {
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditorChangedEventArgs(int percentProress, string textTitle) : base(percentProress)
        {
            this.Title = textTitle;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditorChangedEventArgs(int percentProress, object userState) : base(percentProress, userState)
        {
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public EditorChangedEventArgs(int percentProress, object userState, string textTitle) : base(percentProress, userState)
        {
            this.Title = textTitle;
        }

        #region Public Properties.

        /// <summary>
        /// Property.
        /// </summary>
        public string Title
        {
            // The property hides the inherited Title field but reads and writes that same field,
            // so a reference typed as the base class sees the same value.
            get { return base.Title; }
            set { base.Title = value; }
        }

        #endregion
    }
}
