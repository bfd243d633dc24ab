/*
 * Declares two plain data holders with public fields and empty constructors: a question record
 * with its ID, parent ID, order numbers and test-file path, and a component group.
 */
namespace Renralio.Core.Common.TestFile
{
    public sealed class ShortQuestionInfo
    {
        public string NganDai;

        public string TracNghiem_TuLuan;

        public string LyThuyet_BaiTap;

        public string DeKho;

        public long QuestionID;

        public long ParentQID;

        public int SttTask;

        public string PathToTestFile;

        public int No;


        public ShortQuestionInfo()
        {
        }
    }
    /// <summary>
    /// Holds one component slot's position, name and note, the same three values that OptionInfo
    /// keeps as ComPosN, Comp_NameN and Comp_NotesN.
    /// </summary>
    public sealed class ShortQuestionGroup
    {
        public int ComPos;

        public string Comp_Name;

        public string Comp_Note;

        public ShortQuestionGroup()
        {

        }
    }
}
