/*
 * Carries progress information for a change notification as public fields: a progress value, an
 * optional maximum, a title and an arbitrary caller state object. Each constructor fills the
 * fields it takes and sets UserState to null and Title to the empty string when not given, so
 * Title is null only if a caller passes null.
 */
using System;

namespace Renralio.Core.Common
{
    public class RenralioChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public RenralioChangedEventArgs()
        {
            this.UserState = null;
            this.PercenProgress = 0;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RenralioChangedEventArgs(int percentProress)
        {
            this.UserState = null;
            this.PercenProgress = percentProress;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RenralioChangedEventArgs(int percentProress, int maxPercent)
        {
            this.UserState = null;
            this.PercenProgress = percentProress;
            // Only this constructor sets MaxPercent; every other constructor leaves it at the int
            // default 0.
            this.MaxPercent = maxPercent;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RenralioChangedEventArgs(int percentProress, object userState)
        {
            this.UserState = userState;
            this.PercenProgress = percentProress;
            this.Title = string.Empty;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RenralioChangedEventArgs(int percentProress, string title)
        {
            // A string second argument binds here rather than to the object overload, so passing
            // text as user state needs a cast to object or the three-argument constructor.
            this.UserState = null;
            this.PercenProgress = percentProress;
            this.Title = title;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public RenralioChangedEventArgs(int percentProress, object userState, string title)
        {
            this.UserState = userState;
            this.PercenProgress = percentProress;
            this.Title = title;
        }

        public object UserState;

        public int PercenProgress;

        public int MaxPercent;

        public string Title;
    }
}
