/*
 * Lists three file kinds; TestFile is 0, so it is default(FileType).
 */
namespace Renralio.Core.Common
{
    public enum FileType
    {
        TestFile = 0,
        Word2003 = 1,
        Word2007 = 2,
    }
}
