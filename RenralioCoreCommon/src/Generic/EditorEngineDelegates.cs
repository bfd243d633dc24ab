using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;

namespace Renralio.Core.Common.Generic
{
    /// <summary>
    /// Lives in Renralio.Core.Common.Generic, the same namespace as the Start and Pending delegates
    /// in Delegate.cs, so names must stay unique across both files.
    /// </summary>
    public delegate void Cancel();
    public delegate void RunWorker();
    /// <summary>
    /// The argument types are written fully qualified because this file has no using for
    /// Renralio.Core.Common.TestFile.
    /// </summary>
    public delegate void RunWorkerCompletedEvent(object sender, Renralio.Core.Common.TestFile.EditorCompletedEventArgs e);
    public delegate void DoworkEvent(object sender, Renralio.Core.Common.TestFile.EditorEventArgs e);
    public delegate void ProgressChangedEvent(object sender, Renralio.Core.Common.TestFile.EditorChangedEventArgs e);

}
