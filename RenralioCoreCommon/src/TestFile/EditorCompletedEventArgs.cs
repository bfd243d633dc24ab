/*
 * Editor completion arguments with no added members; every inherited field starts false or null.
 */
using Renralio.Core.Common;

namespace Renralio.Core.Common.TestFile
{
    public sealed class EditorCompletedEventArgs : RenralioCompletedEventArgs
    {
		public EditorCompletedEventArgs() : base() 
		{ }
	}
}
