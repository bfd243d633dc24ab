using Renralio.Core.Common;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Renralio.Tests
{
    /// <summary>
    /// The engines share one session; each test starts from its defaults.
    /// </summary>
    internal static class Session
    {
        public static void Reset()
        {
            MainContexts.Info.G_Session.OptionProperties = new OptionProperties();
        }
    }
}
