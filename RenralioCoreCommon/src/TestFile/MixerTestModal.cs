/*
 * Holds one set of options under these names, with defaults, as plain get/set properties. The
 * constructor fills every property, and none of the setters checks or changes the value it is
 * given.
 */
using System;
namespace Renralio.Core.Common.TestFile
{
    public sealed class MixerTestModal
    {
        /// <summary>
        /// Sets every property so a new instance can be read without further setup: Word2003, empty
        /// paths, 2 test files, 5 questions, and all three flags true.
        /// </summary>
        public MixerTestModal()
        {
            MixerFileType = FileType.Word2003;
            // Empty strings rather than null, so reading the paths before they are assigned yields
            // "".
            SourceFileName = String.Empty;
            ExportFolder = String.Empty;
            TestFileNumber = 2;
            MaxQuestionNum = 5;
            MixerMainSolution = true;
            MixerSubSolution = true;
            ExportAnswer = true;
            // Each new instance gets its own EditorSpecial object, so two instances share one only
            // if the setter is given the same object.
            this.EditorSpecial = new EditorSpecial();
        }

        #region 属性
        private FileType _mixerFileType;
        public FileType MixerFileType
        {
            get { return _mixerFileType; }
            set { _mixerFileType = value; }
        }
        private String _sourceFileName;
        public String SourceFileName
        {
            get { return _sourceFileName; }
            set { _sourceFileName = value; }
        }
        private String _exportFolder;
        public String ExportFolder
        {
            get { return _exportFolder; }
            set { _exportFolder = value; }
        }
        private Int32 _testFileNumber;
        public Int32 TestFileNumber
        {
            get { return _testFileNumber; }
            // No range check, so zero or negative counts are stored as given; the same holds for
            // MaxQuestionNum.
            set { _testFileNumber = value; }
        }
        private Int32 _maxQuestionNum;
        public Int32 MaxQuestionNum
        {
            get { return _maxQuestionNum; }
            set { _maxQuestionNum = value; }
        }
        private Boolean _mixerMainSolution;
        public Boolean MixerMainSolution
        {
            get { return _mixerMainSolution; }
            set { _mixerMainSolution = value; }
        }
        private Boolean _mixerSubSolution;
        public Boolean MixerSubSolution
        {
            get { return _mixerSubSolution; }
            set { _mixerSubSolution = value; }
        }

        private Boolean _exportAnswer;
        public Boolean ExportAnswer
        {
            get { return _exportAnswer; }
            set { _exportAnswer = value; }
        }
        #endregion

        private EditorSpecial _editorSpecial;
        public EditorSpecial EditorSpecial
        {
            get
            {
                return this._editorSpecial;
            }
            set
            {
                // Null is accepted here, and the getter then returns null.
                _editorSpecial = value;
            }
        }
    }
}
