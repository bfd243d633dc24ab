/*
 * Serializable record of a numeric skill list id and a name, starting as zero and the empty
 * string.
 */
using System;

namespace Renralio.Core.Common.TestFile
{
    [Serializable]
    public sealed class SkillListTest
    {
        public SkillListTest()
        {
            this.IDSkillList = 0;
            this.NameSkillList = string.Empty;
        }

        public int IDSkillList;
        public string NameSkillList;
    }
}
