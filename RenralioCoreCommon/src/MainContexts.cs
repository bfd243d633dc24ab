using System;
using System.Collections.Generic;
using System.IO;
using Renralio.Core.Common.DbModal;
using Renralio.Core.Common.Generic;
using Renralio.Core.Common.TestFile;

namespace Renralio.Core.Common
{
    /// <summary>
    /// The session and settings shared by the engines and the screens. The session is built when
    /// the type is first touched, so it exists before the first OptionInfo reads SchoolInfo.
    /// </summary>
    public static class MainContexts
    {
        /// <summary>
        /// Rows built by EditorEngine.CheckLogicErrorFile.
        /// </summary>
        public static List<TempQuestionTable> TempQuestionList = new List<TempQuestionTable>();

        public static Batch CurrentBatch = new Batch();

        public static class Info
        {
            public static bool IamQbmEnterprise = false;

            public static class G_Session
            {
                public static SchoolInfo SchoolInfo = new SchoolInfo();

                public static UserFont UserFont = new UserFont();

                public static OptionProperties OptionProperties = new OptionProperties();
            }
        }
    }

    public sealed class Batch
    {
        public Batch()
        {
            this.Settings = new BatchSettings();
        }

        public BatchSettings Settings;
    }

    public sealed class BatchSettings
    {
        /// <summary>
        /// The folder that holds the user's configuration; it exists once InitProject has run.
        /// </summary>
        public string ConfigurationFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Renralio"); }
        }

        public OptionSetting OptionSetting = new OptionSetting();
    }

    /// <summary>
    /// The engines read the same settings under these names and under G_Session.OptionProperties,
    /// so both names lead to the one session object.
    /// </summary>
    public sealed class OptionSetting
    {
        public EditorSpecial EditorSpecial
        {
            get { return MainContexts.Info.G_Session.OptionProperties.TextEditorChar; }
            set { MainContexts.Info.G_Session.OptionProperties.TextEditorChar = value; }
        }

        public OptionProperties EditorSetting
        {
            get { return MainContexts.Info.G_Session.OptionProperties; }
        }
    }

    public sealed class OptionProperties
    {
        public EditorSpecial TextEditorChar = new EditorSpecial();

        public bool AutoFindQuesContent = true;

        public bool AutoClearFisrtLine = false;

        public QuestionType QuesType = QuestionType.SHORT_QUESTION;

        public QuestionContentTypeEnum QuesContentType = QuestionContentTypeEnum.TracNghiem;

        public QuestionCategoryContentTypeEnum QuesCategoryContentType = QuestionCategoryContentTypeEnum.None;

        public QuestionQTypeEnum QuesQType = QuestionQTypeEnum.LyThuyet;

        public int TimeExcute = 1;

        public DifficultyEnum Difficulty = DifficultyEnum.EASY;

        public SkillListTest SkillList = new SkillListTest();

        public PhamViKienThuc PhamViKienThuc = new PhamViKienThuc();
    }

    public sealed class SchoolInfo
    {
        public string SchoolName = string.Empty;
    }

    public sealed class UserFont
    {
        public TABLECODE CharSet = TABLECODE.UniCode;
    }

    /// <summary>
    /// The knowledge scope that new questions are filed under; 0 files them under none.
    /// </summary>
    public sealed class PhamViKienThuc
    {
        public int IDPvi = 0;
    }
}
