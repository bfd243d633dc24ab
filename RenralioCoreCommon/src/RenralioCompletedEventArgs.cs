/*
 * Carries the outcome of an operation as four public fields: a cancelled flag, an error, a result
 * object and caller state. The constructor overloads cover combinations of these fields, and any
 * field a constructor does not take is set to false or null, so callers tell outcomes apart by
 * checking Error and Cancelled.
 */
using System;

namespace Renralio.Core.Common
{
    public class RenralioCompletedEventArgs : EventArgs
    {
        public RenralioCompletedEventArgs()
        {
            this.Cancelled = false;
            this.Error = null;
            this.Result = null;
            this.UserState = null;
        }

        /// <summary>
        /// A bool argument binds to the Cancelled overload and an Exception to the Error overload
        /// instead of this one, so a boolean or exception meant as Result must be cast to object
        /// first.
        /// </summary>
        public RenralioCompletedEventArgs(object resuilt)
        {
            this.Cancelled = false;
            this.Error = null;
            this.Result = resuilt;
            this.UserState = null;
        }

        public RenralioCompletedEventArgs(Exception error)
        {
            this.Cancelled = false;
            this.Error = error;
            this.Result = null;
            this.UserState = null;
        }
        public RenralioCompletedEventArgs(bool cancelled)
        {
            this.Cancelled = cancelled;
            this.Error = null;
            this.Result = null;
            this.UserState = null;
        }

         public RenralioCompletedEventArgs(Exception error, bool cancelled)
        {
            this.Cancelled = cancelled;
            this.Error = error;
            this.Result = null;
            this.UserState = null;
        }

        /// <summary>
        /// Same effect as the (Exception, bool) constructor; only the parameter order differs.
        /// </summary>
        public RenralioCompletedEventArgs(bool cancelled, Exception error)
        {
            this.Cancelled = cancelled;
            this.Error = error;
            this.Result = null;
            this.UserState = null;
        }

        /// <summary>
        /// A call with a non-bool first argument and an Exception second binds here, so the
        /// exception is stored in UserState rather than Error.
        /// </summary>
        public RenralioCompletedEventArgs(object resuilt, object userState)
        {
            this.Cancelled = false;
            this.Error = null;
            this.Result = resuilt;
            this.UserState = userState;
        }

        public RenralioCompletedEventArgs(object resuilt, bool cancelled, object userState)
        {
            this.Cancelled = cancelled;
            this.Error = null;
            this.Result = resuilt;
            this.UserState = userState;
        }

        public RenralioCompletedEventArgs(object resuilt, Exception error, object userState)
        {
            this.Cancelled = false;
            this.Error = error;
            this.Result = resuilt;
            this.UserState = userState;
        }
		
		public RenralioCompletedEventArgs(object resuilt, Exception error, bool cancelled)
		{
			this.Cancelled = cancelled;
			this.Error = error;
			this.Result = resuilt;
			this.UserState = null;
		}

		public RenralioCompletedEventArgs(object resuilt, Exception error, bool cancelled, object userState)
		{
			this.Cancelled = cancelled;
			this.Error = error;
			this.Result = resuilt;
			this.UserState = userState;
		}

        public bool Cancelled;

        public Exception Error;

        public object Result;

        public object UserState;
    }
}
