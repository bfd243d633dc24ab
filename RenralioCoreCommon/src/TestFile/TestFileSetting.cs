/*
 * Declares an empty sealed class with no fields and only a parameterless constructor.
 */
using Renralio.Core.Common;

namespace Renralio.Core.Common.TestFile
{
    public sealed class TestFileSetting
    {
        public TestFileSetting()
        {
        }
    }
}
