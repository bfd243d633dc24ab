using System;

namespace Renralio.Core.Common.TestFile
{
    /// <summary>
    /// Arguments of EditorEngine's Dowork event; it carries nothing.
    /// </summary>
    public sealed class EditorEventArgs : EventArgs
    {
        public EditorEventArgs()
        {
        }
    }
}
