/*
 * Declares two parameterless delegates, Start and Pending, plus TestFileEngineChanged, which takes
 * a sender and a RenralioChangedEventArgs.
 */
using Renralio.Core.Common.TestFile;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;
namespace Renralio.Core.Common.Generic
{
    public delegate void Start();
    public delegate void Pending();

    public delegate void TestFileEngineChanged(object sender, RenralioChangedEventArgs e);

}
